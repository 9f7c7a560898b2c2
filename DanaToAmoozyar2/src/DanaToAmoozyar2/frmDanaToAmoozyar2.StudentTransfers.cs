/*
 * Moves students from Dana source lists into Amoozyar target levels and groups on two tabs of the
 * form. Each tab pairs a source cascade of combos (year, then grade and class) that fills a
 * checked student grid with a target cascade (year, grade, level, group) that picks the
 * destination. The transfer button measures the checked rows, asks the user whether to replace
 * existing enrolments, writes every checked row through the manager chosen by Global.WhichGrade,
 * and reloads the target grid. Global.WhichGrade is read throughout to pick the data source and
 * writer. Column 0 of a source grid is the check box and cell 2 is the lookup key.
 */
using Behsaman;
using DanaToAmoozyar2DAL;
using LinqDana;
using PajooheshConvert;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DanaToAmoozyar2
{
    public partial class frmDanaToAmoozyar2 : Form
    {
        /// <summary>
        /// Fills the class-number combo for the chosen year, period, grade, major and course, then
        /// enables it. ClassNumberCombo_SelectedIndexChanged reads the value chosen there back as a
        /// double.
        /// </summary>
        private void LoadClassNumbers(int yearId, int periodId, int gradeId, int majorId, int courseId)
        {
            // DanaConvert3 looks classes up across all school codes; the other setups look them
            // up for the single courseId. The two calls also pass different flags (true against false).
            if (Global.WhichGrade == Global.DanaAppGrades.DanaConvert3)
            {
                this.cbDanaAram.DataSource = DanaHManager.GetGroups(yearId, periodId, gradeId, majorId, Global.SchoolCodes, true);
            }
            else
            {
                this.cbDanaAram.DataSource = Dana.GroupsInDana(yearId, periodId, gradeId, majorId, courseId, false);
            }
            this.cbDanaAram.Enabled = true;
        }

        /// <summary>
        /// Index 0 and -1 (no item) both fall through and disable the source grid, so only a later
        /// item loads students. The other combos are passed by position: cbDHsSaltGrades as year,
        /// cbDanaCourseType as period, cbDanaCourse as grade, cbDanaXamGrooh as major and cbDanaXam
        /// as course. Any change to LoadSourceStudents' parameter order must be matched in this
        /// call.
        /// </summary>
        private void ClassNumberCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbDanaAram.SelectedIndex > 0)
            {
                this.LoadSourceStudents(Convert.ToInt32(this.cbDHsSaltGrades.SelectedValue), Convert.ToInt32(this.cbDanaCourseType.SelectedValue), Convert.ToInt32(this.cbDanaCourse.SelectedValue), Convert.ToInt32(this.cbDanaXamGrooh.SelectedValue), Convert.ToInt32(this.cbDanaXam.SelectedValue), Convert.ToDouble(this.cbDanaAram.SelectedValue));
                this.dgvReadDanaGoza.Enabled = true;
                return;
            }
            this.dgvReadDanaGoza.Enabled = false;
        }

        /// <summary>
        /// classNumber is a double because the DanaConvert3 lookup takes it that way. The other
        /// path narrows it with Convert.ToInt32, which rounds to the nearest integer with ties
        /// going to even, so 3.0 gives 3 and 2.5 gives 2.
        /// </summary>
        private void LoadSourceStudents(int yearId, int periodId, int gradeId, int majorId, int courseId, double classNumber)
        {
            this.dgvReadDanaGoza.Enabled = true;
            if (Global.WhichGrade == Global.DanaAppGrades.DanaConvert3)
            {
                this.dgvReadDanaGoza.DataSource = DanaHManager.GetGroupStudents(yearId, periodId, gradeId, majorId, classNumber, Global.SchoolCodes);
            }
            else
            {
                this.dgvReadDanaGoza.DataSource = Dana.StudentsInDana(yearId, periodId, gradeId, majorId, courseId, Convert.ToInt32(classNumber));
            }
            // Re-applies the select-all box to the rows just bound. TransferStudents and both
            // state checks read the column-0 check boxes, so these boxes must match the box before
            // a transfer.
            this.SourceSelectAll_CheckedChanged(this.chkStudentSourceSelectAll, new EventArgs());
        }

        /// <summary>
        /// Works in three stages: measure the checked rows under a wait cursor, let the user settle
        /// conflicts in dialogs, then write the rows and reload the target grid. createMissing is
        /// never set to anything but true, so checked students that are not found are created.
        /// </summary>
        private void TransferButton_Click(object sender, EventArgs e)
        {
            // The CmBAiLhoG(224) check gates the whole handler. When it returns false, nothing is
            // read or written.
            if (!elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.CmBAiLhoG(224))
            {
                return;
            }
            Cursor cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            // For DanaConvert3 both states come from the methods in this file. For other grades
            // they come from Both. Below, both results are read with the same -1/0/1/2 codes.
            short sourceState = (Global.WhichGrade == Global.DanaAppGrades.DanaConvert3) ? this.GetSourceExistenceState(this.dgvReadDanaGoza) : Both.StudentsExistState(this.dgvReadDanaGoza);
            short targetState = (Global.WhichGrade == Global.DanaAppGrades.DanaConvert3) ? this.GetTargetMembershipState(this.dgvReadDanaGoza, Convert.ToInt64(this.cbStudentTargetLevel.SelectedValue)) : Both.StudentsRegState(this.dgvReadDanaGoza, Convert.ToInt64(this.cbStudentTargetLevel.SelectedValue));
            // The cursor is restored before any dialog, so no message box is shown under the wait
            // cursor.
            this.Cursor = cursor;
            bool createMissing = true;
            bool replaceExisting = true;
            // Only -1 (no checked row) stops the transfer here. Results 0, 1 and 2 all go on to
            // the target check.
            if (sourceState == -1)
            {
                {
                    MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56194), elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56272), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    return;
                }
            }
            // State 1 (no checked student is in the level yet) asks nothing and keeps
            // replaceExisting true. States 0 and 2 mean at least one student is already enrolled,
            // so the user decides.
            switch (targetState)
            {
                case -1:
                    {
                        MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56318), elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56396), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                        return;
                    }
                case 0:
                case 2:
                    {
                        // Yes keeps replaceExisting true. No passes false to the write of every
                        // row. Example: two checked rows, one already in the level and one not,
                        // give state 2 and lead to this question.
                        replaceExisting = (DialogResult.Yes == MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56450), elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56684), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading));
                        break;
                    }
            }
            // A second wait cursor covers the writes. It is restored at the end whether the
            // transfer succeeded or failed.
            cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            if (Global.WhichGrade == Global.DanaAppGrades.DanaConvert3)
            {
                // On failure the error is shown, but the handler still reloads the target grid.
                // Rows written before the failing row therefore appear there.
                if (!this.TransferStudents(this.dgvReadDanaGoza, Convert.ToInt64(this.cbStudentTargetLevel.SelectedValue), Convert.ToInt64(this.cbStudentTargetGroup.SelectedValue), createMissing, replaceExisting))
                {
                    {
                        MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56738), elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56790), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    }
                }
            }
            else if (!Both.RegisterStudents(this.dgvReadDanaGoza, Convert.ToInt64(this.cbStudentTargetLevel.SelectedValue), Convert.ToInt64(this.cbStudentTargetGroup.SelectedValue), createMissing, replaceExisting))
            {
                {
                    MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56836), elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56888), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                }
            }
            // The reload reads the same level and group combos that supplied the ids for the
            // write.
            this.LoadTargetStudents(Convert.ToInt64(this.cbStudentTargetLevel.SelectedValue), Convert.ToInt64(this.cbStudentTargetGroup.SelectedValue));
            this.dgvDabestanGhTalarDan.Enabled = true;
            this.Cursor = cursor;
        }

        /// <summary>
        /// Moves every checked row into the given level and group, using the manager that matches
        /// the current grade. It stops at the first failed assignment, so rows before it stay
        /// transferred and rows after it are not attempted. A grade other than the three handled
        /// here transfers nothing and still returns true.
        /// </summary>
        private bool TransferStudents(DataGridView grid, long levelId, long groupId, bool createMissing, bool replaceExisting)
        {
            // Rows are visited in grid order. Convert.ToBoolean turns a null check-box value into
            // false, so a row whose box was never set is skipped.
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                {
                    continue;
                }
                long studentId = 0L;
                switch (Global.WhichGrade)
                {
                    case Global.DanaAppGrades.DanaConvert4:
                        {
                            // The text of cell 2 is the lookup key in every branch, so each
                            // checked row needs a value in cell 2. A serial of 0 means the student
                            // was not found.
                            studentId = TransferManagerDabestan.StudentSerialByNationalCode(row.Cells[2].Value.ToString());
                            if (studentId == 0L)
                            {
                                if (!createMissing)
                                {
                                    // This break leaves the switch, not the loop. With
                                    // createMissing false, a student who is not found is skipped
                                    // and the next row is tried, without counting as a failure.
                                    break;
                                }
                                studentId = TransferManagerDabestan.InsertStudent(row.Cells[2].Value.ToString());
                            }
                            // A false result ends the method at once. Writes made for earlier rows
                            // stay in place.
                            if (!TransferManagerDabestan.UpdateStudent(studentId, levelId, groupId, replaceExisting))
                            {
                                return false;
                            }
                            break;
                        }
                    case Global.DanaAppGrades.DanaConvert3:
                        {
                            // Uses the same find, create-if-allowed, then write pattern as the
                            // DanaConvert4 branch, through TransferManager, with
                            // CreateStudentYearReg doing the write.
                            studentId = TransferManager.GetStudentSerial(row.Cells[2].Value.ToString());
                            if (studentId == 0L)
                            {
                                if (!createMissing)
                                {
                                    break;
                                }
                                studentId = TransferManager.CreateStudent(row.Cells[2].Value.ToString());
                            }
                            if (!TransferManager.CreateStudentYearReg(studentId, levelId, groupId, replaceExisting))
                            {
                                return false;
                            }
                            break;
                        }
                    case Global.DanaAppGrades.DanaConvert5:
                        {
                            // Uses the same pattern again through TransferManagerGuide. This is
                            // the branch GuidanceTransferButton_Click reaches.
                            studentId = TransferManagerGuide.GetStudentSerial(row.Cells[2].Value.ToString());
                            if (studentId == 0L)
                            {
                                if (!createMissing)
                                {
                                    break;
                                }
                                studentId = TransferManagerGuide.InsertStudent(row.Cells[2].Value.ToString());
                            }
                            if (!TransferManagerGuide.UpdateStudent(studentId, levelId, groupId, replaceExisting))
                            {
                                return false;
                            }
                            break;
                        }
                }
            }
            // Reached when no checked row failed, which includes the case where no row is checked.
            return true;
        }

        /// <summary>
        /// Summarises the checked rows of the grid against the target level: -1 when no row is
        /// checked, 0 when every checked student is already in the level, 1 when none is, and 2
        /// when they are mixed. It returns 2 as soon as a mix is found, so later rows are not
        /// queried.
        /// </summary>
        private short GetTargetMembershipState(DataGridView grid, long levelId)
        {
            // Stays -1 unless a checked row is seen. The method has three loops with the same
            // logic that differ only in which manager answers the membership question:
            // TransferManagerDabestan for DanaConvert4, TransferManagerGuide for DanaConvert5, and
            // TransferManager for any other grade.
            short result = -1;
            Global.DanaAppGrades whichGrade = Global.WhichGrade;
            if (whichGrade != Global.DanaAppGrades.DanaConvert4)
            {
                if (whichGrade != Global.DanaAppGrades.DanaConvert5)
                {
                    IEnumerator rows = ((IEnumerable)grid.Rows).GetEnumerator();
                    using (rows as IDisposable)
                    {
                        while (rows.MoveNext())
                        {
                            DataGridViewRow row = (DataGridViewRow)rows.Current;
                            if (Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                            {
                                // The third argument is always 0 here, so the check is made
                                // against the level alone and not a particular group.
                                if (TransferManager.StudentRegExists(row.Cells[2].Value.ToString(), levelId, 0L))
                                {
                                    // Trace with checked rows A (in the level) and then B (not in
                                    // it): A sets 0, and at B the result is already 0, so 2 is
                                    // returned. In the order B then A, B sets 1 and A returns 2
                                    // from this branch.
                                    if (result == 1)
                                    {
                                        return 2;
                                    }
                                    result = 0;
                                }
                                else
                                {
                                    if (result == 0)
                                    {
                                        return 2;
                                    }
                                    result = 1;
                                }
                            }
                        }
                        return result;
                    }
                }
                IEnumerator guideRows = ((IEnumerable)grid.Rows).GetEnumerator();
                using (guideRows as IDisposable)
                {
                    while (guideRows.MoveNext())
                    {
                        DataGridViewRow guideRow = (DataGridViewRow)guideRows.Current;
                        if (Convert.ToBoolean(((DataGridViewCheckBoxCell)guideRow.Cells[0]).Value))
                        {
                            // TransferManagerGuide.IsStdReged is also given group 0, so only the
                            // level is checked, as in the loop above.
                            if (TransferManagerGuide.IsStdReged(guideRow.Cells[2].Value.ToString(), levelId, 0L))
                            {
                                if (result == 1)
                                {
                                    return 2;
                                }
                                result = 0;
                            }
                            else
                            {
                                if (result == 0)
                                {
                                    return 2;
                                }
                                result = 1;
                            }
                        }
                    }
                    return result;
                }
            }
            IEnumerator primaryRows = ((IEnumerable)grid.Rows).GetEnumerator();
            using (primaryRows as IDisposable)
            {
                while (primaryRows.MoveNext())
                {
                    DataGridViewRow primaryRow = (DataGridViewRow)primaryRows.Current;
                    if (Convert.ToBoolean(((DataGridViewCheckBoxCell)primaryRow.Cells[0]).Value))
                    {
                        // Makes the same level-only check through TransferManagerDabestan, again
                        // with group 0.
                        if (TransferManagerDabestan.StudentRegExists(primaryRow.Cells[2].Value.ToString(), levelId, 0L))
                        {
                            if (result == 1)
                            {
                                return 2;
                            }
                            result = 0;
                        }
                        else
                        {
                            if (result == 0)
                            {
                                return 2;
                            }
                            result = 1;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same -1/0/1/2 codes as GetTargetMembershipState, but asks whether each checked
        /// student exists at all. A TransferManager serial above 0 counts as existing. It asks
        /// TransferManager whatever the grade and returns 2 at the first mix. Example: checked rows
        /// with serials 15 and 0 give 0 and then 2.
        /// </summary>
        private short GetSourceExistenceState(DataGridView grid)
        {
            short result = -1;
            IEnumerator rows = ((IEnumerable)grid.Rows).GetEnumerator();
            using (rows as IDisposable)
            {
                while (rows.MoveNext())
                {
                    DataGridViewRow row = (DataGridViewRow)rows.Current;
                    if (Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                    {
                        if (TransferManager.GetStudentSerial(row.Cells[2].Value.ToString()) > 0L)
                        {
                            if (result == 1)
                            {
                                return 2;
                            }
                            result = 0;
                        }
                        else
                        {
                            if (result == 0)
                            {
                                return 2;
                            }
                            result = 1;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The target selectors form a cascade: year, grade, level, group. Returning any level to
        /// index 0 clears every level below it and disables the target grid, so no stale level or
        /// group id can reach a transfer.
        /// </summary>
        private void TargetYearCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 counts as no year chosen. An index of -1 is not caught here: Convert.ToInt64
            // of a null SelectedValue yields 0, so grades would be asked for year 0.
            if (this.cbAmoozSal.SelectedIndex == 0)
            {
                this.SetComboBox(this.cbStudentTargetGrade, true);
                this.SetComboBox(this.cbStudentTargetLevel, true);
                this.SetComboBox(this.cbStudentTargetGroup, true);
                this.dgvDabestanGhTalarDan.Enabled = false;
                return;
            }
            this.LoadTargetGrades(Convert.ToInt64(this.cbAmoozSal.SelectedValue));
        }

        /// <summary>
        /// A new year invalidates the level and group, so both are reset here as well as refilled
        /// below.
        /// </summary>
        private void LoadTargetGrades(long yearId)
        {
            // The DanaConvert3 setup reads grades from AmoozyarManager and the others from
            // Amoozyar2. The combo is enabled only after its new list is bound.
            this.cbStudentTargetGrade.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert3) ? AmoozyarManager.GetTblGradesReg(yearId, true) : Amoozyar2.GradesRegInAmooz2(yearId));
            this.cbStudentTargetGrade.Enabled = true;
            this.SetComboBox(this.cbStudentTargetLevel, true);
            this.SetComboBox(this.cbStudentTargetGroup, true);
            this.dgvDabestanGhTalarDan.Enabled = false;
        }

        private void TargetGradeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbStudentTargetGrade.SelectedIndex == 0)
            {
                this.SetComboBox(this.cbStudentTargetLevel, true);
                this.SetComboBox(this.cbStudentTargetGroup, true);
                this.dgvDabestanGhTalarDan.Enabled = false;
                return;
            }
            // The year is read back from cbAmoozSal at this point, so the level list depends on
            // the year combo still holding its selection.
            this.LoadTargetLevels(Convert.ToInt64(this.cbAmoozSal.SelectedValue), Convert.ToInt64(this.cbStudentTargetGrade.SelectedValue));
        }

        private void LoadTargetLevels(long yearId, long gradeId)
        {
            this.cbStudentTargetLevel.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert3) ? AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true) : Amoozyar2.LevelsRegInAmooz2(yearId, gradeId));
            this.cbStudentTargetLevel.Enabled = true;
            this.SetComboBox(this.cbStudentTargetGroup, true);
            this.dgvDabestanGhTalarDan.Enabled = false;
        }

        private void TargetLevelCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbStudentTargetLevel.SelectedIndex == 0)
            {
                this.SetComboBox(this.cbStudentTargetGroup, true);
                this.dgvDabestanGhTalarDan.Enabled = false;
                return;
            }
            // Only the level id is passed. The year and grade combos are not read here.
            this.LoadTargetGroups(Convert.ToInt64(this.cbStudentTargetLevel.SelectedValue));
        }

        private void LoadTargetGroups(long levelId)
        {
            this.cbStudentTargetGroup.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert3) ? AmoozyarManager.GetTblClasses(levelId, true) : Amoozyar2.ClassesInAmooz2(levelId));
            this.cbStudentTargetGroup.Enabled = true;
            // A new group list disables the target grid until a group is picked, because the
            // grid's DataSource still holds the students of the previous group.
            this.dgvDabestanGhTalarDan.Enabled = false;
        }

        private void TargetGroupCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbStudentTargetGroup.SelectedIndex == 0)
            {
                this.dgvDabestanGhTalarDan.Enabled = false;
                return;
            }
            // Both ids are read from the combos at the moment of selection, the same way
            // TransferButton_Click reads them for its reload.
            this.LoadTargetStudents(Convert.ToInt64(this.cbStudentTargetLevel.SelectedValue), Convert.ToInt64(this.cbStudentTargetGroup.SelectedValue));
        }

        /// <summary>
        /// This grid is enabled only after a real group is chosen or after a transfer. Its
        /// DataSource is always the target level and group currently selected.
        /// </summary>
        private void LoadTargetStudents(long levelId, long groupId)
        {
            // DanaConvert3 binds GetTblStudentsRegInfoSequence here. The guidance tab's
            // DanaConvert5 path binds GetTblStudentsRegInfo instead.
            this.dgvDabestanGhTalarDan.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert3) ? AmoozyarManager.GetTblStudentsRegInfoSequence(levelId, groupId) : Amoozyar2.RegStudentsInAmooz2(levelId, groupId));
            this.dgvDabestanGhTalarDan.Enabled = true;
        }

        /// <summary>
        /// On the guidance tab, cbGNCoursesType serves as the source year selector. Its value is
        /// read again by the grade, class and student loaders below.
        /// </summary>
        private void GuidanceYearCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbGNCoursesType.SelectedIndex == 0)
            {
                this.SetComboBox(this.cbGuidanceSourceGrade, true);
                this.SetComboBox(this.cbGuidanceSourceClass, true);
                this.dgvGuidanceSourceStudents.Enabled = false;
                return;
            }
            this.LoadGuidanceGrades(Convert.ToInt32(this.cbGNCoursesType.SelectedValue));
        }

        private void LoadGuidanceGrades(int yearId)
        {
            // Every call binds the same Dana.dtGrades table with a row added by Both.AddEmptyRow.
            // The grade handler below treats index 0 of this list as no grade.
            this.cbGuidanceSourceGrade.DataSource = Both.AddEmptyRow(Dana.dtGrades);
            this.cbGuidanceSourceGrade.Enabled = true;
            this.SetComboBox(this.cbGuidanceSourceClass, true);
            this.dgvGuidanceSourceStudents.Enabled = false;
        }

        private void GuidanceGradeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbGuidanceSourceGrade.SelectedIndex == 0)
            {
                this.SetComboBox(this.cbGuidanceSourceClass, true);
                this.dgvGuidanceSourceStudents.Enabled = false;
                return;
            }
            this.LoadGuidanceClasses(Convert.ToInt32(this.cbGNCoursesType.SelectedValue), Convert.ToInt32(this.cbGuidanceSourceGrade.SelectedValue));
        }

        private void LoadGuidanceClasses(int yearId, int gradeId)
        {
            // DanaConvert5 reads classes from DanaGManager and other setups from
            // Dana.ClassInAmooz. Both are called with true as the last argument.
            this.cbGuidanceSourceClass.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert5) ? DanaGManager.GetClassesFor_Semester_Grade(yearId, gradeId, true) : Dana.ClassInAmooz(yearId, gradeId, true));
            this.cbGuidanceSourceClass.Enabled = true;
            this.dgvGuidanceSourceStudents.Enabled = false;
        }

        private void GuidanceClassCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As on the first tab, only an index above 0 loads students. Year, grade and class
            // come from cbGNCoursesType, cbGuidanceSourceGrade and cbGuidanceSourceClass, in that
            // order.
            if (this.cbGuidanceSourceClass.SelectedIndex > 0)
            {
                this.LoadGuidanceStudents(Convert.ToInt32(this.cbGNCoursesType.SelectedValue), Convert.ToInt32(this.cbGuidanceSourceGrade.SelectedValue), Convert.ToInt32(this.cbGuidanceSourceClass.SelectedValue));
                return;
            }
            this.dgvGuidanceSourceStudents.Enabled = false;
        }

        private void LoadGuidanceStudents(int yearId, int gradeId, int classId)
        {
            this.dgvGuidanceSourceStudents.Enabled = true;
            // The DanaConvert5 query adds Global.SchoolCodes. The other path asks by year, grade
            // and class only.
            this.dgvGuidanceSourceStudents.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert5) ? DanaGManager.GetStudentsFor_Semester_Class_Lesson(yearId, gradeId, classId, Global.SchoolCodes) : Dana.StudentsInAmooz(yearId, gradeId, classId));
            // GuidanceTransferButton_Click reads column 0 of this grid, so the check boxes are
            // synced with the select-all box right after binding.
            this.GuidanceSelectAll_CheckedChanged(this.chkGuidanceSourceSelectAll, new EventArgs());
        }

        /// <summary>
        /// Mirrors TransferButton_Click with the guidance combos and grids, with three differences.
        /// The CmBAiLhoG check uses 228 and wraps the whole body instead of returning early. No
        /// source-existence check is made, so only the target state can stop the transfer.
        /// createMissing is passed as the literal true.
        /// </summary>
        private void GuidanceTransferButton_Click(object sender, EventArgs e)
        {
            if (elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.CmBAiLhoG(228))
            {
                Cursor cursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                // For DanaConvert5, GetTargetMembershipState runs its TransferManagerGuide loop.
                // DanaConvert5 is the only grade this handler routes to it.
                short targetState = (Global.WhichGrade == Global.DanaAppGrades.DanaConvert5) ? this.GetTargetMembershipState(this.dgvGuidanceSourceStudents, Convert.ToInt64(this.cbGuidanceTargetLevel.SelectedValue)) : Both.StudentsRegState(this.dgvGuidanceSourceStudents, Convert.ToInt64(this.cbGuidanceTargetLevel.SelectedValue));
                this.Cursor = cursor;
                bool replaceExisting = true;
                // As on the first tab, state 1 (none of the checked students in the level) asks
                // nothing and leaves replaceExisting true.
                switch (targetState)
                {
                    case -1:
                        {
                            MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(56934), elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57012), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                            return;
                        }
                    case 0:
                    case 2:
                        {
                            replaceExisting = (DialogResult.Yes == MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57066), elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57300), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading));
                            break;
                        }
                }
                cursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                if (Global.WhichGrade == Global.DanaAppGrades.DanaConvert5)
                {
                    // Here TransferStudents takes its DanaConvert5 branch, so TransferManagerGuide
                    // writes each checked row.
                    if (!this.TransferStudents(this.dgvGuidanceSourceStudents, Convert.ToInt64(this.cbGuidanceTargetLevel.SelectedValue), Convert.ToInt64(this.cbGuidanceTargetGroup.SelectedValue), true, replaceExisting))
                    {
                        {
                            MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57354), elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57406), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                        }
                    }
                }
                else if (!Both.RegisterStudents(this.dgvGuidanceSourceStudents, Convert.ToInt64(this.cbGuidanceTargetLevel.SelectedValue), Convert.ToInt64(this.cbGuidanceTargetGroup.SelectedValue), true, replaceExisting))
                {
                    {
                        MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57452), elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57504), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    }
                }
                // Reloads the grid with what the transfer wrote to the target group, then enables it.
                this.LoadGuidanceTargetStudents(Convert.ToInt64(this.cbGuidanceTargetLevel.SelectedValue), Convert.ToInt64(this.cbGuidanceTargetGroup.SelectedValue));
                this.dgvGuidanceTargetStudents.Enabled = true;
                this.Cursor = cursor;
            }
        }

        private void GuidanceTargetYearCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // cbGNSalAmoozyar is the guidance tab's target year. At index 0, the three target
            // combos below it are reset and the target grid is disabled.
            if (this.cbGNSalAmoozyar.SelectedIndex == 0)
            {
                this.SetComboBox(this.cbGuidanceTargetGrade, true);
                this.SetComboBox(this.cbGuidanceTargetLevel, true);
                this.SetComboBox(this.cbGuidanceTargetGroup, true);
                this.dgvGuidanceTargetStudents.Enabled = false;
                return;
            }
            this.LoadGuidanceTargetGrades(Convert.ToInt64(this.cbGNSalAmoozyar.SelectedValue));
        }

        private void LoadGuidanceTargetGrades(long yearId)
        {
            // Chooses the source the same way as LoadTargetGrades, but keyed on DanaConvert5
            // instead of DanaConvert3.
            this.cbGuidanceTargetGrade.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert5) ? AmoozyarManager.GetTblGradesReg(yearId, true) : Amoozyar2.GradesRegInAmooz2(yearId));
            this.cbGuidanceTargetGrade.Enabled = true;
            this.SetComboBox(this.cbGuidanceTargetLevel, true);
            this.SetComboBox(this.cbGuidanceTargetGroup, true);
            this.dgvGuidanceTargetStudents.Enabled = false;
        }

        private void GuidanceTargetGradeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbGuidanceTargetGrade.SelectedIndex == 0)
            {
                this.SetComboBox(this.cbGuidanceTargetLevel, true);
                this.SetComboBox(this.cbGuidanceTargetGroup, true);
                this.dgvGuidanceTargetStudents.Enabled = false;
                return;
            }
            // The year is read back from cbGNSalAmoozyar, so that combo must still hold a chosen
            // year when the grade changes.
            this.LoadGuidanceTargetLevels(Convert.ToInt64(this.cbGNSalAmoozyar.SelectedValue), Convert.ToInt64(this.cbGuidanceTargetGrade.SelectedValue));
        }

        private void LoadGuidanceTargetLevels(long yearId, long gradeId)
        {
            this.cbGuidanceTargetLevel.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert5) ? AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true) : Amoozyar2.LevelsRegInAmooz2(yearId, gradeId));
            this.cbGuidanceTargetLevel.Enabled = true;
            this.SetComboBox(this.cbGuidanceTargetGroup, true);
            this.dgvGuidanceTargetStudents.Enabled = false;
        }

        private void GuidanceTargetLevelCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbGuidanceTargetLevel.SelectedIndex == 0)
            {
                this.SetComboBox(this.cbGuidanceTargetGroup, true);
                this.dgvGuidanceTargetStudents.Enabled = false;
                return;
            }
            this.LoadGuidanceTargetGroups(Convert.ToInt64(this.cbGuidanceTargetLevel.SelectedValue));
        }

        private void LoadGuidanceTargetGroups(long levelId)
        {
            // DanaConvert5 reads groups from AmoozyarManager.GetTblClasses and the others from
            // Amoozyar2.ClassesInAmooz2. The grid stays disabled until a group is chosen.
            this.cbGuidanceTargetGroup.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert5) ? AmoozyarManager.GetTblClasses(levelId, true) : Amoozyar2.ClassesInAmooz2(levelId));
            this.cbGuidanceTargetGroup.Enabled = true;
            this.dgvGuidanceTargetStudents.Enabled = false;
        }

        private void GuidanceTargetGroupCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbGuidanceTargetGroup.SelectedIndex == 0)
            {
                this.dgvGuidanceTargetStudents.Enabled = false;
                return;
            }
            this.LoadGuidanceTargetStudents(Convert.ToInt64(this.cbGuidanceTargetLevel.SelectedValue), Convert.ToInt64(this.cbGuidanceTargetGroup.SelectedValue));
        }

        private void LoadGuidanceTargetStudents(long levelId, long groupId)
        {
            this.dgvGuidanceTargetStudents.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaConvert5) ? AmoozyarManager.GetTblStudentsRegInfo(levelId, groupId) : Amoozyar2.RegStudentsInAmooz2(levelId, groupId));
            this.dgvGuidanceTargetStudents.Enabled = true;
        }

        /// <summary>
        /// int.TryParse fails on empty text, on anything other than an optionally signed integer,
        /// and on values beyond the int range, such as 3000000000. Each of these shows the message
        /// and replaces the text. The parsed number is discarded; only its validity matters.
        /// </summary>
        private void FirstNumberBox_Changed(object sender, EventArgs e)
        {
            int number;
            if (!int.TryParse(this.txtFirstNumber.Text, out number))
            {
                {
                    MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57550));
                    // Assigning Text changes the box again, so if this handler is attached to the
                    // box's text-change event it runs once more on the replacement value.
                    this.txtFirstNumber.Text = elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57652);
                }
            }
        }

        /// <summary>
        /// Applies the same rule as FirstNumberBox_Changed, to txtSecondNumber.
        /// </summary>
        private void SecondNumberBox_Changed(object sender, EventArgs e)
        {
            int number;
            if (!int.TryParse(this.txtSecondNumber.Text, out number))
            {
                {
                    MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57664));
                    this.txtSecondNumber.Text = elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(57766);
                }
            }
        }

        /// <summary>
        /// The body is empty, so raising the event this is attached to has no effect.
        /// </summary>
        private void IgnoredEventHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the Dana courses of every class number found for the year, period, grade and major. If none
        /// are found (null or empty), it returns at once and the grid keeps its previous content
        /// and enabled state. The class numbers come from the high-school database, so only the
        /// DanaConvert3 path looks them up; the work database's list takes the major instead.
        /// </summary>
        private void LoadDanaCourses(int yearId, int periodId, int gradeId, int majorId)
        {
            // Outside DanaConvert3 the list is never fetched and stays null. It is read again only
            // inside DanaConvert3 branches, so the null is never dereferenced.
            List<double?> classNumbers = (Global.WhichGrade == Global.DanaAppGrades.DanaConvert3) ? DanaHManager.GetGroupCodes(yearId, periodId, gradeId, majorId, Global.SchoolCodes) : null;
            if (Global.WhichGrade == Global.DanaAppGrades.DanaConvert3 && (classNumbers == null || classNumbers.Count <= 0))
            {
                return;
            }
            // The grid is enabled only after the empty-list return, so an empty lookup leaves a
            // disabled grid disabled.
            this.dgvHighSchoolSourceCourses.Enabled = true;
            if (Global.WhichGrade == Global.DanaAppGrades.DanaConvert3)
            {
                // This call gets the class-number list in place of majorId; the list was already
                // filtered by major above.
                this.dgvHighSchoolSourceCourses.DataSource = DanaHManager.GetCourses(yearId, periodId, gradeId, classNumbers.ToArray(), Global.SchoolCodes, false);
            }
            else
            {
                // Dana.CoursesInDana gets false as its last argument, as DanaHManager.GetCourses
                // does above.
                this.dgvHighSchoolSourceCourses.DataSource = Dana.CoursesInDana(yearId, periodId, gradeId, majorId, false);
            }
            // Re-applies the course select-all box to the rows just bound.
            this.CourseSelectAll_CheckedChanged(this.chkCourseSelectAll, new EventArgs());
        }

        /// <summary>
        /// Like IgnoredEventHandler, this handler has an empty body.
        /// </summary>
        private void SecondIgnoredEventHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each of the three select-all handlers passes one grid and its own box's Checked state to
        /// dataGridCheckBoxes. The load methods also call these handlers directly after binding,
        /// passing the box as sender and a new EventArgs.
        /// </summary>
        private void SourceSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            this.dataGridCheckBoxes(this.dgvReadDanaGoza, this.chkStudentSourceSelectAll.Checked);
        }

        private void GuidanceSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            this.dataGridCheckBoxes(this.dgvGuidanceSourceStudents, this.chkGuidanceSourceSelectAll.Checked);
        }

        private void CourseSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            this.dataGridCheckBoxes(this.dgvHighSchoolSourceCourses, this.chkCourseSelectAll.Checked);
        }
    }
}
