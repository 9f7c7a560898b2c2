/*
 * Drives the descriptive-score half of the transfer screen and the source side of the numeric one.
 * Cascading combo boxes narrow the choice: year, grade and level for the target, and year, period
 * and grade for the numeric source. Every change there turns the transfer button off. Once courses
 * and exam groups are chosen, ShowCountTabs builds one source tab per course from Dana scores and,
 * where the course exists, a matching target tab from Amoozyar results. The shared SelectedCourse
 * and SelectedExamGroups lists feed both the grids and the background transfer, and only the tab
 * rebuild turns the button back on.
 */
using PajooheshConvert;
using LinqDana;
using ProgressService;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DanaToAmoozyar2
{
    public partial class frmDanaToAmoozyar2 : Form
    {
        #region Event Handles
        #region Descriptive scores: level choice and course tabs

        /// <summary>
        /// Tables are rebuilt only when both pickers are usable, the chosen level passes
        /// IsSameDaoteban, at least one exam-group entry is not -1 (the unselected marker) and at
        /// least one course is picked; otherwise the transfer button just stays off.
        /// </summary>
        private void ExamSelectionChanged(object sender, EventArgs e)
        {
            // Turned off first so the old tabs, which reflect the previous choice, cannot be
            // transferred; ShowCountTabs turns it back on.
            btnTransferDescriptiveScores.Enabled = false;

            if (btnDescriptiveSelectCourses.Enabled &&
                btnDescriptiveExamGroups.Enabled &&
                frmWinExamGroupSelectionDabestan.IsSameDaoteban(Convert.ToInt64(cbDescriptiveTargetLevel.SelectedValue)) &&
                SelectedExamGroups.Any(u => u != -1) &&
                SelectedCourse.Count != 0)
            {
                ShowCountTabs();
            }
        }

        /// <summary>
        /// Rebuilds both tab controls from scratch for every selected course, so tabs from an
        /// earlier selection never linger. Each source grid gets a check box column for picking
        /// rows, fixed descriptive columns, and a group and attendance column pair per selected
        /// exam group. Each target grid shows Amoozyar counts with one column per group.
        /// </summary>
        private void ShowCountTabs()
        {
            Cursor OldCursor = Cursor;
            Cursor = Cursors.WaitCursor;

            tabDescriptiveTargetCourses.TabPages.Clear();
            tabDescriptiveSourceCourses.TabPages.Clear();

            btnTransferDescriptiveScores.Enabled = true;

            foreach (var subject in SelectedCourse)
            {
                #region Source (Dana) tab

                // Dana scores for this course, filtered by the source farm, period and grade
                // combos and the selected exam groups under the Desc1 score model; the result
                // becomes the grid's DataSource below.
                var sourceScores = Dana.ScoresInDana(Convert.ToInt32(cbPGradFarmN.SelectedValue),
                                 Convert.ToInt32(cbDescriptiveSourcePeriod.SelectedValue),
                                 Convert.ToInt32(cbDescriptiveSourceGrade.SelectedValue),
                                 subject,
                                 SelectedExamGroups,
                                 DanaPManager.ScoreModels.Desc1);

                // DataPropertyName must equal a field name in the returned data for the cell to
                // bind; the count and check box columns set none and stay unbound.
                var gradeCol = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "پایه",
                    HeaderText = "پایه",
                    ReadOnly = true,
                    Resizable = DataGridViewTriState.True,
                    Width = 105
                };
                var shiftCodeCol = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "کد شیفت",
                    HeaderText = "کد شیفت",
                    ReadOnly = true,
                    Width = 80
                };
                var venueCol = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "محل برگزاری",
                    HeaderText = "محل برگزاری",
                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                    ReadOnly = true,
                    Width = 75
                };
                var countCol = new DataGridViewTextBoxColumn
                {
                    HeaderText = "تعداد",
                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                    ReadOnly = true,
                    Width = 40
                };
                var selectCol = new DataGridViewCheckBoxColumn
                {
                    HeaderText = "",
                    Width = 40,
                };
                var CountDG = new DataGridView
                {
                    BackgroundColor = SystemColors.GrayText,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,

                    ColumnHeadersDefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                    ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
                };
                // AddRange fixes the column order: the check box column comes first, and the
                // exam-group pairs are appended after the grade column.
                CountDG.Columns.AddRange(selectCol, countCol, venueCol, shiftCodeCol, gradeCol);
                // Position i in SelectedExamGroups decides which column pair is added, and -1
                // there means that group was not chosen. For example, groups [5, -1, 7] add the
                // pairs for positions 0 and 2 only. In each pair the group column stays hidden and
                // only the attendance column shows.
                for (int i = 0; i < SelectedExamGroups.Count; i++)
                {
                    if (SelectedExamGroups[i] != -1)
                    {
                        var groupCol = new DataGridViewTextBoxColumn
                        {
                            ReadOnly = true,
                            DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                            Visible = false
                        };
                        var attendanceCol = new DataGridViewTextBoxColumn
                        {
                            ReadOnly = true,
                            DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter }
                        };
                        // Only positions 0, 1 and 2 are named here, each mapped to its own pair of
                        // bound fields, all 65 pixels wide.
                        switch (i)
                        {
                            case 0:
                                groupCol.DataPropertyName = "نوبت دوم";
                                groupCol.HeaderText = "نوبت دوم";
                                groupCol.Width = 65;
                                attendanceCol.DataPropertyName = "حضور دوم";
                                attendanceCol.HeaderText = "حضور دوم";
                                attendanceCol.Width = 65;
                                break;
                            case 1:
                                groupCol.DataPropertyName = "خلوت";
                                groupCol.HeaderText = "خلوت";
                                groupCol.Width = 65;
                                attendanceCol.DataPropertyName = "حضور خلوت";
                                attendanceCol.HeaderText = "حضور خلوت";
                                attendanceCol.Width = 65;
                                break;
                            case 2:
                                groupCol.DataPropertyName = "نوبت جبرانی";
                                groupCol.HeaderText = "نوبت جبرانی";
                                groupCol.Width = 65;
                                attendanceCol.DataPropertyName = "حضور جبرانی";
                                attendanceCol.HeaderText = "حضور جبرانی";
                                attendanceCol.Width = 65;
                                break;
                        }
                        CountDG.Columns.Add(groupCol);
                        CountDG.Columns.Add(attendanceCol);
                    }
                }

                CountDG.Location = new Point(6, 6);
                CountDG.RowTemplate.Height = 23;
                CountDG.Size = new Size(455, 326);
                CountDG.TabIndex = 0;
                CountDG.RowHeadersVisible = false;
                CountDG.RowPostPaint += updGhAmoozyar_RowPostPaint;

                // Set last, once every named column exists, so those columns take their values
                // from the matching fields of the result.
                CountDG.DataSource = sourceScores;

                // The tab is titled with the course name from the course picker. The grid is the
                // page's first control, which SelectAllCheckBox_CheckedChanged and the menu
                // handlers rely on when they read Controls[0].
                var sourcePage = new TabPage(frmSelectCourse.GetCourseName(subject))
                {
                    Controls = { CountDG },
                    Location = new Point(4, 23),
                    Padding = new Padding(3),
                    Size = new Size(467, 338),
                    TabIndex = 0,
                    UseVisualStyleBackColor = true
                };
                tabDescriptiveSourceCourses.TabPages.Add(sourcePage);

                #endregion

                #region Target (Amoozyar) tab

                var targetCourseTitle = "";
                // Amoozyar results for the same course at the chosen target level; the call also
                // fills targetCourseTitle through ref, starting from an empty string.
                var targetScores = Amoozyar2.CourseResultsInAmooz2(Convert.ToInt64(cbDescriptiveTargetLevel.SelectedValue),
                                              subject,
                                              SelectedExamGroups,
                                              DanaPManager.ScoreModels.Desc1,
                                              ref targetCourseTitle);

                // A title of four underscores from the call marks a course with no target
                // counterpart. Then no target tab is added, so the target tab control can hold
                // fewer tabs than the source one.
                if (targetCourseTitle != "____")
                {
                    var targetGradeCol = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = "پایه",
                        HeaderText = "پایه",
                        ReadOnly = true,
                        Resizable = DataGridViewTriState.True,
                        Width = 105
                    };
                    var targetShiftCodeCol = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = "کد شیفت",
                        HeaderText = "کد شیفت",
                        ReadOnly = true,
                        Width = 80
                    };
                    var TedaadCol = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "تعداد",
                        DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                        ReadOnly = true,
                        Width = 40
                    };
                    var targetGrid = new DataGridView
                    {
                        BackgroundColor = SystemColors.GrayText,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,

                        ColumnHeadersDefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
                    };
                    targetGrid.Columns.AddRange(TedaadCol, targetShiftCodeCol, targetGradeCol);
                    for (int i = 0; i < SelectedExamGroups.Count; i++)
                    {
                        // Unlike the source grid, positions whose group value is 0 are skipped as
                        // well as -1. Each column binds to a field named after its position, such
                        // as "2", in the Amoozyar result.
                        if (SelectedExamGroups[i] != -1 && SelectedExamGroups[i] != 0)
                        {
                            var groupCol = new DataGridViewTextBoxColumn
                            {
                                ReadOnly = true,
                                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                                DataPropertyName = i.ToString(),
                                HeaderText = Global.WhichGrade == Global.DanaAppGrades.Grade4 ? frmExamGroupSelectionDabestan.GetStreamName(i) : frmExamGroupSelection.GetStreamName(i)
                            };
                            // The header first comes from the Grade4 stream names or the other
                            // picker's names; for Grade5dabestan it is then replaced by the group
                            // title.
                            if (Global.WhichGrade == Global.DanaAppGrades.Grade5dabestan)
                            {
                                groupCol.HeaderText = frmWinExamGroupSelectionDabestan.GetGroupTitle(i);
                            }
                            groupCol.Width = 65;
                            targetGrid.Columns.Add(groupCol);
                        }
                    }

                    targetGrid.Location = new Point(6, 6);
                    targetGrid.RowTemplate.Height = 23;
                    targetGrid.Size = new Size(455, 326);
                    targetGrid.TabIndex = 0;
                    targetGrid.RowHeadersVisible = false;
                    targetGrid.RowPostPaint += dgvDateRead_RowPostPaint;

                    targetGrid.DataSource = targetScores;

                    var targetPage = new TabPage(targetCourseTitle)
                    {
                        Controls = { targetGrid },
                        Location = new Point(4, 23),
                        Padding = new Padding(3),
                        Size = new Size(467, 338),
                        TabIndex = 0,
                        UseVisualStyleBackColor = true
                    };
                    tabDescriptiveTargetCourses.TabPages.Add(targetPage);
                }

                #endregion
            }

            // Setting Checked to the value it already has raises no CheckedChanged, so when the
            // box is already ticked the handler is called directly to reach the new grids;
            // otherwise setting it to true raises the event.
            if (chkDescriptiveSelectAll.Checked)
                SelectAllCheckBox_CheckedChanged(chkDescriptiveSelectAll, new EventArgs());
            else
                chkDescriptiveSelectAll.Checked = true;

            Cursor = OldCursor;
        }

        /// <summary>
        /// Applies the select-all state to the grid on every source tab and leaves target tabs
        /// alone. It assumes each page's first control is a DataGridView, as ShowCountTabs builds
        /// them.
        /// </summary>
        private void SelectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (TabPage item in tabDescriptiveSourceCourses.TabPages)
            {
                dataGridCheckBoxes((DataGridView)item.Controls[0], chkDescriptiveSelectAll.Checked);
            }
        }
        #endregion

        #region Descriptive transfer
        /// <summary>
        /// Asks for confirmation, resets the transfer counters, shows the progress form and starts
        /// the background worker. The yes/no result does not end this method early; it is handed to
        /// the worker as the last argument.
        /// </summary>
        private void DescriptiveTransferButton_Click(object sender, EventArgs e)
        {
            // Kept in a field rather than a local because RunWorkerAsync returns at once and the
            // transfer finishes later.
            savedCursor = Cursor;
            var Answer = DialogResult.Yes == MessageBox.Show(@"آیا برای انتقال اطمینان دارید؟",
                                                                            "آمفا ایران",
                                                                            MessageBoxButtons.YesNo,
                                                                            MessageBoxIcon.Question,
                                                                            MessageBoxDefaultButton.Button1,
                                                                            MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);

            Cursor = Cursors.WaitCursor;

            LinqDana.TransferManagerDabestan.ResetCounters();
            frmProgressBar.Show();
            // Items are packed by position with no names: a tag string, courses, course picker,
            // exam groups, target level id, source tabs and the answer. Any code reading them must
            // use the same order.
            var workerArgs = new List<object> { "EnterGroup", SelectedCourse, frmSelectCourse, SelectedExamGroups, Convert.ToInt64(cbDescriptiveTargetLevel.SelectedValue), tabDescriptiveSourceCourses, Answer };

            transferWorker.RunWorkerAsync(workerArgs);
        }
        #endregion

        /// <summary>
        /// Ticks or clears rows only in the grid of the currently selected source tab, unlike the
        /// select-all box, which covers every tab.
        /// </summary>
        private void CheckAllMenuItem_Click(object sender, EventArgs e)
        {
            dataGridCheckBoxes((DataGridView)tabDescriptiveSourceCourses.SelectedTab.Controls[0], true);
        }

        private void UncheckAllMenuItem_Click(object sender, EventArgs e)
        {
            dataGridCheckBoxes((DataGridView)tabDescriptiveSourceCourses.SelectedTab.Controls[0], false);
        }

        private void DescriptiveTargetYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder entry; picking it resets and disables the dependent
            // grade and level lists instead of loading data.
            if (cbPGNConfirmYear.SelectedIndex == 0)
            {
                SetComboBox(cbDescriptiveTargetGrade, true);
                SetComboBox(cbDescriptiveTargetLevel, true);

                btnTransferDescriptiveScores.Enabled = false;
                return;
            }
            // Picking a new year reloads the grades, which clears the level list and disables
            // the transfer button.
            LoadDescriptiveTargetGrades(Convert.ToInt64(cbPGNConfirmYear.SelectedValue));
        }

        private void LoadDescriptiveTargetGrades(long yearId)
        {
            cbDescriptiveTargetGrade.DataSource = AmoozyarManager.GetTblGradesReg(yearId, true);
            cbDescriptiveTargetGrade.Enabled = true;
            SetComboBox(cbDescriptiveTargetLevel, true);
            btnTransferDescriptiveScores.Enabled = false;
        }

        private void DescriptiveTargetGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDescriptiveTargetGrade.SelectedIndex == 0)
            {
                SetComboBox(cbDescriptiveTargetLevel, true);
                btnTransferDescriptiveScores.Enabled = false;
                return;
            }
            // Levels depend on both the year and the grade, so both selected values are passed.
            LoadDescriptiveTargetLevels(Convert.ToInt64(cbPGNConfirmYear.SelectedValue), Convert.ToInt64(cbDescriptiveTargetGrade.SelectedValue));
        }

        private void LoadDescriptiveTargetLevels(long yearId, long gradeId)
        {
            cbDescriptiveTargetLevel.DataSource = AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true);
            cbDescriptiveTargetLevel.Enabled = true;
            btnTransferDescriptiveScores.Enabled = false;
        }
        #region Exam group selection

        /// <summary>
        /// Ties the exam-group button to the level combo, so whenever the level list is disabled
        /// the button is too.
        /// </summary>
        private void DescriptiveTargetLevel_EnabledChanged(object sender, EventArgs e)
        {
            btnDescriptiveExamGroups.Enabled = (sender as ComboBox).Enabled;
        }

        /// <summary>
        /// The whole form is disabled while the group picker opens with the level id, the value 1
        /// and this form. Nothing in this handler enables it again.
        /// </summary>
        private void SelectExamGroupsButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            frmWinExamGroupSelectionDabestan.ShowMe(Convert.ToInt64(cbDescriptiveTargetLevel.SelectedValue), 1, this);
            btnTransferDescriptiveScores.Enabled = false;
        }

        private void DescriptiveTargetLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Groups can be picked only after a real level is chosen, since index 0 is the
            // placeholder.
            btnDescriptiveExamGroups.Enabled = (sender as ComboBox).SelectedIndex > 0;
            btnTransferDescriptiveScores.Enabled = false;
        }
        #endregion

        /// <summary>
        /// Numeric source: the year drives the period list. Index 0 is the placeholder, so picking
        /// it resets period and grade and turns course picking off.
        /// </summary>
        private void YearComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPGNDabestanGheleYearFarm.SelectedIndex == 0)
            {
                SetComboBox(cbNumericSourcePeriod, true);

                SetComboBox(cbNumericSourceGrade, true);
                btnNumericSelectCourses.Enabled = false;
                return;
            }
            LoadRounds(Convert.ToInt32(cbPGNDabestanGheleYearFarm.SelectedValue));
        }

        private void LoadRounds(int Year)
        {
            // Grades are reset along with the new period list because they depend on the period as
            // well as the year.
            cbNumericSourcePeriod.DataSource = DanaPManager.GetDoreInYear(Year, true);
            cbNumericSourcePeriod.Enabled = true;

            SetComboBox(cbNumericSourceGrade, true);
            btnNumericSelectCourses.Enabled = false;
        }

        private void LoadNumericSourceGrades()
        {
            // Grades depend on both year and period and are limited to the Scor3 model, the same
            // model later passed to the course picker. Course picking becomes available at once.
            cbNumericSourceGrade.DataSource = DanaPManager.GetGradesByScoreModel(Convert.ToInt32(cbPGNDabestanGheleYearFarm.SelectedValue), Convert.ToInt32(cbNumericSourcePeriod.SelectedValue), DanaPManager.ScoreModels.Scor3);
            cbNumericSourceGrade.Enabled = true;
            btnTransferNumericScores.Enabled = false;
            lblNumericSourceGrade.Enabled = true;
            btnNumericSelectCourses.Enabled = true;
        }

        private void RoundComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbNumericSourcePeriod.SelectedIndex == 0)
            {
                SetComboBox(cbNumericSourceGrade, true);
                btnNumericSelectCourses.Enabled = false;
                return;
            }
            LoadNumericSourceGrades();
        }

        /// <summary>
        /// The picker gets the source year, -1 in the second and fourth positions, the source
        /// grade, this form and Scor3, and this form stays disabled meanwhile.
        /// </summary>
        private void SelectCoursesButton_Click(object sender, EventArgs e)
        {
            btnTransferNumericScores.Enabled = false;
            Enabled = false;
            frmSelectCourse.ShowFor(Convert.ToInt32(cbPGNDabestanGheleYearFarm.SelectedValue), -1, Convert.ToInt32(cbNumericSourceGrade.SelectedValue), -1, this, DanaPManager.ScoreModels.Scor3);
        }

        /// <summary>
        /// Numeric counterpart of ExamSelectionChanged: the same checks against the numeric pickers
        /// and target level, then PrepareCourseTables. SelectedCourse and SelectedExamGroups are
        /// the same lists the descriptive side uses.
        /// </summary>
        private void ScoreExamSelectionChanged(object sender, EventArgs e)
        {
            btnTransferNumericScores.Enabled = false;

            if (btnNumericSelectCourses.Enabled && btnNumericExamGroups.Enabled &&
                frmWinExamGroupSelectionDabestan.IsSameDaoteban(Convert.ToInt64(cbNumericTargetLevel.SelectedValue)) &&
                SelectedExamGroups.Any(u => u != -1) &&
                SelectedCourse.Count != 0)
            {
                PrepareCourseTables();
            }
        }

        private void NumericSourceGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex -1 means no grade is selected, for example after the list was emptied.
            // Courses can be picked only with a grade, and in both branches the transfer waits for
            // new tables.
            if (cbNumericSourceGrade.SelectedIndex == -1)
            {
                btnTransferNumericScores.Enabled = false;
                btnNumericSelectCourses.Enabled = false;
            }
            else
            {
                btnNumericSelectCourses.Enabled = true;
                btnTransferNumericScores.Enabled = false;
            }
        }
        #endregion
    }
}
