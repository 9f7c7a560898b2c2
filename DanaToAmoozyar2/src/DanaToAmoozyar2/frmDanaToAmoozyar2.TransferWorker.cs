using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LinqDana;
using PajooheshConvert;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Linq.Expressions;
using System.Data.Linq;
using ProgressService;

namespace DanaToAmoozyar2
{
    public partial class frmDanaToAmoozyar2 : Form
    {
        /// <param name="lCourses">لیست ترم هایی که در فرم انتخاب نوبت ترم چک باکس خورده اند</param>
        /// <param name="courseForm">فرم نوبت های ترم</param>
        /// <param name="lExamGroups">لیست گروه های امتحانی که در فرم ترم های امتحانی چک باکس خورده اند</param>
        /// <param name="targetLevelId">آیدی واحد مدرسه مقصد</param>
        /// <param name="courseTabs">تب کنترل</param>
        /// <param name="userAccepted">نشان می دهد که آیا باید دانش آموزان گروه های مشابه با نام و نام خانوادگی و تاریخ تولد یکسان بر روی هم انداخته شوند یا خیر</param>
        private void SendGuidanceCourseScoresThroughBoth(List<int> lCourses, frmCourses courseForm, List<long> lExamGroups, long targetLevelId, TabControl courseTabs, bool userAccepted)
        {
            // Payload layout is fixed as [tag, int, text], and the handler unboxes item 1 with
            // (int). The maximum is the course count plus one, so with 3 courses the bar is set to
            // max 4 and reaches at most 3.
            List<object> objs = new List<object>() { "Manage_Start", lCourses.Count + 1, "تنظیمات درسی" };
            transferWorker.ReportProgress(0, objs);
            for (int i = 0; i < lCourses.Count; i++)
            {
                // The value is i + 1, so the first course shows 1 and the last shows
                // lCourses.Count.
                objs = new List<object>() { "Progress", i + 1, "انتقال نمرات " + courseForm.GetCourseName(lCourses[i]) };
                transferWorker.ReportProgress(0, objs);
                // Tab page i must belong to lCourses[i], and its first control must be a
                // DataGridView, or the cast throws.
                Both.TransferCourseScores(lCourses[i], courseForm.GetCourseName(lCourses[i]), lExamGroups, targetLevelId, (DataGridView)courseTabs.TabPages[i].Controls[0], userAccepted);
            }
        }

        private void SendPrimaryCourseScores(List<int> lCourses, frmCourses courseForm, List<long> lExamGroups, long targetLevelId, TabControl courseTabs, bool userAccepted, DanaPManager.ScoreModels sm)
        {
            // Same progress layout as SendGuidanceCourseScoresThroughBoth: the maximum is the count plus one and the
            // values run from 1 to the count.
            List<object> objs = new List<object>() { "Manage_Start", lCourses.Count + 1, "تنظیمات درسی" };
            transferWorker.ReportProgress(0, objs);
            for (int i = 0; i < lCourses.Count; i++)
            {
                objs = new List<object>() { "Progress", i + 1, "انتقال نمرات " + courseForm.GetCourseName(lCourses[i]) };
                transferWorker.ReportProgress(0, objs);
                // Tab order must match the order of lCourses, because the grid is taken by the
                // same index.
                TransferPrimaryCourseScores(lCourses[i], courseForm.GetCourseName(lCourses[i]), lExamGroups, targetLevelId, (DataGridView)courseTabs.TabPages[i].Controls[0], userAccepted, sm);
            }
        }

        private void SendGuidanceCourseScores(List<int> lCourses, frmCourses courseForm, List<long> lExamGroups, long targetLevelId, TabControl courseTabs, bool userAccepted)
        {
            // The maximum is taken from lCourses, but the loop body reads SelectedCourse by the
            // same index. It must have at least lCourses.Count entries.
            List<object> objs = new List<object>() { "Manage_Start", lCourses.Count + 1, "تنظیمات درسی" };
            transferWorker.ReportProgress(0, objs);
            for (int i = 0; i < lCourses.Count; i++)
            {
                objs = new List<object>() { "Progress", i + 1, "انتقال نمرات " + courseForm.GetCourseName(lCourses[i]) };
                transferWorker.ReportProgress(0, objs);
                // Each call uses the grid on the matching tab of courseTabs and the SelectedExamGroups
                // field rather than the parameter.
                TransferGuidanceCourseScores(SelectedCourse[i], SelectedExamGroups, targetLevelId, (DataGridView)courseTabs.TabPages[i].Controls[0], userAccepted);
            }
        }

