/*
 * Drives the score-transfer screen of this form, from choosing the target year, grade and level
 * through previewing scores to starting the upload. The year, grade and level lists feed each
 * other in turn, and the level id opens the exam-group picker. BuildHighSchoolScoreTabs then
 * builds, for each selected course, a grid of Dana source scores and, when one exists, a grid of
 * Amoozyar2 results. SendData passes the courses, exam groups, level id and source tab control to
 * transferWorker. The two transfer methods read those grids by column position and save scores
 * through LinqDana.TransferManager or TransferManagerGuide. The visibility of pnlScorePreview is
 * the shared state: selection changes hide it, building tabs shows it, and its VisibleChanged
 * handler turns btnSendScores on or off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Behsaman;
using PajooheshConvert;
using ProgressService;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Data.SqlClient;

namespace DanaToAmoozyar2
{
    public partial class frmDanaToAmoozyar2 : Form
    {
        /// <summary>
        /// Fills the Amoozyar grade list for the chosen year, then resets the level list and
        /// hides the preview panel so nothing from the previous year stays on screen.
        /// </summary>
        void FillScoreAmoozyarGrades(long yearId)
        {
            // Dana3 loads the grades through LinqDana; every other grade loads them through
            // Amoozyar2.
            if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                cbScoreTargetGrade.DataSource = LinqDana.AmoozyarManager.GetTblGradesReg(yearId, true);
            else
                cbScoreTargetGrade.DataSource = Amoozyar2.GradesRegInAmooz2(yearId);
            // Enabling the grade list happens after its DataSource is set, so the list is only
            // usable once it holds the grades for yearId.
            cbScoreTargetGrade.Enabled = true;
            SetComboBox(cbScoreTargetLevel, true);
            // Hiding the panel raises VisibleChanged only if it was visible, and that handler then
            // disables btnSendScores, so a new year cannot send scores built for the old
            // selection.
            pnlScorePreview.Visible = false;
        }

        /// <summary>
        /// Index 0 is the placeholder entry, so choosing it resets the level list instead of
        /// loading levels.
        /// </summary>
        void ScoreAmoozyarGrade_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cbScoreTargetGrade.SelectedIndex == 0)
            {
                // Picking the placeholder clears the dependent state as well, so the level list
                // and the preview panel never show data for a grade that is no longer chosen.
                SetComboBox(cbScoreTargetLevel, true);
                pnlScorePreview.Visible = false;
                return;
            }
            // The year id is read from cbAmoozConfirmGrd rather than passed along, so that list
            // must still hold the year the grades were filled for when the grade selection is
            // committed.
            FillScoreAmoozyarLevels(Convert.ToInt64(cbAmoozConfirmGrd.SelectedValue), Convert.ToInt64(cbScoreTargetGrade.SelectedValue));
        }

        /// <summary>
        /// Fills the level list for the chosen year and grade and hides the preview panel,
        /// since any earlier results no longer match the selection.
        /// </summary>
        private void FillScoreAmoozyarLevels(long yearId, long gradeId)
        {
            // Uses the same Dana3 split as FillScoreAmoozyarGrades: LinqDana for Dana3, Amoozyar2
            // for every other grade.
            cbScoreTargetLevel.DataSource = Global.WhichGrade == Global.DanaAppGrades.Dana3 ? LinqDana.AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true) : Amoozyar2.LevelsRegInAmooz2(yearId, gradeId);
            cbScoreTargetLevel.Enabled = true;
            // Hiding the panel here also disables btnSendScores through
            // ScorePreviewPanel_VisibleChanged whenever the panel was visible.
            pnlScorePreview.Visible = false;
        }
        /// <summary>
        /// Copies the level list's Enabled state to btnScoreExamGroups without looking at the
        /// index. Committing the placeholder on an enabled list therefore enables the button here,
        /// while ScoreAmoozyarLevel_SelectedIndexChanged disables it for index 0.
        /// </summary>
        void ScoreAmoozyarLevel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            btnScoreExamGroups.Enabled = (sender as ComboBox).Enabled;
        }

        /// <summary>
        /// Hides the preview and disables the whole form before opening the exam-group picker for
        /// the selected level. Nothing in this handler enables the form again, and the picker
        /// receives this form as its second argument.
        /// </summary>
        private void ScoreExamGroups_Click(object sender, EventArgs e)
        {
            pnlScorePreview.Visible = false;
            Enabled = false;

            // The level id comes from the level list's selected value, so a level must be
            // selected before this runs.
            if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                frmExamGroupSelectionDabestan.Initialize(Convert.ToInt64(cbScoreTargetLevel.SelectedValue), this);
            else
                frmExamGroupSelection.Initialize(Convert.ToInt64(cbScoreTargetLevel.SelectedValue), this);
        }

        /// <summary>
        /// The sender is the level list (a ComboBox); index 0 counts as no selection
        /// and disables the button.
        /// </summary>
        void ScoreAmoozyarLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((sender as ComboBox).SelectedIndex > 0)
                btnScoreExamGroups.Enabled = true;
            else
            {
                pnlScorePreview.Visible = false;
                btnScoreExamGroups.Enabled = false;
            }
        }

        /// <summary>
        /// Builds one score tab per selected course in tabScoreSourceCourses and, when a design exists, a
        /// matching tab in tabScoreTargetCourses. Both tab controls are cleared first so that running this
        /// again does not add duplicate tabs.
        /// </summary>
        void BuildHighSchoolScoreTabs()
        {
            // When ValidDate(252) returns false the method does nothing: no message is shown, and
            // tabs, cursor and panel keep their current state.
            if (LP1.EFClasses.dcCommon.ValidDate(252))
            {
                // The cursor is saved so it can be restored on both exits: the early return after
                // the Dana3 exam-type check and the normal end of the method.
                Cursor CUR = Cursor;
                Cursor = Cursors.WaitCursor;
                tabScoreSourceCourses.TabPages.Clear();
                tabScoreTargetCourses.TabPages.Clear();
                // The panel is shown before any grid is built, so btnSendScores becomes enabled at
                // this point. A return from the Dana3 check below leaves the panel visible with
                // the tabs already added for earlier courses.
                pnlScorePreview.Visible = true;
                // Each entry of SelectedCourse yields one source tab and at most one target tab.
                // The same course value c is later passed to frmSelectCourse.GetCourseName and
                // Amoozyar2.CourseResultsInAmooz2.
                foreach (var c in SelectedCourse)
                {
                    // The source query takes four filter values from the source-side lists, each
                    // converted to int, plus the course and the selected exam groups. The
                    // target-side level id further down is converted to long.
                    var sourceScores = Dana.ResultsInDana(Convert.ToInt32(cbDHsSaltGradesExar.SelectedValue), Convert.ToInt32(cbScoreSourcePeriod.SelectedValue), Convert.ToInt32(cbScoreSourceGrade.SelectedValue), Convert.ToInt32(cbScoreSourceMajor.SelectedValue), c, SelectedExamGroups);
                    // DataPropertyName binds each column to the source table column of that name,
                    // so std_TvTag, Name and cnkoto must exist in what ResultsInDana returns.
                    DataGridViewTextBoxColumn colStudentNo = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = "std_TvTag",
                        HeaderText = "شماره داوطلبی",
                        ReadOnly = true,
                        Resizable = DataGridViewTriState.True,
                        Width = 105
                    };
                    DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = "Name",
                        HeaderText = "نام و نام خانوادگی",
                        ReadOnly = true,
                        Width = 80
                    };
                    DataGridViewTextBoxColumn colUnionCode = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = "cnkoto",
                        HeaderText = "کد اتحادیه",
                        DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                        ReadOnly = true,
                        Width = 75
                    };
                    // The row-number column has no DataPropertyName, so binding never fills it;
                    // the grid's RowPostPaint handler is attached further down.
                    DataGridViewTextBoxColumn colRadif = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "ردیف",
                        DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                        ReadOnly = true,
                        Width = 40
                    };
                    // The checkbox column is unbound and not read-only, so the user ticks rows
                    // here. When TransferMode.SendAllRows() is false, the transfer methods send
                    // only ticked rows.
                    DataGridViewCheckBoxColumn colCheck = new DataGridViewCheckBoxColumn
                    {
                        HeaderText = "",
                        Width = 40
                    };
                    // AllowUserToAddRows is false, so the grid shows no empty new-row line and
                    // dgv.Rows in the transfer methods visits only bound data rows.
                    var dgvData = new DataGridView
                    {
                        BackgroundColor = SystemColors.GrayText,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,
                        ColumnHeadersDefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
                    };
                    // Column order is a contract. The checkbox is cell 0, the row number is cell
                    // 1, the union code is cell 2, the name is cell 3 and the student number is
                    // cell 4. TransferHighSchoolCourseScores and TransferGuidanceCourseScores read row.Cells[0], Cells[2] and Cells[c] by
                    // position, so reordering these columns changes which values are sent.
                    dgvData.Columns.AddRange(colCheck, colRadif, colUnionCode, colName, colStudentNo);
                    // The list stays empty for grades other than Dana3, and none of the header
                    // code below reads it outside the Dana3 branch.
                    var lstExamGp = new List<DalHigh.EnumExamModelType>();
                    if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                    {
                        try
                        {
                            // Any exception from the lookup is swallowed and leaves the list
                            // empty, so the count check below handles it the same way as a short
                            // result.
                            lstExamGp = LinqDana.DanaHManager.GetExamModelTypes();
                        }
                        catch { }
                        // This check sits inside the course loop, so the exam types are fetched
                        // once per course. Fewer than five types stops the whole build, including
                        // courses not yet processed. With five or more, every header expression
                        // below takes the list branch, and indexes 0 to 4 exist.
                        if (lstExamGp.Count < 5)
                        {
                            MessageBox.Show("برای ارسال باید ابتدا اینترنت را فعال نمایید");
                            Cursor = CUR;
                            return;
                        }
                    }


                    if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                    {
                        // Exam-group position i decides the column. Entries equal to -1 add no
                        // column, so the group columns are packed after the five fixed columns in
                        // position order. The transfer methods rely on this when they advance
                        // their column counter only for groups that are not -1.
                        for (int i = 0; i < SelectedExamGroups.Count; i++)
                        {
                            if (SelectedExamGroups[i] != -1)
                            {
                                var GRP = new DataGridViewTextBoxColumn
                                {
                                    ReadOnly = true,
                                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter }
                                };
                                // Position i binds to a fixed data column, and the header comes
                                // from the next exam type. Position 0 uses lstExamGp[1], 3 uses
                                // lstExamGp[4], and 4 wraps round to lstExamGp[0]. A position
                                // above 4 matches no case and adds an unbound column with no
                                // header.
                                switch (i)
                                {
                                    case 0:
                                        GRP.DataPropertyName = "_T_35439";
                                        GRP.HeaderText = lstExamGp.Count > 0 ? lstExamGp[1].Description : "داوطلبان علوم انسانی (دبیرستانی)";
                                        GRP.Width = 45;
                                        break;
                                    case 1:
                                        GRP.DataPropertyName = "_T_35440";
                                        GRP.HeaderText = lstExamGp.Count > 1 ? lstExamGp[2].Description : "دانش آموزان سال چهارم دیرستان";
                                        GRP.Width = 40;
                                        break;
                                    case 2:
                                        GRP.DataPropertyName = "_T_35441";
                                        GRP.HeaderText = lstExamGp.Count > 2 ? lstExamGp[3].Description : "داوطلبان فاقد کارنامه (لیسانسه و...)";
                                        GRP.Width = 45;
                                        break;
                                    case 3:
                                        GRP.DataPropertyName = "_T_35442";
                                        GRP.HeaderText = lstExamGp.Count > 3 ? lstExamGp[4].Description : "داوطلبان علوم تجربی (دبیرستانی)";
                                        GRP.Width = 40;
                                        break;
                                    case 4:
                                        GRP.DataPropertyName = "_T_35443";
                                        GRP.HeaderText = lstExamGp.Count > 4 ? lstExamGp[0].Description : "داوطلبان زبان خارجه (دبیرستانی)";
                                        GRP.Width = 45;
                                        break;
                                }
                                dgvData.Columns.Add(GRP);
                            }
                        }
                    }
                    else
                    {
                        // For other grades, positions 1 to 5 bind to fixed data columns. Position
                        // 0 has no case, so when its entry is not -1 an unbound column with an
                        // empty header is still added. That keeps the column count in step with
                        // the counter in the transfer methods.
                        for (int i = 0; i < SelectedExamGroups.Count; i++)
                        {
                            if (SelectedExamGroups[i] != -1)
                            {
                                var GRP = new DataGridViewTextBoxColumn
                                {
                                    ReadOnly = true,
                                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter }
                                };
                                switch (i)
                                {
                                    case 1:
                                        GRP.DataPropertyName = "_T_35445";
                                        GRP.HeaderText = "ریاضی";
                                        GRP.Width = 45;
                                        break;
                                    case 2:
                                        GRP.DataPropertyName = "_T_35446";
                                        GRP.HeaderText = "انسانی";
                                        GRP.Width = 40;
                                        break;
                                    case 3:
                                        GRP.DataPropertyName = "_T_35447";
                                        GRP.HeaderText = "فاقد کارنامه";
                                        GRP.Width = 45;
                                        break;
                                    case 4:
                                        GRP.DataPropertyName = "_T_35448";
                                        GRP.HeaderText = "فنی و حرفه ای";
                                        GRP.Width = 40;
                                        break;
                                    case 5:
                                        GRP.DataPropertyName = "_T_35449";
                                        GRP.HeaderText = "کاردانش";
                                        GRP.Width = 45;
                                        break;
                                }
                                dgvData.Columns.Add(GRP);
                            }
                        }
                    }
                    // Location, size and tab index match the target grid built further down, so
                    // both tab controls lay out their grids the same way.
                    dgvData.Location = new System.Drawing.Point(6, 6);
                    dgvData.RowTemplate.Height = 23;
                    dgvData.Size = new System.Drawing.Size(455, 326);
                    dgvData.TabIndex = 0;
                    dgvData.RowHeadersVisible = false;
                    dgvData.RowPostPaint += updGhAmoozyar_RowPostPaint;
                    // DataSource is set after all explicit columns exist, so the bound columns
                    // pick up their fields. In send-all mode, the transfer methods cast this
                    // DataSource to DataTable.
                    dgvData.DataSource = sourceScores;
                    // The tab title is the course picker's name for course c.
                    var sourceTab = new TabPage(frmSelectCourse.GetCourseName(c));
                    sourceTab.Controls.Add(dgvData);
                    sourceTab.Location = new System.Drawing.Point(4, 23);
                    sourceTab.Padding = new Padding(3);
                    sourceTab.Size = new System.Drawing.Size(467, 338);
                    sourceTab.TabIndex = 0;
                    sourceTab.UseVisualStyleBackColor = true;
                    // The source tab is added before the target lookup, so a course with no design
                    // still gets its source tab.
                    tabScoreSourceCourses.TabPages.Add(sourceTab);

                    // title starts empty and is passed by ref; that empty value is what the check
                    // below compares against.
                    string title = "";
                    // CourseResultsInAmooz2 fills title through ref. If title is still empty, there is no
                    // design for this course and no second tab is created.
                    DataTable dt = Amoozyar2.CourseResultsInAmooz2(Convert.ToInt64(cbScoreTargetLevel.SelectedValue), c, SelectedExamGroups, ref title);
                    if (!(title == ""))
                    {
                        // The target grid binds the student number to _StdNo, not std_TvTag. It
                        // has no checkbox or union-code column, and SendData passes only
                        // tabScoreSourceCourses, so these grids are for viewing.
                        DataGridViewTextBoxColumn colStdNoData = new DataGridViewTextBoxColumn
                        {
                            DataPropertyName = "_StdNo",
                            HeaderText = "شماره داوطلبی",
                            ReadOnly = true,
                            Resizable = DataGridViewTriState.True,
                            Width = 105
                        };
                        DataGridViewTextBoxColumn colNameData = new DataGridViewTextBoxColumn
                        {
                            DataPropertyName = "Name",
                            HeaderText = "نام و نام خانوادگی",
                            ReadOnly = true,
                            Width = 80
                        };
                        DataGridViewTextBoxColumn colRadifData = new DataGridViewTextBoxColumn
                        {
                            HeaderText = "ردیف",
                            DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                            ReadOnly = true,
                            Width = 40
                        };
                        var dgvDataSource = new DataGridView
                        {
                            BackgroundColor = SystemColors.GrayText,
                            AllowUserToAddRows = false,
                            AllowUserToDeleteRows = false,
                            ColumnHeadersDefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
                        };
                        // The fixed order of the target grid is row number, name, student number,
                        // with one column per exam group after them.
                        dgvDataSource.Columns.AddRange(colRadifData, colNameData, colStdNoData);

                        for (int i = 0; i < SelectedExamGroups.Count; i++)
                        {
                            // Unlike the source grid, groups equal to 0 are skipped as well as -1,
                            // so a group still waiting for a title lookup in the transfer methods
                            // gets no target column.
                            if (SelectedExamGroups[i] != -1 && SelectedExamGroups[i] != 0)
                            {
                                //آیتم دیتا در اینجا درست میشبه
                                var GRP = new DataGridViewTextBoxColumn
                                {
                                    ReadOnly = true,
                                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                                    DataPropertyName = i.ToString(),
                                    HeaderText = Global.WhichGrade == Global.DanaAppGrades.Dana3 ? frmExamGroupSelectionDabestan.GetStreamName(i) : frmExamGroupSelection.GetStreamName(i),
                                    Width = 45
                                };
                                // Each group column binds to a data column named after its
                                // position as text, so for position 2 the name is "2", and the
                                // table from CourseResultsInAmooz2 must use those names. The
                                // header comes from GetStreamName(i) of the picker that matches
                                // the grade.
                                dgvDataSource.Columns.Add(GRP);
                            }
                        }
                        dgvDataSource.Location = new System.Drawing.Point(6, 6);
                        dgvDataSource.RowTemplate.Height = 23;
                        dgvDataSource.Size = new System.Drawing.Size(455, 326);
                        dgvDataSource.TabIndex = 0;
                        dgvDataSource.RowHeadersVisible = false;
                        // The target grid uses dgvDateRead_RowPostPaint rather than the source
                        // grid's row-paint handler.
                        dgvDataSource.RowPostPaint += dgvDateRead_RowPostPaint;
                        dgvDataSource.DataSource = dt;
                        var targetTab = new TabPage(title.Deserialize());
                        targetTab.Controls.Add(dgvDataSource);
                        targetTab.Location = new System.Drawing.Point(4, 23);
                        targetTab.Padding = new Padding(3);
                        targetTab.Size = new System.Drawing.Size(467, 338);
                        targetTab.TabIndex = 0;
                        targetTab.UseVisualStyleBackColor = true;
                        // A target tab exists only for courses with a design, so the two tab
                        // controls can differ in tab count and the same index may not refer to the
                        // same course.
                        tabScoreTargetCourses.TabPages.Add(targetTab);
                    }

                }


                // Setting Checked to its current value raises no CheckedChanged event. So when chkScoreSelectAll
                // is already checked, the handler is called directly; otherwise setting Checked to
                // true raises the event.
                if (chkScoreSelectAll.Checked)
                    SelectAll_CheckedChanged(chkScoreSelectAll, new EventArgs());
                else
                    chkScoreSelectAll.Checked = true;


                // The saved cursor is put back only on this path and on the early return; an
                // exception thrown inside the loop would leave the wait cursor showing.
                Cursor = CUR;
            }
        }


        /// <summary>
        /// Starts the upload on the background worker. The confirmation answer does not cancel
        /// anything; it is passed along as the flag confirmed and the send starts either way.
        /// </summary>
        private void SendData(object sender, EventArgs e)
        {
            // When ValidDate(256) returns false, no confirmation is shown and no worker is
            // started.
            if (LP1.EFClasses.dcCommon.ValidDate(256))
            {
                Cursor CUR = Cursor;
                // RightAlign and RtlReading lay out the message for right-to-left text. The answer
                // is saved as a bool before the wait cursor is set.
                bool confirmed = (DialogResult.Yes == MessageBox.Show("در صورت تایید اطلاعات ارسال خواهد شد و ارسال مجدد آنها نیازمند تماس با شماره نگهبان زیر می باشد.\r\n این عملیات به چند دقیقه زمان نیاز دارد.", "شروع ارسال اطلاعات", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading));
                // The wait cursor lasts only while the worker is being started; it is restored at
                // the end of this method, not when the transfer finishes.
                Cursor = Cursors.WaitCursor;
                if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                {

                    // The Dana3 branch prepares through TransferManager.ResetCounters on the UI
                    // thread, before the progress form is shown and the worker starts.
                    LinqDana.TransferManager.ResetCounters();

                    frmProgressBar.Show();
                    // The worker reads this list by position: grade tag, courses, title source,
                    // exam groups, level id, tab control and send flag. Keep the order identical
                    // in both branches and in the worker.
                    var workerArgs = new List<object>
                        {
                            "D3",
                            SelectedCourse,
                            frmSelectCourse,
                            SelectedExamGroups,
                            Convert.ToInt64(cbScoreTargetLevel.SelectedValue),
                            tabScoreSourceCourses,
                            confirmed
                        };
                    // RunWorkerAsync throws InvalidOperationException if transferWorker is still
                    // busy, so starting a second send before the first finishes fails here.
                    transferWorker.RunWorkerAsync(workerArgs);
                }
                else
                {
                    // Every grade other than Dana3, including Dana2, takes this branch. It
                    // prepares through Both.PrepareTransfer and tags the arguments with "D1".
                    Both.PrepareTransfer();
                    frmProgressBar.Show();
                    var workerArgs = new List<object>
                        {
                            "D1",
                            SelectedCourse,
                            frmSelectCourse,
                            SelectedExamGroups,
                            Convert.ToInt64(cbScoreTargetLevel.SelectedValue),
                            tabScoreSourceCourses,
                            confirmed
                        };
                    transferWorker.RunWorkerAsync(workerArgs);
                }
                Cursor = CUR;
            }
        }

        /// <summary>
        /// Sends one course's scores for each exam-group position of lisExamGroup. For every
        /// position not equal to -1, it looks up a group id by title if the entry is 0, and writes
        /// that id back into the caller's list. It then gets an exam id from GetNewExam and saves
        /// the score column of that group for each qualifying row. A caller that passes the same
        /// list for the next course therefore skips the title lookup.
        /// </summary>
        private void TransferHighSchoolCourseScores(int courseCode, List<long> lisExamGroup, long levelRegId, DataGridView dgv, bool SendIt)
        {
            if (!LP1.EFClasses.dcCommon.ValidDate(260))
            {
                return;
            }

            // c tracks the grid column of the current group. It starts at 4, the last fixed
            // column, and goes up by one for each group not equal to -1. For the first sent group
            // c is 5, so the grid path reads Cells[5] and the send-all path reads DataTable column
            // 3 (c - 2).
            int c = 4;

            for (int i = 0; i < lisExamGroup.Count; i++)
            {
                // Scores are checked against a maximum of 20. For the second group (i == 1) it is
                // 40, but only outside Dana2 and Dana3 and for courses other than 219 and 112;
                // that same case also sets outOf40.
                double maxScore = 20;
                bool outOf40 = false;

                if (i == 1)
                    if (Global.WhichGrade != Global.DanaAppGrades.Dana2 && Global.WhichGrade != Global.DanaAppGrades.Dana3 && courseCode != 219 && courseCode != 112)
                    {
                        maxScore = 40;
                        outOf40 = true;
                    }

                // An entry of -1 means the group was not selected: it sends nothing and does not
                // advance c, matching the grid, which has no column for it.
                if (lisExamGroup[i] != -1)
                {
                    // An entry of 0 means the group id is not known yet, so it is resolved by
                    // title before the exam is fetched.
                    if (lisExamGroup[i] == 0)
                    {
                        var title = "";
                        var lstExamGp = new List<DalHigh.EnumExamModelType>();
                        if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                        {
                            // Unlike BuildHighSchoolScoreTabs, this call has no try block, so a
                            // failure here propagates out of the method.
                            lstExamGp = LinqDana.DanaHManager.GetExamModelTypes();
                        }
                        // For Dana3 the titles follow the same rotation as the grid headers, so
                        // position i uses exam type i + 1 and position 4 uses type 0. Other grades
                        // choose from two fixed sets depending on Dana2. A position above 4 leaves
                        // the title empty.
                        switch (i)
                        {
                            case 0:
                                if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                                {
                                    title = lstExamGp.Count > 0 ? lstExamGp[1].Description : "داوطلبان علوم انسانی (دبیرستانی)";
                                }
                                else
                                    title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) تجربی" : "حرفه ای";
                                break;
                            case 1:
                                if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                                {
                                    title = lstExamGp.Count > 1 ? lstExamGp[2].Description : "دانش آموزان سال چهارم دیرستان";
                                }
                                else
                                    title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) ریاضی" : "تجربی";
                                break;
                            case 2:
                                if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                                {
                                    title = lstExamGp.Count > 2 ? lstExamGp[3].Description : "داوطلبان فاقد کارنامه (لیسانسه و...)";
                                }
                                else
                                    title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) انسانی" : "کاردانی";
                                break;
                            case 3:
                                if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                                {
                                    title = lstExamGp.Count > 3 ? lstExamGp[4].Description : "داوطلبان علوم تجربی (دبیرستانی)";
                                }
                                else
                                    title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) فنی و حرفه ای" : "متوسطه";
                                break;
                            case 4:
                                if (Global.WhichGrade == Global.DanaAppGrades.Dana3)
                                {
                                    title = lstExamGp.Count > 4 ? lstExamGp[0].Description : "داوطلبان زبان خارجه (دبیرستانی)";
                                }
                                else
                                    title = Global.WhichGrade == Global.DanaAppGrades.Dana2 ? "داوطلبان پودمان 3 (خمد) کاردانش" : "حرفه ای";
                                break;
                        }

                        // The title chosen above must match what GetNewExamGroup looks up for this
                        // grade and position.
                        lisExamGroup[i] = LinqDana.TransferManager.GetNewExamGroup(levelRegId, title);
                    }

                    // c goes up before the exam lookup, so it already points at this group's
                    // column when rows are read below.
                    c++;
                    // maxScore is 20, or 40 in the case set above, and is sent with the exam so
                    // that exam stores it as its maximum.
                    var examId = LinqDana.TransferManager.GetNewExam(levelRegId, courseCode.ToString(),
                        lisExamGroup[i], maxScore);

                    // A result of -1 from GetNewExam stops the remaining groups for this course
                    // as well.
                    if (examId == -1)
                        return;
                    // SendAllRows picks the mode. The first path sends every data row and ignores
                    // the checkboxes and SaveGrade's result. The second path sends only ticked
                    // grid rows and counts each result.
                    if (TransferMode.SendAllRows())
                    {
                        foreach (DataRow row in ((DataTable)dgv.DataSource).Rows)
                        {
                            // Scores of 0 and 99 are not sent in either path. The direct (double)
                            // cast needs the value to be a boxed double; DBNull or another numeric
                            // type throws InvalidCastException.
                            if (!((double)row[c - 2] == 0))
                                if (!((double)row[c - 2] == 99))
                                {
                                    // In this path the student key is column 0 of the data table,
                                    // while the grid path below uses the union-code cell.
                                    LinqDana.TransferManager.SaveGrade(levelRegId, examId,
                                       row[0].ToString(),
                                       (double)row[c - 2], SendIt, outOf40);
                                }
                        }
                    }
                    else
                    {


                        foreach (DataGridViewRow row in dgv.Rows)
                        {
                            // Convert.ToBoolean returns false for a null value, so rows whose
                            // checkbox was never set are skipped.
                            if (Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                            {
                                if (
                                    Convert.ToDouble(((DataGridViewTextBoxCell)row.Cells[c]).Value) != 0)
                                    if (Convert.ToDouble(((DataGridViewTextBoxCell)row.Cells[c]).Value) != 99)
                                    {
                                        var saveResult =
                                               LinqDana.TransferManager.SaveGrade(levelRegId, examId,
                                                   ((DataGridViewTextBoxCell)row.Cells[2]).Value.ToString(),
                                                   Convert.ToDouble(((DataGridViewTextBoxCell)row.Cells[c]).Value), SendIt, outOf40);
                                        // SaveGrade returns -1 when the record already
                                        // exists, 1 when inserted and 2 when updated. Any other
                                        // value marks a student as not found but leaves the
                                        // counters unchanged.
                                        switch (saveResult)
                                        {
                                            case -1:
                                                LinqDana.TransferManager.Exist++;
                                                break;
                                            case 1:
                                                LinqDana.TransferManager.Inserted++;
                                                break;
                                            case 2:
                                                LinqDana.TransferManager.Updated++;
                                                break;
                                            default:
                                                LinqDana.TransferManager.StdNotFound = true;
                                                break;
                                        }
                                    }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as TransferHighSchoolCourseScores, but through TransferManagerGuide with fixed
        /// titles. Here the maximum is always 20 and outOf40 is always false.
        /// </summary>
        private void TransferGuidanceCourseScores(int courseCode, List<long> lisExamGroup, long levelRegId, DataGridView dgv, bool SendIt)
        {
            if (!LP1.EFClasses.dcCommon.ValidDate(264))
            {
                return;
            }

            // The column counter follows the same rule as in TransferHighSchoolCourseScores: it
            // starts at 4 and advances only for groups not equal to -1.
            int c = 4;

            for (int i = 0; i < lisExamGroup.Count; i++)
            {

                // Neither value changes in this method, so every exam is created with a maximum of
                // 20 and every score is sent with outOf40 false.
                double maxScore = 20;
                bool outOf40 = false;


                if (lisExamGroup[i] != -1)
                {
                    if (lisExamGroup[i] == 0)
                    {
                        var title = "";
                        // The titles are fixed text that does not depend on Global.WhichGrade. A
                        // position above 4 leaves the title empty, and that empty title is still
                        // passed to ExamGroupSerial.
                        switch (i)
                        {
                            case 0:
                                title = "علوم تجربی (داوطلبان سال چهارمیها، پنجمیها،دوره کاردانی و متوسطه آموزارو)";
                                break;
                            case 1:
                                title = "ریاضی فیزیک (داوطلبان سال چهارمیها، پنجمیها،دوره کاردانی و متوسطه آموزارو)";
                                break;
                            case 2:
                                title = "علوم انسانی (داوطلبان سال چهارمیها، پنجمیها،دوره کاردانی و متوسطه آموزارو)";
                                break;
                            case 3:
                                title = "فاقد کارنامه (داوطلبان فاقد کارنامه)";
                                break;
                            case 4:
                                title = "فنی و حرفه ای (داوطلبان سال چهارمیها، پنجمیها،دوره کاردانی و متوسطه آموزارو)";
                                break;
                        }

                        // Group ids found by title are written back into the caller's list, as in
                        // TransferHighSchoolCourseScores.
                        lisExamGroup[i] = LinqDana.TransferManagerGuide.ExamGroupSerial(levelRegId, title);
                    }

                    c++;
                    // The exam is looked up through TransferManagerGuide.ExamSerial with the
                    // course code as text, the resolved group id and the maximum of 20.
                    var examId = LinqDana.TransferManagerGuide.ExamSerial(levelRegId, courseCode.ToString(),
                        lisExamGroup[i], maxScore);

                    // A result of -1 stops this course completely, so later groups get no exam and
                    // no rows, as in TransferHighSchoolCourseScores.
                    if (examId == -1)
                        return;
                    if (TransferMode.SendAllRows())
                    {
                        foreach (DataRow row in ((DataTable)dgv.DataSource).Rows)
                        {
                            // Scores of 0 and 99 are skipped here too, and the same direct double
                            // cast applies to the data-table values.
                            if (!((double)row[c - 2] == 0))
                                if (!((double)row[c - 2] == 99))
                                {
                                    // In send-all mode the result updates no counters, as in
                                    // TransferHighSchoolCourseScores.
                                    LinqDana.TransferManagerGuide.TransferStdResult(levelRegId, examId,
                                       row[0].ToString(),
                                       (double)row[c - 2], SendIt, outOf40);
                                }
                        }
                    }
                    else
                    {


                        foreach (DataGridViewRow row in dgv.Rows)
                        {
                            // Only ticked rows are sent; a checkbox cell with no value counts as
                            // unticked.
                            if (Convert.ToBoolean(((DataGridViewCheckBoxCell)row.Cells[0]).Value))
                            {
                                if (
                                    Convert.ToDouble(((DataGridViewTextBoxCell)row.Cells[c]).Value) != 0)
                                    if (Convert.ToDouble(((DataGridViewTextBoxCell)row.Cells[c]).Value) != 99)
                                    {
                                        var saveResult =
                                               LinqDana.TransferManagerGuide.TransferStdResult(levelRegId, examId,
                                                   ((DataGridViewTextBoxCell)row.Cells[2]).Value.ToString(),
                                                   Convert.ToDouble(((DataGridViewTextBoxCell)row.Cells[c]).Value), SendIt, outOf40);
                                        // Same return-code mapping as TransferHighSchoolCourseScores, applied to the
                                        // TransferManagerGuide counters.
                                        switch (saveResult)
                                        {
                                            case -1:
                                                LinqDana.TransferManagerGuide.Exist++;
                                                break;
                                            case 1:
                                                LinqDana.TransferManagerGuide.Inserted++;
                                                break;
                                            case 2:
                                                LinqDana.TransferManagerGuide.Updated++;
                                                break;
                                            default:
                                                LinqDana.TransferManagerGuide.StdNotFound = true;
                                                break;
                                        }
                                    }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// btnSendScores is usable only while the preview panel is visible.
        /// </summary>
        private void ScorePreviewPanel_VisibleChanged(object sender, EventArgs e)
        {
            // Visible here reflects the whole parent chain, so hiding a container of
            // pnlScorePreview also raises VisibleChanged and disables btnSendScores.
            btnSendScores.Enabled = pnlScorePreview.Visible;
        }
    }
}
