/*
 * Moves guidance scores and primary students between the Dana and Amoozyar sources, through
 * cascading combo boxes that each load the next list down. On the score side, a Dana chain (year,
 * grade, class) and an Amoozyar chain (year, grade group, group) each end in a load button. Once
 * both are loaded and courses and exam groups are picked, BuildGuidanceScoreTabs fills two tab
 * controls with one grid per course, and the send button passes the selection to a background
 * worker. panelResult.Visible acts as the shared flag for current results: every upstream change
 * hides it, and that also turns off the send button. PajooheshConvert.Global.WhichGrade picks the
 * data sources and selection forms used at each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace DanaToAmoozyar2
{
    public partial class frmDanaToAmoozyar2 : Form
    {

        /// <summary>
        /// Handles the Dana source year. Index 0 is treated as no year, so the grade and class
        /// combos below it are passed to SetComboBox and any shown results are hidden.
        /// </summary>
        void GuidanceScoreSourceYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGNConfirmGrdDan.SelectedIndex == 0)
            {
                SetComboBox(cbGuidanceScoreSourceGrade, true);
                SetComboBox(cbGuidanceScoreSourceClass, true);
                panelResult.Visible = false;
                return;
            }
            // Any real year goes on to load the grade list. The value is read as an int here,
            // while the target chain reads its year as a long.
            LoadGuidanceScoreSourceGrades(Convert.ToInt32(cbGNConfirmGrdDan.SelectedValue));
        }
        /// <summary>
        /// The yearId argument is not used; the grade list comes from Dana.dtGrades whatever
        /// year is picked. The caller only gets here when the selected index is not 0.
        /// </summary>
        void LoadGuidanceScoreSourceGrades(int yearId) //combobox index !=0
        {
            // The grade table from Both.AddEmptyRow is bound here, and its index 0 is the entry
            // that GuidanceScoreSourceGrade_SelectedIndexChanged treats as no grade.
            cbGuidanceScoreSourceGrade.DataSource = Both.AddEmptyRow(Dana.dtGrades);
            cbGuidanceScoreSourceGrade.Enabled = true;
            // A new grade list makes any earlier class pick stale, so the class combo is reset and
            // the results are hidden in the same step.
            SetComboBox(cbGuidanceScoreSourceClass, true);
            panelResult.Visible = false;
        }

        /// <summary>
        /// Handles the Dana source grade. Index 0 clears only the class combo, because the year
        /// above it is still valid.
        /// </summary>
        void GuidanceScoreSourceGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGuidanceScoreSourceGrade.SelectedIndex == 0)
            {
                SetComboBox(cbGuidanceScoreSourceClass, true);
                panelResult.Visible = false;
                return;
            }
            // The year is read again from cbGNConfirmGrdDan at this moment instead of being kept
            // from the year handler, so the class list always matches the year combo as it now
            // shows.
            LoadGuidanceScoreSourceClasses(Convert.ToInt32(cbGNConfirmGrdDan.SelectedValue), Convert.ToInt32(cbGuidanceScoreSourceGrade.SelectedValue));
        }
        /// <summary>
        /// Hides old results and disables this whole form before frmSelectCourse.ShowFor receives
        /// this form as an argument, so the user cannot change the combos while course selection
        /// runs.
        /// </summary>
        void buttonLoadDana_Click(object sender, EventArgs e)
        {
            panelResult.Visible = false;
            this.Enabled = false;
            // Migration mode loads only the chosen year and grade, while the other modes load
            // everything and show the class combo, which Migration replaces with a single "all"
            // entry.
            if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.Migration)
            {
                // In Migration mode the year id is passed first and the grade id third, with zeros
                // in the other two slots. The other modes pass zeros for all four ids.
                frmSelectCourse.ShowFor(Convert.ToInt32(cbGNConfirmGrdDan.SelectedValue), 0, Convert.ToInt32(cbGuidanceScoreSourceGrade.SelectedValue), 0, this, LinqDana.DanaPManager.ScoreModels.Scor3);
            }
            else
            {
                // One chained assignment shows both the class combo and its label.
                cbGuidanceScoreSourceClass.Visible = lblGuidanceScoreSourceClass.Visible = true;
                frmSelectCourse.ShowFor(0, 0, 0, 0, this, LinqDana.DanaPManager.ScoreModels.Scor3);
            }
        }
        /// <summary>
        /// Fills the class combo for the chosen year and grade and enables it. It is reached only
        /// from the grade handler, when a real grade is selected.
        /// </summary>
        void LoadGuidanceScoreSourceClasses(int yearId, int gradeId)
        {
            // In Migration mode the class list is replaced by one "all" item with value 0, and
            // that 0 is what LoadCourseScores later gets as the class id.
            if (PajooheshConvert.Global.WhichGrade != PajooheshConvert.Global.DanaAppGrades.Migration)
                cbGuidanceScoreSourceClass.DataSource = Dana.ClassInAmooz(yearId, gradeId, true);
            else
            {
                cbGuidanceScoreSourceClass.Items.Clear();
                // The combo has no binding here, so it shows the item's ToString, which is the
                // item's text. This leaves a single visible entry.
                cbGuidanceScoreSourceClass.Items.Add(new ComboItem<string, int>("همه ", 0));
                // The only entry is selected at once, so the combo never sits with no selection
                // after the reload.
                cbGuidanceScoreSourceClass.SelectedIndex = 0;
            }
            cbGuidanceScoreSourceClass.Enabled = true;
            panelResult.Visible = false;
        }

        /// <summary>
        /// Decides whether the result tabs can be built. It returns at the first condition that is
        /// not met, in the order written, and calls BuildGuidanceScoreTabs only when every
        /// condition holds.
        /// </summary>
        void ReportSelection_Changed(object sender, EventArgs e)
        {
            // Once the result panel is visible, selection changes do not rebuild it; only a step
            // that hides the panel again, such as changing a year, grade or class combo, lets the
            // next change rebuild the tabs.
            if (panelResult.Visible == true)
                return;

            // All three controls must be enabled, meaning both sources are loaded and a class can
            // be picked, before any check runs. This keeps IsLoadedFor from being called with a
            // SelectedValue that is not set yet.
            if (buttonLoadDana.Enabled == false || buttonLoadAmoozyar.Enabled == false || cbGuidanceScoreSourceClass.Enabled == false)
                return;

            // The mode decides which exam group form is asked. Either form gets the currently
            // selected target group id, and a false answer stops the build.
            if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.Amoozyar)
            {
                if (frmExamGroupSelection.IsLoadedFor(Convert.ToInt64(comboBoxAmoozyarGroup.SelectedValue)) == false)
                    return;
            }
            else
            {
                if (frmWinExamGroupSelection.IsLoadedFor(Convert.ToInt64(comboBoxAmoozyarGroup.SelectedValue)) == false)
                    return;
            }
            // At least one exam group entry must differ from the negated NotUsedFieldValue. For
            // example, if every entry equals -NotUsedFieldValue, nothing is built and the panel
            // stays hidden.
            bool hasUsedGroup = SelectedExamGroups.Any(examGroup => examGroup != -PajooheshConvert.Global.NotUsedFieldValue);
            if (hasUsedGroup == false)
                return;

            // An empty course list would give empty tab controls, because BuildGuidanceScoreTabs
            // adds pages only per selected course.
            if (SelectedCourse.Count == 0)
                return;
            BuildGuidanceScoreTabs();
        }
        /// <summary>
        /// Same gate as ReportSelection_Changed but without the visible-panel check, so an option
        /// change rebuilds the tabs even while results are shown. In Amoozyar mode it also shows
        /// the class combo before the group check.
        /// </summary>
        void ReportOptions_Changed(object sender, EventArgs e)
        {
            // Without these three enabled controls, a SelectedValue below could still be unset
            // when it is converted.
            if (buttonLoadDana.Enabled == false || buttonLoadAmoozyar.Enabled == false || cbGuidanceScoreSourceClass.Enabled == false)
                return;

            if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.Amoozyar)
            {
                cbGuidanceScoreSourceClass.Visible = lblGuidanceScoreSourceClass.Visible = true;
                if (frmExamGroupSelection.IsLoadedFor(Convert.ToInt64(comboBoxAmoozyarGroup.SelectedValue)) == false)
                    return;
            }
            else
            {
                if (frmWinExamGroupSelection.IsLoadedFor(Convert.ToInt64(comboBoxAmoozyarGroup.SelectedValue)) == false)
                    return;
            }
            // Uses the same used-group test as ReportSelection_Changed. Every entry equal to
            // -NotUsedFieldValue means no rebuild.
            bool hasUsedGroup = SelectedExamGroups.Any(examGroup => examGroup != -PajooheshConvert.Global.NotUsedFieldValue);
            if (hasUsedGroup == false)
                return;

            if (SelectedCourse.Count == 0)
                return;
            BuildGuidanceScoreTabs();
        }

        /// <summary>
        /// Applies the select-all box to every source tab. BuildGuidanceScoreTabs adds the grid as
        /// each page's only control, which is why the cast of Controls[0] holds. Target tabs are
        /// left as they are.
        /// </summary>
        void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (TabPage page in tabGuidanceScoreSourceCourses.TabPages)
            {
                dataGridCheckBoxes((DataGridView)page.Controls[0], checkBoxSelectAll.Checked);
            }
        }
        /// <summary>
        /// Handles the Amoozyar target year. Index 0 resets the grade group combo and the group
        /// combo and hides the results.
        /// </summary>
        void GuidanceScoreTargetYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dcbDAmoozerConfirmGrdGhTalar.SelectedIndex == 0)
            {
                SetComboBox(comboBoxAmoozyarGradeGroup, true);
                SetComboBox(comboBoxAmoozyarGroup, true);
                panelResult.Visible = false;
                return;
            }

            // Target ids are read as long throughout this chain.
            LoadAmoozyarGradeGroups(Convert.ToInt64(dcbDAmoozerConfirmGrdGhTalar.SelectedValue));
        }

        void LoadAmoozyarGradeGroups(long yearId) //combobox index !=0
        {
            // Migration reads grade groups from LinqDana.AmoozyarManager.GetTblGradesReg with its
            // flag set to true. The other modes use Amoozyar2.GradesRegInAmooz2.
            comboBoxAmoozyarGradeGroup.DataSource = PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.Migration ? LinqDana.AmoozyarManager.GetTblGradesReg(yearId, true) : Amoozyar2.GradesRegInAmooz2(yearId);
            comboBoxAmoozyarGradeGroup.Enabled = true;
            // The group list belongs to the old grade group, so it is reset whenever a new grade
            // group list is bound.
            SetComboBox(comboBoxAmoozyarGroup, true);

            panelResult.Visible = false;
        }

        /// <summary>
        /// Handles the grade group. Index 0 clears only the group combo below it.
        /// </summary>
        void comboBoxAmoozyarGradeGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxAmoozyarGradeGroup.SelectedIndex == 0)
            {
                SetComboBox(comboBoxAmoozyarGroup, true);
                panelResult.Visible = false;
                return;
            }
            // The year is read from the year combo as it now stands, together with the chosen
            // grade group.
            LoadAmoozyarGroups(Convert.ToInt64(dcbDAmoozerConfirmGrdGhTalar.SelectedValue), Convert.ToInt64(comboBoxAmoozyarGradeGroup.SelectedValue));
        }

        void LoadAmoozyarGroups(long yearId, long gradeGroupId)
        {
            // Migration uses LinqDana.AmoozyarManager.GetTblLevelsReg with its flag set to true.
            // The other modes use Amoozyar2.LevelsRegInAmooz2.
            comboBoxAmoozyarGroup.DataSource = PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.Migration ? LinqDana.AmoozyarManager.GetTblLevelsReg(yearId, gradeGroupId, true) : Amoozyar2.LevelsRegInAmooz2(yearId, gradeGroupId);

            comboBoxAmoozyarGroup.Enabled = true;
            panelResult.Visible = false;
        }

        /// <summary>
        /// The load button follows the group combo's enabled state, so SetComboBox on this combo
        /// also turns the button off.
        /// </summary>
        void comboBoxAmoozyarGroup_EnabledChanged(object sender, EventArgs e)
        {
            // The cast expects the sender to be a ComboBox. Any other sender would give null here.
            buttonLoadAmoozyar.Enabled = (sender as ComboBox).Enabled;
        }

        /// <summary>
        /// Hides results and disables this form before the exam group form gets the target group id
        /// and this form. The form chosen here matches the one that ReportSelection_Changed later
        /// asks through IsLoadedFor.
        /// </summary>
        void buttonLoadAmoozyar_Click(object sender, EventArgs e)
        {
            panelResult.Visible = false;
            this.Enabled = false;
            if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.Amoozyar)
            {
                cbGuidanceScoreSourceClass.Visible = lblGuidanceScoreSourceClass.Visible = true;
                frmExamGroupSelection.Initialize(Convert.ToInt64(comboBoxAmoozyarGroup.SelectedValue), this);
            }
            else
            {
                frmWinExamGroupSelection.ShowSelection(Convert.ToInt64(comboBoxAmoozyarGroup.SelectedValue), this);
            }
        }

        /// <summary>
        /// Handles the group combo. A real group (index above 0) enables the load button, while
        /// index 0 both hides results and disables the button.
        /// </summary>
        void comboBoxAmoozyarGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

            if ((sender as ComboBox).SelectedIndex > 0)
                buttonLoadAmoozyar.Enabled = true;
            else
            {
                panelResult.Visible = false;
                buttonLoadAmoozyar.Enabled = false;
            }
        }
        /// <summary>
        /// Rebuilds both tab controls from scratch, one tab per selected course on the left and one
        /// per course found in Amoozyar on the right, so each call drops every earlier grid, its rows and its check
        /// marks before anything new is added.
        /// </summary>
        void BuildGuidanceScoreTabs()
        {
            // The current cursor is saved so it can be put back once every tab is built.
            System.Windows.Forms.Cursor oldCursor = Cursor; Cursor = Cursors.WaitCursor;

            // Both tab controls are emptied before the panel is shown. Showing the panel raises
            // panelResult_VisibleChanged, which enables the send button.
            tabGuidanceScoreSourceCourses.TabPages.Clear();
            tabGuidanceScoreTargetCourses.TabPages.Clear();
            panelResult.Visible = true;

            // Each selected course, in list order, gets one source tab and, if Amoozyar knows the
            // course, one target tab.
            foreach (int courseId in SelectedCourse)
            {
                DataGridView danaGrid;
                TabPage danaPage;
                #region همه درس

                // The DataPropertyName values are texts from LangManager, and cells bind to data
                // source columns by these names. A column whose name matches no table column stays
                // empty.
                DataGridViewTextBoxColumn columnName = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = LangManager.Current.Texts.Get(15),
                    HeaderText = LangManager.Current.Texts.Get(35),
                    ReadOnly = true,
                    Resizable = DataGridViewTriState.True,
                    Width = 105
                };
                DataGridViewTextBoxColumn columnFamily = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = LangManager.Current.Texts.Get(16),
                    HeaderText = LangManager.Current.Texts.Get(38),
                    ReadOnly = true,
                    Width = 80
                };
                DataGridViewTextBoxColumn columnCode = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = LangManager.Current.Texts.Get(17),
                    HeaderText = LangManager.Current.Texts.Get(42),
                    DefaultCellStyle =
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter
                    },
                    ReadOnly = true,
                    Width = 75
                };
                // This row column has no DataPropertyName, so it is not filled from the data
                // source.
                DataGridViewTextBoxColumn columnRow = new DataGridViewTextBoxColumn
                {
                    HeaderText = LangManager.Current.Texts.Get(45),
                    DefaultCellStyle =
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter
                    },
                    ReadOnly = true,
                    Width = 40
                };
                // An unbound check box column with an empty header. It is not tied to any table
                // column, so its ticks live only in this grid.
                DataGridViewCheckBoxColumn columnSelect = new DataGridViewCheckBoxColumn
                {
                    HeaderText = "",
                    Width = 40
                };
                danaGrid = new DataGridView
                {
                    BackgroundColor = SystemColors.GrayText,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    ColumnHeadersDefaultCellStyle =
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter
                    },
                    ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
                };
                // The AddRange order sets the display order: select, row, code, family, name. The
                // exam columns added next come after these.
                danaGrid.Columns.AddRange(new DataGridViewColumn[] {
            columnSelect,columnRow,
            columnCode, columnFamily,
            columnName
            });
                #endregion

                #region امتحانات
                DataGridViewTextBoxColumn examColumn;
                // Adds one score column per exam slot whose entry is not -1, and the slot index
                // chooses the binding name, header and width. For example, entries {5, -1, 7} give
                // columns for slots 0 and 2, both 45 wide. An entry of 0 still gets a column here,
                // although the target grid below skips it.
                for (int examIndex = 0; examIndex < SelectedExamGroups.Count; examIndex++)
                {
                    if (SelectedExamGroups[examIndex] != -1)
                    {
                        examColumn = new DataGridViewTextBoxColumn
                        {
                            ReadOnly = true,
                            DefaultCellStyle =
                            {
                                Alignment = DataGridViewContentAlignment.MiddleCenter
                            }
                        };
                        // Dana mode binds to texts 18 to 22, and every other mode binds to texts
                        // 23 to 27, in slot order.
                        if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.Dana)
                            switch (examIndex)
                            {
                                case 0:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(18);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(47);
                                    examColumn.Width = 45;
                                    break;
                                case 1:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(19);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(52);
                                    examColumn.Width = 40;
                                    break;
                                case 2:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(20);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(57);
                                    examColumn.Width = 45;
                                    break;
                                case 3:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(21);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(60);
                                    examColumn.Width = 40;
                                    break;
                                case 4:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(22);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(62);
                                    examColumn.Width = 45;
                                    break;
                            }
                        else
                            switch (examIndex)
                            {
                                case 0:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(23);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(64);
                                    examColumn.Width = 45;
                                    break;
                                case 1:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(24);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(66);
                                    examColumn.Width = 40;
                                    break;
                                case 2:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(25);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(68);
                                    examColumn.Width = 45;
                                    break;
                                case 3:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(26);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(70);
                                    examColumn.Width = 40;
                                    break;
                                case 4:
                                    examColumn.DataPropertyName = LangManager.Current.Texts.Get(27);
                                    examColumn.HeaderText = LangManager.Current.Texts.Get(72);
                                    examColumn.Width = 45;
                                    break;
                            }
                        danaGrid.Columns.Add(examColumn);
                    }
                }
                #endregion

                #region data
                // Sets the grid's layout inside its tab page: position, row height, size and tab
                // index.
                danaGrid.Location = new Point(6, 6);
                danaGrid.RowTemplate.Height = 23;
                danaGrid.Size = new Size(455, 322);
                danaGrid.TabIndex = 0;
                danaGrid.RowHeadersVisible = false;
                // Turning off AutoGenerateColumns before DataSource is set keeps the grid to the
                // columns defined above. Otherwise every table column would be added as well.
                danaGrid.AutoGenerateColumns = false;
                danaGrid.RowPostPaint += updGhAmoozyar_RowPostPaint;
                // Outside Migration the scores come from Dana.ResultsInAmoz, and in Migration from
                // LinqDana.DanaGManager.LoadCourseScores. Both take year, grade, class, course and
                // the exam group list.
                if (PajooheshConvert.Global.WhichGrade != PajooheshConvert.Global.DanaAppGrades.Migration)
                {
                    danaGrid.DataSource = Dana.ResultsInAmoz(Convert.ToInt32(cbGNConfirmGrdDan.SelectedValue),
                        Convert.ToInt32(cbGuidanceScoreSourceGrade.SelectedValue),
                        Convert.ToInt32(cbGuidanceScoreSourceClass.SelectedValue),
                        courseId, SelectedExamGroups);
                }
                else
                {
                    danaGrid.DataSource = LinqDana.DanaGManager.LoadCourseScores(Convert.ToInt32(cbGNConfirmGrdDan.SelectedValue), Convert.ToInt32(cbGuidanceScoreSourceGrade.SelectedValue),
                        Convert.ToInt32(cbGuidanceScoreSourceClass.SelectedValue), courseId, SelectedExamGroups);
                }
                #endregion


                // The tab title comes from frmSelectCourse, so the course names shown are the ones
                // the last Load on that source fetched.
                danaPage = new TabPage(frmSelectCourse.GetCourseName(courseId));
                danaPage.Controls.Add(danaGrid);
                danaPage.Location = new Point(4, 23);
                danaPage.Padding = new Padding(3);
                danaPage.Size = new Size(467, 338);
                danaPage.TabIndex = 0;
                danaPage.UseVisualStyleBackColor = true;
                tabGuidanceScoreSourceCourses.TabPages.Add(danaPage);

                // CourseResultsInAmooz2 sets the title through ref. If it stays empty, this course
                // has no target tab.
                string courseTitle = string.Empty;

                // The group id comes from the target group combo, so every course is looked up in
                // the same Amoozyar group.
                DataTable amoozyarTable = Amoozyar2.CourseResultsInAmooz2(
                    Convert.ToInt64(comboBoxAmoozyarGroup.SelectedValue),
                    courseId, SelectedExamGroups, ref courseTitle);

                // The Amoozyar tab is skipped when CourseResultsInAmooz2 finds no course and leaves
                // the title empty, so tabGuidanceScoreTargetCourses can hold fewer pages than tabGuidanceScoreSourceCourses and its
                // page indexes need not match course indexes.
                if (courseTitle != string.Empty)
                {
                    DataGridViewTextBoxColumn amoozyarColumnName = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = LangManager.Current.Texts.Get(28),
                        HeaderText = LangManager.Current.Texts.Get(74),
                        ReadOnly = true,
                        Resizable = DataGridViewTriState.True,
                        Width = 105
                    };
                    DataGridViewTextBoxColumn amoozyarColumnFamily = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = LangManager.Current.Texts.Get(29),
                        HeaderText = LangManager.Current.Texts.Get(76),
                        ReadOnly = true,
                        Width = 80
                    };
                    DataGridViewTextBoxColumn amoozyarColumnRow = new DataGridViewTextBoxColumn
                    {
                        HeaderText = LangManager.Current.Texts.Get(30),
                        DefaultCellStyle =
                        {
                            Alignment = DataGridViewContentAlignment.MiddleCenter
                        },
                        ReadOnly = true,
                        Width = 40
                    };
                    DataGridView AmoozyarDataGridView = new DataGridView
                    {
                        BackgroundColor = SystemColors.GrayText,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,
                        ColumnHeadersDefaultCellStyle =
                        {
                            Alignment = DataGridViewContentAlignment.MiddleCenter
                        },
                        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
                    };
                    AmoozyarDataGridView.Columns.AddRange(new DataGridViewColumn[] {

            amoozyarColumnRow, amoozyarColumnFamily,
            amoozyarColumnName
            });
                    // Target score columns need an entry that is neither -1 nor 0. Each column
                    // binds to a table column named after its slot number, for example "2" for
                    // slot 2. The header comes from whichever exam group form the mode uses.
                    for (int examIndex = 0; examIndex < SelectedExamGroups.Count; examIndex++)
                    {
                        if (SelectedExamGroups[examIndex] != -1 && SelectedExamGroups[examIndex] != 0)
                        {
                            examColumn = new DataGridViewTextBoxColumn
                            {
                                ReadOnly = true,
                                DefaultCellStyle =
                                {
                                    Alignment = DataGridViewContentAlignment.MiddleCenter
                                },
                                DataPropertyName = examIndex.ToString(),
                                HeaderText = PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.Amoozyar ? frmExamGroupSelection.GetStreamName(examIndex) : frmWinExamGroupSelection.GetGroupTitle(examIndex),
                                Width = 45
                            };
                            AmoozyarDataGridView.Columns.Add(examColumn);
                        }
                    }


                    #region data
                    AmoozyarDataGridView.Location = new Point(6, 6);
                    AmoozyarDataGridView.RowTemplate.Height = 23;
                    AmoozyarDataGridView.Size = new Size(455, 322);
                    AmoozyarDataGridView.TabIndex = 0;
                    AmoozyarDataGridView.RowHeadersVisible = false;
                    // The target grid uses dgvDateRead_RowPostPaint, while the source grid uses
                    // updGhAmoozyar_RowPostPaint.
                    AmoozyarDataGridView.RowPostPaint += dgvDateRead_RowPostPaint;
                    AmoozyarDataGridView.DataSource = amoozyarTable;

                    #endregion
                    // The target tab is titled with the course title returned by
                    // CourseResultsInAmooz2, not with the name from frmSelectCourse.
                    TabPage amoozyarPage = new TabPage(courseTitle);
                    amoozyarPage.Controls.Add(AmoozyarDataGridView);
                    amoozyarPage.Location = new Point(4, 23);
                    amoozyarPage.Padding = new Padding(3);
                    amoozyarPage.Size = new Size(467, 338);
                    amoozyarPage.TabIndex = 0;
                    amoozyarPage.UseVisualStyleBackColor = true;
                    tabGuidanceScoreTargetCourses.TabPages.Add(amoozyarPage);
                }
            }
            // Setting Checked to true when it is already true raises no CheckedChanged event, so
            // in that case the handler is called directly. Either branch ticks every row of the
            // newly built source grids.
            if (checkBoxSelectAll.Checked == true)
                checkBoxSelectAll_CheckedChanged(checkBoxSelectAll, new EventArgs());
            else
                checkBoxSelectAll.Checked = true;
            // Puts back the cursor saved at the start of the build.
            Cursor = oldCursor;
        }
        /// <summary>
        /// Asks a Yes/No question with right-to-left options, then starts the transfer. The answer
        /// does not stop the transfer; it travels to the worker as the last argument.
        /// </summary>
        void btnSichingSend_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            bool userAccepted = DialogResult.Yes == MessageBox.Show(LangManager.Current.Texts.Get(77), LangManager.Current.Texts.Get(190), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            // The worker receives its arguments by position: message text, course list,
            // frmSelectCourse, exam groups, target group id, source tab control, then the user's
            // answer. The worker must read them in this same order.
            List<object> workerArgs = new List<object>();
            if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.Migration)
            {
                // Migration resets the counters in LinqDana.TransferManagerGuide before starting.
                // The other branch calls Both.PrepareTransfer instead, and its message uses text
                // 158 rather than 119.
                LinqDana.TransferManagerGuide.ResetCounters();
                frmProgressBar.Show();
                workerArgs.Add(LangManager.Current.Texts.Get(119));
                workerArgs.Add(SelectedCourse);
                workerArgs.Add(frmSelectCourse);
                workerArgs.Add(SelectedExamGroups);
                workerArgs.Add(Convert.ToInt64(comboBoxAmoozyarGroup.SelectedValue));
                // The source tab control itself is passed, so the worker can reach the grids and
                // their check marks as they were left on screen.
                workerArgs.Add(tabGuidanceScoreSourceCourses);
                workerArgs.Add(userAccepted);
                // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker
                // is still busy with an earlier run.
                transferWorker.RunWorkerAsync(workerArgs);
            }
            else
            {
                Both.PrepareTransfer();
                frmProgressBar.Show();
                workerArgs.Add(LangManager.Current.Texts.Get(158));
                workerArgs.Add(SelectedCourse);
                workerArgs.Add(frmSelectCourse);
                workerArgs.Add(SelectedExamGroups);
                workerArgs.Add(Convert.ToInt64(comboBoxAmoozyarGroup.SelectedValue));
                workerArgs.Add(tabGuidanceScoreSourceCourses);
                workerArgs.Add(userAccepted);
                transferWorker.RunWorkerAsync(workerArgs);
            }
        }



        /// <summary>
        /// The send button follows the panel's visibility, so hiding the results anywhere above
        /// also blocks sending.
        /// </summary>
        void panelResult_VisibleChanged(object sender, EventArgs e)
        {
            btnSichingSend.Enabled = panelResult.Visible;
        }

        /// <summary>
        /// Handles the primary student source year. Index 0 resets grade and class and disables the
        /// student grid, leaving its rows bound.
        /// </summary>
        void PrimaryStudentSourceYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPGradDB.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryStudentSourceGrade, true);
                SetComboBox(cbPrimaryStudentSourceClass, true);
                dgvPrimarySourceStudents.Enabled = false;
                return;
            }
            LoadPrimaryStudentSourceGrades();
        }

        /// <summary>
        /// Binds the grade list, resets the class combo and disables the student grid until a class
        /// is chosen.
        /// </summary>
        void LoadPrimaryStudentSourceGrades()
        {
            cbPrimaryStudentSourceGrade.DataSource = Both.AddEmptyRow(Dana.dtGrades);
            cbPrimaryStudentSourceGrade.Enabled = true;
            SetComboBox(cbPrimaryStudentSourceClass, true);
            dgvPrimarySourceStudents.Enabled = false;
        }


        /// <summary>
        /// Index 0 clears only the class combo and disables the grid, because the year above it is
        /// still valid.
        /// </summary>
        void PrimaryStudentSourceGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPrimaryStudentSourceGrade.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryStudentSourceClass, true);
                dgvPrimarySourceStudents.Enabled = false;
                return;
            }
            LoadPrimaryStudentSourceClasses(Convert.ToInt32(cbPGradDB.SelectedValue), Convert.ToInt32(cbPrimaryStudentSourceGrade.SelectedValue));
        }
        void LoadPrimaryStudentSourceClasses(int yearId, int gradeId)
        {
            // The class list is limited to the configured school codes. Each new list resets the
            // student grid to disabled until a real class is picked.
            cbPrimaryStudentSourceClass.DataSource = LinqDana.DanaPManager.GetClassInGradeInYear(yearId, gradeId, PajooheshConvert.Global.SchoolCodes, true, false);
            cbPrimaryStudentSourceClass.Enabled = true;
            dgvPrimarySourceStudents.Enabled = false;
        }



        /// <summary>
        /// A real class (index above 0) loads its students. Index 0 disables the grid but does not
        /// unbind its old rows.
        /// </summary>
        void PrimaryStudentSourceClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPrimaryStudentSourceClass.SelectedIndex > 0)
            {
                this.LoadPrimarySourceStudents(Convert.ToInt32(cbPGradDB.SelectedValue), Convert.ToInt32(cbPrimaryStudentSourceGrade.SelectedValue),
                    Convert.ToInt32(cbPrimaryStudentSourceClass.SelectedValue));
                return;
            }

            dgvPrimarySourceStudents.Enabled = false;
        }
        /// <summary>
        /// The grid is turned on before binding, and every student is ticked by default right after
        /// the new rows are bound.
        /// </summary>
        void LoadPrimarySourceStudents(int yearId, int gradeId, int classId)
        {
            dgvPrimarySourceStudents.Enabled = true;
            dgvPrimarySourceStudents.DataSource = LinqDana.DanaPManager.GetStdsInYear(yearId, gradeId, classId,
                PajooheshConvert.Global.SchoolCodes);
            // The check-all handler is called directly with its own button as sender, so new rows
            // start ticked without a click.
            PrimarySourceStudentsCheckAll_Click(btnPrimarySourceStudentsCheckAll, new EventArgs());
        }


        /// <summary>
        /// Clears every tick in the source student grid.
        /// </summary>
        void PrimarySourceStudentsUncheckAll_Click(object sender, EventArgs e)
        {
            dataGridCheckBoxes(dgvPrimarySourceStudents, false);
        }
        /// <summary>
        /// Ticks every row in the source student grid.
        /// </summary>
        void PrimarySourceStudentsCheckAll_Click(object sender, EventArgs e)
        {
            dataGridCheckBoxes(dgvPrimarySourceStudents, true);
        }

        /// <summary>
        /// Transfer needs both an enabled source grid and an enabled target grid; every path that
        /// turns either off should raise this handler so the button follows.
        /// </summary>
        void TransferState_Changed(object sender, EventArgs e)
        {
            // The button is enabled only when both grids are enabled. Any other combination,
            // including only one grid enabled, turns it off.
            if (dgvPrimarySourceStudents.Enabled == true && dgvPrimaryTargetStudents.Enabled == true)
            {
                buttonTransfer.Enabled = true;
                return;
            }
            buttonTransfer.Enabled = false;
        }


        /// <summary>
        /// Index 0 clears the whole target chain below the year and turns off the target grid,
        /// which also blocks the transfer button.
        /// </summary>
        void PrimaryStudentTargetYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPGNGradYear.SelectedIndex == 0)
            {
                SetComboBox(cbPrimaryStudentTargetGrade, true);
                SetComboBox(cbPrimaryStudentTargetLevel, true);
                SetComboBox(cbPrimaryStudentTargetClass, true);
                dgvPrimaryTargetStudents.Enabled = false;
                return;
            }
            // A real target year loads the target grades, with the year read as a long.
            LoadPrimaryStudentTargetGrades(Convert.ToInt64(cbPGNGradYear.SelectedValue));
        }
    }

    /// <summary>A combo item that shows its text and carries its value.</summary>
    internal class ComboItem<TText, TValue>
    {
        /// <summary>
        /// Text and Value have private setters and are set only in the constructor, so an item does
        /// not change after it is created.
        /// </summary>
        public TText Text { get; private set; }
        public TValue Value { get; private set; }

        public ComboItem(TText text, TValue value)
        {
            Text = text;
            Value = value;
        }

        /// <summary>
        /// A combo box with no DisplayMember shows this string for the item. A null Text throws
        /// here.
        /// </summary>
        public override string ToString()
        {
            return Text.ToString();
        }
    }
}
