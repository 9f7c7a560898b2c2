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
		private void FillDanaPeriods(int year)
		{
			if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
			{
				this.mtsCyit1XP.DataSource = DanaHManager.GetDores(year, true);
			}
			else
			{
				this.mtsCyit1XP.DataSource = Dana.DoreInDana(year);
			}
			this.mtsCyit1XP.Enabled = true;
			// A new period list makes any lower choice stale, so grade and class are cleared, and
			// the grid stays disabled until a class is picked.
			this.SetComboBox(this.CFCC9NurS1, true);
			this.SetComboBox(this.gUyC17bxWy, true);
			this.PVMCG2mpXv.Enabled = false;
		}

		private void FillDanaGrades()
		{
			this.CFCC9NurS1.DataSource = Both.AddEmptyRow(Dana.dtGrades);
			this.CFCC9NurS1.Enabled = true;
			this.SetComboBox(this.gUyC17bxWy, true);
			this.PVMCG2mpXv.Enabled = false;
		}

		private void DanaYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is taken as the placeholder entry at the top of every cascading list.
			// Choosing it clears and disables all lists below it, and keeps the transfer grid
			// disabled.
			if (this.iaDCwePEt4.SelectedIndex == 0)
			{
				this.SetComboBox(this.mtsCyit1XP, true);
				this.SetComboBox(this.CFCC9NurS1, true);
				this.SetComboBox(this.gUyC17bxWy, true);
				this.PVMCG2mpXv.Enabled = false;
			}
			else
			{
				this.FillDanaPeriods(Convert.ToInt32(this.iaDCwePEt4.SelectedValue));
			}
		}

		private void DanaPeriod_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.toolTip.SetToolTip(this.mtsCyit1XP, this.mtsCyit1XP.Text);
			if (this.mtsCyit1XP.SelectedIndex == 0)
			{
				this.SetComboBox(this.CFCC9NurS1, true);
				this.SetComboBox(this.gUyC17bxWy, true);
				this.PVMCG2mpXv.Enabled = false;
			}
			else if (this.CFCC9NurS1.SelectedIndex > 0 && this.CFCC9NurS1.SelectedIndex != -1)
			{
				this.FillDanaClasses(Convert.ToInt32(this.iaDCwePEt4.SelectedValue), Convert.ToInt32(this.mtsCyit1XP.SelectedValue), Convert.ToInt32(this.CFCC9NurS1.SelectedValue));
			}
			else
			{
				this.FillDanaGrades();
			}
		}

		private void DanaGrade_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.CFCC9NurS1.SelectedIndex == 0)
			{
				this.SetComboBox(this.gUyC17bxWy, true);
				this.PVMCG2mpXv.Enabled = false;
			}
			else
			{
				this.FillDanaClasses(Convert.ToInt32(this.iaDCwePEt4.SelectedValue), Convert.ToInt32(this.mtsCyit1XP.SelectedValue), Convert.ToInt32(this.CFCC9NurS1.SelectedValue));
			}
		}

		private void FillDanaClasses(int year, int period, int grade)
		{
			this.gUyC17bxWy.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? DanaHManager.GetMajors(year, period, grade, true) : Dana.GradesMajorsInDana(year, period, grade));
			this.gUyC17bxWy.Enabled = true;
			this.PVMCG2mpXv.Enabled = false;
		}

		private void DanaClass_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.LoadAllClassStudents(Convert.ToInt32(this.iaDCwePEt4.SelectedValue), Convert.ToInt32(this.mtsCyit1XP.SelectedValue), Convert.ToInt32(this.CFCC9NurS1.SelectedValue), Convert.ToInt32(this.gUyC17bxWy.SelectedValue));
		}

		private void TransferStudents_Click(object sender, EventArgs e)
		{
			Cursor cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			// The transfer state is worked out before the replace question is asked, because the
			// answer is only needed when some ticked students already exist in the target group.
			short num = (Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? this.GetTransferState(this.PVMCG2mpXv, Convert.ToInt64(this.q7PCE5GIrM.SelectedValue)) : Both.CoursesExistState(this.PVMCG2mpXv, Convert.ToInt64(this.q7PCE5GIrM.SelectedValue));
			this.Cursor = cursor;
			bool orginalOrNewFile = true;
			short b = num;
			// -1 means no row was ticked, so nothing is moved. For 0 (all found) and 2 (mixed) the
			// user is asked whether existing entries are replaced. For 1 (all new) the flag stays
			// true and no question is asked.
			switch (b)
			{
			case -1:
				return;
			case 0:
			case 2:
				orginalOrNewFile = (DialogResult.Yes == MessageBox.Show("آیا تنهلان‌ها وارد شوند؟", "تعیین فایل اصل یا جدید", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading));
				break;
			}
			cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
			{
				// The bool result is not checked here. The target list is reloaded below in every
				// case, so it shows whatever was actually moved.
				this.TransferCheckedRows(this.PVMCG2mpXv, Convert.ToInt64(this.q7PCE5GIrM.SelectedValue), Convert.ToInt64(this.iu7CahFDJC.SelectedValue), orginalOrNewFile);
			}
			else
			{
				Both.RegisterCourses(this.PVMCG2mpXv, Convert.ToInt64(this.q7PCE5GIrM.SelectedValue), Convert.ToInt64(this.iu7CahFDJC.SelectedValue), orginalOrNewFile);
			}
			// The target student list is refreshed from the database, so the grid shows the
			// students after the transfer and not the earlier selection.
			this.FillAmoozyarStudents(Convert.ToInt64(this.q7PCE5GIrM.SelectedValue), Convert.ToInt64(this.iu7CahFDJC.SelectedValue));
			this.lh.Enabled = true;
			this.Cursor = cursor;
		}

		/// <summary>
		/// Transfers only the ticked rows, one at a time, and stops at the first failure with
		/// false. Rows moved before the failure stay moved. The SchoolR path reads the student key
		/// from the "Code" column and the other path reads it from column index 2, so the grid
		/// layout has to match the mode.
		/// </summary>
		private bool TransferCheckedRows(DataGridView grid, long groupId, long classId, bool orginalOrNewFile)
		{
			foreach (DataGridViewRow dataGridViewRow in grid.Rows)
			{
				if (Convert.ToBoolean((dataGridViewRow.Cells[0] as DataGridViewCheckBoxCell).Value))
				{
					if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
					{
						if (!TransferManager.CourseUpdate(dataGridViewRow.Cells["Code"].Value.ToString(), groupId, classId, orginalOrNewFile))
						{
							return false;
						}
					}
					else if (!TransferManagerGuide.CourseInsert(dataGridViewRow.Cells[2].Value.ToString(), groupId, classId, orginalOrNewFile))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Scans the ticked rows and says whether the chosen students already exist in the target
		/// group: -1 when no row is ticked, 1 when every ticked student is missing there, 0 when
		/// every ticked student was found, and 2 as soon as the two cases mix. For example, a found
		/// row and then a missing row give 0 and then 2, and the scan stops early.
		/// </summary>
		private short GetTransferState(DataGridView grid, long groupId)
		{
			short num = -1;
			foreach (object obj in grid.Rows)
			{
				DataGridViewRow dataGridViewRow = (DataGridViewRow)obj;
				if (Convert.ToBoolean((dataGridViewRow.Cells[0] as DataGridViewCheckBoxCell).Value))
				{
					if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
					{
						if (!TransferManager.CourseExist(dataGridViewRow.Cells["Code"].Value.ToString(), Generals.DbGeneral.dbAmoozyar.tblLevelsRegs.Single(l => l.Serial == groupId).tblLevelsRef))
						{
							// A missing student after one that was found makes the selection
							// mixed, so the scan can stop here without checking the other rows.
							if (num == 0)
							{
								return 2;
							}
							num = 1;
						}
						else
						{
							// This mirrors the branch above: a found student after a missing one
							// also makes the selection mixed.
							if (num == 1)
							{
								return 2;
							}
							num = 0;
						}
					}
					else if (!TransferManagerGuide.CourseIsDefined(dataGridViewRow.Cells[2].Value.ToString(), Generals.DbGeneral.dbAmoozyar.tblLevelsRegs.Single(l => l.Serial == groupId).tblLevelsRef))
					{
						if (num == 0)
						{
							return 2;
						}
						num = 1;
					}
					else
					{
						if (num == 1)
						{
							return 2;
						}
						num = 0;
					}
				}
			}
			// This stays -1 only when the loop met no ticked row. Callers read -1 as "nothing to
			// transfer".
			return num;
		}

		private void AmoozyarYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ZewCUpLgBk.SelectedIndex == 0)
			{
				this.SetComboBox(this.dwQCFRpeCQ, true);
				this.SetComboBox(this.q7PCE5GIrM, true);
				this.SetComboBox(this.iu7CahFDJC, true);
				this.lh.Enabled = false;
			}
			else
			{
				this.FillAmoozyarBranches(Convert.ToInt64(this.ZewCUpLgBk.SelectedValue));
			}
		}

		private void FillAmoozyarBranches(long yearId)
		{
			this.dwQCFRpeCQ.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? AmoozyarManager.GetTblGradesReg(yearId, true) : Amoozyar2.GradesRegInAmooz2(yearId));
			this.dwQCFRpeCQ.Enabled = true;
			this.SetComboBox(this.q7PCE5GIrM, true);
			this.SetComboBox(this.iu7CahFDJC, true);
			this.lh.Enabled = false;
		}

		private void AmoozyarBranch_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.dwQCFRpeCQ.SelectedIndex == 0)
			{
				this.SetComboBox(this.q7PCE5GIrM, true);
				this.SetComboBox(this.iu7CahFDJC, true);
				this.lh.Enabled = false;
			}
			else
			{
				this.FillAmoozyarGroups(Convert.ToInt64(this.ZewCUpLgBk.SelectedValue), Convert.ToInt64(this.dwQCFRpeCQ.SelectedValue));
			}
		}

		private void FillAmoozyarGroups(long firstId, long secondId)
		{
			// Unlike the branch fill, this leaves the class list as it is. The group handler
			// clears or refills it afterwards.
			this.q7PCE5GIrM.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? AmoozyarManager.GetTblLevelsReg(firstId, secondId, true) : Amoozyar2.LevelsRegInAmooz2(firstId, secondId));
			this.q7PCE5GIrM.Enabled = true;
		}

		private void AmoozyarGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.q7PCE5GIrM.SelectedIndex == 0)
			{
				this.SetComboBox(this.iu7CahFDJC, true);
				this.lh.Enabled = false;
			}
			else
			{
				// The class list is enabled before it is filled, and the fill enables it again as
				// well.
				this.iu7CahFDJC.Enabled = true;
				this.FillAmoozyarClasses(Convert.ToInt64(this.dwQCFRpeCQ.SelectedValue), Convert.ToInt64(this.q7PCE5GIrM.SelectedValue));
			}
		}

		private void FillAmoozyarClasses(long branchId, long groupId)
		{
			this.iu7CahFDJC.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? AmoozyarManager.GetTblCoursesType(branchId, groupId, true) : Amoozyar2.GradeTypeInAmooz2(branchId, groupId));
			this.iu7CahFDJC.Enabled = true;
		}

		private void AmoozyarClass_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.FillAmoozyarStudents(Convert.ToInt64(this.q7PCE5GIrM.SelectedValue), Convert.ToInt64(this.iu7CahFDJC.SelectedValue));
		}

		private void FillAmoozyarStudents(long firstId, long secondId)
		{
			this.lh.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? AmoozyarManager.GetTblCoursesReg(firstId, secondId, false) : Amoozyar2.CourseInLevelInAmooz2(firstId, secondId, false));
			this.lh.Enabled = true;
		}

		private void GuideYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.d3rCBQKsa7.SelectedIndex == 0)
			{
				this.SetComboBox(this.xvuC8wj8g7, true);
				this.updCujkY4w.Enabled = false;
			}
			else
			{
				this.FillGuideGrades(Convert.ToInt32(this.d3rCBQKsa7.SelectedValue));
			}
		}

		private void FillGuideGrades(int year)
		{
			this.xvuC8wj8g7.DataSource = Both.AddEmptyRow(Dana.dtGrades);
			this.xvuC8wj8g7.Enabled = true;
			this.updCujkY4w.Enabled = false;
		}

		private void GuideGrade_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.xvuC8wj8g7.SelectedIndex == 0)
			{
				this.updCujkY4w.Enabled = false;
			}
			else
			{
				this.FillGuideStudents(Convert.ToInt32(this.d3rCBQKsa7.SelectedValue), Convert.ToInt32(this.xvuC8wj8g7.SelectedValue));
			}
		}

		private void FillGuideStudents(int year, int grade)
		{
			this.updCujkY4w.Enabled = true;
			this.updCujkY4w.DataSource = DanaGManager.GetLessonsFor_Semester_Grade(year, grade, Global.SchoolCodes, false);
			// The select-all handler is run by hand so the tick state of the new rows follows the
			// current checkbox.
			this.LessonSelectAll_CheckedChanged(this.yOFCch378i, new EventArgs());
		}

		private void TransferGuideStudents_Click(object sender, EventArgs e)
		{
			Cursor cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			// This tab takes the local path for DanaG, while the student tab uses SchoolR.
			// GetTransferState and TransferCheckedRows still branch on SchoolR inside, so for
			// DanaG they take their non-SchoolR branch.
			short num = (Global.WhichGrade == Global.DanaAppGrades.DanaG) ? this.GetTransferState(this.updCujkY4w, Convert.ToInt64(this.kz.SelectedValue)) : Both.CoursesExistState(this.updCujkY4w, Convert.ToInt64(this.kz.SelectedValue));
			this.Cursor = cursor;
			bool orginalOrNewFile = true;
			short b = num;
			switch (b)
			{
			case -1:
				return;
			case 0:
			case 2:
				orginalOrNewFile = (DialogResult.Yes == MessageBox.Show("آیا تنهلان‌ها وارد شوند؟", "تعیین فایل اصل یا جدید", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading));
				break;
			}
			cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			this.xUOI3xRWPN.Enabled = true;
			if (Global.WhichGrade == Global.DanaAppGrades.DanaG)
			{
				this.TransferCheckedRows(this.updCujkY4w, Convert.ToInt64(this.kz.SelectedValue), Convert.ToInt64(this.a88I26K92Q.SelectedValue), orginalOrNewFile);
				// The target grid is reloaded straight after the transfer, so it shows the
				// students now stored in the chosen group and class.
				this.xUOI3xRWPN.DataSource = AmoozyarManager.GetTblCoursesReg(Convert.ToInt64(this.kz.SelectedValue), Convert.ToInt64(this.a88I26K92Q.SelectedValue), false);
			}
			else
			{
				Both.RegisterCourses(this.updCujkY4w, Convert.ToInt64(this.kz.SelectedValue), Convert.ToInt64(this.a88I26K92Q.SelectedValue), orginalOrNewFile);
				this.xUOI3xRWPN.DataSource = Amoozyar2.CourseInLevelInAmooz2(Convert.ToInt64(this.kz.SelectedValue), Convert.ToInt64(this.a88I26K92Q.SelectedValue), false);
			}
			this.Cursor = cursor;
		}

		private void GuideAmoozyarYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ZBbIZnf3rm.SelectedIndex == 0)
			{
				this.SetComboBox(this.aaWIm0UGCf, true);
				this.SetComboBox(this.kz, true);
				this.SetComboBox(this.a88I26K92Q, true);
				this.xUOI3xRWPN.Enabled = false;
			}
			else
			{
				this.FillGuideAmoozyarBranches(Convert.ToInt64(this.ZBbIZnf3rm.SelectedValue));
			}
		}

		private void FillGuideAmoozyarBranches(long yearId)
		{
			this.aaWIm0UGCf.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaG) ? AmoozyarManager.GetTblGradesReg(yearId, true) : Amoozyar2.GradesRegInAmooz2(yearId));
			this.aaWIm0UGCf.Enabled = true;
			this.SetComboBox(this.kz, true);
			this.SetComboBox(this.a88I26K92Q, true);
			this.xUOI3xRWPN.Enabled = false;
		}

		private void GuideAmoozyarBranch_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.aaWIm0UGCf.SelectedIndex == 0)
			{
				this.SetComboBox(this.kz, true);
				this.SetComboBox(this.a88I26K92Q, true);
				this.xUOI3xRWPN.Enabled = false;
				return;
			}
			this.FillGuideAmoozyarGroups(Convert.ToInt64(this.ZBbIZnf3rm.SelectedValue), Convert.ToInt64(this.aaWIm0UGCf.SelectedValue));
		}

		private void FillGuideAmoozyarGroups(long firstId, long secondId)
		{
			this.kz.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaG) ? AmoozyarManager.GetTblLevelsReg(firstId, secondId, true) : Amoozyar2.LevelsRegInAmooz2(firstId, secondId));
			this.kz.Enabled = true;
		}

		private void GuideAmoozyarGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.kz.SelectedIndex == 0)
			{
				this.SetComboBox(this.a88I26K92Q, true);
				this.xUOI3xRWPN.Enabled = false;
				return;
			}
			this.a88I26K92Q.Enabled = true;
			this.FillGuideAmoozyarClasses(Convert.ToInt64(this.aaWIm0UGCf.SelectedValue), Convert.ToInt64(this.kz.SelectedValue));
		}

		private void FillGuideAmoozyarClasses(long firstId, long secondId)
		{
			this.a88I26K92Q.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaG) ? AmoozyarManager.GetTblCoursesType(firstId, secondId, true) : Amoozyar2.GradeTypeInAmooz2(firstId, secondId));
			this.a88I26K92Q.Enabled = true;
		}

		private void GuideAmoozyarClass_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.FillGuideAmoozyarStudents(Convert.ToInt64(this.kz.SelectedValue), Convert.ToInt64(this.a88I26K92Q.SelectedValue));
		}

		private void FillGuideAmoozyarStudents(long firstId, long secondId)
		{
			this.xUOI3xRWPN.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaG) ? AmoozyarManager.GetTblCoursesReg(firstId, secondId, false) : Amoozyar2.CourseInLevelInAmooz2(firstId, secondId, false));
			this.xUOI3xRWPN.Enabled = true;
		}

		private void LoadSelection_Click(object sender, EventArgs e)
		{
			Cursor cursor = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			Both.RegisterTeachers(this.SxVIXCU0Ot, Convert.ToInt64(this.BGTWGbArFK.SelectedValue), Convert.ToInt32(this.t3iWmusU7F.SelectedValue), Convert.ToInt32(this.lw.SelectedValue));
			// In DanaA mode the list is loaded with no year. In the other modes it is filtered by
			// the selected year, with that id narrowed to Int32.
			this.t6pINOVjWK.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.DanaA) ? Amoozyar2.PersonalsInAmooz2() : AmoozyarManager.GetTblPersonal(Convert.ToInt32(this.BGTWGbArFK.SelectedValue), false));
			this.Cursor = cursor;
		}

		private void ScoreYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.Su6Ikx8els.SelectedIndex == 0)
			{
				this.SetComboBox(this.ku, true);
				this.SetComboBox(this.vEeI0QI8mS, true);
				this.SetComboBox(this.L4ZIQW78gW, true);
				this.OgDI5xcfWD.Enabled = false;
				this.RxS8PZGKyv.Visible = false;
			}
			else
			{
				this.FillScorePeriods(Convert.ToInt32(this.Su6Ikx8els.SelectedValue));
			}
		}

		private void FillScorePeriods(int year)
		{
			if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
			{
				this.ku.DataSource = DanaHManager.GetDores(year, true);
			}
			else
			{
				this.ku.DataSource = Dana.DoreInDana(year);
			}
			this.ku.Enabled = true;
			this.SetComboBox(this.vEeI0QI8mS, true);
			this.SetComboBox(this.L4ZIQW78gW, true);
			this.OgDI5xcfWD.Enabled = false;
			this.RxS8PZGKyv.Visible = false;
		}

		private void ScorePeriod_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.toolTip.SetToolTip(this.ku, this.ku.Text);
			if (this.ku.SelectedIndex == 0)
			{
				this.SetComboBox(this.vEeI0QI8mS, true);
				this.SetComboBox(this.L4ZIQW78gW, true);
				this.OgDI5xcfWD.Enabled = false;
				this.RxS8PZGKyv.Visible = false;
			}
			else if (this.vEeI0QI8mS.SelectedIndex > 0)
			{
				this.FillScoreClasses(Convert.ToInt32(this.Su6Ikx8els.SelectedValue), Convert.ToInt32(this.ku.SelectedValue), Convert.ToInt32(this.vEeI0QI8mS.SelectedValue));
			}
			else
			{
				this.FillScoreGrades();
			}
		}

		private void FillScoreClasses(int year, int period, int grade)
		{
			this.L4ZIQW78gW.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.SchoolR) ? DanaHManager.GetMajors(year, period, grade, true) : Dana.GradesMajorsInDana(year, period, grade));
			this.L4ZIQW78gW.Enabled = true;
			this.OgDI5xcfWD.Enabled = false;
			this.RxS8PZGKyv.Visible = false;
		}

		private void FillScoreGrades()
		{
			this.vEeI0QI8mS.DataSource = Both.AddEmptyRow(Dana.dtGrades);
			this.vEeI0QI8mS.Enabled = true;
			this.SetComboBox(this.L4ZIQW78gW, true);
			this.OgDI5xcfWD.Enabled = false;
			this.RxS8PZGKyv.Visible = false;
		}

		private void ScoreGrade_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.vEeI0QI8mS.SelectedIndex == 0)
			{
				this.SetComboBox(this.L4ZIQW78gW, true);
				this.OgDI5xcfWD.Enabled = false;
				this.RxS8PZGKyv.Visible = false;
			}
			else
			{
				this.FillScoreClasses(Convert.ToInt32(this.Su6Ikx8els.SelectedValue), Convert.ToInt32(this.ku.SelectedValue), Convert.ToInt32(this.vEeI0QI8mS.SelectedValue));
			}
		}

		private void ScoreClass_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.L4ZIQW78gW.SelectedIndex > 0)
			{
				this.OgDI5xcfWD.Enabled = true;
				return;
			}
			this.OgDI5xcfWD.Enabled = false;
			this.RxS8PZGKyv.Visible = false;
		}

		private void LoadScores_Click(object sender, EventArgs e)
		{
			this.RxS8PZGKyv.Visible = false;
			// The whole form is disabled while scores load. The loader receives this form, so the
			// loader has to re-enable it when it finishes.
			base.Enabled = false;
			this.frmSelectCourse.ShowFor(Convert.ToInt32(this.Su6Ikx8els.SelectedValue), Convert.ToInt32(this.ku.SelectedValue), Convert.ToInt32(this.vEeI0QI8mS.SelectedValue), Convert.ToInt32(this.L4ZIQW78gW.SelectedValue), this, DanaPManager.ScoreModels.Scor3);
		}

		private void TransferScores_Click(object sender, EventArgs e)
		{
			// A visible RxS8PZGKyv panel blocks the transfer. Every change higher up in the score
			// lists hides it again.
			if (!this.RxS8PZGKyv.Visible)
			{
				if (this.OgDI5xcfWD.Enabled && this.PGoIpjvOfR.Enabled)
				{
					if (Global.WhichGrade == Global.DanaAppGrades.SchoolR)
					{
						// Both checks must pass before anything is sent: first on the target
						// group, then on the source year, period, grade and class. The || stops at
						// the first failing check.
						if (!frmExamGroupSelectionDabestan.CheckIfNewExam(Convert.ToInt64(this.TcfIODF1Uq.SelectedValue)) || !this.frmSelectCourse.IsLoadedFor(Convert.ToInt32(this.Su6Ikx8els.SelectedValue), Convert.ToInt32(this.ku.SelectedValue), Convert.ToInt32(this.vEeI0QI8mS.SelectedValue), Convert.ToInt32(this.L4ZIQW78gW.SelectedValue)))
						{
							return;
						}
					}
					else if (!frmExamGroupSelection.CheckIfNewExam(Convert.ToInt64(this.TcfIODF1Uq.SelectedValue)) || !this.frmSelectCourse.IsLoadedFor(Convert.ToInt32(this.Su6Ikx8els.SelectedValue), Convert.ToInt32(this.ku.SelectedValue), Convert.ToInt32(this.vEeI0QI8mS.SelectedValue), Convert.ToInt32(this.L4ZIQW78gW.SelectedValue)))
					{
						return;
					}
					List<long> selectedExamGroups = this.SelectedExamGroups;
					// At least one exam group must pass the ok test, and at least one course must
					// be selected. Otherwise the transfer returns without any message.
					bool flag = selectedExamGroups.Any(g => g != -1);
					if (!flag)
					{
						return;
					}
					if (this.SelectedCourse.Count == 0)
					{
						return;
					}
					this.frm5840DanaCheckedChanged();
				}
			}
		}

		private void SelectAll_CheckedChanged(object sender, EventArgs e)
		{
			foreach (TabPage tabPage in this.QLhI8lqNXp.TabPages)
			{
				// Each tab page is assumed to hold its grid as its first control, and the cast
				// throws if it does not.
				this.dataGridCheckBoxes((DataGridView)tabPage.Controls[0], this.kj.Checked);
			}
		}

		private void LessonSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			this.dataGridCheckBoxes(this.updCujkY4w, this.yOFCch378i.Checked);
		}

		private void ScoreAmoozyarYear_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.kr.SelectedIndex == 0)
			{
				this.SetComboBox(this.QaBIlP9DV5, true);
				this.SetComboBox(this.TcfIODF1Uq, true);
				this.RxS8PZGKyv.Visible = false;
				return;
			}
			this.CboGradeSelectionChangeCommitted(Convert.ToInt64(this.kr.SelectedValue));
		}

		/// <summary>
		/// FillComboBoxes gives the teachers' year lists to the high-school and guidance databases; the
		/// high-school data files keep the teachers' page too, so their years are bound here, the
		/// current year selected as FillComboBoxes does.
		/// </summary>
		private void CourseScoreTabs_Load(object sender, EventArgs e)
		{
			if (Global.WhichGrade != Global.DanaAppGrades.p_1)
			{
				return;
			}
			System.Data.DataTable danaYears = Dana.YearsInDana();
			this.t3iWmusU7F.DataSource = Both.AddEmptyRow(danaYears);
			this.t3iWmusU7F.SelectedIndex = Dana.CurrentYearIndex(danaYears) + 1;
			System.Data.DataTable amoozyarYears = Amoozyar2.YearsInAmooz2();
			this.BGTWGbArFK.DataSource = Both.AddEmptyRow(amoozyarYears);
			this.BGTWGbArFK.SelectedIndex = AmoozyarManager.GetCurrentYearIndex(amoozyarYears) + 1;
		}
	}
}
