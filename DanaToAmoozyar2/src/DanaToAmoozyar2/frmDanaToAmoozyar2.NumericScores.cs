/*
 * Builds and drives the numeric score transfer screen. For each selected course it loads source
 * scores from Dana into a grid on its own tab, and it adds a second tab with the target results
 * when the target lookup returns a title. The target year, grade and level combo boxes load in a
 * chain: each one resets the ones after it and disables the transfer button, which in this file
 * only PrepareCourseTables turns back on. A transfer packs its settings into a list for
 * transferWorker, and DoWork picks one of several per-course transfer loops by the list's first
 * entry. TransferPrimaryCourseScores reads ticked grid rows by column position, creates exam
 * groups for entries equal to 0 and tallies results in TransferManagerDabestan's static counters.
 */
using Behsaman;
using LinqDana;
using PajooheshConvert;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DanaToAmoozyar2
{
    public partial class frmDanaToAmoozyar2 : Form
    {
        /// <summary>
        /// The source tabs (tabNumericSourceCourses) get exactly one page per selected course, in SelectedCourse
        /// order. Later steps index these pages by course position, so that order must hold.
        /// </summary>
        private void PrepareCourseTables()
        {
            // The previous cursor is kept so it can be put back at the end, and the wait cursor
            // covers the per-course database reads in the loop.
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            // Both tab controls are emptied first, so calling this again rebuilds the pages rather
            // than appending to the old ones.
            tabNumericSourceCourses.TabPages.Clear();
            tabNumericTargetCourses.TabPages.Clear();
            // Within this file this is the only place the transfer button is enabled. Every combo
            // or group change disables it, so after any such change these tables must be rebuilt
            // before a transfer.
            btnTransferNumericScores.Enabled = true;
            foreach (int courseId in SelectedCourse)
            {
                // Source scores are read with the year, period and grade chosen in the numeric
                // source combos and the Scor3 model. The same SelectedExamGroups list decides
                // which group columns are added below.
                DataTable sourceScores = Dana.ScoresInDana(Convert.ToInt32(cbPGNDabestanGheleYearFarm.SelectedValue), Convert.ToInt32(cbNumericSourcePeriod.SelectedValue), Convert.ToInt32(cbNumericSourceGrade.SelectedValue), courseId, SelectedExamGroups, LinqDana.DanaPManager.ScoreModels.Scor3);
                DataGridViewTextBoxColumn dgvClmnLName = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "Family",
                    HeaderText = "نام خانوادگی",
                    ReadOnly = true,
                    Resizable = DataGridViewTriState.True,
                    Width = 105
                };
                DataGridViewTextBoxColumn dgvClmnFName = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "FName",
                    HeaderText = "نام پدر",
                    ReadOnly = true,
                    Width = 80
                };
                DataGridViewTextBoxColumn dgvClmnNValue = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "Numeh",
                    HeaderText = "نمره دانش آموز",
                    DefaultCellStyle = {Alignment = DataGridViewContentAlignment.MiddleCenter},
                    ReadOnly = true,
                    Width = 75
                };
                // This column has no DataPropertyName, so sourceScores does not fill it; the other
                // columns bind to table fields by name.
                DataGridViewTextBoxColumn dgvClmnNVal = new DataGridViewTextBoxColumn
                {
                    HeaderText = "نمره مبنا",
                    DefaultCellStyle = {Alignment = DataGridViewContentAlignment.MiddleCenter},
                    ReadOnly = true,
                    Width = 40
                };
                // The unbound tick column becomes column 0, and TransferPrimaryCourseScores reads
                // Cells[0] of each row to decide whether to send it.
                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn
                {
                    HeaderText = "",
                    Width = 40
                };

                DataGridView dgv = new DataGridView
                {
                    BackgroundColor = SystemColors.GrayText,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    ColumnHeadersDefaultCellStyle = {Alignment = DataGridViewContentAlignment.MiddleCenter},
                    ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
                };
                // Column order is fixed: 0 tick, 1 base score, 2 Numeh, 3 FName, 4 Family, then
                // two columns per selected group starting at 5. TransferPrimaryCourseScores reads
                // cells by these positions, so reordering here breaks the transfer.
                dgv.Columns.AddRange(chk, dgvClmnNVal, dgvClmnNValue, dgvClmnFName,dgvClmnLName);
                // Groups marked -1 add no columns, and TransferPrimaryCourseScores skips them
                // without advancing its counter, so the columns of later groups shift left to
                // match. Example: groups {5, -1, 0} give columns 5 and 6 for position 0 and
                // columns 7 and 8 for position 2.
                for (int gb = 0; gb < SelectedExamGroups.Count; gb++)
                {
                    if (SelectedExamGroups[gb] != -1) //رد انتخاب شده
                    {
                        // The group code column is bound but hidden; only its paired score column
                        // is shown.
                        DataGridViewTextBoxColumn dgvClmnCode = new DataGridViewTextBoxColumn
                        {
                            ReadOnly = true,
                            DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                            Visible = false
                        };
                        DataGridViewTextBoxColumn dgvClmnND = new DataGridViewTextBoxColumn
                        {
                            ReadOnly = true,
                            DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter }
                        };
                        // The position in SelectedExamGroups, not the group id, picks the bound
                        // fields: 0 gives Codegk1/ND, 1 gives Codegk2/ND2 and 2 gives Codegk3/ND3.
                        // A position past 2 matches no case and gets two columns with no binding
                        // or header.
                        switch (gb)
                        {
                            case 0:
                                dgvClmnCode.DataPropertyName = "Codegk1";
                                dgvClmnCode.HeaderText = "کد محک";
                                dgvClmnCode.Width = 65;
                                dgvClmnND.DataPropertyName = "ND";
                                dgvClmnND.HeaderText = "نمره مبنای محک";
                                dgvClmnND.Width = 65;
                                break;
                            case 1:
                                dgvClmnCode.DataPropertyName = "Codegk2";
                                dgvClmnCode.HeaderText = "کد گروه 2";
                                dgvClmnCode.Width = 65;
                                dgvClmnND.DataPropertyName = "ND2";
                                dgvClmnND.HeaderText = "نمره مبنا گروه 2";
                                dgvClmnND.Width = 65;
                                break;
                            case 2:
                                dgvClmnCode.DataPropertyName = "Codegk3";
                                dgvClmnCode.HeaderText = "کد گروه 3";
                                dgvClmnCode.Width = 65;
                                dgvClmnND.DataPropertyName = "ND3";
                                dgvClmnND.HeaderText = "نمره مبنا گروه 3";
                                dgvClmnND.Width = 65;
                                break;
                        }
                        dgv.Columns.Add(dgvClmnCode);
                        dgv.Columns.Add(dgvClmnND);
                    }
                }
                
                dgv.Location = new Point(6, 6);
                dgv.RowTemplate.Height = 23;
                dgv.Size = new Size(455, 326);
                dgv.TabIndex = 0;
                dgv.RowHeadersVisible = false;
                dgv.RowPostPaint += updGhAmoozyar_RowPostPaint;
                dgv.DataSource = sourceScores;

                // The page is titled with the course name from frmSelectCourse and holds the grid
                // as its only control, which later code reaches as Controls[0].
                var tabPage = new TabPage(frmSelectCourse.GetCourseName(courseId));
                tabPage.Controls.Add(dgv);
                tabPage.Location = new Point(4, 23);
                tabPage.Padding = new Padding(3);
                tabPage.Size = new Size(467, 338);
                tabPage.TabIndex = 0;
                tabPage.UseVisualStyleBackColor = true;
                // Pages are added in SelectedCourse order, one per course. This keeps the page
                // index equal to the course index that the Send loops use.
                tabNumericSourceCourses.TabPages.Add(tabPage);

                // The target (Amoozyar) tab of the course.
                string targetCourseTitle = "";
                // The target lookup uses the chosen target level and fills targetCourseTitle
                // through ref. The returned table is bound only when that title is set.
                DataTable dtAmoozyar2 = Amoozyar2.CourseResultsInAmooz2(Convert.ToInt64(cbNumericTargetLevel.SelectedValue),
                    courseId, SelectedExamGroups, LinqDana.DanaPManager.ScoreModels.Scor3, ref targetCourseTitle);
                // A target tab is added only when the lookup returns a non-empty course title. The
                // target tab control can therefore have fewer pages than the source, and its page
                // index does not always match the course index.
                if (targetCourseTitle != "")
                {
                    DataGridViewTextBoxColumn dgvColsT2NCode = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = "Code",
                        HeaderText = "کد دانش آموز",
                        ReadOnly = true,
                        Resizable = DataGridViewTriState.True,
                        Width = 105
                    };
                    DataGridViewTextBoxColumn dgvColsT2NValue = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = "Numeh",
                        HeaderText = "نمره دانش آموز",
                        ReadOnly = true,
                        Width = 80
                    };
                    DataGridViewTextBoxColumn dgvColsT2NVal = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "نمره مبنا",
                        DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                        ReadOnly = true,
                        Width = 40
                    };
                    DataGridView dgv2 = new DataGridView
                    {
                        BackgroundColor = SystemColors.GrayText,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,
                        ColumnHeadersDefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
                    };
                    // Target grid columns are 0 base score, 1 Numeh and 2 Code, followed by one
                    // column per group shown.
                    dgv2.Columns.AddRange(dgvColsT2NVal, dgvColsT2NValue, dgvColsT2NCode);

                    for (int gb = 0; gb < SelectedExamGroups.Count; gb++)
                    {
                        // Entries equal to 0 are skipped here as well as -1.
                        // TransferPrimaryCourseScores treats 0 as a group that it must create, so
                        // such a group has no target column to show.
                        if (SelectedExamGroups[gb] != -1 && SelectedExamGroups[gb] != 0) //رد انتخاب شده
                        {
                            // The column binds to a field named by the group's position ("0", "1",
                            // "2"). Its header is the stream name for that position, taken from
                            // the form that matches the current Global.WhichGrade.
                            DataGridViewTextBoxColumn dgvClmnGroup = new DataGridViewTextBoxColumn
                            {
                                ReadOnly = true,
                                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                                DataPropertyName = gb.ToString(),
                                HeaderText = Global.WhichGrade == Global.DanaAppGrades.Dabestan ? frmExamGroupSelectionDabestan.GetStreamName(gb) : frmExamGroupSelection.GetStreamName(gb)
                            };
                            // For Soumiye the group title replaces the stream name set just above.
                            if (Global.WhichGrade == Global.DanaAppGrades.Soumiye)
                            {
                                dgvClmnGroup.HeaderText = frmWinExamGroupSelectionDabestan.GetGroupTitle(gb);
                            }
                            dgvClmnGroup.Width = 65;
                            dgv2.Columns.Add(dgvClmnGroup);
                        }
                    }
                    dgv2.Location = new Point(6, 6);
                    dgv2.RowTemplate.Height = 23;
                    dgv2.Size = new Size(455, 326);
                    dgv2.TabIndex = 0;
                    dgv2.RowHeadersVisible = false;
                    dgv2.RowPostPaint += dgvDateRead_RowPostPaint;
                    dgv2.DataSource = dtAmoozyar2;

                    var targetPage = new TabPage(targetCourseTitle);
                    targetPage.Controls.Add(dgv2);
                    targetPage.Location = new Point(4, 23);
                    targetPage.Padding = new Padding(3);
                    targetPage.Size = new Size(467, 338);
                    targetPage.TabIndex = 0;
                    targetPage.UseVisualStyleBackColor = true;
                    tabNumericTargetCourses.TabPages.Add(targetPage);
                }
            }
            // Either way NumericSelectAll_CheckedChanged applies to the new grids. When the box is
            // already checked, assigning true would raise no CheckedChanged, so the handler is
            // called directly; otherwise setting it to true raises CheckedChanged.
            if (chkNumericSelectAll.Checked)
            {
                NumericSelectAll_CheckedChanged(chkNumericSelectAll, new EventArgs());
            }
            else
            {
                chkNumericSelectAll.Checked = true;
            }
            // The cursor saved at the start is restored only after all pages are built.
            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Applies the select-all box state to every source grid, reaching each grid as the first
        /// control of its page. This depends on PrepareCourseTables adding the grid before anything
        /// else.
        /// </summary>
        private void NumericSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (TabPage tpg in tabNumericSourceCourses.TabPages)
            {
                dataGridCheckBoxes((DataGridView)tpg.Controls[0], chkNumericSelectAll.Checked);
            }
        }

        private void BtnTransfer_Click(object sender, EventArgs e)
        {
            // The current cursor is stored in the savedCursor field rather than restored here,
            // because this method returns while the transfer still runs on transferWorker.
            savedCursor = Cursor;
            // The image question is asked once, before the wait cursor appears, and the answer
            // applies to every course and row of this run.
            bool downloadImage = DialogResult.Yes == MessageBox.Show(@"آیا تصاویر به همراه داده های نمره منتقل شوند؟", "انتقال تصاویر", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            this.Cursor = Cursors.WaitCursor;
            // The counters and the not-found flag are reset before the worker starts, so results
            // from an earlier run do not mix in.
            TransferManagerDabestan.ResetCounters();
            frmProgressBar.Show();
            // Entry order is a contract with TransferWorker_DoWork, which casts by position: 0
            // mode key, 1 course ids, 2 course form, 3 group list, 4 target level id, 5 source tab
            // control, 6 image flag. The group list is the SelectedExamGroups object itself, so
            // entries written into it during the run change the form's list.
            List<object> args = new List<object> { "Desc", SelectedCourse, frmSelectCourse, SelectedExamGroups, Convert.ToInt64(cbNumericTargetLevel.SelectedValue), tabNumericSourceCourses, downloadImage };
            transferWorker.RunWorkerAsync(args);
        }

        private void NumericCheckAllMenuItem_Click(object sender, EventArgs e)
        {
            // Only the grid on the currently selected source tab is ticked; the select-all box is
            // left as it is.
            dataGridCheckBoxes((DataGridView)tabNumericSourceCourses.SelectedTab.Controls[0], true);
        }

        private void NumericUncheckAllMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the ticks on the selected source tab only, so the transfer skips that
            // course's rows.
            dataGridCheckBoxes((DataGridView)tabNumericSourceCourses.SelectedTab.Controls[0], false);
        }

        private void NumericTargetYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 counts as no year chosen: the grade and level combos are reset through
            // SetComboBox and the transfer button is disabled.
            if (cbPGNConfirmGhTalarYear.SelectedIndex == 0)
            {
                SetComboBox(cbNumericTargetGrade, true);
                SetComboBox(cbNumericTargetLevel, true);
                btnTransferNumericScores.Enabled = false;
            }
            else
            {
                LoadNumericTargetGrades(Convert.ToInt64(cbPGNConfirmGhTalarYear.SelectedValue));
            }
        }

        private void LoadNumericTargetGrades(long yearId)
        {
            // Grades are loaded for the chosen year. The level combo and both buttons are reset,
            // since an earlier level and group choice belongs to the previous year.
            cbNumericTargetGrade.DataSource = AmoozyarManager.GetTblGradesReg(yearId, true);
            cbNumericTargetGrade.Enabled = true;
            SetComboBox(cbNumericTargetLevel, true);
            btnTransferNumericScores.Enabled = false;
            btnNumericExamGroups.Enabled = false;
        }

        private void NumericTargetGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 counts as no grade chosen. Otherwise levels are loaded with the year from
            // cbPGNConfirmGhTalarYear and this grade.
            if (cbNumericTargetGrade.SelectedIndex == 0)
            {
                SetComboBox(cbNumericTargetLevel, true);
                btnTransferNumericScores.Enabled = false;
            }
            else
            {
                LoadNumericTargetLevels(Convert.ToInt64(cbPGNConfirmGhTalarYear.SelectedValue), Convert.ToInt64(cbNumericTargetGrade.SelectedValue));
            }
        }

        private void LoadNumericTargetLevels(long yearId, long gradeId)
        {
            // Loading levels enables the level combo and the prepare button. The group button
            // stays off until NumericTargetLevel_SelectedIndexChanged sees a selected level.
            cbNumericTargetLevel.DataSource = AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true);
            cbNumericTargetLevel.Enabled = true;
            btnNumericPrepare.Enabled = true;
        }

        private void NumericTargetLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the level list is empty or has no selection. Group selection
            // stays disabled until a level is chosen.
            if (cbNumericTargetLevel.SelectedIndex < 0)
            {
                btnNumericExamGroups.Enabled = false;
            }
            else
            {
                btnNumericExamGroups.Enabled = true;
            }
            // Any level change disables transfer, because the prepared tables were read for the
            // earlier level.
            btnTransferNumericScores.Enabled = false;
        }

        private void BtnExamGroupSelection_Click(object sender, EventArgs e)
        {
            // The whole form is disabled before the group selection window opens with the target
            // level id and this form. This method does not re-enable it.
            Enabled = false;
            frmWinExamGroupSelectionDabestan.ShowMe(Convert.ToInt64(cbNumericTargetLevel.SelectedValue), 3, this);
            // A new group choice disables transfer until PrepareCourseTables runs again.
            btnTransferNumericScores.Enabled = false;
        }

        private void BtnPrepare_Click(object sender, EventArgs e)
        {
            // Repeats the level check of NumericTargetLevel_SelectedIndexChanged and disables
            // transfer; it does not build the tables itself.
            if (cbNumericTargetLevel.SelectedIndex < 0)
            {
                btnNumericExamGroups.Enabled = false;
            }
            else
            {
                btnNumericExamGroups.Enabled = true;
            }
            btnTransferNumericScores.Enabled = false;

        }

        /// <summary>
        /// Sends one course's ticked rows for each group position. An entry of -1 skips the
        /// position, 0 creates a group named by its position, and a positive entry is used as the
        /// group id. Under Scor3 each row goes to RegisterGrade with the course's exam id; under
        /// any other model it goes to RegisterDescriptiveGrade.
        /// </summary>
        private void TransferPrimaryCourseScores(int courseCode, string courseTitle, List<long> lisExamGroup, long levelId, DataGridView dgv, bool DownImage, LinqDana.DanaPManager.ScoreModels scoreModel)
        {
            // Base score passed to ExamSerial when a Scor3 group is created.
            double baseNum = 20;
            // k tracks the score column. It starts at 4, rises by one for each group that is not
            // -1, and the score sits at cell 2k - 4. Example: the first selected group gives k = 5
            // and cell 6, the next gives k = 6 and cell 8, matching the column pairs
            // PrepareCourseTables adds from index 5.
            int k = 4;
            for (int l = 0; l < lisExamGroup.Count; l++)
            {
                // Always false in this method; it is passed unchanged to the register and topic
                // import calls.
                bool mohasebeyeTedadRedi = false;
                long examId = 0;
                if (lisExamGroup[l] != -1) //رد انتخاب شده
                {
                    if (lisExamGroup[l] == 0)
                    {
                        string GroupName = "";
                        switch (l)
                        {
                            case 0:
                                GroupName = "گروه محک";
                                break;
                            case 1:
                                GroupName = "گروه دوم";
                                break;
                            case 2:
                                GroupName = "گروه سوم";
                                break;
                        }
                        // Only the Scor3 model also creates a base-score record for the course.
                        // The other model creates the group alone, and examId stays 0 for
                        // it.
                        if(scoreModel== LinqDana.DanaPManager.ScoreModels.Scor3)
                        {
                            // The new group id is written back into lisExamGroup, so the entry is
                            // no longer 0. A later pass over the same list then uses this group
                            // instead of creating another.
                            lisExamGroup[l] = TransferManagerDabestan.ExamsGroupSerial(levelId, GroupName);
                            examId = TransferManagerDabestan.ExamSerial(levelId, courseCode.ToString(), lisExamGroup[l], baseNum);
                        }
                        else
                        {
                            lisExamGroup[l] = TransferManagerDabestan.DescriptiveExamGroupSerial(levelId, GroupName);
                        }
                    }
                    // For a positive group under Scor3 the exam id is looked up by group and
                    // course. For a group just created, this replaces the id returned by
                    // ExamSerial.
                    if (lisExamGroup[l]>0 && scoreModel == LinqDana.DanaPManager.ScoreModels.Scor3)
                    {
                        examId = AmoozyarManager.GetTblExam(lisExamGroup[l], courseCode);
                    }
                    // k advances before the rows are read, and only for groups that are not -1,
                    // matching the columns built for the grid.
                    k++;
                    foreach (DataGridViewRow gvRow in dgv.Rows)
                    {
                        // A row is sent only when it is ticked and its score in this group's
                        // column is neither 0 nor 99. The cell 2 value is passed as the student
                        // argument to both register calls and to ImportTopicScores.
                        if (Convert.ToBoolean(((DataGridViewCheckBoxCell)gvRow.Cells[0]).Value) && (Convert.ToDouble(((DataGridViewTextBoxCell)gvRow.Cells[(k * 2) - 4]).Value) != 0 && Convert.ToDouble(((DataGridViewTextBoxCell)gvRow.Cells[(k * 2) - 4]).Value) != 99))
                        {
                            short returnVal = scoreModel == LinqDana.DanaPManager.ScoreModels.Scor3?
                                TransferManagerDabestan.RegisterGrade(courseCode, levelId, lisExamGroup[l], examId, ((DataGridViewTextBoxCell)gvRow.Cells[2]).Value.ToString(), Convert.ToDouble(((DataGridViewTextBoxCell)gvRow.Cells[(k * 2) - 4]).Value), DownImage, mohasebeyeTedadRedi): TransferManagerDabestan.RegisterDescriptiveGrade(courseCode.ToString(), levelId, lisExamGroup[l], ((DataGridViewTextBoxCell)gvRow.Cells[2]).Value.ToString(), Convert.ToDouble(((DataGridViewTextBoxCell)gvRow.Cells[(k * 2) - 4]).Value), DownImage, mohasebeyeTedadRedi);
                            // Results are tallied in TransferManagerDabestan's static counters: -1
                            // adds to Exist, 1 to Inserted and 2 to Updated. Any other value sets
                            // StdNotFound.
                            switch (returnVal)
                            {
                                case -1:
                                    TransferManagerDabestan.Exist++;
                                    break;

                                case 1:
                                    TransferManagerDabestan.Inserted++;
                                    break;

                                case 2:
                                    TransferManagerDabestan.Updated++;
                                    break;

                                default:
                                    TransferManagerDabestan.StdNotFound = true;
                                    break;
                            }
                            // Topic scores are imported for every sent row, whatever the register
                            // result. Under Scor3 the source year and period come from the numeric
                            // combos, otherwise from cbPGradFarmN and cbDescriptiveSourcePeriod.
                            // The group position is passed one-based as l + 1.
                            TransferManagerDabestan.ImportTopicScores(courseCode.ToString(), levelId, lisExamGroup[l], ((DataGridViewTextBoxCell)gvRow.Cells[2]).Value.ToString(), Convert.ToInt32((scoreModel == LinqDana.DanaPManager.ScoreModels.Scor3 ? cbPGNDabestanGheleYearFarm : cbPGradFarmN).SelectedValue), Convert.ToInt32((scoreModel == LinqDana.DanaPManager.ScoreModels.Scor3 ? cbNumericSourcePeriod : cbDescriptiveSourcePeriod).SelectedValue), l + 1, DownImage, mohasebeyeTedadRedi);
                        }
                    }
                }
            }
        }

        private void TransferWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument list is cast by position, so every caller that posts work must build it
            // in the order BtnTransfer_Click uses.
            List<object> args = (List<object>)e.Argument;
            // Each key runs one transfer mode. The result string tells the completion handler
            // which mode finished. Cancellation is checked only before the Desc modes start, not
            // during them. The modes that the buttons post: "Desc" (BtnTransfer_Click), "EnterGroup"
            // (DescriptiveTransferButton_Click, the layout of "DescSch"), "D3"/"D1" (SendData). Each
            // result names the report of the counters its mode fills.
            switch (args[0].ToString())
            {
                case "Desc":
                    {
                        if (transferWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            e.Result = "cancelled";
                            return;
                        }
                        // "Desc" runs the Scor3 model, while "DescSch" and "EnterGroup" run Desc1
                        // through the same SendPrimaryCourseScores.
                        SendPrimaryCourseScores((List<int>)args[1], (frmCourses)args[2], (List<long>)args[3], (long)args[4], (TabControl)args[5], (bool)args[6], LinqDana.DanaPManager.ScoreModels.Scor3);
                        e.Result = "WinDabestan";
                        break;
                    }

                case "DescSch":
                case "EnterGroup":
                    {
                        if (transferWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            e.Result = "cancelled";
                            return;
                        }
                        SendPrimaryCourseScores((List<int>)args[1], (frmCourses)args[2], (List<long>)args[3], (long)args[4], (TabControl)args[5], (bool)args[6], LinqDana.DanaPManager.ScoreModels.Desc1);
                        e.Result = "Dabestan";
                        break;
                    }

                // Accept, Ok, D3, Ok2Scor1, D1 and Ok2Scor2 run without checking
                // CancellationPending. A key that matches no case runs nothing and leaves e.Result
                // null.
                case "Accept":
                    {
                        SendGuidanceCourseScoresThroughBoth((List<int>)args[1], (frmCourses)args[2], (List<long>)args[3], (long)args[4], (TabControl)args[5], (bool)args[6]);
                        e.Result = "Azo2Dabestan";
                        break;
                    }

                case "Ok":
                case "D3":
                    {
                        SendCourseScores((List<int>)args[1], (frmCourses)args[2], (List<long>)args[3], (long)args[4], (TabControl)args[5], (bool)args[6]);
                        e.Result = "G_H_O";
                        break;
                    }

                case "Ok2Scor1":
                case "D1":
                    {
                        SendCourseScoresThroughBoth((List<int>)args[1], (frmCourses)args[2], (List<long>)args[3], (long)args[4], (TabControl)args[5], (bool)args[6]);
                        e.Result = "AmoozyarAzo2";
                        break;
                    }

                case "Ok2Scor2":
                    {
                        SendGuidanceCourseScores((List<int>)args[1], (frmCourses)args[2], (List<long>)args[3], (long)args[4], (TabControl)args[5], (bool)args[6]);
                        e.Result = "Azo2";
                        break;
                    }
            }
        }

        /// <summary>
        /// Sends each course in order through Both.TransferCourseScores, using the grid from the
        /// tab page at the same index.
        /// </summary>
        private void SendCourseScoresThroughBoth(List<int> lCourses, frmCourses courses, List<long> lExamGroups, long levelId, TabControl tabControl, bool downImage)
        {
            // The first report sets the bar's maximum (courses + 1); each course then reports its
            // step, with the tags that TransferWorker_ProgressChanged reads.
            List<object> progress = new List<object> { "Manage_Start", lCourses.Count + 1, "" };
            transferWorker.ReportProgress(0, progress);
            for (int i = 0; i < lCourses.Count; i++)
            {
                // Each course's step is reported before its transfer, numbered from 1, with the
                // course name as its label.
                progress = new List<object> { "Progress", i + 1, "" + courses.GetCourseName(lCourses[i]) };
                transferWorker.ReportProgress(0, progress);
                // The grid is taken from page i of tabControl, so the pages must be in lCourses
                // order.
                Both.TransferCourseScores(lCourses[i], courses.GetCourseName(lCourses[i]), lExamGroups, levelId, (DataGridView)tabControl.TabPages[i].Controls[0], downImage);
            }
        }

        /// <summary>
        /// Uses the same progress reports as SendCourseScoresThroughBoth, but each course goes to
        /// TransferHighSchoolCourseScores.
        /// </summary>
        private void SendCourseScores(List<int> lCourses, frmCourses courses, List<long> lExamGroups, long levelId, TabControl tabControl, bool downImage)
        {
            List<object> progress = new List<object> { "Manage_Start", lCourses.Count + 1, "" };
            transferWorker.ReportProgress(0, progress);
            for (int i = 0; i < lCourses.Count; i++)
            {
                progress = new List<object> { "Progress", i + 1, "" + courses.GetCourseName(lCourses[i]) };
                transferWorker.ReportProgress(0, progress);
                // The course id and group list come from the form's SelectedCourse and
                // SelectedExamGroups fields, not from lCourses and lExamGroups. The loop bound and
                // progress label use lCourses, so the two course lists must line up.
                TransferHighSchoolCourseScores(SelectedCourse[i], SelectedExamGroups, levelId, (DataGridView)tabControl.TabPages[i].Controls[0], downImage);
            }
        }
    }
}
