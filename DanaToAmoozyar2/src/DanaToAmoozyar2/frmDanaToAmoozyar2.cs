/*
 * A Windows Forms window that fills year, course and exam-group selectors for the school level
 * held in Global.WhichGrade, reading from Dana-side managers and from Amoozyar-side managers. On
 * load it removes the tabs that do not apply to that level, and FillComboBoxes binds that level's
 * year combos and picks a default year. After setting each index it calls the matching change
 * handler directly, so dependent controls fill without user input. On the Dana side, a chain of
 * combos (year, course type, grade, group, course) each fills the next from the current
 * selections, and choosing index 0 at any step resets the combos below it and disables
 * dgvReadDanaGoza. Helper handlers tick or clear the check-box column of grids and enable confirm
 * buttons only while both related grids are enabled. Closing the window starts an update program
 * and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DanaToAmoozyar2.DynamicCodes;
using LinqDana;
using PajooheshConvert;
using ProgressService;

namespace DanaToAmoozyar2
{
	public partial class frmDanaToAmoozyar2 : Form
	{
		/// <summary>
		/// Both lists are created empty in the constructor, so they are not null unless a caller
		/// assigns null through the public setter.
		/// </summary>
		public List<int> SelectedCourse { get; set; }
		public List<Int64> SelectedExamGroups { get; set; }

		private void frmDanaToAmoozyar2_Load(object sender, EventArgs e)
	    {
            // Everything below runs only when Bitter.CreateBitter(208) returns true; otherwise no
            // combo is bound and every tab stays in tabVariz.
            if (Bitter.CreateBitter(208))
            {
                // These two run before anything is bound: cbCoursesType is bound to
                // Dana.dtCoursesType on the next lines, and FillCbDanaCourse later reads
                // Dana.dtGrades.
                Dana.MakeGrades();
                Dana.MakeCoursesType();
                cbCoursesType.DataSource = Dana.dtCoursesType;
                FillComboBoxes();
                // Each level removes the tab pages that do not apply to it; any page a case does
                // not name stays visible.
                switch (Global.WhichGrade)
                {
                    // p_1 and p_4 remove the same eight pages, so they share one branch.
                    case Global.DanaAppGrades.p_1:
                    case Global.DanaAppGrades.p_4:
                        tabVariz.TabPages.Remove(tabPValP);
                        tabVariz.TabPages.Remove(tabPPP);
                        tabVariz.TabPages.Remove(tabPPPTalar);
                        tabVariz.TabPages.Remove(tabGH);
                        tabVariz.TabPages.Remove(tabGHTalar);
                        tabVariz.TabPages.Remove(tabGHDabestan);
                        tabVariz.TabPages.Remove(tabGHDabestanTalar);
                        tabVariz.TabPages.Remove(tabGG);
                        break;
                    case Global.DanaAppGrades.p_5:
                        tabVariz.TabPages.Remove(tabPValP);
                        tabVariz.TabPages.Remove(tabPPP);
                        tabVariz.TabPages.Remove(tabPPPTalar);
                        tabVariz.TabPages.Remove(tabGGTalar);
                        tabVariz.TabPages.Remove(tabGhGo);
                        tabVariz.TabPages.Remove(tabGP);
                        tabVariz.TabPages.Remove(tabGhGoTalar);
                        break;
                    // p_6 keeps tabPValP, tabPPP, tabPPPTalar and tabGP, which the default branch
                    // also keeps, except tabGP.
                    case Global.DanaAppGrades.p_6:
                        tabVariz.TabPages.Remove(tabGGTalar);
                        tabVariz.TabPages.Remove(tabGhGo);
                        tabVariz.TabPages.Remove(tabGHDabestanTalar);
                        tabVariz.TabPages.Remove(tabGhGoTalar);
                        tabVariz.TabPages.Remove(tabGH);
                        tabVariz.TabPages.Remove(tabGHTalar);
                        tabVariz.TabPages.Remove(tabGHDabestan);
                        tabVariz.TabPages.Remove(tabGG);
                        break;
                    // The default branch also serves p_2 and p_3, which have no case of their own,
                    // and removes the most pages: nine in all.
                    default:
                        tabVariz.TabPages.Remove(tabGGTalar);
                        tabVariz.TabPages.Remove(tabGhGo);
                        tabVariz.TabPages.Remove(tabGP);
                        tabVariz.TabPages.Remove(tabGhGoTalar);
                        tabVariz.TabPages.Remove(tabGHDabestanTalar);
                        tabVariz.TabPages.Remove(tabGH);
                        tabVariz.TabPages.Remove(tabGHTalar);
                        tabVariz.TabPages.Remove(tabGHDabestan);
                        tabVariz.TabPages.Remove(tabGG);
                        break;
                }
            } else {
                return;
            }
	    }

	    /// <summary>
	    /// Launches the updater from the program's folder, then ends this process by force.
	    /// </summary>
	    private void FormClosedFunction(object sender,FormClosedEventArgs e)
	    {
            // The updater is started first because Kill ends the current process at once.
            Process.Start(Application.StartupPath + "\\DanaToAmoozyar2Update.exe");
            Process.GetCurrentProcess().Kill();
            Application.Exit();
	    }

	    /// <summary>
	    /// Resets a combo to its first item, which is the blank row wherever the source went
	    /// through AddEmptyRow, and can also disable it.
	    /// </summary>
	    private void SetComboBox(ComboBox combo, bool disable)
	    {
	        // A combo with a selection, such as index 3, goes to 0; a combo with no selection,
	        // including an empty one, stays at -1, because setting index 0 on an empty list would
	        // throw.
	        combo.SelectedIndex = combo.SelectedIndex != -1 ? 0 : -1;
	        // Passing false leaves Enabled as it is, so this method never enables a combo.
	        if (disable)
	        {
	            combo.Enabled = false;
	        }
	    }

	    /// <summary>
	    /// Sets the check box in column 0 of every row to the given value.
	    /// </summary>
	    internal void dataGridCheckBoxes(DataGridView grid, bool isChecked)
	    {
	        // A disabled grid is left untouched, so "check all" has no effect until the grid has
	        // been enabled by its selection chain.
	        if(!grid.Enabled) return;
	        // Column 0 must hold DataGridViewCheckBoxCell cells; otherwise the as cast yields null
	        // and the assignment throws.
	        foreach (DataGridViewRow item in grid.Rows)
	        {
	            (item.Cells[0] as DataGridViewCheckBoxCell).Value = isChecked;
	        }
	    }

	    /// <summary>
	    /// The child windows and both selection lists are created before InitializeComponent.
	    /// </summary>
	    public frmDanaToAmoozyar2()
		{
                frmProgressBar = new frmProgressBar();
                frmSelectCourse = new frmCourses();
                frmExamGroupSelection = new ExamGroupSelection();
                frmWinExamGroupSelection = new WinExamGroupSelection();
                frmExamGroupSelectionDabestan = new ExamGroupSelectionDabestan();
                frmWinExamGroupSelectionDabestan = new ExamGroupSelectionWinDabestan();
                SelectedCourse = new List<int>();
                SelectedExamGroups = new List<long>();
                InitializeComponent();
		}

	    /// <summary>
	    /// Binds the year combos for the current level, selects a default year in each, and runs
	    /// each combo's handler so the controls that depend on it fill.
	    /// </summary>
	    private void FillComboBoxes()
	    {
	        // If Bitter.CreateBitter(212) returns false, no year combo is bound and the dependent
	        // chains stay empty.
	        if (!Bitter.CreateBitter(212)) return;
            // There is no default case, so a level other than p_1 to p_6 binds nothing here; the
            // handlers are called with a throwaway sender, which the handler shown here does not
            // read.
            switch (Global.WhichGrade)
	        {
	            case Global.DanaAppGrades.p_4:
	                // p_4 reads its years through the DanaHManager source, while p_1 to p_3 use
	                // Dana and Amoozyar2; both then select the current year. The index is found in
	                // the table and the list holds AddEmptyRow's empty row before it, hence + 1.
	                DataTable dthYears = LinqDana.DanaHManager.GetYears(true);
	                int iYears = LinqDana.DanaHManager.GetCurrentYearIndex(dthYears) + 1;

	                cbDHsSaltGrades.DataSource = Both.AddEmptyRow(dthYears);
	                cbDHsSaltGrades.SelectedIndex = iYears;
	                // The handler is called directly so that the course-type chain fills for the
	                // chosen year; if iYears comes out as 0, the blank row, the handler disables
	                // the combos below instead.
	                cbDanaGrd_SelectedValueChanged(new object(),EventArgs.Empty);

	                cbDHSalt.DataSource = Both.AddEmptyRow(dthYears);
	                cbDHSalt.SelectedIndex = iYears;
	                DanaYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbDHsSaltGradesExar.DataSource = Both.AddEmptyRow(dthYears);
	                cbDHsSaltGradesExar.SelectedIndex = iYears;
	                ScoreYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbDHPYearTalar.DataSource = Both.AddEmptyRow(dthYears);
	                cbDHPYearTalar.SelectedIndex = iYears;
	                TeacherYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                // The target-side combos use Amoozyar years and their own current index, so
	                // the two sides can default to different rows.
	                DataTable dthYearsAmooz = LinqDana.AmoozyarManager.GetTblYears(true);
	                int iYearsAmooz = LinqDana.AmoozyarManager.GetCurrentYearIndex(dthYearsAmooz) + 1;

	                cbAmoozSal.DataSource = Both.AddEmptyRow(dthYearsAmooz);
	                cbAmoozSal.SelectedIndex = iYearsAmooz;
	                TargetYearCombo_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbAmoozGrd.DataSource = Both.AddEmptyRow(dthYearsAmooz);
	                cbAmoozGrd.SelectedIndex = iYearsAmooz;
	                AmoozyarYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbAmoozConfirmGrd.DataSource = Both.AddEmptyRow(dthYearsAmooz);
	                cbAmoozConfirmGrd.SelectedIndex = iYearsAmooz;
	                ScoreAmoozyarYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbDAmoozerPishBinyTalaar.DataSource = Both.AddEmptyRow(dthYearsAmooz);
	                cbDAmoozerPishBinyTalaar.SelectedIndex = iYearsAmooz;
	                TeacherAmoozyarYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                // This grid is filled from the selected value of cbDAmoozerPishBinyTalaar, so
	                // it must come after that combo's index is set; the empty row's value is 0.
	                dgvDAmozerGhTkol.DataSource = LinqDana.AmoozyarManager.ExamGroupsYear(Convert.ToInt32(cbDAmoozerPishBinyTalaar.SelectedValue),false);
	                break;

                case Global.DanaAppGrades.p_5:
                    // p_5 reads years through DanaPManager and selects the last year on the Dana
                    // side.
                    DataTable dtpDanaYearsGrad12 = LinqDana.DanaPManager.GetYears(true);
	                cbPGradDB.DataSource = Both.AddEmptyRow(dtpDanaYearsGrad12);
	                // Here the last item is taken instead of GetCurrentYearIndex; with the empty row
	                // added, a table of 3 years gives 4 items and index 3.
	                cbPGradDB.SelectedIndex = cbPGradDB.Items.Count - 1;
	                cbPGradFarmN.DataSource = Both.AddEmptyRow(dtpDanaYearsGrad12);
	                cbPGradFarmN.SelectedIndex = cbPGradFarmN.Items.Count - 1;

	                DescriptiveSourceYear_SelectedIndexChanged(new object(), EventArgs.Empty);


                    // cbPGradFarmN and cbPGNYearDabestanFarm both hold the same table plus one
                    // blank row, so the count taken from cbPGradFarmN gives the same last index.
                    cbPGNYearDabestanFarm.DataSource = Both.AddEmptyRow(dtpDanaYearsGrad12);
                    cbPGNYearDabestanFarm.SelectedIndex = cbPGradFarmN.Items.Count - 1;

                    PrimaryTeacherSourceYear_SelectedIndexChanged(new object(), EventArgs.Empty);


	                cbPGNGheleHTalarFarm.DataSource = Both.AddEmptyRow(dtpDanaYearsGrad12);
	                cbPGNGheleHTalarFarm.SelectedIndex = cbPGNGheleHTalarFarm.Items.Count - 1;

	                PrimaryCourseSourceYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                
                    cbPGNDabestanGheleYearFarm.DataSource = Both.AddEmptyRow(dtpDanaYearsGrad12);
                    cbPGNDabestanGheleYearFarm.SelectedIndex = cbPGNDabestanGheleYearFarm.Items.Count - 1;

                    YearComboBox_SelectedIndexChanged(new object(), EventArgs.Empty);

                
	                // On the Amoozyar side p_5 still uses the current-year index from
	                // AmoozyarManager, plus one for the blank row.
	                DataTable dtAmoozyarpYearsGrad1 = LinqDana.AmoozyarManager.GetTblYears(true);
	                int iAmoozyarpYearGrad1 = LinqDana.AmoozyarManager.GetCurrentYearIndex(dtAmoozyarpYearsGrad1) + 1;
	                cbPGNGradYear.DataSource = Both.AddEmptyRow(dtAmoozyarpYearsGrad1);
	                cbPGNGradYear.SelectedIndex = iAmoozyarpYearGrad1;
	                PrimaryStudentTargetYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbPGNConfirmYear.DataSource = Both.AddEmptyRow(dtAmoozyarpYearsGrad1);
	                cbPGNConfirmYear.SelectedIndex = iAmoozyarpYearGrad1;
	                DescriptiveTargetYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbPGNPishBinyYear.DataSource = Both.AddEmptyRow(dtAmoozyarpYearsGrad1);
	                cbPGNPishBinyYear.SelectedIndex = iAmoozyarpYearGrad1;
	                PrimaryTeacherTargetYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbPGNGhTalarYear.DataSource = Both.AddEmptyRow(dtAmoozyarpYearsGrad1);
	                cbPGNGhTalarYear.SelectedIndex = iAmoozyarpYearGrad1;
	                PrimaryCourseTargetYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbPGNConfirmGhTalarYear.DataSource = Both.AddEmptyRow(dtAmoozyarpYearsGrad1);
	                cbPGNConfirmGhTalarYear.SelectedIndex = iAmoozyarpYearGrad1;
	                NumericTargetYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                // This combo is bound straight to GetTblGrades without AddEmptyRow, so index 0
	                // is the "همه" row that GetTblGrades adds and not a blank choice.
	                cbPGNXamGroupsYear.DataSource = LinqDana.AmoozyarManager.GetTblGrades(true);
	                break;

                case Global.DanaAppGrades.p_6:
	                // p_6 fills its Dana-side combos from semester times in DanaGManager rather
	                // than from years, and selects the last row in each.
	                DataTable dtgDanaYearsGrad3 = LinqDana.DanaGManager.GetTimesFor__semester(true);
	                cbDHPYearTalar.DataSource = Both.AddEmptyRow(dtgDanaYearsGrad3);
	                cbDHPYearTalar.SelectedIndex = cbDHPYearTalar.Items.Count - 1;
	                TeacherYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbGNCoursesType.DataSource = Both.AddEmptyRow(dtgDanaYearsGrad3);
	                cbGNCoursesType.SelectedIndex = cbGNCoursesType.Items.Count - 1;
	                GuidanceYearCombo_SelectedIndexChanged(new object(), EventArgs.Empty);


	                dcbGNGhTalarDan.DataSource = Both.AddEmptyRow(dtgDanaYearsGrad3);
	                dcbGNGhTalarDan.SelectedIndex = dcbGNGhTalarDan.Items.Count - 1;
	                GuideYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbGNConfirmGrdDan.DataSource = Both.AddEmptyRow(dtgDanaYearsGrad3);
	                cbGNConfirmGrdDan.SelectedIndex = cbGNConfirmGrdDan.Items.Count - 1;
	                GuidanceScoreSourceYear_SelectedIndexChanged(new object(), EventArgs.Empty);


	                // The Amoozyar-side combos for p_6 use the current year, found as in p_4.
	                DataTable dtgAmoozyarYearsGrad3 = LinqDana.AmoozyarManager.GetTblYears(true);
	                int igAmoozyarYearGrad3 = LinqDana.AmoozyarManager.GetCurrentYearIndex(dtgAmoozyarYearsGrad3) + 1;
	                // cbDAmoozerPishBinyTalaar is set before dgvDAmozerGhTkol is bound below,
	                // because that grid is filled from its selected value.
	                cbDAmoozerPishBinyTalaar.DataSource = Both.AddEmptyRow(dtgAmoozyarYearsGrad3);
	                cbDAmoozerPishBinyTalaar.SelectedIndex = igAmoozyarYearGrad3;
	                TeacherAmoozyarYear_SelectedIndexChanged(new object(), EventArgs.Empty);
	                cbGNSalAmoozyar.DataSource = Both.AddEmptyRow(dtgAmoozyarYearsGrad3);
	                cbGNSalAmoozyar.SelectedIndex = igAmoozyarYearGrad3;
	                GuidanceTargetYearCombo_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbDAmoozerGhTalarYear.DataSource = Both.AddEmptyRow(dtgAmoozyarYearsGrad3);
	                cbDAmoozerGhTalarYear.SelectedIndex = igAmoozyarYearGrad3;
	                GuideAmoozyarYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                dcbDAmoozerConfirmGrdGhTalar.DataSource = Both.AddEmptyRow(dtgAmoozyarYearsGrad3);
	                dcbDAmoozerConfirmGrdGhTalar.SelectedIndex = igAmoozyarYearGrad3;
	                GuidanceScoreTargetYear_SelectedIndexChanged(new object(), EventArgs.Empty);
	                dgvDAmozerGhTkol.DataSource = LinqDana.AmoozyarManager.ExamGroupsYear(Convert.ToInt32(cbDAmoozerPishBinyTalaar.SelectedValue), false);
	                // With AutoGenerateColumns off, a source bound later shows only the columns
	                // already defined on the grid.
	                updGhAmoozyar.AutoGenerateColumns = false;
	                break;
	            case Global.DanaAppGrades.p_1:
	            case Global.DanaAppGrades.p_2:
	            case Global.DanaAppGrades.p_3:
	                // p_1 to p_3 hide these four controls, including the dcbGNGhTalarDan combo
	                // that p_6 uses.
	                dfDoreonFDana.Visible = dfDoreonFDanaGhTlr.Visible = tabDanaGhTDabestan.Visible = dcbGNGhTalarDan.Visible = false;

	                // Here the years come from Dana.YearsInDana, and the current index from
	                // Dana.CurrentYearIndex; the index is shifted by one for the blank row as in
	                // the other cases.
	                DataTable dtDanaYears = Dana.YearsInDana();
	                int iDanaYears = Dana.CurrentYearIndex(dtDanaYears) + 1;

	                cbDHsSaltGrades.DataSource = Both.AddEmptyRow(dtDanaYears);
	                cbDHsSaltGrades.SelectedIndex = iDanaYears;
	                cbDanaGrd_SelectedValueChanged(new object(), EventArgs.Empty);

	                cbDHSalt.DataSource = Both.AddEmptyRow(dtDanaYears);
	                cbDHSalt.SelectedIndex = iDanaYears;
	                DanaYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbDHsSaltGradesExar.DataSource = Both.AddEmptyRow(dtDanaYears);
	                cbDHsSaltGradesExar.SelectedIndex = iDanaYears;
	                ScoreYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbGNCoursesType.DataSource = Both.AddEmptyRow(dtDanaYears);
	                cbGNCoursesType.SelectedIndex = iDanaYears;
	                GuidanceYearCombo_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbGNConfirmGrdDan.DataSource = Both.AddEmptyRow(dtDanaYears);
	                cbGNConfirmGrdDan.SelectedIndex = iDanaYears;
	                GuidanceScoreSourceYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                // updGhAmoozyar is bound here for p_1 to p_3 only; the other levels leave its
	                // source unset in this method.
	                updGhAmoozyar.DataSource = Dana.CoursesInAmoz(0, string.Empty, false);

	                // The years come from Amoozyar2, but the current index is looked up with
	                // LinqDana.AmoozyarManager, so the two must agree on the table's row order.
	                DataTable dtAmoozyarYears = Amoozyar2.YearsInAmooz2();
	                int iAmoozyarYears = LinqDana.AmoozyarManager.GetCurrentYearIndex(dtAmoozyarYears) + 1;

	                cbAmoozSal.DataSource = Both.AddEmptyRow(dtAmoozyarYears);
	                cbAmoozSal.SelectedIndex = iAmoozyarYears;
	                TargetYearCombo_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbAmoozGrd.DataSource = Both.AddEmptyRow(dtAmoozyarYears);
	                cbAmoozGrd.SelectedIndex = iAmoozyarYears;
	                AmoozyarYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbAmoozConfirmGrd.DataSource = Both.AddEmptyRow(dtAmoozyarYears);
	                cbAmoozConfirmGrd.SelectedIndex = iAmoozyarYears;
	                ScoreAmoozyarYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbGNSalAmoozyar.DataSource = Both.AddEmptyRow(dtAmoozyarYears);
	                cbGNSalAmoozyar.SelectedIndex = iAmoozyarYears;
	                GuidanceTargetYearCombo_SelectedIndexChanged(new object(), EventArgs.Empty);

	                cbDAmoozerGhTalarYear.DataSource = Both.AddEmptyRow(dtAmoozyarYears);
	                cbDAmoozerGhTalarYear.SelectedIndex = iAmoozyarYears;
	                GuideAmoozyarYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                dcbDAmoozerConfirmGrdGhTalar.DataSource = Both.AddEmptyRow(dtAmoozyarYears);
	                dcbDAmoozerConfirmGrdGhTalar.SelectedIndex = iAmoozyarYears;
	                GuidanceScoreTargetYear_SelectedIndexChanged(new object(), EventArgs.Empty);

	                // For these levels the grid is filled by ReadExamGroupsDabestanByCourse with
	                // no year, unlike p_4 and p_6.
	                dgvDAmozerGhTkol.DataSource = Amoozyar2.ReadExamGroupsDabestanByCourse();

	                break;
	        }
	    }

	    /// <summary>
	    /// Column 1 shows the 1-based row number, written when a row is painted; row index 4
	    /// shows 5. Writing the cell asks for another paint, so it is written only when it does not
	    /// already hold the number.
	    /// </summary>
	    private void updGhAmoozyar_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
	    {
	        if (!Equals((sender as DataGridView).Rows[e.RowIndex].Cells[1].Value, e.RowIndex + 1))
	            (sender as DataGridView).Rows[e.RowIndex].Cells[1].Value = e.RowIndex + 1;
	    }

	    /// <summary>
	    /// Same numbering as updGhAmoozyar_RowPostPaint, but in column 0; Equals compares the cell
	    /// value with the boxed int, so a cell already holding that number is not written again.
	    /// </summary>
	    private void dgvDateRead_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
	    {
	        if (!Equals((sender as DataGridView).Rows[e.RowIndex].Cells[0].Value, e.RowIndex + 1))
	            (sender as DataGridView).Rows[e.RowIndex].Cells[0].Value = e.RowIndex + 1;
	    }

	    /// <summary>
	    /// dgbPPExamSelect follows the Enabled state of the grid that raised the event; the sender
	    /// must be a DataGridView, or the as cast gives null and this throws.
	    /// </summary>
	    private void PrimaryStudentGrid_EnabledChanged(object sender, EventArgs e)
	    {
	        dgbPPExamSelect.Enabled = (sender as DataGridView).Enabled;
	    }

	    /// <summary>
	    /// btnDanaConfimedGhTalar is enabled only while both grids are enabled; reading both grids
	    /// instead of the sender gives the same result whichever grid changed.
	    /// </summary>
	    private void HighSchoolStudentGrids_EnabledChanged(object sender, EventArgs e)
	    {
	        if (dgvReadDanaGoza.Enabled && dgvDabestanGhTalarDan.Enabled)
	        {
	            btnDanaConfimedGhTalar.Enabled = true;
	        }
	        else
	        {
	            btnDanaConfimedGhTalar.Enabled = false;
	        }
	    }

	    /// <summary>
	    /// Same rule for btnDAmozerGhalak: both of its grids must be enabled.
	    /// </summary>
	    private void PrimaryCourseGrids_EnabledChanged(object sender, EventArgs e)
	    {
	        if (dgvGhTalarDabestanReadMotaghayyer.Enabled && dgvDateReadAmozGTk.Enabled)
	        {
	            btnDAmozerGhalak.Enabled = true;
	        }
	        else
	        {
	            btnDAmozerGhalak.Enabled = false;
	        }
	    }

	    /// <summary>
	    /// Same rule for btnGhTalarConfirm, tied to updGhAmoozyar and dgvDAmozerGhKol.
	    /// </summary>
	    private void GuidanceLessonGrids_EnabledChanged(object sender, EventArgs e)
	    {
	        if (updGhAmoozyar.Enabled && dgvDAmozerGhKol.Enabled)
	        {
	            btnGhTalarConfirm.Enabled = true;
	        }
	        else
	        {
	            btnGhTalarConfirm.Enabled = false;
	        }
	    }

	    /// <summary>
	    /// These handlers ignore the box's own Checked state, so any change to the box, ticking or
	    /// clearing, applies the same fixed value to the grid.
	    /// </summary>
	    private void PrimaryTeachersUncheckAll_CheckedChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(dgvPDabesanReadmotagha, false);
	    }

	    private void PrimaryTeachersCheckAll_CheckedChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(dgvPDabesanReadmotagha, true);
	    }

	    private void HighSchoolStudentsUncheckAll_CheckedChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(dgvReadDanaGoza, false);
	    }

	    private void HighSchoolStudentsCheckAll_CheckedChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(dgvReadDanaGoza, true);
	    }

	    private void PrimaryStudentsUncheckAll_CheckedChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(dgvPDaneshamooz, false);
	    }

	    private void PrimaryStudentsCheckAll_CheckedChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(dgvPDaneshamooz, true);
	    }

	    /// <summary>
	    /// Acts on the first control of the selected page of tabPressure; that control must be a
	    /// DataGridView and a page must be selected, or this throws.
	    /// </summary>
	    private void chGhALLPres_CheckChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes((tabPressure.SelectedTab.Controls[0] as DataGridView), true);
	    }

	    private void chGhAlNCheckPres_CheckChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes((tabPressure.SelectedTab.Controls[0] as DataGridView), false);
	    }

	    private void chGhUnCheckDab_CheckChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(dgvGhTalarDabestanReadMotaghayyer, false);
	    }

	    private void chGhAllDab_CheckChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(dgvGhTalarDabestanReadMotaghayyer, true);
	    }

	    private void chGhAllAmoozyar_CheckChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(updGhAmoozyar, true);
	    }

	    private void chGhUnCheckAmoozyar_CheckChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes(updGhAmoozyar, false);
	    }

	    /// <summary>
	    /// Same as chGhALLPres_CheckChanged, but for tabPressureDabestan; its pages must also hold
	    /// the grid as their first control.
	    /// </summary>
	    private void chGhAllPresDab_CheckChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes((tabPressureDabestan.SelectedTab.Controls[0] as DataGridView), true);
	    }

	    private void chGhUnCheckPresDab_CheckChanged(object sender, EventArgs e)
	    {
	        dataGridCheckBoxes((tabPressureDabestan.SelectedTab.Controls[0] as DataGridView), false);
	    }

		/// <summary>
		/// First link of the Dana-side chain: the year in cbDHsSaltGrades decides what
		/// cbDanaCourseType offers.
		/// </summary>
		private void cbDanaGrd_SelectedValueChanged(object sender, EventArgs e)
		{
			// Index 0 is the blank row from AddEmptyRow, so choosing it resets and disables all
			// five lower combos and the grid.
			if (cbDHsSaltGrades.SelectedIndex == 0) { SetComboBox(cbDanaCourseType,true); SetComboBox(cbDanaCourse,true);SetComboBox(cbDanaXamGrooh,true);SetComboBox(cbDanaXam,true);SetComboBox(cbDanaAram,true);dgvReadDanaGoza.Enabled = false;return; }

			FillComboDanaCourseType(Convert.ToInt32(cbDHsSaltGrades.SelectedValue));
		}

		/// <summary>
		/// Fills the course types for a year, enables that combo, and resets every combo below it,
		/// because their earlier contents belonged to the old year.
		/// </summary>
		private void FillComboDanaCourseType(int Gradyear)
		{
            // p_4 reads from DanaHManager.GetDores; other levels read from Dana.DoreInDana. Either
            // table is bound without AddEmptyRow, so index 0 is whichever row the source puts
            // first.
            cbDanaCourseType.DataSource = Global.WhichGrade == Global.DanaAppGrades.p_4 ? DanaHManager.GetDores(Gradyear, true) : Dana.DoreInDana(Gradyear);

			cbDanaCourseType.Enabled = true;
			SetComboBox(cbDanaCourse, true);SetComboBox(cbDanaXamGrooh, true);SetComboBox(cbDanaXam, true);SetComboBox(cbDanaAram, true);dgvReadDanaGoza.Enabled = false;
		}

		/// <summary>
		/// Second link: the course type decides the grades and, when a grade is already chosen, the
		/// groups.
		/// </summary>
		private void cbDanaCourseType_SelectedValueChanged(object sender, EventArgs e)
		{
	        if (!Bitter.CreateBitter(216)) return;
            // The tooltip repeats the selected text so that a name wider than the combo can still
            // be read.
            toolTip.SetToolTip(cbDanaCourseType,cbDanaCourseType.Text);

	        // Index 0 is treated as "nothing chosen" and resets the four combos below along with
	        // the grid.
	        if (cbDanaCourseType.SelectedIndex == 0 ) { SetComboBox(cbDanaCourse, true); SetComboBox(cbDanaXamGrooh, true); SetComboBox(cbDanaXam, true); SetComboBox(cbDanaAram, true); dgvReadDanaGoza.Enabled = false; return; }

			// If a grade is already selected it is kept, and only the groups are refilled for the
			// new type; for example, with grade index 2 still chosen, changing the type goes
			// straight to FillCbDanaCourse's next step.
			if(cbDanaCourse.SelectedIndex > 0){FillCbDanaXamGrooh(Convert.ToInt32(cbDHsSaltGrades.SelectedValue),Convert.ToInt32(cbDanaCourseType.SelectedValue),Convert.ToInt32(cbDanaCourse.SelectedValue));return;}
            FillCbDanaCourse();
		}

	    /// <summary>
	    /// Fills the grades from Dana.dtGrades, which MakeGrades prepared on load, with a blank row
	    /// first.
	    /// </summary>
	    private void FillCbDanaCourse()
	    {
	        // The grades table does not depend on the year or course type, so every level and year
	        // sees the same list.
	        cbDanaCourse.DataSource = Both.AddEmptyRow(Dana.dtGrades);
	        cbDanaCourse.Enabled = true;
	        SetComboBox(cbDanaXamGrooh, true); SetComboBox(cbDanaXam, true); SetComboBox(cbDanaAram, true); dgvReadDanaGoza.Enabled = false;
	    }

	    /// <summary>
	    /// Third link: a grade, together with the year and type above it, selects the groups.
	    /// </summary>
	    private void cbDanaCourse_SelectedValueChanged(object sender, EventArgs e)
		{
			if(cbDanaCourse.SelectedIndex == 0) { SetComboBox(cbDanaXamGrooh,true);SetComboBox(cbDanaXam,true);SetComboBox(cbDanaAram,true);dgvReadDanaGoza.Enabled = false;return;}
			FillCbDanaXamGrooh(Convert.ToInt32(cbDHsSaltGrades.SelectedValue), Convert.ToInt32(cbDanaCourseType.SelectedValue),Convert.ToInt32(cbDanaCourse.SelectedValue));
		}

		/// <summary>
		/// Fills the groups for a year, type and grade, and resets the course and class combos and
		/// the grid, since they depended on the old group.
		/// </summary>
		private void FillCbDanaXamGrooh(int Gradyear,int csType,int Grade)
		{
            // p_4 reads majors from DanaHManager.GetMajors; other levels read from
            // Dana.GradesMajorsInDana.
            cbDanaXamGrooh.DataSource = Global.WhichGrade == Global.DanaAppGrades.p_4 ? DanaHManager.GetMajors(Gradyear, csType, Grade, true) : Dana.GradesMajorsInDana(Gradyear, csType, Grade);

			cbDanaXamGrooh.Enabled = true;
			SetComboBox(cbDanaXam ,true);SetComboBox(cbDanaAram,true);dgvReadDanaGoza.Enabled = false;
		}

		/// <summary>
		/// Fourth link: a group selects the courses; if Bitter.CreateBitter(220) returns false,
		/// nothing below changes.
		/// </summary>
		private void cbDanaXamGrooh_SelectedValueChanged(object sender, EventArgs e)
		{
	        if (!Bitter.CreateBitter(220)) return;
	        if (Global.WhichGrade == Global.DanaAppGrades.p_4)
	        {
	            // Only p_4 sets the group tooltip here.
	            toolTip.SetToolTip(cbDanaXamGrooh, cbDanaXamGrooh.Text);
	            // For p_4 a blank group resets the combos below it, as for the other levels.
	            if (cbDanaXamGrooh.SelectedIndex > 0){ FillCbDanaXam(Convert.ToInt32(cbDHsSaltGrades.SelectedValue), Convert.ToInt32(cbDanaCourseType.SelectedValue), Convert.ToInt32(cbDanaCourse.SelectedValue), Convert.ToInt32(cbDanaXamGrooh.SelectedValue));}
                else{SetComboBox(cbDanaXam, true);SetComboBox(cbDanaAram, true);dgvReadDanaGoza.Enabled = false;}
	        }
	        else
	        {
                // Other levels fill or reset exactly as p_4 does, then make cbDanaXam and its
                // label visible again whichever way the check went.
                if (cbDanaXamGrooh.SelectedIndex > 0) { FillCbDanaXam(Convert.ToInt32(cbDHsSaltGrades.SelectedValue), Convert.ToInt32(cbDanaCourseType.SelectedValue), Convert.ToInt32(cbDanaCourse.SelectedValue), Convert.ToInt32(cbDanaXamGrooh.SelectedValue)); }
                else { SetComboBox(cbDanaXam, true); SetComboBox(cbDanaAram, true); dgvReadDanaGoza.Enabled = false; }

                cbDanaXam.Show();lblDarDarasMzAlk.Show();
	        }
		}

		/// <summary>
		/// p_4 passes only the grade and group to DanaHManager.GetMajorCourses; other levels pass
		/// all four values and true to Dana.CoursesInDana.
		/// </summary>
		private void FillCbDanaXam(int Gradyear, int cstype, int Grade, int groh)
		{
		    cbDanaXam.DataSource = Global.WhichGrade == Global.DanaAppGrades.p_4 ? DanaHManager.GetMajorCourses(Grade, groh, true) : Dana.CoursesInDana(Gradyear, cstype, Grade, groh, true);

		    // The grid stays disabled until a course is chosen in cbDanaXam.
		    cbDanaXam.Enabled = true;dgvReadDanaGoza.Enabled = false;
		}

		/// <summary>
		/// Last link: a course completes the five values passed on to LoadClassNumbers.
		/// </summary>
		private void cbDanaXam_SelectedValueChanged(object sender, EventArgs e)
		{
	        toolTip.SetToolTip(cbDanaXam, cbDanaXam.Text);
	        // Index 0 counts as no course, so only an index above 0 reads all five selected
	        // values; every one is converted with Convert.ToInt32.
	        if (cbDanaXam.SelectedIndex > 0)
	        {
                LoadClassNumbers(Convert.ToInt32(cbDHsSaltGrades.SelectedValue), Convert.ToInt32(cbDanaCourseType.SelectedValue), Convert.ToInt32(cbDanaCourse.SelectedValue), Convert.ToInt32(cbDanaXamGrooh.SelectedValue), Convert.ToInt32(cbDanaXam.SelectedValue));
	        }
            else
	        {
	            // Without a course, the class combo is reset and disabled and dgvReadDanaGoza is
	            // turned off, which through HighSchoolStudentGrids_EnabledChanged turns
	            // btnDanaConfimedGhTalar off as well.
	            SetComboBox(cbDanaAram, true);
	            dgvReadDanaGoza.Enabled = false;
	        }
		}
	}

}
