/*
 * Moves courses, guidance lessons, teachers and score selections from a source system into a
 * target system, with one tab of cascading lists for each kind of data. Choosing a year fills the
 * lists below it in turn: period or grade, then major, level and course type. In every list, index
 * 0 counts as nothing chosen and resets the lists and grids under it. Global.WhichGrade decides,
 * for each list and transfer, whether the DanaHManager and AmoozyarManager path or the Dana,
 * Amoozyar2 and Both path is used. The transfer buttons first scan the ticked rows to see whether
 * the courses already exist in the target level, ask a Yes/No question when some do, then transfer
 * the rows and reload the target grid. The score preview is built only after the course and
 * exam-group selections are loaded for the current choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using DanaToAmoozyar2;
using LinqDana;
using PajooheshConvert;


namespace DanaToAmoozyar2
{
	public partial class frmDanaToAmoozyar2 : Form
	{
		/// <summary>
		/// Binds the course tab's period list for the given year. It reads from
		/// DanaHManager.GetDores in SchoolR mode and from Dana.DoreInDana in every other mode, then
		/// enables the list.
		/// </summary>
		private void FillDanaPeriods(int year)
		{
			if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
			{
				this.cbCourseSourcePeriod.DataSource = DanaHManager.GetDores(year, true);
			}
			else
			{
				this.cbCourseSourcePeriod.DataSource = Dana.DoreInDana(year);
			}
			this.cbCourseSourcePeriod.Enabled = true;
			// A new period list makes any lower choice stale, so grade and major are cleared, and
			// the grid stays disabled until a major is picked.
			this.SetComboBox(this.cbCourseSourceGrade, true);
			this.SetComboBox(this.cbCourseSourceMajor, true);
			this.dgvHighSchoolSourceCourses.Enabled = false;
		}

		/// <summary>
		/// The grades always come from the same Dana.dtGrades table through Both.AddEmptyRow, so
		/// the grade choices do not depend on the chosen year or period. Only the major list below
		/// them is reset.
		/// </summary>
		private void FillDanaGrades()
		{
			this.cbCourseSourceGrade.DataSource = Both.AddEmptyRow(Dana.dtGrades);
			this.cbCourseSourceGrade.Enabled = true;
			this.SetComboBox(this.cbCourseSourceMajor, true);
			this.dgvHighSchoolSourceCourses.Enabled = false;
		}

		/// <summary>
		/// Handles year changes on the course tab. Index 0 resets period, grade and major and
		/// disables the source grid. Any other index fills the periods for the selected year value.
		/// </summary>
		private void DanaYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbDHSalt.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbCourseSourcePeriod, true);
				this.SetComboBox(this.cbCourseSourceGrade, true);
				this.SetComboBox(this.cbCourseSourceMajor, true);
				this.dgvHighSchoolSourceCourses.Enabled = false;
			}
			else
			{
				this.FillDanaPeriods(Convert.ToInt32(this.cbDHSalt.SelectedValue));
			}
		}

		/// <summary>
		/// The tooltip is set to the period text before any branch runs, so it also follows a
		/// change back to index 0.
		/// </summary>
		private void DanaPeriod_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.toolTip.SetToolTip(this.cbCourseSourcePeriod, this.cbCourseSourcePeriod.Text);
			if (this.cbCourseSourcePeriod.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbCourseSourceGrade, true);
				this.SetComboBox(this.cbCourseSourceMajor, true);
				this.dgvHighSchoolSourceCourses.Enabled = false;
			}
			else if (this.cbCourseSourceGrade.SelectedIndex > 0 && this.cbCourseSourceGrade.SelectedIndex != -1)
			{
				this.FillDanaMajors(Convert.ToInt32(this.cbDHSalt.SelectedValue), Convert.ToInt32(this.cbCourseSourcePeriod.SelectedValue), Convert.ToInt32(this.cbCourseSourceGrade.SelectedValue));
			}
			else
			{
				this.FillDanaGrades();
			}
		}

		/// <summary>
		/// Handles grade changes on the course tab. Index 0 resets only the major list and the
		/// grid. Any other grade refills the majors with the year and period that are already
		/// selected.
		/// </summary>
		private void DanaGrade_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbCourseSourceGrade.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbCourseSourceMajor, true);
				this.dgvHighSchoolSourceCourses.Enabled = false;
			}
			else
			{
				this.FillDanaMajors(Convert.ToInt32(this.cbDHSalt.SelectedValue), Convert.ToInt32(this.cbCourseSourcePeriod.SelectedValue), Convert.ToInt32(this.cbCourseSourceGrade.SelectedValue));
			}
		}

		/// <summary>
		/// The major list comes from DanaHManager.GetMajors in SchoolR mode and from
		/// Dana.GradesMajorsInDana otherwise. The grid stays disabled until a major change loads
		/// the courses.
		/// </summary>
		private void FillDanaMajors(int year, int period, int grade)
		{
			this.cbCourseSourceMajor.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? DanaHManager.GetMajors(year, period, grade, true) : Dana.GradesMajorsInDana(year, period, grade));
			this.cbCourseSourceMajor.Enabled = true;
			this.dgvHighSchoolSourceCourses.Enabled = false;
		}

		/// <summary>
		/// This runs for every major change, index 0 included, and passes the four selected values
		/// as they stand. Convert.ToInt32 turns a null SelectedValue into 0.
		/// </summary>
		private void DanaMajor_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.LoadDanaCourses(Convert.ToInt32(this.cbDHSalt.SelectedValue), Convert.ToInt32(this.cbCourseSourcePeriod.SelectedValue), Convert.ToInt32(this.cbCourseSourceGrade.SelectedValue), Convert.ToInt32(this.cbCourseSourceMajor.SelectedValue));
		}

		/// <summary>
		/// Transfers the ticked courses of dgvHighSchoolSourceCourses into the chosen target level
		/// and course type. SchoolR mode uses the local GetTransferState and TransferCheckedRows,
		/// and every other mode uses the Both routines. The wait cursor is shown during the scan,
		/// put back for the question, and shown again for the transfer.
		/// </summary>
		private void TransferCourses_Click(object sender, EventArgs e)
		{
			Cursor cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			// The transfer state is worked out before the replace question is asked, because the
			// answer is only needed when some ticked courses already exist in the target level.
			short existState = (Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? this.GetTransferState(this.dgvHighSchoolSourceCourses, Convert.ToInt64(this.cbCourseTargetLevel.SelectedValue)) : Both.CoursesExistState(this.dgvHighSchoolSourceCourses, Convert.ToInt64(this.cbCourseTargetLevel.SelectedValue));
			this.Cursor = cursor;
			bool updateCourses = true;
			switch (existState)
			{
			// -1 means no row is ticked, so nothing is transferred and no question is asked. The
			// cursor was restored just above, so this early return leaves it normal.
			case -1:
				return;
			// With GetTransferState, 0 means every ticked course was found and 2 means a mix, and
			// both cases take the Yes/No answer as updateCourses. State 1 falls through the
			// switch, so updateCourses stays true without a question.
			case 0:
			case 2:
				updateCourses = (DialogResult.Yes == MessageBox.Show("آیا تنهلان‌ها وارد شوند؟", "تعیین فایل اصل یا جدید", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading));
				break;
			}
			cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			// The same updateCourses flag goes to either path, along with the level and
			// course-type values read again from the target lists.
			if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
			{
				this.TransferCheckedRows(this.dgvHighSchoolSourceCourses, Convert.ToInt64(this.cbCourseTargetLevel.SelectedValue), Convert.ToInt64(this.cbCourseTargetCourseType.SelectedValue), updateCourses);
			}
			else
			{
				Both.RegisterCourses(this.dgvHighSchoolSourceCourses, Convert.ToInt64(this.cbCourseTargetLevel.SelectedValue), Convert.ToInt64(this.cbCourseTargetCourseType.SelectedValue), updateCourses);
			}
			// The target course list is refreshed from the database, so the grid shows the
			// courses after the transfer and not the earlier selection.
			this.FillAmoozyarCourses(Convert.ToInt64(this.cbCourseTargetLevel.SelectedValue), Convert.ToInt64(this.cbCourseTargetCourseType.SelectedValue));
			this.dgvHighSchoolTargetCourses.Enabled = true;
			this.Cursor = cursor;
		}

		/// <summary>
		/// Transfers only the ticked rows, one at a time, and stops at the first failure with
		/// false. Rows moved before the failure stay moved. The SchoolR path reads the course key
		/// from the "Code" column and the other path reads it from column index 2, so the grid
		/// layout has to match the mode.
		/// </summary>
		private bool TransferCheckedRows(DataGridView grid, long levelRegId, long courseTypeId, bool updateCourses)
		{
			foreach (DataGridViewRow dataGridViewRow in grid.Rows)
			{
				// Convert.ToBoolean returns false for a null cell value, so a check box that was
				// never touched counts as unticked. If column 0 is not a check-box cell, the as
				// cast gives null and reading Value throws.
				if (Convert.ToBoolean((dataGridViewRow.Cells[0] as DataGridViewCheckBoxCell).Value))
				{
					if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
					{
						// The Code cell must hold a value, because ToString on a null Value throws
						// before the update is tried. For example, with three ticked rows and a
						// false result on the second, the first row stays transferred and the
						// third is never tried.
						if (!TransferManager.CourseUpdate(dataGridViewRow.Cells["Code"].Value.ToString(), levelRegId, courseTypeId, updateCourses))
						{
							return false;
						}
					}
					else if (!TransferManagerGuide.CourseInsert(dataGridViewRow.Cells[2].Value.ToString(), levelRegId, courseTypeId, updateCourses))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Scans the ticked rows and says whether the chosen courses already exist in the target
		/// level: -1 when no row is ticked, 1 when every ticked course is missing there, 0 when
		/// every ticked course was found, and 2 as soon as the two cases mix. For example, a found
		/// row and then a missing row give 0 and then 2, and the scan stops early.
		/// </summary>
		private short GetTransferState(DataGridView grid, long levelRegId)
		{
			// The state starts at -1, so when no row is ticked the loop leaves it unchanged and
			// the caller gets -1.
			short state = -1;
			foreach (DataGridViewRow dataGridViewRow in grid.Rows)
			{
				if (Convert.ToBoolean((dataGridViewRow.Cells[0] as DataGridViewCheckBoxCell).Value))
				{
					if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
					{
						// The level row is looked up by Serial again for each ticked row. Single
						// throws if no row, or more than one, has that Serial, so the target level
						// value must match exactly one registered level.
						if (!TransferManager.CourseExist(dataGridViewRow.Cells["Code"].Value.ToString(), Generals.DbGeneral.dbAmoozyar.tblLevelsRegs.Single(l => l.Serial == levelRegId).tblLevelsRef))
						{
							// A missing course after one that was found makes the selection
							// mixed, so the scan can stop here without checking the other rows.
							if (state == 0)
							{
								return 2;
							}
							state = 1;
						}
						else
						{
							// This mirrors the branch above: a found course after a missing one
							// also makes the selection mixed.
							if (state == 1)
							{
								return 2;
							}
							state = 0;
						}
					}
					else if (!TransferManagerGuide.CourseIsDefined(dataGridViewRow.Cells[2].Value.ToString(), Generals.DbGeneral.dbAmoozyar.tblLevelsRegs.Single(l => l.Serial == levelRegId).tblLevelsRef))
					{
						if (state == 0)
						{
							return 2;
						}
						state = 1;
					}
					else
					{
						if (state == 1)
						{
							return 2;
						}
						state = 0;
					}
				}
			}
			// This line is reached only when no mix was seen, so the value is -1, 0 or 1. For
			// example, three found rows give 0, and two missing rows give 1.
			return state;
		}

		/// <summary>
		/// Handles target year changes on the course tab. Index 0 resets grade, level and course
		/// type and disables the target grid. Any other year fills the target grades.
		/// </summary>
		private void AmoozyarYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbAmoozGrd.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbCourseTargetGrade, true);
				this.SetComboBox(this.cbCourseTargetLevel, true);
				this.SetComboBox(this.cbCourseTargetCourseType, true);
				this.dgvHighSchoolTargetCourses.Enabled = false;
			}
			else
			{
				this.FillAmoozyarGrades(Convert.ToInt64(this.cbAmoozGrd.SelectedValue));
			}
		}

		/// <summary>
		/// The grades come from AmoozyarManager.GetTblGradesReg in SchoolR mode and from
		/// Amoozyar2.GradesRegInAmooz2 otherwise. Level and course type are reset because they
		/// belong to the earlier grade.
		/// </summary>
		private void FillAmoozyarGrades(long yearId)
		{
			this.cbCourseTargetGrade.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? AmoozyarManager.GetTblGradesReg(yearId, true) : Amoozyar2.GradesRegInAmooz2(yearId));
			this.cbCourseTargetGrade.Enabled = true;
			this.SetComboBox(this.cbCourseTargetLevel, true);
			this.SetComboBox(this.cbCourseTargetCourseType, true);
			this.dgvHighSchoolTargetCourses.Enabled = false;
		}

		/// <summary>
		/// Index 0 resets the level and course-type lists. Any other grade fills the levels with
		/// the selected year and this grade.
		/// </summary>
		private void AmoozyarGrade_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbCourseTargetGrade.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbCourseTargetLevel, true);
				this.SetComboBox(this.cbCourseTargetCourseType, true);
				this.dgvHighSchoolTargetCourses.Enabled = false;
			}
			else
			{
				this.FillAmoozyarLevels(Convert.ToInt64(this.cbAmoozGrd.SelectedValue), Convert.ToInt64(this.cbCourseTargetGrade.SelectedValue));
			}
		}

		private void FillAmoozyarLevels(long yearId, long gradeId)
		{
			// Unlike the grade fill, this leaves the course-type list as it is. The level handler
			// clears or refills it afterwards.
			this.cbCourseTargetLevel.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true) : Amoozyar2.LevelsRegInAmooz2(yearId, gradeId));
			this.cbCourseTargetLevel.Enabled = true;
		}

		/// <summary>
		/// Index 0 resets only the course-type list and the target grid. Any other level fills the
		/// course types with the selected grade and this level.
		/// </summary>
		private void AmoozyarLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbCourseTargetLevel.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbCourseTargetCourseType, true);
				this.dgvHighSchoolTargetCourses.Enabled = false;
			}
			else
			{
				// The course-type list is enabled before it is filled, and the fill enables it again
				// as well.
				this.cbCourseTargetCourseType.Enabled = true;
				this.FillAmoozyarCourseTypes(Convert.ToInt64(this.cbCourseTargetGrade.SelectedValue), Convert.ToInt64(this.cbCourseTargetLevel.SelectedValue));
			}
		}

		/// <summary>
		/// The course types depend on both grade and level, so this is called only after both are
		/// chosen.
		/// </summary>
		private void FillAmoozyarCourseTypes(long gradeId, long levelRegId)
		{
			this.cbCourseTargetCourseType.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? AmoozyarManager.GetTblCoursesType(gradeId, levelRegId, true) : Amoozyar2.CoursesTypesInAmooz2(gradeId, levelRegId));
			this.cbCourseTargetCourseType.Enabled = true;
		}

		/// <summary>
		/// This runs for every course-type change and reloads the target grid with the selected
		/// level and course type.
		/// </summary>
		private void AmoozyarCourseType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.FillAmoozyarCourses(Convert.ToInt64(this.cbCourseTargetLevel.SelectedValue), Convert.ToInt64(this.cbCourseTargetCourseType.SelectedValue));
		}

		/// <summary>
		/// Binds and enables the target grid. TransferCourses_Click calls this too, so the grid and
		/// the transfer read the same level and course-type values.
		/// </summary>
		private void FillAmoozyarCourses(long levelRegId, long courseTypeId)
		{
			this.dgvHighSchoolTargetCourses.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? AmoozyarManager.GetTblCoursesReg(levelRegId, courseTypeId, false) : Amoozyar2.CourseInLevelInAmooz2(levelRegId, courseTypeId, false));
			this.dgvHighSchoolTargetCourses.Enabled = true;
		}

		/// <summary>
		/// Handles year changes on the lesson tab. This tab has no period or major list, so index 0
		/// resets only the grade list and disables the lesson grid.
		/// </summary>
		private void GuideYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.dcbGNGhTalarDan.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbLessonSourceGrade, true);
				this.updGhAmoozyar.Enabled = false;
			}
			else
			{
				this.FillGuideGrades(Convert.ToInt32(this.dcbGNGhTalarDan.SelectedValue));
			}
		}

		/// <summary>
		/// Binds the same Dana.dtGrades table through Both.AddEmptyRow. The lesson grid stays
		/// disabled until a grade is chosen.
		/// </summary>
		private void FillGuideGrades(int year)
		{
			this.cbLessonSourceGrade.DataSource = Both.AddEmptyRow(Dana.dtGrades);
			this.cbLessonSourceGrade.Enabled = true;
			this.updGhAmoozyar.Enabled = false;
		}

		/// <summary>
		/// Index 0 only disables the lesson grid. Any other grade loads the lessons for the
		/// selected year and grade.
		/// </summary>
		private void GuideGrade_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbLessonSourceGrade.SelectedIndex == 0)
			{
				this.updGhAmoozyar.Enabled = false;
			}
			else
			{
				this.FillGuideLessons(Convert.ToInt32(this.dcbGNGhTalarDan.SelectedValue), Convert.ToInt32(this.cbLessonSourceGrade.SelectedValue));
			}
		}

		/// <summary>
		/// The grid is bound first and the select-all handler runs after that, so the ticks land on
		/// the new rows and match chkLessonSelectAll.
		/// </summary>
		private void FillGuideLessons(int year, int grade)
		{
			this.updGhAmoozyar.Enabled = true;
			this.updGhAmoozyar.DataSource = DanaGManager.GetLessonsFor_Semester_Grade(year, grade, Global.SchoolCodes, false);
			this.LessonSelectAll_CheckedChanged(this.chkLessonSelectAll, new EventArgs());
		}

		/// <summary>
		/// Transfers the ticked lessons of updGhAmoozyar into the chosen target level and course
		/// type. It follows the same steps as TransferCourses_Click, but it branches on DanaG and
		/// reloads dgvDAmozerGhKol.
		/// </summary>
		private void TransferGuideLessons_Click(object sender, EventArgs e)
		{
			Cursor cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			// This tab takes the local path for DanaG, while the course tab uses SchoolR.
			// GetTransferState and TransferCheckedRows still branch on SchoolR inside, so for
			// DanaG they take their non-SchoolR branch.
			short existState = (Global.WhichGrade == Global.DanaAppGrades.DanaG) ? this.GetTransferState(this.updGhAmoozyar, Convert.ToInt64(this.cbLessonTargetLevel.SelectedValue)) : Both.CoursesExistState(this.updGhAmoozyar, Convert.ToInt64(this.cbLessonTargetLevel.SelectedValue));
			this.Cursor = cursor;
			bool updateCourses = true;
			// The state values lead to the same choices as on the course tab. -1 returns, 0 and 2
			// ask the question, and 1 keeps updateCourses true.
			switch (existState)
			{
			case -1:
				return;
			case 0:
			case 2:
				updateCourses = (DialogResult.Yes == MessageBox.Show("آیا تنهلان‌ها وارد شوند؟", "تعیین فایل اصل یا جدید", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading));
				break;
			}
			cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			// Here the target grid is enabled before the transfer, while the course tab enables
			// its grid after the reload.
			this.dgvDAmozerGhKol.Enabled = true;
			if (Global.WhichGrade == Global.DanaAppGrades.DanaG)
			{
				// In DanaG mode each lesson key comes from column index 2 of updGhAmoozyar and
				// goes to CourseInsert.
				this.TransferCheckedRows(this.updGhAmoozyar, Convert.ToInt64(this.cbLessonTargetLevel.SelectedValue), Convert.ToInt64(this.cbLessonTargetCourseType.SelectedValue), updateCourses);
				// The target grid is reloaded straight after the transfer, so it shows the
				// lessons now stored in the chosen level and course type.
				this.dgvDAmozerGhKol.DataSource = AmoozyarManager.GetTblCoursesReg(Convert.ToInt64(this.cbLessonTargetLevel.SelectedValue), Convert.ToInt64(this.cbLessonTargetCourseType.SelectedValue), false);
			}
			else
			{
				// Outside DanaG the Both routine registers the lessons, and the grid is reloaded
				// through Amoozyar2.
				Both.RegisterCourses(this.updGhAmoozyar, Convert.ToInt64(this.cbLessonTargetLevel.SelectedValue), Convert.ToInt64(this.cbLessonTargetCourseType.SelectedValue), updateCourses);
				this.dgvDAmozerGhKol.DataSource = Amoozyar2.CourseInLevelInAmooz2(Convert.ToInt64(this.cbLessonTargetLevel.SelectedValue), Convert.ToInt64(this.cbLessonTargetCourseType.SelectedValue), false);
			}
			this.Cursor = cursor;
		}

		/// <summary>
		/// Handles target year changes on the lesson tab. Index 0 resets grade, level and course
		/// type and disables the target grid. Any other year fills the grades.
		/// </summary>
		private void GuideAmoozyarYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbDAmoozerGhTalarYear.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbLessonTargetGrade, true);
				this.SetComboBox(this.cbLessonTargetLevel, true);
				this.SetComboBox(this.cbLessonTargetCourseType, true);
				this.dgvDAmozerGhKol.Enabled = false;
			}
			else
			{
				this.FillGuideAmoozyarGrades(Convert.ToInt64(this.cbDAmoozerGhTalarYear.SelectedValue));
			}
		}

		/// <summary>
		/// This matches FillAmoozyarGrades, but it chooses the AmoozyarManager source in DanaG mode
		/// instead of SchoolR.
		/// </summary>
		private void FillGuideAmoozyarGrades(long yearId)
		{
			this.cbLessonTargetGrade.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaG) ? AmoozyarManager.GetTblGradesReg(yearId, true) : Amoozyar2.GradesRegInAmooz2(yearId));
			this.cbLessonTargetGrade.Enabled = true;
			this.SetComboBox(this.cbLessonTargetLevel, true);
			this.SetComboBox(this.cbLessonTargetCourseType, true);
			this.dgvDAmozerGhKol.Enabled = false;
		}

		/// <summary>
		/// Index 0 resets level and course type and returns early. Any other grade fills the
		/// levels.
		/// </summary>
		private void GuideAmoozyarGrade_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbLessonTargetGrade.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbLessonTargetLevel, true);
				this.SetComboBox(this.cbLessonTargetCourseType, true);
				this.dgvDAmozerGhKol.Enabled = false;
				return;
			}
			this.FillGuideAmoozyarLevels(Convert.ToInt64(this.cbDAmoozerGhTalarYear.SelectedValue), Convert.ToInt64(this.cbLessonTargetGrade.SelectedValue));
		}

		/// <summary>
		/// Like FillAmoozyarLevels, this leaves the course-type list to the level handler.
		/// </summary>
		private void FillGuideAmoozyarLevels(long yearId, long gradeId)
		{
			this.cbLessonTargetLevel.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaG) ? AmoozyarManager.GetTblLevelsReg(yearId, gradeId, true) : Amoozyar2.LevelsRegInAmooz2(yearId, gradeId));
			this.cbLessonTargetLevel.Enabled = true;
		}

		/// <summary>
		/// Index 0 resets the course types and disables the grid. Any other level enables the
		/// course-type list and fills it.
		/// </summary>
		private void GuideAmoozyarLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbLessonTargetLevel.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbLessonTargetCourseType, true);
				this.dgvDAmozerGhKol.Enabled = false;
				return;
			}
			this.cbLessonTargetCourseType.Enabled = true;
			this.FillGuideAmoozyarCourseTypes(Convert.ToInt64(this.cbLessonTargetGrade.SelectedValue), Convert.ToInt64(this.cbLessonTargetLevel.SelectedValue));
		}

		private void FillGuideAmoozyarCourseTypes(long gradeId, long levelRegId)
		{
			this.cbLessonTargetCourseType.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaG) ? AmoozyarManager.GetTblCoursesType(gradeId, levelRegId, true) : Amoozyar2.CoursesTypesInAmooz2(gradeId, levelRegId));
			this.cbLessonTargetCourseType.Enabled = true;
		}

		/// <summary>
		/// This runs for every course-type change and reloads the lesson target grid.
		/// </summary>
		private void GuideAmoozyarCourseType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.FillGuideAmoozyarLessons(Convert.ToInt64(this.cbLessonTargetLevel.SelectedValue), Convert.ToInt64(this.cbLessonTargetCourseType.SelectedValue));
		}

		/// <summary>
		/// The AmoozyarManager source is used in DanaG mode and Amoozyar2 otherwise, with the same
		/// false flag as the transfer reload.
		/// </summary>
		private void FillGuideAmoozyarLessons(long levelRegId, long courseTypeId)
		{
			this.dgvDAmozerGhKol.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaG) ? AmoozyarManager.GetTblCoursesReg(levelRegId, courseTypeId, false) : Amoozyar2.CourseInLevelInAmooz2(levelRegId, courseTypeId, false));
			this.dgvDAmozerGhKol.Enabled = true;
		}

		/// <summary>
		/// Registers the teachers of dgvSourceTeachers without the existence scan or Yes/No
		/// question that the course transfers use. The target year is passed as long to
		/// RegisterTeachers and as int to GetTblPersonal.
		/// </summary>
		private void TransferTeachers_Click(object sender, EventArgs e)
		{
			Cursor cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			Both.RegisterTeachers(this.dgvSourceTeachers, Convert.ToInt64(this.cbDAmoozerPishBinyTalaar.SelectedValue), Convert.ToInt32(this.cbDHPYearTalar.SelectedValue), Convert.ToInt32(this.cbTeacherSourcePeriod.SelectedValue));
			// In DanaA mode the reload uses Amoozyar2.PersonalsInAmooz2, which takes no year.
			// Every other mode filters by the target year.
			this.dgvTargetTeachers.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaA) ? Amoozyar2.PersonalsInAmooz2() : AmoozyarManager.GetTblPersonal(Convert.ToInt32(this.cbDAmoozerPishBinyTalaar.SelectedValue), false));
			this.Cursor = cursor;
		}

		/// <summary>
		/// Handles year changes on the score tab. Index 0 resets period, grade and major, disables
		/// the course button and hides the preview.
		/// </summary>
		private void ScoreYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbDHsSaltGradesExar.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbScoreSourcePeriod, true);
				this.SetComboBox(this.cbScoreSourceGrade, true);
				this.SetComboBox(this.cbScoreSourceMajor, true);
				this.btnScoreSelectCourses.Enabled = false;
				this.pnlScorePreview.Visible = false;
			}
			else
			{
				this.FillScorePeriods(Convert.ToInt32(this.cbDHsSaltGradesExar.SelectedValue));
			}
		}

		/// <summary>
		/// This mirrors FillDanaPeriods for the score tab, with the same SchoolR choice of source.
		/// </summary>
		private void FillScorePeriods(int year)
		{
			if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
			{
				this.cbScoreSourcePeriod.DataSource = DanaHManager.GetDores(year, true);
			}
			else
			{
				this.cbScoreSourcePeriod.DataSource = Dana.DoreInDana(year);
			}
			this.cbScoreSourcePeriod.Enabled = true;
			this.SetComboBox(this.cbScoreSourceGrade, true);
			this.SetComboBox(this.cbScoreSourceMajor, true);
			this.btnScoreSelectCourses.Enabled = false;
			this.pnlScorePreview.Visible = false;
		}

		private void ScorePeriod_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.toolTip.SetToolTip(this.cbScoreSourcePeriod, this.cbScoreSourcePeriod.Text);
			if (this.cbScoreSourcePeriod.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbScoreSourceGrade, true);
				this.SetComboBox(this.cbScoreSourceMajor, true);
				this.btnScoreSelectCourses.Enabled = false;
				this.pnlScorePreview.Visible = false;
			}
			else if (this.cbScoreSourceGrade.SelectedIndex > 0)
			{
				this.FillScoreMajors(Convert.ToInt32(this.cbDHsSaltGradesExar.SelectedValue), Convert.ToInt32(this.cbScoreSourcePeriod.SelectedValue), Convert.ToInt32(this.cbScoreSourceGrade.SelectedValue));
			}
			else
			{
				this.FillScoreGrades();
			}
		}

		/// <summary>
		/// Major changes alone decide whether the course button is enabled, so every fill leaves it
		/// disabled.
		/// </summary>
		private void FillScoreMajors(int year, int period, int grade)
		{
			this.cbScoreSourceMajor.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? DanaHManager.GetMajors(year, period, grade, true) : Dana.GradesMajorsInDana(year, period, grade));
			this.cbScoreSourceMajor.Enabled = true;
			this.btnScoreSelectCourses.Enabled = false;
			this.pnlScorePreview.Visible = false;
		}

		private void FillScoreGrades()
		{
			this.cbScoreSourceGrade.DataSource = Both.AddEmptyRow(Dana.dtGrades);
			this.cbScoreSourceGrade.Enabled = true;
			this.SetComboBox(this.cbScoreSourceMajor, true);
			this.btnScoreSelectCourses.Enabled = false;
			this.pnlScorePreview.Visible = false;
		}

		/// <summary>
		/// Index 0 resets the majors. Any other grade refills them with the selected year and
		/// period.
		/// </summary>
		private void ScoreGrade_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbScoreSourceGrade.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbScoreSourceMajor, true);
				this.btnScoreSelectCourses.Enabled = false;
				this.pnlScorePreview.Visible = false;
			}
			else
			{
				this.FillScoreMajors(Convert.ToInt32(this.cbDHsSaltGradesExar.SelectedValue), Convert.ToInt32(this.cbScoreSourcePeriod.SelectedValue), Convert.ToInt32(this.cbScoreSourceGrade.SelectedValue));
			}
		}

		/// <summary>
		/// The course button is enabled only for a chosen major. Index 0 or -1 disables it and
		/// hides the preview.
		/// </summary>
		private void ScoreMajor_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbScoreSourceMajor.SelectedIndex > 0)
			{
				this.btnScoreSelectCourses.Enabled = true;
				return;
			}
			this.btnScoreSelectCourses.Enabled = false;
			this.pnlScorePreview.Visible = false;
		}

		/// <summary>
		/// The whole form is disabled while frmSelectCourse is shown for the four source values
		/// with the Scor3 model. This form is passed in as the owner argument.
		/// </summary>
		private void ScoreSelectCourses_Click(object sender, EventArgs e)
		{
			this.pnlScorePreview.Visible = false;
			base.Enabled = false;
			this.frmSelectCourse.ShowFor(Convert.ToInt32(this.cbDHsSaltGradesExar.SelectedValue), Convert.ToInt32(this.cbScoreSourcePeriod.SelectedValue), Convert.ToInt32(this.cbScoreSourceGrade.SelectedValue), Convert.ToInt32(this.cbScoreSourceMajor.SelectedValue), this, DanaPManager.ScoreModels.Scor3);
		}

		/// <summary>
		/// Builds the score tabs only when all of these hold: the preview is hidden, both buttons
		/// are enabled, the exam-group form is loaded for the target level, the course form is
		/// loaded for the four source values, at least one group is not -1, and SelectedCourse is
		/// not empty.
		/// </summary>
		private void ScorePreview_EnabledChanged(object sender, EventArgs e)
		{
			// A visible pnlScorePreview means the preview is built already. Every change higher up in the score
			// lists hides it again.
			if (!this.pnlScorePreview.Visible)
			{
				if (this.btnScoreSelectCourses.Enabled && this.btnScoreExamGroups.Enabled)
				{
					if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
					{
						// Both checks must pass before the preview is built: first on the target
						// level, then on the source year, period, grade and major. The || stops at
						// the first failing check.
						if (!frmExamGroupSelectionDabestan.IsLoadedFor(Convert.ToInt64(this.cbScoreTargetLevel.SelectedValue)) || !this.frmSelectCourse.IsLoadedFor(Convert.ToInt32(this.cbDHsSaltGradesExar.SelectedValue), Convert.ToInt32(this.cbScoreSourcePeriod.SelectedValue), Convert.ToInt32(this.cbScoreSourceGrade.SelectedValue), Convert.ToInt32(this.cbScoreSourceMajor.SelectedValue)))
						{
							return;
						}
					}
					else if (!frmExamGroupSelection.IsLoadedFor(Convert.ToInt64(this.cbScoreTargetLevel.SelectedValue)) || !this.frmSelectCourse.IsLoadedFor(Convert.ToInt32(this.cbDHsSaltGradesExar.SelectedValue), Convert.ToInt32(this.cbScoreSourcePeriod.SelectedValue), Convert.ToInt32(this.cbScoreSourceGrade.SelectedValue), Convert.ToInt32(this.cbScoreSourceMajor.SelectedValue)))
					{
						return;
					}
					// At least one exam group must pass the ok test, and at least one course must
					// be selected. Otherwise the handler returns without any message.
					if (!this.SelectedExamGroups.Any(g => g != -1))
					{
						return;
					}
					if (this.SelectedCourse.Count == 0)
					{
						return;
					}
					this.BuildHighSchoolScoreTabs();
				}
			}
		}

		/// <summary>
		/// Each tab page's first control must be a DataGridView, or the cast throws. Every grid
		/// gets the same checked state.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, EventArgs e)
		{
			foreach (TabPage tabPage in this.tabScoreSourceCourses.TabPages)
			{
				this.dataGridCheckBoxes((DataGridView)tabPage.Controls[0], this.chkScoreSelectAll.Checked);
			}
		}

		/// <summary>
		/// Applies chkLessonSelectAll to every row of updGhAmoozyar. FillGuideLessons also calls
		/// this directly after binding.
		/// </summary>
		private void LessonSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			this.dataGridCheckBoxes(this.updGhAmoozyar, this.chkLessonSelectAll.Checked);
		}

		/// <summary>
		/// Index 0 resets the target grade and level and hides the preview. The score target
		/// cascade has no course-type list.
		/// </summary>
		private void ScoreAmoozyarYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbAmoozConfirmGrd.SelectedIndex == 0)
			{
				this.SetComboBox(this.cbScoreTargetGrade, true);
				this.SetComboBox(this.cbScoreTargetLevel, true);
				this.pnlScorePreview.Visible = false;
				return;
			}
			this.FillScoreAmoozyarGrades(Convert.ToInt64(this.cbAmoozConfirmGrd.SelectedValue));
		}

		/// <summary>
		/// FillComboBoxes gives the teachers' year lists to the high-school and guidance databases; the
		/// high-school data files keep the teachers' page too, so their years are bound here, the
		/// current year selected as FillComboBoxes does.
		/// </summary>
		private void TeacherYearLists_Load(object sender, EventArgs e)
		{
			// Only p_1 mode binds these lists. Every other mode returns at once and leaves them as
			// they are.
			if (Global.WhichGrade != Global.DanaAppGrades.p_1)
			{
				return;
			}
			System.Data.DataTable danaYears = Dana.YearsInDana();
			this.cbDHPYearTalar.DataSource = Both.AddEmptyRow(danaYears);
			// The index is shifted by one to match the empty row that AddEmptyRow adds. For
			// example, a current year at index 3 becomes SelectedIndex 4.
			this.cbDHPYearTalar.SelectedIndex = Dana.CurrentYearIndex(danaYears) + 1;
			System.Data.DataTable amoozyarYears = Amoozyar2.YearsInAmooz2();
			this.cbDAmoozerPishBinyTalaar.DataSource = Both.AddEmptyRow(amoozyarYears);
			// The target year list uses the same shift, with the index from
			// AmoozyarManager.GetCurrentYearIndex.
			this.cbDAmoozerPishBinyTalaar.SelectedIndex = AmoozyarManager.GetCurrentYearIndex(amoozyarYears) + 1;
		}
	}
}
