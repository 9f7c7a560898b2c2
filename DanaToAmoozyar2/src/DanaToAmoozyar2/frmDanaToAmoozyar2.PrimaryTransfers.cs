/*
 * Moves primary-school data from source lists into target lists through four groups of controls:
 * students, courses, teachers with their classes, and descriptive report cards. Each group has a
 * chain of combo lists. A handler reads the current selection, fills the next list or grid from
 * LinqDana's managers, and in most chains resets or disables what lies further down when index 0
 * is picked. Ids are re-read from the combos' SelectedValue at each step rather than stored, so a
 * list must still show the choice that filled a grid when its button is pressed. The student,
 * course and teacher transfer clicks each pass a numbered
 * elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.CmBAiLhoG check, get a state from -1 to 2, ask a yes or no
 * question on 0 or 2, write the rows and reload the target grid.
 */
using System;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;

using LinqDana;



using System.Data.SqlClient;
using Behsaman;
using PajooheshConvert;

namespace DanaToAmoozyar2
{
    public partial class frmDanaToAmoozyar2 : Form
    {

        #region امتحانات کلاسی

        /// <summary>
        /// The combos form a chain, and each level refills only the next one. Every level further
        /// down is passed to SetComboBox, and the grid is disabled until the last level is chosen.
        /// </summary>
        void LoadPrimaryStudentTargetGrades(long yearId)
        {
            cbPrimaryStudentTargetGrade.DataSource = LinqDana.AmoozyarManager.GetTblGradesReg(yearId, true);
            cbPrimaryStudentTargetGrade.Enabled = true;


            SetComboBox(cbPrimaryStudentTargetLevel, true);
            SetComboBox(cbPrimaryStudentTargetClass, true);

            // The target student grid stays off from here until LoadPrimaryTargetStudents runs.
            // That happens from the class handler or from the transfer click.
            dgvPrimaryTargetStudents.Enabled = false;
        }

        void PrimaryStudentTargetGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is treated as no grade. Both lower lists go back through SetComboBox and the
            // grid is disabled, because any class it shows would belong to a grade no longer
            // chosen.
            if (cbPrimaryStudentTargetGrade.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryStudentTargetLevel, true);
                SetComboBox(cbPrimaryStudentTargetClass, true);