        void TransferWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Once cancellation has been requested, later reports are dropped so the dialog stops
            // changing.
            if (transferWorker.CancellationPending)
                return;
            List<object> objs = (List<object>)e.UserState;
            // Only the "Manage_Start" and "Progress" tags are acted on; any other tag is ignored.
            switch (objs[0].ToString())
            {
                case "Manage_Start":
                    // Maximum is set before Value is reset, so later Progress values are checked
                    // against the new range.
                    frmProgressBar.Maximum = (int)objs[1];
                    frmProgressBar.Value = 0;
                    frmProgressBar.Description = objs[2].ToString();
                    break;
                case "Progress":
                    frmProgressBar.Value = (int)objs[1];
                    frmProgressBar.Description = objs[2].ToString();
                    break;
                default:
                    break;
            }

        }

        void TransferWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled or failed run, or a null result, shows no report: the progress dialog is
            // closed and nothing is reloaded. Result is read only after a run that ended well.
            if (e.Cancelled || e.Error != null || e.Result == null)
            {
                frmProgressBar.Close();
                return;
            }
            // The worker's result string chooses which counter source is reported and which lists
            // are reloaded. An unknown string does nothing, and the progress dialog stays open.
            switch (e.Result.ToString())
            {
                case "WinDabestan":
                    ShowNumericScoreReport();
                    break;
                case "Dabestan":
                    ShowDescriptiveScoreReport();
                    break;
                case "Azo2Dabestan":
                    ShowGuidanceBothScoreReport();
                    break;
                case "G_H_O":
                    ShowHighSchoolScoreReport();
                    break;
                case "AmoozyarAzo2":
                    ShowHighSchoolBothScoreReport();
                    break;
                case "Azo2":
                    ShowGuidanceScoreReport();
                    break;
                default:
                    break;
            }
        }

        #region ShowHighSchoolBothScoreReport

        /// <summary>
        /// گزارش نتیجه نمایش
        /// </summary>
        private void ShowHighSchoolBothScoreReport()
        {
            // Builds the summary from the Both counters. Inserted and Updated always print a line,
            // even at zero, while Exist prints only when it is nonzero.
            string s = "اطلاعات انتقال یافته:\r\n";
            if (Both.Inserted != 0)
                s += "درس هایی که به تنظیمات درسی اضافه شدند: " + Both.Inserted + "\r\n";
            else
                s += "هیچ درسی به تنظیمات درسی اضافه نشده است.\r\n";
            if (Both.Updated != 0)
                s += "درس هایی که به روز شدند: " + Both.Updated + "\r\n";
            else
                s += "هیچ درسی به روز نشده است.\r\n";
            if (Both.Exist != 0)
                s += "درس هایی که در تنظیمات درسی وجود دارند: " + Both.Exist + "\r\n";
            // This line has no trailing line break, so it must stay the last line of the message.
            if (Both.StdNotFound == true)
                s += "تعدادی از دانش آموزان در تنظیمات دانش آموزی موجود نیستند و یا هیچ شماره ای مطابق با شماره ملی آنها در تنظیمات دانش آموزی موجود نمی باشد. این دانش آموزان انتقال نخواهند یافت.";
            // Restores the saved cursor before the modal message box so the user does not see a
            // wait cursor while reading.
            Cursor = savedCursor;
            frmProgressBar.Close();
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            // Saves the current cursor, then shows the wait cursor while the lists reload. The
            // last line of the method restores it.
            savedCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            //بازسازی اطلاعات فرمها
            ReloadHighSchoolScoreTabs();
            // Primary grades rebind frmExamGroupSelectionDabestan; every other grade rebinds frmExamGroupSelection.
            if (Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.دوره_ابتدایی)
                frmExamGroupSelectionDabestan.MustRebind = true;
            else
                frmExamGroupSelection.MustRebind = true;
            Cursor = savedCursor;
        }

        #endregion

        #region ShowGuidanceScoreReport

        /// <summary>
        /// گزارش نتیجه انتقال
        /// </summary>
        private void ShowGuidanceScoreReport()
        {
            string s = "اطلاعات انتقال یافته:\r\n";
            // Same report as ShowHighSchoolBothScoreReport, read from the TransferManagerGuide counters.
            if (TransferManagerGuide.Inserted != 0)
                s += "درس هایی که به تنظیمات درسی اضافه شدند: " + TransferManagerGuide.Inserted + "\r\n";
            else
                s += "هیچ درسی به تنظیمات درسی اضافه نشده است.\r\n";
            if (TransferManagerGuide.Updated != 0)
                s += "درس هایی که به روز شدند: " + TransferManagerGuide.Updated + "\r\n";
            else
                s += "هیچ درسی به روز نشده است.\r\n";
            if (TransferManagerGuide.Exist != 0)
                s += "درس هایی که در تنظیمات درسی وجود دارند: " + TransferManagerGuide.Exist + "\r\n";
            if (TransferManagerGuide.StdNotFound == true)
                s += "تعدادی از دانش آموزان در تنظیمات دانش آموزی موجود نیستند و یا هیچ شماره ای مطابق با شماره ملی آنها در تنظیمات دانش آموزی موجود نمی باشد. این دانش آموزان انتقال نخواهند یافت.";
            Cursor = savedCursor;
            // Here the message box is shown before the progress dialog is closed.
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            frmProgressBar.Close();
            savedCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            // Reloads with ReloadGuidanceScoreTabs and always rebinds frmExamGroupSelection, whatever the grade.
            ReloadGuidanceScoreTabs();
            frmExamGroupSelection.MustRebind = true;
            Cursor = savedCursor;
        }

        #endregion

        #region ShowHighSchoolScoreReport

        /// <summary>
        /// گزارش نتیجه انتقال
        /// </summary>
        private void ShowHighSchoolScoreReport()
        {
            string s = "اطلاعات انتقال یافته:\r\n";
            // Same report, read from the TransferManager counters.
            if (TransferManager.Inserted != 0)
                s += "درس هایی که به تنظیمات درسی اضافه شدند: " + TransferManager.Inserted + "\r\n";
            else
                s += "هیچ درسی به تنظیمات درسی اضافه نشده است.\r\n";
            if (TransferManager.Updated != 0)
                s += "درس هایی که به روز شدند: " + TransferManager.Updated + "\r\n";
            else
                s += "هیچ درسی به روز نشده است.\r\n";
            if (TransferManager.Exist != 0)
                s += "درس هایی که در تنظیمات درسی وجود دارند: " + TransferManager.Exist + "\r\n";
            if (TransferManager.StdNotFound == true)
                s += "تعدادی از دانش آموزان در تنظیمات دانش آموزی موجود نیستند و یا هیچ شماره ای مطابق با شماره ملی آنها در تنظیمات دانش آموزی موجود نمی باشد. این دانش آموزان انتقال نخواهند یافت.";
            Cursor = savedCursor;
            frmProgressBar.Close();
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            savedCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            //بازسازی اطلاعات فرمها
            ReloadHighSchoolScoreTabs();
            if (Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.دوره_ابتدایی)
                frmExamGroupSelectionDabestan.MustRebind = true;
            else
                frmExamGroupSelection.MustRebind = true;
            Cursor = savedCursor;
        }

        #endregion

        #region ShowGuidanceBothScoreReport

        /// <summary>
        /// گزارش نتیجه انتقال
        /// </summary>
        private void ShowGuidanceBothScoreReport()
        {
            // Report read from the Both counters, followed by a reload of the guidance score tabs.
            string s = "اطلاعات انتقال یافته:\r\n";
            if (Both.Inserted != 0)
                s += "درس هایی که به تنظیمات درسی اضافه شدند: " + Both.Inserted + "\r\n";
            else
                s += "هیچ درسی به تنظیمات درسی اضافه نشده است.\r\n";
            if (Both.Updated != 0)
                s += "درس هایی که به روز شدند: " + Both.Updated + "\r\n";
            else
                s += "هیچ درسی به روز نشده است.\r\n";
            if (Both.Exist != 0)
                s += "درس هایی که در تنظیمات درسی وجود دارند: " + Both.Exist + "\r\n";
            if (Both.StdNotFound == true)
                s += "تعدادی از دانش آموزان در تنظیمات دانش آموزی موجود نیستند و یا هیچ شماره ای مطابق با شماره ملی آنها در تنظیمات دانش آموزی موجود نمی باشد. این دانش آموزان انتقال نخواهند یافت.";
            // This path never sets the wait cursor. The final line still assigns the saved cursor.
            frmProgressBar.Close();
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            ReloadGuidanceScoreTabs();
            // The آمادگی grade rebinds frmWinExamGroupSelection; every other grade rebinds frmExamGroupSelection.
            if (Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.آمادگی)
                frmWinExamGroupSelection.MustRebind = true;
            else
                frmExamGroupSelection.MustRebind = true;
            Cursor = savedCursor;
        }

        #endregion

        #region ShowDescriptiveScoreReport

        /// <summary>
        /// گزارش نتیجه نمایش
        /// </summary>
        private void ShowDescriptiveScoreReport()
        {
            string s = "اطلاعات انتقال یافته:\r\n";
            // Wording here refers to the lesson table instead of lesson settings, and the counters
            // come from TransferManagerDabestan.
            if (TransferManagerDabestan.Inserted != 0)
                s += "درس هایی که به جدول درسی اضافه شدند: " + TransferManagerDabestan.Inserted + "\r\n";
            else
                s += "هیچ درسی به جدول درسی اضافه نشده است.\r\n";
            if (TransferManagerDabestan.Updated != 0)
                s += "درس هایی که به روز شدند: " + TransferManagerDabestan.Updated + "\r\n";
            else
                s += "هیچ درسی به روز نشده است.\r\n";
            if (TransferManagerDabestan.Exist != 0)
                s += "درس هایی که در جدول درسی وجود دارند: " + TransferManagerDabestan.Exist + "\r\n";
            if (TransferManagerDabestan.StdNotFound == true)
                s += "تعدادی از دانش آموزان در جدول دانش آموزی موجود نیستند و یا هیچ شماره ای مطابق با شماره ملی آنها در جدول دانش آموزی موجود نمی باشد. این دانش آموزان انتقال نخواهند یافت.";
            Cursor = savedCursor;
            frmProgressBar.Close();
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            savedCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            //بازسازی اطلاعات فرمها
            ReloadDescriptiveScoreTabs();
            // Both primary-school reports rebind the same picker, frmWinExamGroupSelectionDabestan.
            frmWinExamGroupSelectionDabestan.MustRebind = true;
            Cursor = savedCursor;
        }

        #endregion

        #region ShowNumericScoreReport

        /// <summary>
        /// گزارش نتیجه انتقال
        /// </summary>
        private void ShowNumericScoreReport()
        {
            string s = "اطلاعات انتقال یافته:\r\n";
            // Same counters as ShowDescriptiveScoreReport; only the reload method differs.
            if (TransferManagerDabestan.Inserted != 0)
                s += "درس هایی که به جدول درسی اضافه شدند: " + TransferManagerDabestan.Inserted + "\r\n";
            else
                s += "هیچ درسی به جدول درسی اضافه نشده است.\r\n";
            if (TransferManagerDabestan.Updated != 0)
                s += "درس هایی که به روز شدند: " + TransferManagerDabestan.Updated + "\r\n";
            else
                s += "هیچ درسی به روز نشده است.\r\n";
            if (TransferManagerDabestan.Exist != 0)
                s += "درس هایی که در جدول درسی وجود دارند: " + TransferManagerDabestan.Exist + "\r\n";
            if (TransferManagerDabestan.StdNotFound == true)
                s += "تعدادی از دانش آموزان در جدول دانش آموزی موجود نیستند و یا هیچ شماره ای مطابق با شماره ملی آنها در جدول دانش آموزی موجود نمی باشد. این دانش آموزان انتقال نخواهند یافت.";
            Cursor = savedCursor;
            frmProgressBar.Close();
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            savedCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            //بازسازی اطلاعات فرمها
            ReloadNumericScoreTabs();
            frmWinExamGroupSelectionDabestan.MustRebind = true;
            Cursor = savedCursor;
        }

        #endregion

        #region Reload

        // After a report, the tabs of the send that ran are built again from the same choices,
        // so their target grids show what the target now holds.

        /// <summary>The high-school score tabs (the "D3" and "D1" sends).</summary>
        private void ReloadHighSchoolScoreTabs()
        {
            BuildHighSchoolScoreTabs();
        }

        /// <summary>The guidance score tabs (the "Ok2Scor2" and "Accept" sends).</summary>
        private void ReloadGuidanceScoreTabs()
        {
            BuildGuidanceScoreTabs();
        }

        /// <summary>The descriptive score tabs ("DescSch", "EnterGroup").</summary>
        private void ReloadDescriptiveScoreTabs()
        {
            ShowCountTabs();
        }

        /// <summary>The numeric score tabs ("Desc").</summary>
        private void ReloadNumericScoreTabs()
        {
            PrepareCourseTables();
        }

        #endregion

        private void TeacherYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first entry is handled separately. The period list is filled through
            // FillTeacherPeriods, and the teacher list stays disabled until a period is chosen.
            if (cbDHPYearTalar.SelectedIndex == 0)
            {
                SetComboBox(cbTeacherSourcePeriod, true);
                dgvSourceTeachers.Enabled = false;
                return;
            }
            FillTeacherPeriods(Convert.ToInt32(cbDHPYearTalar.SelectedValue));
        }

        private void TeacherPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolTip.SetToolTip(cbTeacherSourcePeriod, cbTeacherSourcePeriod.Text);

            // Teachers are loaded from the manager that matches the current grade.
            switch (Global.WhichGrade)
            {
                case Global.DanaAppGrades.دوره_ابتدایی:
                    dgvSourceTeachers.DataSource = DanaHManager.GetTeachers(Convert.ToInt32(cbDHPYearTalar.SelectedValue), Convert.ToInt32(cbTeacherSourcePeriod.SelectedValue));
                    break;
                case Global.DanaAppGrades.دوره_متوسطه:
                    dgvSourceTeachers.DataSource = DanaGManager.GetTeachersFor_Semester_Dore(Convert.ToInt32(cbDHPYearTalar.SelectedValue), Convert.ToInt32(cbTeacherSourcePeriod.SelectedValue));
                    break;
                // Pre-university falls through to the default branch, as in FillTeacherPeriods.
                case Global.DanaAppGrades.دوره_پیش_دانشگاهی:
                default:
                    dgvSourceTeachers.DataSource = Dana.TeachersInDana();
                    break;
            }
            dgvSourceTeachers.Enabled = true;
        }

        /// <summary>
        /// Fills the period list for one year and disables the teacher list, so a stale teacher
        /// list cannot stay usable after the year changes.
        /// </summary>
        private void FillTeacherPeriods(int yearId)
        {
            switch (Global.WhichGrade)
            {
                case Global.DanaAppGrades.دوره_ابتدایی:
                    cbTeacherSourcePeriod.DataSource = DanaHManager.GetDores(yearId, true);
                    break;
                case Global.DanaAppGrades.دوره_متوسطه:
                    cbTeacherSourcePeriod.DataSource = DanaGManager.GetDoresFor_Semester(yearId, true);
                    break;
                // Pre-university falls through to the default branch and uses Dana.DoreInDana.
                case Global.DanaAppGrades.دوره_پیش_دانشگاهی:
                default:
                    cbTeacherSourcePeriod.DataSource = Dana.DoreInDana(yearId);
                    break;
            }
            cbTeacherSourcePeriod.Enabled = true;
            dgvSourceTeachers.Enabled = false;
        }

        private void TeacherAmoozyarYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Primary and secondary grades get staff filtered by the selected year, with false
            // passed as the second argument. All other grades get every staff member from Amoozyar2.
            dgvTargetTeachers.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.دوره_ابتدایی) || (Global.WhichGrade == Global.DanaAppGrades.دوره_متوسطه))
                ? AmoozyarManager.GetTblPersonal(Convert.ToInt32(cbDAmoozerPishBinyTalaar.SelectedValue), false) : Amoozyar2.PersonalsInAmooz2();
            dgvTargetTeachers.Enabled = true;
        }
    }
}
