/*
 * Converts every source grade, class and course into new records when one button is clicked, by
 * stepping the form's combo boxes through their items and sending each step to TransferManager and
 * the form's transfer helpers. Each pass creates a level and registers it, then creates a class
 * for each sub-item and moves its students into it. It then registers the courses and moves scores
 * tab by tab. Which branch runs depends on PajooheshConvert.Global.WhichGrade, and ConvertTab_Load
 * uses the same value to decide whether the button stays visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DanaToAmoozyar2.Properties;
using LinqDana;
using Message = System.Windows.Forms.Message;

namespace DanaToAmoozyar2
{
    public partial class frmDanaToAmoozyar2 : Form
    {
        /// <summary>
        /// Treats -1 as the failure value; any other id, including 0, counts as success.
        /// </summary>
        static bool ok(long id) { return id != -1; }
        #region Transfer Event Methods

        /// <summary>
        /// Every loop starts at index 1, so item 0 of each combo box is never converted.
        /// </summary>
        void btnConvert_Click(object sender, EventArgs e)
        {
            // Returning here also skips the ExitOnFinish check, so the form stays open.
            if (!Settings.Default.ConvertEnabled)
                return;

            switch (PajooheshConvert.Global.WhichGrade)
            {
                case PajooheshConvert.Global.DanaAppGrades.Paie :
                    #region برای کلاس های 1 الی 3
                {
                    // The chained assignment puts the same boxed int 1 into all three
                    // SelectedValue properties.
                    cbScoreSourcePeriod.SelectedValue = cbCourseSourcePeriod.SelectedValue = cbDanaCourseType.SelectedValue = 1;

                    #region حلقه برای رشته


                    for (int i = 1; i < cbDanaCourse.Items.Count; i++)
                    {
                        #region انتخاب رشته
                        // The three combo boxes are kept on the same index, so the score, course
                        // and student sources all point at the same entry.
                        cbScoreSourceGrade.SelectedIndex = cbCourseSourceGrade.SelectedIndex = cbDanaCourse.SelectedIndex = i;
                        #endregion

                        #region حلقه برای کلاس
                        for (int j = 1; j < cbDanaXamGrooh.Items.Count; j++)
                        {
                            #region انتحاب کلاس
                            cbScoreSourceMajor.SelectedIndex = cbCourseSourceMajor.SelectedIndex = cbDanaXamGrooh.SelectedIndex = j;
                            #endregion

                            if (cbDanaXam.Items.Count >= 2)
                            {
                                // Lets the form process pending messages after the selection
                                // changes and before the grids are read.
                                Application.DoEvents();

                                #region تبدیل کلاس

                                string groupNameTemp = cbDanaCourse.Text;

                                // With exactly two items there is only one real class, so the
                                // level keeps the bare course name; otherwise a course "X" with
                                // class "Y" becomes "X-Y".
                                if (cbDanaXamGrooh.Items.Count != 2) //تشخیص کلاسهای پایه از باقی
                                    groupNameTemp += "-" + cbDanaXamGrooh.Text;

                                // The order key is i*10+j, so i=2, j=3 gives 23.
                                long newStudyGroupID = TransferManager.CreateLevel(long.Parse(Settings.Default.DanaAccountID), groupNameTemp, (i * 10 + j));

                                // The (long) unboxing throws InvalidCastException unless
                                // SelectedValue holds a long. The returned id is the parent for
                                // the classes, courses and scores below.
                                long newClassCodeID = TransferManager.CreateLevelReg((long)cbAmoozSal.SelectedValue, newStudyGroupID);

                                #endregion

                                #region انتخاب گروه
                                cbDanaXam.SelectedIndex = 1;
                                #endregion

                                #region حلقه برای پایه
                                for (int k = 1; k < cbDanaAram.Items.Count; k++)
                                {
                                    #region انتخاب پایه
                                    cbDanaAram.SelectedIndex = k;
                                    #endregion

                                    // The key is i*100+j*10+k, so i=1, j=2, k=3 gives 123.
                                    long newClassroomGroupID = TransferManager.CreateClass(newClassCodeID, cbDanaAram.Text, (i * 100 + j * 10 + k));

                                    TransferStudents(dgvReadDanaGoza, newClassCodeID, newClassroomGroupID,
                                                                             true, true);
                                }

                                #endregion

                                // Courses are registered against the new level before any scores
                                // are moved.
                                TransferCheckedRows(dgvHighSchoolSourceCourses, newClassCodeID, 0, true);
                                // Takes the Code cell of every row in the grid, not only the
                                // checked ones.
                                SelectedCourse =
                                    dgvHighSchoolSourceCourses.Rows.Cast<DataGridViewRow>()
                                              .Select(c => Convert.ToInt32(c.Cells["Code"].Value))
                                              .ToList();

                                // The list is rebuilt on each pass and passed unchanged to every
                                // course's score transfer.
                                SelectedExamGroups = new List<long>() { 0, 0, 0, 0, -1 };

                                // Must run after SelectedCourse is set, because the loop below
                                // reads tabs by the same index.
                                BuildHighSchoolScoreTabs();


                                for (int l = 0; l < SelectedCourse.Count; l++)
                                {
                                    Application.DoEvents();

                                    // The course index l doubles as a tab index, so tabScoreSourceCourses
                                    // must hold exactly one tab per entry of SelectedCourse in the
                                    // same order. Each tab's first control is cast to
                                    // DataGridView.
                                    TransferHighSchoolCourseScores(SelectedCourse[l], SelectedExamGroups,
                                                                            newClassCodeID,
                                                                            (DataGridView)
                                                                            tabScoreSourceCourses.TabPages[l].Controls[0], true);
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #endregion
                }
                    break;
                case PajooheshConvert.Global.DanaAppGrades.Guid :
                    #region برای پایه های 4 الی 6
                {
                    // One level is created per grade item here, with no inner class-type loop as
                    // in the Paie branch.
                    for (int i = 1; i < cbGuidanceSourceGrade.Items.Count; i++)
                    {
                        cbGuidanceScoreSourceGrade.SelectedIndex = cbLessonSourceGrade.SelectedIndex = cbGuidanceSourceGrade.SelectedIndex = i;
                        Application.DoEvents();

                        // The order key is just i, the grade's position in the list.
                        long newStudyGroupID = TransferManager.CreateLevel(long.Parse(Settings.Default.DanaAccountID), cbGuidanceSourceGrade.Text, (i));

                        // Unboxing cbGNSalAmoozyar.SelectedValue also requires a boxed long.
                        long newClassCodeID = TransferManager.CreateLevelReg((long)cbGNSalAmoozyar.SelectedValue, newStudyGroupID);

                        #region حلقه برای پایه

                        for (int j = 1; j < cbGuidanceSourceClass.Items.Count; j++)
                        {
                            Application.DoEvents();

                            #region انتخاب پایه
                            cbGuidanceSourceClass.SelectedIndex = j;
                            #endregion

                            // The key is i*10+j, so grade 2, class 4 gives 24.
                            long newClassroomGroupID = TransferManager.CreateClass(newClassCodeID, cbGuidanceSourceClass.Text, (i * 10 + j));

                            TransferStudents(dgvGuidanceSourceStudents, newClassCodeID, newClassroomGroupID,
                                                                     true, true);
                        }

                        #endregion

                        TransferCheckedRows(updGhAmoozyar, newClassCodeID, 0, true);
                        // Course codes come from the third cell of each row. Rows whose code is
                        // 7991 are left out, so they get no score tab and no score transfer.
                        SelectedCourse =
                            updGhAmoozyar.Rows.Cast<DataGridViewRow>().Where(c => Convert.ToInt32(c.Cells[2].Value) != 7991).Select(
                                c => Convert.ToInt32(c.Cells[2].Value)).ToList();

                        SelectedExamGroups = new List<long>() { 0, 0, 0, 0, -1 };

                        // Builds its tabs from the SelectedCourse list just set, which keeps tab
                        // positions aligned with j below.
                        BuildGuidanceScoreTabs();

                        for (int j = 0; j < SelectedCourse.Count; j++)
                        {
                            Application.DoEvents();

                            // As in the lower grades, the course index j selects the matching tab
                            // in tabGuidanceScoreSourceCourses that BuildGuidanceScoreTabs created. The number of tabs and the
                            // number of courses must agree.
                            TransferGuidanceCourseScores(SelectedCourse[j], SelectedExamGroups, newClassCodeID,
                                                      (DataGridView)
                                                      tabGuidanceScoreSourceCourses.TabPages[j].Controls[0], true);
                        }
                    }

                    #endregion
                }
                    break;

                // These three grades convert nothing but still reach the ExitOnFinish check.
                case PajooheshConvert.Global.DanaAppGrades.Others : break;
                case PajooheshConvert.Global.DanaAppGrades.ElmMoalem : break;
                case PajooheshConvert.Global.DanaAppGrades.Medrese : break;
            }

            // Closes the form after any branch, including the ones that did no work.
            if (Settings.Default.ExitOnFinish)
                Close();
        }

        #endregion

        /// <summary>
        /// Shows the conversion's button for the grades that the conversion's switch names.
        /// </summary>
        void ConvertTab_Load(object sender, EventArgs e)
        {
            // The five listed grades leave the button as it is, including the three that
            // btnConvert_Click skips; any other value hides it.
            switch (PajooheshConvert.Global.WhichGrade)
            {
                case PajooheshConvert.Global.DanaAppGrades.Paie:
                case PajooheshConvert.Global.DanaAppGrades.Guid:
                case PajooheshConvert.Global.DanaAppGrades.Others:
                case PajooheshConvert.Global.DanaAppGrades.ElmMoalem:
                case PajooheshConvert.Global.DanaAppGrades.Medrese:
                    break;
                default:
                    btnConvert.Visible = false;
                    break;
            }
        }

    }
}