                dgvPrimaryTargetStudents.Enabled = false;
                return;
            }
            // The year id is read again from cbPGNGradYear rather than passed down. The year list
            // must therefore still hold the year that the grade list was built for.
            LoadPrimaryStudentTargetLevels(Convert.ToInt64(cbPGNGradYear.SelectedValue),
                Convert.ToInt64(cbPrimaryStudentTargetGrade.SelectedValue));
        }


        /// <summary>
        /// Called from PrimaryStudentTargetGrade_SelectedIndexChanged once a real grade is picked.
        /// It fills the level list for that year and grade and hands the class list, which depends
        /// on the level, to SetComboBox.
        /// </summary>
        void LoadPrimaryStudentTargetLevels(long yearId, long gradeId)
        {
            cbPrimaryStudentTargetLevel.DataSource = LinqDana.AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true);
            cbPrimaryStudentTargetLevel.Enabled = true;


            SetComboBox(cbPrimaryStudentTargetClass, true);

            dgvPrimaryTargetStudents.Enabled = false;
        }

        void PrimaryStudentTargetLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 on the level list clears only the class list below it and disables the grid.
            // The grade list above is left as it is.
            if (cbPrimaryStudentTargetLevel.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryStudentTargetClass, true);

                dgvPrimaryTargetStudents.Enabled = false;
                return;
            }
            // Only the level id goes to the class query. Year and grade are not passed to
            // GetTblClasses.
            LoadPrimaryStudentTargetClasses(Convert.ToInt64(cbPrimaryStudentTargetLevel.SelectedValue));
        }


        void LoadPrimaryStudentTargetClasses(long levelId)
        {
            cbPrimaryStudentTargetClass.DataSource = LinqDana.AmoozyarManager.GetTblClasses(levelId, true);
            cbPrimaryStudentTargetClass.Enabled = true;


            dgvPrimaryTargetStudents.Enabled = false;
        }

        void PrimaryStudentTargetClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPrimaryStudentTargetClass.SelectedIndex == 0)
            {
                dgvPrimaryTargetStudents.Enabled = false;
                return;
            }
            // Level and class are both read from their lists at this moment. A level changed after
            // the class was picked would pair a new level with an old class id.
            LoadPrimaryTargetStudents(Convert.ToInt64(cbPrimaryStudentTargetLevel.SelectedValue),
                   Convert.ToInt64(cbPrimaryStudentTargetClass.SelectedValue));
        }


        void LoadPrimaryTargetStudents(long levelId, long classId)
        {
            // With automatic columns turned off, the grid keeps only the columns it already has,
            // whatever properties the returned rows carry.
            dgvPrimaryTargetStudents.AutoGenerateColumns = false;
            dgvPrimaryTargetStudents.DataSource = LinqDana.AmoozyarManager.GetTblStudentsRegInfo(levelId, classId);


            dgvPrimaryTargetStudents.Enabled = true;

        }

        void TransferPrimaryStudents_Click(object sender, EventArgs e)
        {
            // The click does nothing at all, with no message, unless the check with 284 passes.
            if (!elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.CmBAiLhoG(284)) return;

            // The cursor is saved and restored around the state scan so the wait cursor shows only
            // while GetTargetMembershipState runs.
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // The state is computed for the source student grid against the target level only. The
            // chosen target class is not part of this check.
            short result = GetTargetMembershipState(dgvPrimarySourceStudents, Convert.ToInt64(cbPrimaryStudentTargetLevel.SelectedValue));
            this.Cursor = oldCursor;

            // forceCheck starts as true, so a result of 1, or any value the switch does not list,
            // reaches TransferStudents with true.
            bool forceCheck = true;
            switch (result)
            {
                case -1:
                    // For -1 an information box is shown and the method returns before any write
                    // or reload.
                    MessageBox.Show("تمام موارد تحویل شده اند", "اطلاعیه", MessageBoxButtons.OK,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    return;
                case 0:
                case 2:
                    // For 0 and 2 the user's answer sets forceCheck: Yes gives true and No gives
                    // false. The value is then used for the whole transfer.
                    forceCheck = DialogResult.Yes == MessageBox.Show("در این درس تنها برخی گروه ها را برای انتخاب اکشن" + Environment.NewLine +
                                                                     "میکنید که آیا موافقید؟ " + Environment.NewLine +
                                                                     "به اینصورت که وقتی گزینه" + Environment.NewLine +
                                                                     "تنها برخی از گروهها را انتخاب میکنید اگر دکمه " + Environment.NewLine +
                                                                     "انتخاب سازگار با امتحان را فشار دهید به صورت خودکار باقی" + Environment.NewLine +
                                                                     "گزینه های مربوط به سایر گروهها را انتخاب میکند" + Environment.NewLine +
                                                                     "و این در حالی است که وقتی همه گروهها را برای انتخاب اکشن" + Environment.NewLine +
                                                                     "میکنید این ویژگی وجود ندارد." + Environment.NewLine +
                                                                     "اگر قصد دارید باقی گزینه های مربوط به سایر گروهها را خودتان " + Environment.NewLine +
                                                                     "برای انتخاب اکشن میکنید" + Environment.NewLine +
                                                                     "باید گزینه خیر را انتخاب کنید در غیراینصورت با انتخاب گزینه" + Environment.NewLine +
                                                                     "'بله' از ایجاد این امتیاز خودکار استفاده خواهید کرد", "پرسش", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    break;
            }


            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // TransferStudents receives the source grid, the target level and class ids, true and
            // forceCheck. A false result only shows the error box, and the method carries on to
            // the reload.
            if (!TransferStudents(dgvPrimarySourceStudents,
                    Convert.ToInt64(cbPrimaryStudentTargetLevel.SelectedValue), Convert.ToInt64(cbPrimaryStudentTargetClass.SelectedValue), true, forceCheck))
                MessageBox.Show("مشکلی در ثبت اطلاعات رخ داده" + Environment.NewLine + "این مشکل احتمالا به دلیل نبود یا تغییر نام درس است", "خطا در تبدیل",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);

            // The target grid is reloaded whether the transfer succeeded or not, so it shows what
            // the database holds afterwards.
            LoadPrimaryTargetStudents(Convert.ToInt64(cbPrimaryStudentTargetLevel.SelectedValue), Convert.ToInt64(cbPrimaryStudentTargetClass.SelectedValue));

            dgvPrimaryTargetStudents.Enabled = true;

            this.Cursor = oldCursor;
        }

        #endregion


        #region دروس و گزارشات

        void LoadPrimaryCourseSourcePeriods(int yearCode)
        {
            // The period list is filled by year code as an int, while the target chains work with
            // long ids from AmoozyarManager.
            cbPrimaryCourseSourcePeriod.DataSource = LinqDana.DanaPManager.GetDoreInYear(yearCode, true);
            cbPrimaryCourseSourcePeriod.Enabled = true;

            SetComboBox(cbPrimaryCourseSourceGrade, true);

            dgvPrimarySourceCourses.Enabled = false;
        }

        void PrimaryCourseSourceYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The source year list for courses is cbPGNGheleHTalarFarm. Index 0 resets period,
            // grade and score model and disables the source course grid, which also takes away one
            // condition the transfer button needs.
            if (cbPGNGheleHTalarFarm.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryCourseSourcePeriod, true);

                SetComboBox(cbPrimaryCourseSourceGrade, true);

                SetComboBox(cbPrimaryCourseScoreModel, true);

                dgvPrimarySourceCourses.Enabled = false;
                return;
            }
            // Only a real year reaches here. Its code goes to GetDoreInYear through
            // LoadPrimaryCourseSourcePeriods.
            LoadPrimaryCourseSourcePeriods(Convert.ToInt32(cbPGNGheleHTalarFarm.SelectedValue));
        }




        void LoadPrimaryCourseSourceGrades()
        {
            // The grade list comes from the shared Dana.dtGrades table passed through
            // Both.AddEmptyRow. It does not depend on the chosen year or period, so every period
            // change rebinds the same table.
            cbPrimaryCourseSourceGrade.DataSource = Both.AddEmptyRow(Dana.dtGrades);
            cbPrimaryCourseSourceGrade.Enabled = true;

            dgvPrimarySourceCourses.Enabled = false;
        }

        void PrimaryCourseSourcePeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 on the period list resets grade and score model and disables the source
            // grid, in the same way as clearing the year.
            if (cbPrimaryCourseSourcePeriod.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryCourseSourceGrade, true);

                SetComboBox(cbPrimaryCourseScoreModel, true);

                dgvPrimarySourceCourses.Enabled = false;
                return;
            }
            // Any real period reloads the grade list. The grade chosen earlier is not kept.
            LoadPrimaryCourseSourceGrades();
        }




        /// <summary>
        /// The score-model list is filled here, and its current value is read straight afterwards for the
        /// grid query, so the order of these steps matters.
        /// </summary>
        void PrimaryCourseSourceGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no grade chosen only the grid is disabled. The score-model list keeps whatever
            // it held.
            if (cbPrimaryCourseSourceGrade.SelectedIndex == 0)
            {
                dgvPrimarySourceCourses.Enabled = false;
                return;
            }

            // The score models are fetched from GetALLScoringModels on every grade change. The
            // list does not depend on year, period or grade.
            cbPrimaryCourseScoreModel.DataSource = LinqDana.DanaPManager.GetALLScoringModels();
            cbPrimaryCourseScoreModel.Enabled = true;

            dgvPrimarySourceCourses.Enabled = true;

            // Convert.ToInt16 throws if the score-model list's value does not fit in a short.
            LoadPrimarySourceCourses(Convert.ToInt32(cbPGNGheleHTalarFarm.SelectedValue),
                       Convert.ToInt32(cbPrimaryCourseSourcePeriod.SelectedValue),
                       Convert.ToInt32(cbPrimaryCourseSourceGrade.SelectedValue),
                       Convert.ToInt16(cbPrimaryCourseScoreModel.SelectedValue));
        }

        void PrimaryCourseScoreModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard reads the grade list: until a real grade is chosen, a score-model change
            // loads nothing and keeps the grid disabled.
            if (cbPrimaryCourseSourceGrade.SelectedIndex == 0)
            {
                dgvPrimarySourceCourses.Enabled = false;
                return;
            }
            dgvPrimarySourceCourses.Enabled = true;

            // All four filters are read again from their lists, so a new score model reloads
            // courses for the year, period and grade currently shown.
            LoadPrimarySourceCourses(Convert.ToInt32(cbPGNGheleHTalarFarm.SelectedValue),
                       Convert.ToInt32(cbPrimaryCourseSourcePeriod.SelectedValue),
                       Convert.ToInt32(cbPrimaryCourseSourceGrade.SelectedValue),
                       Convert.ToInt16(cbPrimaryCourseScoreModel.SelectedValue));
        }

        void LoadPrimarySourceCourses(int yearCode, int periodCode, int gradeCode, short scoreModel)
        {
            // GetScoredCourses is filtered by year, period, grade and score model. Changing any of
            // them through the handlers above replaces the whole data source.
            dgvPrimarySourceCourses.DataSource = LinqDana.DanaPManager.GetScoredCourses(yearCode, periodCode, gradeCode, scoreModel);



            // Every reload of the grid is followed by dataGridCheckBoxes with true. The two buttons below
            // call it with true and false.
            dataGridCheckBoxes(dgvPrimarySourceCourses, true);
        }

        void CoursesCheckAll_Click(object sender, EventArgs e)
        {
            dataGridCheckBoxes(dgvPrimarySourceCourses, true);
        }

        void CoursesUncheckAll_Click(object sender, EventArgs e)
        {
            dataGridCheckBoxes(dgvPrimarySourceCourses, false);

        }

        void PrimaryCourseTransferState_Changed(object sender, EventArgs e)
        {
            // The course transfer button is enabled only while both the source and target course
            // grids are enabled. Any chain that disables either grid takes the button away as soon
            // as this handler runs.
            if (dgvPrimarySourceCourses.Enabled && dgvPrimaryTargetCourses.Enabled)
            {
                btnTransferPrimaryCourses.Enabled = true;
            }
            else
            {
                btnTransferPrimaryCourses.Enabled = false;
            }

        }


        #endregion




        #region تبدیل جلسات

        void PrimaryCourseTargetYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the target year resets grade and level. Unlike the other chains, this
            // handler does not change dgvPrimaryTargetCourses here.
            if (cbPGNGhTalarYear.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryCourseTargetGrade, true);
                SetComboBox(cbPrimaryCourseTargetLevel, true);

                return;
            }
            // A real year rebuilds the grade list. LoadPrimaryCourseTargetGrades then disables the
            // target course grid until a level is chosen.
            LoadPrimaryCourseTargetGrades(Convert.ToInt64(cbPGNGhTalarYear.SelectedValue));
        }


        void LoadPrimaryCourseTargetGrades(long yearId)
        {
            cbPrimaryCourseTargetGrade.DataSource = LinqDana.AmoozyarManager.GetTblGradesReg(yearId, true);
            cbPrimaryCourseTargetGrade.Enabled = true;


            SetComboBox(cbPrimaryCourseTargetLevel, true);

            dgvPrimaryTargetCourses.Enabled = false;
        }

        void PrimaryCourseTargetGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPrimaryCourseTargetGrade.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryCourseTargetLevel, true);

                dgvPrimaryTargetCourses.Enabled = false;
                return;
            }
            // The year id is read again from cbPGNGhTalarYear, so the levels match the year
            // currently shown above this grade.
            LoadPrimaryCourseTargetLevels(Convert.ToInt64(cbPGNGhTalarYear.SelectedValue), Convert.ToInt64(cbPrimaryCourseTargetGrade.SelectedValue));
        }



        void LoadPrimaryCourseTargetLevels(long yearId, long gradeId)
        {
            // Filling the level list does not touch the grid. The grid is set only when the level
            // handler calls LoadPrimaryTargetCourses.
            cbPrimaryCourseTargetLevel.DataSource = LinqDana.AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true);
            cbPrimaryCourseTargetLevel.Enabled = true;
        }

        void PrimaryCourseTargetLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // There is no index check here. Convert.ToInt64 turns a null SelectedValue into 0,
            // which LoadPrimaryTargetCourses treats as no level.
            LoadPrimaryTargetCourses(Convert.ToInt64(cbPrimaryCourseTargetLevel.SelectedValue));
        }

        void LoadPrimaryTargetCourses(long levelId)
        {
            // A level id of 0 or less only disables the grid. The previous rows stay bound to it.
            if (levelId > 0)
            {
                dgvPrimaryTargetCourses.Enabled = true;
                // Passes 0 and false; the course transfer passes 0 to RegisterCheckedCourses too.
                dgvPrimaryTargetCourses.DataSource = LinqDana.AmoozyarManager.GetTblCoursesReg2(levelId, 0, false);
            }
            else
                dgvPrimaryTargetCourses.Enabled = false;
        }

        void TransferPrimaryCourses_Click(object sender, EventArgs e)
        {
            // The whole transfer runs only when the check with 288 passes. Otherwise the click
            // returns with no message.
            if (elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.CmBAiLhoG(288))
            {
                Cursor oldCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                // The state comes from GetCourseRegistrationState: the ticked source courses are
                // checked against the chosen target level.
                short result = GetCourseRegistrationState(dgvPrimarySourceCourses, Convert.ToInt64(cbPrimaryCourseTargetLevel.SelectedValue));
                this.Cursor = oldCursor;

                bool forceCheck = true;

                // Same decision as the student transfer: -1 returns, 0 and 2 ask, and 1 keeps
                // forceCheck true.
                switch (result)
                {
                    // Unlike the student transfer, -1 returns silently, with no message box.
                    case -1:
                        return;
                    case 0:
                    case 2:
                        forceCheck =
                            DialogResult.Yes ==
                            MessageBox.Show("در این درس تنها برخی گروه ها را برای انتخاب تبدیل جلسه" + Environment.NewLine +
                                     "میکنید که آیا موافقید؟ " + Environment.NewLine +
                                     "به اینصورت که وقتی گزینه" + Environment.NewLine +
                                     "تنها برخی از گروهها را انتخاب میکنید اگر دکمه " + Environment.NewLine +
                                     "انتخاب سازگار با امتحان را فشار دهید به صورت خودکار باقی" + Environment.NewLine +
                                     "گزینه های مربوط به سایر گروهها را انتخاب میکند" + Environment.NewLine +
                                     "و این در حالی است که وقتی همه گروهها را برای انتخاب اکشن" + Environment.NewLine +
                                     "میکنید این ویژگی وجود ندارد." + Environment.NewLine +
                                     "اگر قصد دارید باقی گزینه های مربوط به سایر گروهها را خودتان " + Environment.NewLine +
                                     "برای انتخاب اکشن میکنید" + Environment.NewLine +
                                     "باید گزینه خیر را انتخاب کنید در غیراینصورت با انتخاب گزینه" + Environment.NewLine +
                                     "'بله' از ایجاد این امتیاز خودکار استفاده خواهید کرد", "پرسش", MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                        break;
                }



                oldCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                // The last argument is true for every score model except Scor3.
                bool coursesRegistered = RegisterCheckedCourses(dgvPrimarySourceCourses, Convert.ToInt64(cbPrimaryCourseTargetLevel.SelectedValue), 0, forceCheck,
                                                         Convert.ToInt32(cbPGNGheleHTalarFarm.SelectedValue),
                                                         Convert.ToInt32(cbPrimaryCourseSourcePeriod.SelectedValue),
                                                         (Convert.ToInt16(cbPrimaryCourseScoreModel.SelectedValue) != (short)LinqDana.DanaPManager.ScoreModels.Scor3));
                // A false result shows the error box. Because RegisterCheckedCourses stops at its
                // first failure, rows ticked after that row are not sent.
                if (!coursesRegistered)
                    MessageBox.Show("مشکلی در ثبت اطلاعات رخ داده" + Environment.NewLine + "این مشکل احتمالا به دلیل نبود یا تغییر نام درس است", "خطا در تبدیل",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);


                // The target course grid is reloaded for the same level whether registration
                // succeeded or not.
                LoadPrimaryTargetCourses(Convert.ToInt64(cbPrimaryCourseTargetLevel.SelectedValue));
                dgvPrimaryTargetCourses.Enabled = true;
                this.Cursor = oldCursor;
            }

        }


        /// <summary>
        /// Converts ticked rows one at a time, in grid order, and stops at the first row RegisterCourse
        /// rejects. Rows converted before that row are not rolled back here, so a false result can
        /// follow a partial conversion.
        /// </summary>
        bool RegisterCheckedCourses(DataGridView grid, long levelId, int offset, bool forceCheck, int yearCode,
                            int periodCode, bool importTopics)
        {
            // Rows are visited in the grid's current order, so that order decides which rows are
            // already written when a failure stops the loop.
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Convert.ToBoolean turns a null cell value into false, so a check box that was
                // never set counts as unticked. The course key is the text of the column named by
                // KRpVGi7yP(61158).
                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                    if (!LinqDana.TransferManagerDabestan.RegisterCourse(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61158)].Value.ToString(), levelId, forceCheck,
                                                                        yearCode, periodCode, importTopics))
                        return false;
            }
            // Also reached when no row is ticked, so an empty selection reports success without
            // any write.
            return true;
        }

        /// <summary>
        /// Scans the ticked rows and sums up what CourseRegExists reports for them against levelId. -1
        /// means no row is ticked, 0 means every ticked row returned true, 1 means every ticked row
        /// returned false, and 2 means the answers were mixed. The scan returns 2 as soon as a row
        /// disagrees with the rows before it, so later rows are not queried after that. For
        /// example, ticked rows answering true, true, false give 2 on the third row. Unticked rows
        /// never change the result.
        /// </summary>
        short GetCourseRegistrationState(DataGridView grid, long levelId)
        {
            // state stays -1 until a ticked row is seen. After that it is 0 while every answer so
            // far was true, and 1 while every answer so far was false.
            short state = -1;

            foreach (DataGridViewRow row in grid.Rows)
            {


                // Unticked rows are never sent to CourseRegExists and leave state as it is.
                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                    if (!LinqDana.TransferManagerDabestan.CourseRegExists(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61184)].Value.ToString(), levelId))
                    {
                        // A false answer after earlier true answers means the ticked rows
                        // disagree, so the scan stops with 2.
                        if (state == 0)
                            return 2;
                        state = 1;
                    }
                    else
                    {
                        // A true answer after earlier false answers is also a mix, and ends the
                        // scan with 2 in the same way.
                        if (state == 1)
                            return 2;
                        state = 0;
                    }
            }
            // Reaching the end means every ticked row agreed, or no row was ticked and -1 is kept.
            return state;
        }

        #endregion


        #region تبدیل کارنامه ها

        void PrimaryTeacherSourceYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 of cbPGNYearDabestanFarm resets the grade list. The source teacher grid is
            // not disabled here.
            if (cbPGNYearDabestanFarm.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryTeacherSourceGrade, true);

                return;
            }
            // The grade list is bound once, the first time a real year is chosen, because
            // Dana.dtGrades does not depend on the year. Later year changes set its SelectedValue
            // to 0 instead of rebinding it.
            if (cbPrimaryTeacherSourceGrade.DataSource == null)
            {


                LoadPrimaryTeacherSourceGrades();


            }
            else
            {
                cbPrimaryTeacherSourceGrade.SelectedValue = 0;
            }
        }

        void LoadPrimaryTeacherSourceGrades()
        {
            cbPrimaryTeacherSourceGrade.DataSource = Both.AddEmptyRow(Dana.dtGrades);
            cbPrimaryTeacherSourceGrade.Enabled = true;



        }

        void PrimaryTeacherSourceGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // There is no index check: any grade change, including one to the first item, loads
            // teachers. Convert.ToInt32 of a null SelectedValue gives 0 for that code.
            LoadPrimarySourceTeachers(Convert.ToInt32(cbPGNYearDabestanFarm.SelectedValue),
                    Convert.ToInt32(cbPrimaryTeacherSourceGrade.SelectedValue));
        }

        void LoadPrimarySourceTeachers(int yearCode, int gradeCode)
        {
            dgvPrimarySourceTeachers.Enabled = true;
            // The teacher grid is also filtered by the global SchoolCodes, not only by the
            // year and grade chosen here.
            dgvPrimarySourceTeachers.DataSource = LinqDana.DanaPManager.GetClassTeachersInGrade(yearCode, gradeCode, PajooheshConvert.Global.SchoolCodes);


            // After each reload every teacher row is ticked, as with the course grid.
            dataGridCheckBoxes(dgvPrimarySourceTeachers, true);
        }

        void TeachersCheckAll_Click(object sender, EventArgs e)
        {
            dataGridCheckBoxes(dgvPrimarySourceTeachers, true);
        }

        void TeachersUncheckAll_Click(object sender, EventArgs e)
        {
            dataGridCheckBoxes(dgvPrimarySourceTeachers, false);

        }

        /// <summary>
        /// Same gating as PrimaryCourseTransferState_Changed, applied to the teacher grid and its target list.
        /// </summary>
        void PrimaryTeacherTransferState_Changed(object sender, EventArgs e)
        {
            if (dgvPrimarySourceTeachers.Enabled && dgvPrimaryTargetTeachers.Enabled)
            {
                btnTransferPrimaryTeachers.Enabled = true;
            }
            else
            {
                btnTransferPrimaryTeachers.Enabled = false;
            }

        }

        void PrimaryTeacherTargetYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 resets grade and level and disables the target teacher grid, which also
            // blocks the teacher transfer button through PrimaryTeacherTransferState_Changed.
            if (cbPGNPishBinyYear.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryTeacherTargetGrade, true);
                SetComboBox(cbPrimaryTeacherTargetLevel, true);

                dgvPrimaryTargetTeachers.Enabled = false;
                return;
            }
            // A real year rebuilds the grade list. LoadPrimaryTeacherTargetGrades resets the level
            // list and disables the grid.
            LoadPrimaryTeacherTargetGrades(Convert.ToInt64(cbPGNPishBinyYear.SelectedValue));
        }


        void LoadPrimaryTeacherTargetGrades(long yearId)
        {
            cbPrimaryTeacherTargetGrade.DataSource = LinqDana.AmoozyarManager.GetTblGradesReg(yearId, true);
            cbPrimaryTeacherTargetGrade.Enabled = true;


            SetComboBox(cbPrimaryTeacherTargetLevel, true);

            dgvPrimaryTargetTeachers.Enabled = false;
        }

        void PrimaryTeacherTargetGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPrimaryTeacherTargetGrade.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryTeacherTargetLevel, true);

                dgvPrimaryTargetTeachers.Enabled = false;
                return;
            }
            // The year id comes from cbPGNPishBinyYear at this moment, together with the grade
            // just picked.
            LoadPrimaryTeacherTargetLevels(Convert.ToInt64(cbPGNPishBinyYear.SelectedValue), Convert.ToInt64(cbPrimaryTeacherTargetGrade.SelectedValue));
        }


        void LoadPrimaryTeacherTargetLevels(long yearId, long gradeId)
        {
            cbPrimaryTeacherTargetLevel.DataSource = LinqDana.AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true);
            cbPrimaryTeacherTargetLevel.Enabled = true;

            // The grid stays disabled after the level list is refilled, until the level handler
            // loads teachers for a positive level id.
            dgvPrimaryTargetTeachers.Enabled = false;
        }

        void PrimaryTeacherTargetLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As with the course target level, there is no index check. A level id of 0 or less is
            // handled inside LoadPrimaryTargetTeachers.
            LoadPrimaryTargetTeachers(Convert.ToInt64(cbPrimaryTeacherTargetLevel.SelectedValue));
        }

        void LoadPrimaryTargetTeachers(long levelId)
        {
            // For a level id of 0 or less the grid is only disabled and keeps its earlier rows.
            if (levelId > 0)
            {
                dgvPrimaryTargetTeachers.DataSource = LinqDana.AmoozyarManager.GetTblDecriptiveTeachers(levelId);
                dgvPrimaryTargetTeachers.Enabled = true;
            }
            else
                dgvPrimaryTargetTeachers.Enabled = false;
        }

        void TransferPrimaryTeachers_Click(object sender, EventArgs e)
        {
            // The check with 292 must pass, or the click ends without a message.
            if (!elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.CmBAiLhoG(292)) return;

            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            // The first state uses ClassExists against the target level. Its prompt decides
            // forceCheck, which only RegisterClass receives.
            short result = GetClassExistenceState(dgvPrimarySourceTeachers, Convert.ToInt64(cbPrimaryTeacherTargetLevel.SelectedValue));
            this.Cursor = oldCursor;

            bool forceCheck = true;
            switch (result)
            {
                // GetClassExistenceState returns -1 only when no row is ticked, so nothing is
                // asked or written in that case.
                case -1:
                    return;
                case 0:
                case 2:
                    // The question and title come from KRpVGi7yP(61210) and KRpVGi7yP(61376). Yes
                    // keeps forceCheck true and No sets it false.
                    forceCheck = DialogResult.Yes == MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61210),
                        elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61376), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    break;
            }

            // The second scan does not depend on the target. Its prompt sets updateTeachers, which is
            // passed to RegisterTeacher.
            short teacherState = GetTeacherExistenceState(dgvPrimarySourceTeachers);
            this.Cursor = oldCursor;

            bool updateTeachers = true;
            switch (teacherState)
            {
                // -1 from the teacher scan also ends the click before any write.
                case -1:
                    return;
                case 0:
                case 2:
                    // Yes keeps updateTeachers true and No sets it false. The answer applies to
                    // every ticked row.
                    updateTeachers = DialogResult.Yes == MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61414),
                        elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61572), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    break;
            }


            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            // Runs only after both prompts, so updateTeachers and forceCheck are settled for the whole
            // batch.
            if (!RegisterCheckedTeachers(dgvPrimarySourceTeachers, Convert.ToInt64(cbPrimaryTeacherTargetLevel.SelectedValue), updateTeachers, forceCheck))
                MessageBox.Show("مشکلی در ثبت اطلاعات رخ داده", "خطا در تبدیل",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);

            // The target teacher grid is reloaded whatever RegisterCheckedTeachers returned.
            LoadPrimaryTargetTeachers(Convert.ToInt64(cbPrimaryTeacherTargetLevel.SelectedValue));
            dgvPrimaryTargetTeachers.Enabled = true;
            this.Cursor = oldCursor;
        }


        /// <summary>
        /// For each ticked row, RegisterTeacher runs first and its new id is passed on to RegisterClass. Swapping
        /// the two calls would leave RegisterClass with no id to use. The loop stops at the first failure, and
        /// rows converted before it stay converted.
        /// </summary>
        bool RegisterCheckedTeachers(DataGridView grid, long levelId, bool updateTeachers, bool forceCheck)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                // A null or false tick skips the row, so neither RegisterTeacher nor RegisterClass
                // is called for it.
                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                {
                    // The teacher key is the text of the column named by KRpVGi7yP(61608).
                    // RegisterTeacher also gets the target level and updateTeachers.
                    long teacherRegId = LinqDana.TransferManagerDabestan.RegisterTeacher(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61608)].Value.ToString(), levelId, updateTeachers);
                    // Zero or a negative id counts as failure, and RegisterClass is not called for that row.
                    if (teacherRegId <= 0)
                        return false;

                    // RegisterClass gets the values of the columns named by KRpVGi7yP(61634) and
                    // KRpVGi7yP(61656), the new teacherRegId, the level and forceCheck.
                    if (!LinqDana.TransferManagerDabestan.RegisterClass(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61634)].Value.ToString(),
                                                             row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61656)].Value.ToString(),
                                                             teacherRegId, levelId, forceCheck))
                        return false;
                }
            }
            // Also returned when no row is ticked.
            return true;
        }

        /// <summary>
        /// Uses the same four results as GetCourseRegistrationState, -1, 0, 1 and 2, but each ticked row is checked
        /// with TeacherExists alone and no target id is passed.
        /// </summary>
        short GetTeacherExistenceState(DataGridView grid)
        {
            short state = -1;

            foreach (DataGridViewRow row in grid.Rows)
            {
                // Ticks are read from column 0 exactly as in the other scans, so the same rows
                // take part in both teacher-click scans.
                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                    if (!LinqDana.TransferManagerDabestan.TeacherExists(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61678)].Value.ToString()))
                    {
                        if (state == 0)
                            return 2;
                        state = 1;
                    }
                    else
                    {
                        if (state == 1)
                            return 2;
                        state = 0;
                    }
            }
            return state;
        }

        /// <summary>
        /// Uses the same four results as GetCourseRegistrationState, with ClassExists as the per-row check against
        /// levelId.
        /// </summary>
        short GetClassExistenceState(DataGridView grid, long levelId)
        {
            short state = -1;

            foreach (DataGridViewRow row in grid.Rows)
            {
                // The class key is the text of the column named by KRpVGi7yP(61704). It is checked
                // against the target level passed in.
                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                    if (!LinqDana.TransferManagerDabestan.ClassExists(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61704)].Value.ToString(), levelId))
                    {
                        if (state == 0)
                            return 2;
                        state = 1;
                    }
                    else
                    {
                        if (state == 1)
                            return 2;
                        state = 0;
                    }
            }
            return state;
        }

        #endregion


        #region تبدیل کارنامه تحصیلی

        void DescriptiveSelectCourses_Click(object sender, EventArgs e)
        {
            // The transfer button is turned off before the picker opens. No line in this file
            // turns it on again.
            btnTransferDescriptiveScores.Enabled = false;

            // The whole form is disabled before it hands itself to ShowFor as an argument. Nothing in
            // this file enables it again.
            this.Enabled = false;
            // ShowFor receives the year code, -1, the grade code, another -1, this form and the
            // Desc1 score model. The chosen period is not passed to it.
            frmSelectCourse.ShowFor(Convert.ToInt32(cbPGradFarmN.SelectedValue), -1,
                Convert.ToInt32(cbDescriptiveSourceGrade.SelectedValue), -1, this, LinqDana.DanaPManager.ScoreModels.Desc1);
        }


        void LoadDescriptiveSourceGrades()
        {
            // The grade list depends on year, period and the Desc1 score model, so it is rebuilt
            // on every real period change.
            cbDescriptiveSourceGrade.DataSource = LinqDana.DanaPManager.GetGradesByScoreModel(Convert.ToInt32(cbPGradFarmN.SelectedValue),
                  Convert.ToInt32(cbDescriptiveSourcePeriod.SelectedValue),
                  LinqDana.DanaPManager.ScoreModels.Desc1);
            cbDescriptiveSourceGrade.Enabled = true;
            // Every rebuild of the grade list leaves the transfer button disabled and the course
            // picker enabled.
            btnTransferDescriptiveScores.Enabled = false;
            lblDescriptiveSourceGrade.Enabled = true;
            btnDescriptiveSelectCourses.Enabled = true;
        }


        void DescriptiveSourcePeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 on the period list resets the grade list and disables the course picker.
            if (cbDescriptiveSourcePeriod.SelectedIndex == 0)
            {
                SetComboBox(cbDescriptiveSourceGrade, true);
                btnDescriptiveSelectCourses.Enabled = false;
                return;
            }
            LoadDescriptiveSourceGrades();
        }

        void DescriptiveSourceGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Here the empty case is -1, not 0. With no item selected only the transfer button is
            // turned off, while any selected index, including 0, enables the course picker.
            if (cbDescriptiveSourceGrade.SelectedIndex == -1)
            {
                btnTransferDescriptiveScores.Enabled = false;
                return;
            }
            btnDescriptiveSelectCourses.Enabled = true;

            // Whatever grade is chosen, the transfer button ends up disabled here.
            btnTransferDescriptiveScores.Enabled = false;
        }


        void LoadDescriptiveSourcePeriods(int yearCode)
        {
            // The descriptive periods come from the same GetDoreInYear call as the course source
            // periods, filled by year code.
            cbDescriptiveSourcePeriod.DataSource = LinqDana.DanaPManager.GetDoreInYear(yearCode, true);
            cbDescriptiveSourcePeriod.Enabled = true;

            SetComboBox(cbDescriptiveSourceGrade, true);

            // The course picker stays off until the grade list is rebuilt for a real period.
            btnDescriptiveSelectCourses.Enabled = false;

        }

        /// <summary>
        /// Clearing the year resets the second list and the item list, and disables btnDescriptiveSelectCourses.
        /// </summary>
        void DescriptiveSourceYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPGradFarmN.SelectedIndex == 0)
            {
                SetComboBox(cbDescriptiveSourcePeriod, true);
                SetComboBox(cbDescriptiveSourceGrade, true);

                btnDescriptiveSelectCourses.Enabled = false;

                return;
            }

            // A real year rebuilds the period list. LoadDescriptiveSourcePeriods also resets the
            // grade list and disables the course picker.
            LoadDescriptiveSourcePeriods(Convert.ToInt32(cbPGradFarmN.SelectedValue));


        }

        #endregion
    }
}
