using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DanaToAmoozyar2DAL;
using PajooheshConvert;

namespace DanaToAmoozyar2
{
    /// <summary>
    /// The score send of the grades that write through the stored procedures of BothDB: the same
    /// job as the form's TransferHighSchoolCourseScores (TransferManager) and
    /// TransferGuidanceCourseScores (TransferManagerGuide), with the Both counters. The grid is laid
    /// out as theirs: the check box in cell 0, the student's number in cell 2, and one score column
    /// for each selected group from cell 5 on.
    /// </summary>
    public static partial class Both
    {
        /// <summary>
        /// Sends one course's scores for each selected exam group (-1 is not selected; 0 is found
        /// or created by its title, and the id is written back into lisExamGroup).
        /// </summary>
        public static void TransferCourseScores(int courseCode, string courseTitle, List<long> lisExamGroup, long levelId, DataGridView dgv, bool allowUpdate)
        {
            int c = 4;
            for (int i = 0; i < lisExamGroup.Count; i++)
            {
                // As in TransferHighSchoolCourseScores: the second group is out of 40 outside Dana2
                // and Dana3 and for courses other than 219 and 112, and its scores are halved.
                double maxdef = 20;
                bool halveScores = false;
                if (i == 1 && Global.WhichGrade != Global.DanaAppGrades.Dana2 && Global.WhichGrade != Global.DanaAppGrades.Dana3 && courseCode != 219 && courseCode != 112)
                {
                    maxdef = 40;
                    halveScores = true;
                }
                if (lisExamGroup[i] == -1)
                    continue;
                if (lisExamGroup[i] == 0)
                {
                    // The titles of TransferHighSchoolCourseScores for the grades other than Dana3.
                    string title = "";
                    switch (i)
                    {
                        case 0:
                            title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) تجربی" : "حرفه ای";
                            break;
                        case 1:
                            title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) ریاضی" : "تجربی";
                            break;
                        case 2:
                            title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) انسانی" : "کاردانی";
                            break;
                        case 3:
                            title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) فنی و حرفه ای" : "متوسطه";
                            break;
                        case 4:
                            title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) کاردانش" : "حرفه ای";
                            break;
                    }
                    lisExamGroup[i] = BothDB.ExamGroupeRegisterInBoth(levelId, title);
                }
                c++;
                long examId = BothDB.ExamRegisterInBoth(levelId, courseCode.ToString(), lisExamGroup[i], maxdef);
                if (examId == -1)
                    return;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // Only ticked rows are sent, and scores of 0 and 99 never are.
                    if (!Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                        continue;
                    double score = Convert.ToDouble(row.Cells[c].Value);
                    if (score == 0 || score == 99)
                        continue;
                    switch (BothDB.ResultRegisterInBoth(levelId, examId, row.Cells[2].Value.ToString(), score, allowUpdate, halveScores))
                    {
                        case -1:
                            Exist++;
                            break;
                        case 1:
                            Inserted++;
                            break;
                        case 2:
                            Updated++;
                            break;
                        default:
                            StdNotFound = true;
                            break;
                    }
                }
            }
        }
    }
}
