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
        /// <param name="c">فرم نوبت های ترم</param>
        /// <param name="lExamGroups">لیست گروه های امتحانی که در فرم ترم های امتحانی چک باکس خورده اند</param>
        /// <param name="e">آیدی واحد مدرسه مقصد</param>
        /// <param name="h">تب کنترل</param>
        /// <param name="m">نشان می دهد که آیا باید دانش آموزان گروه های مشابه با نام و نام خانوادگی و تاریخ تولد یکسان بر روی هم انداخته شوند یا خیر</param>
        private void ProcessManagude(List<int> lCourses, frmCourses c, List<long> lExamGroups, long e, TabControl h, bool m)
        {
            // Payload layout is fixed as [tag, int, text], and the handler unboxes item 1 with
            // (int). The maximum is the course count plus one, so with 3 courses the bar is set to
            // max 4 and reaches at most 3.
            List<object> objs = new List<object>() { "Manage_Start", lCourses.Count + 1, "تنظیمات درسی" };
            jvhBJ5ddmb.ReportProgress(0, objs);
            for (int i = 0; i < lCourses.Count; i++)
            {
                // The value is i + 1, so the first course shows 1 and the last shows
                // lCourses.Count.
                objs = new List<object>() { "Progress", i + 1, "انتقال نمرات " + c.GetCourseName(lCourses[i]) };
                jvhBJ5ddmb.ReportProgress(0, objs);
                // Tab page i must belong to lCourses[i], and its first control must be a
                // DataGridView, or the cast throws.
                DataGridView dgv = (DataGridView)h.TabPages[i].Controls[0];
                Both.TransferCourseScores(lCourses[i], c.GetCourseName(lCourses[i]), lExamGroups, e, dgv, m);
            }
        }

        private void ProcessManagudePre(List<int> lCourses, frmCourses c, List<long> lExamGroups, long e, TabControl h, bool m, DanaPManager.ScoreModels sm)
        {
            // Same progress layout as ProcessManagude: the maximum is the count plus one and the
            // values run from 1 to the count.
            List<object> objs = new List<object>() { "Manage_Start", lCourses.Count + 1, "تنظیمات درسی" };
            jvhBJ5ddmb.ReportProgress(0, objs);
            for (int i = 0; i < lCourses.Count; i++)
            {
                objs = new List<object>() { "Progress", i + 1, "انتقال نمرات " + c.GetCourseName(lCourses[i]) };
                jvhBJ5ddmb.ReportProgress(0, objs);
                // Tab order must match the order of lCourses, because the grid is taken by the
                // same index.
                DataGridView dgv = (DataGridView)h.TabPages[i].Controls[0];
                DownloadTransferAndSaveStudents(lCourses[i], c.GetCourseName(lCourses[i]), lExamGroups, e, dgv, m, sm);
            }
        }

        private void ProcessManagudeAll(List<int> lCourses, frmCourses c, List<long> lExamGroups, long e, TabControl h, bool m)
        {
            // The maximum is taken from lCourses, but the loop body reads SelectedCourse by the
            // same index. It must have at least lCourses.Count entries.
            List<object> objs = new List<object>() { "Manage_Start", lCourses.Count + 1, "تنظیمات درسی" };
            jvhBJ5ddmb.ReportProgress(0, objs);
            for (int i = 0; i < lCourses.Count; i++)
            {
                objs = new List<object>() { "Progress", i + 1, "انتقال نمرات " + c.GetCourseName(lCourses[i]) };
                jvhBJ5ddmb.ReportProgress(0, objs);
                // Each call uses the grid on the matching tab of h and the SelectedExamGroups
                // field rather than the parameter.
                S2_100Send(SelectedCourse[i], SelectedExamGroups, e, (DataGridView)h.TabPages[i].Controls[0], m);
            }
        }

        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Once cancellation has been requested, later reports are dropped so the dialog stops
            // changing.
            if (jvhBJ5ddmb.CancellationPending)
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

        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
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
                    WinDabestan();
                    break;
                case "Dabestan":
                    Dabestan();
                    break;
                case "Azo2Dabestan":
                    Azo2Dabestan();
                    break;
                case "G_H_O":
                    G_H_O();
                    break;
                case "AmoozyarAzo2":
                    AmoozyarAzo2();
                    break;
                case "Azo2":
                    Azo2();
                    break;
                default:
                    break;
            }
        }

        #region AmoozyarAzo2

        /// <summary>
        /// گزارش نتیجه نمایش
        /// </summary>
        private void AmoozyarAzo2()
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
            Cursor = JPBualVkXr;
            frmProgressBar.Close();
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            // Saves the current cursor, then shows the wait cursor while the lists reload. The
            // last line of the method restores it.
            JPBualVkXr = Cursor;
            Cursor = Cursors.WaitCursor;
            //بازسازی اطلاعات فرمها
            ReloadData();
            // Primary grades rebind W4bu0Tnmxd; every other grade rebinds rb1uTxPlAQ.
            if (Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.دوره_ابتدایی)
                frmExamGroupSelectionDabestan.MustRebind = true;
            else
                frmExamGroupSelection.MustRebind = true;
            Cursor = JPBualVkXr;
        }

        #endregion

        #region Azo2

        /// <summary>
        /// گزارش نتیجه انتقال
        /// </summary>
        private void Azo2()
        {
            string s = "اطلاعات انتقال یافته:\r\n";
            // Same report as AmoozyarAzo2, read from the TransferManagerGuide counters.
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
            Cursor = JPBualVkXr;
            // Here the message box is shown before the progress dialog is closed.
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            frmProgressBar.Close();
            JPBualVkXr = Cursor;
            Cursor = Cursors.WaitCursor;
            // Reloads with ReloadAzo2Data and always rebinds rb1uTxPlAQ, whatever the grade.
            ReloadAzo2Data();
            frmExamGroupSelection.MustRebind = true;
            Cursor = JPBualVkXr;
        }

        #endregion

        #region G_H_O

        /// <summary>
        /// گزارش نتیجه انتقال
        /// </summary>
        private void G_H_O()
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
            Cursor = JPBualVkXr;
            frmProgressBar.Close();
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            JPBualVkXr = Cursor;
            Cursor = Cursors.WaitCursor;
            //بازسازی اطلاعات فرمها
            ReloadData();
            if (Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.دوره_ابتدایی)
                frmExamGroupSelectionDabestan.MustRebind = true;
            else
                frmExamGroupSelection.MustRebind = true;
            Cursor = JPBualVkXr;
        }

        #endregion

        #region Azo2Dabestan

        /// <summary>
        /// گزارش نتیجه انتقال
        /// </summary>
        private void Azo2Dabestan()
        {
            // Report read from the Both counters, followed by an Azo2 reload.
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
            ReloadAzo2Data();
            // The آمادگی grade rebinds UlZuFBggWA; every other grade rebinds rb1uTxPlAQ.
            if (Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.آمادگی)
                frmWinExamGroupSelection.MustRebind = true;
            else
                frmExamGroupSelection.MustRebind = true;
            Cursor = JPBualVkXr;
        }

        #endregion

        #region Dabestan

        /// <summary>
        /// گزارش نتیجه نمایش
        /// </summary>
        private void Dabestan()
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
            Cursor = JPBualVkXr;
            frmProgressBar.Close();
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            JPBualVkXr = Cursor;
            Cursor = Cursors.WaitCursor;
            //بازسازی اطلاعات فرمها
            ReloadDabestanData();
            // Both Dabestan paths rebind the same control, WZIuieaGrj.
            frmWinExamGroupSelectionDabestan.MustRebind = true;
            Cursor = JPBualVkXr;
        }

        #endregion

        #region WinDabestan

        /// <summary>
        /// گزارش نتیجه انتقال
        /// </summary>
        private void WinDabestan()
        {
            string s = "اطلاعات انتقال یافته:\r\n";
            // Same counters as Dabestan; only the reload method differs.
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
            Cursor = JPBualVkXr;
            frmProgressBar.Close();
            MessageBox.Show(s, "گزارش نتیجه انتقال", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            JPBualVkXr = Cursor;
            Cursor = Cursors.WaitCursor;
            //بازسازی اطلاعات فرمها
            ReloadWinDabestanData();
            frmWinExamGroupSelectionDabestan.MustRebind = true;
            Cursor = JPBualVkXr;
        }

        #endregion

        #region Reload

        // After a report, the tabs of the send that ran are built again from the same choices,
        // so their target grids show what the target now holds.

        /// <summary>The score tabs of .4 (the "D3" and "D1" sends).</summary>
        private void ReloadData()
        {
            frm5840DanaCheckedChanged();
        }

        /// <summary>The score tabs of .5 (its send's two modes).</summary>
        private void ReloadAzo2Data()
        {
            ImportToExcel();
        }

        /// <summary>The descriptive score tabs of .7 ("DescSch", "EnterGroup").</summary>
        private void ReloadDabestanData()
        {
            ShowCountTabs();
        }

        /// <summary>The numeric score tabs ("Desc").</summary>
        private void ReloadWinDabestanData()
        {
            PrepareCourseTables();
        }

        #endregion

        private void cbLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first entry is handled separately. The class list is filled through the
            // two-argument overload, and the student list stays disabled until a class is chosen.
            if (t3iWmusU7F.SelectedIndex == 0)
            {
                SetComboBox(lw, true);
                SxVIXCU0Ot.Enabled = false;
                return;
            }
            FillcbClasses(Convert.ToInt32(t3iWmusU7F.SelectedValue));
        }

        private void cbClasses_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolTip.SetToolTip(lw, lw.Text);

            // Students are loaded from the manager that matches the current grade.
            switch (Global.WhichGrade)
            {
                case Global.DanaAppGrades.دوره_ابتدایی:
                    SxVIXCU0Ot.DataSource = DanaHManager.GetTeachers(Convert.ToInt32(t3iWmusU7F.SelectedValue), Convert.ToInt32(lw.SelectedValue));
                    break;
                case Global.DanaAppGrades.دوره_متوسطه:
                    SxVIXCU0Ot.DataSource = DanaGManager.GetTeachersFor_Semester_Dore(Convert.ToInt32(t3iWmusU7F.SelectedValue), Convert.ToInt32(lw.SelectedValue));
                    break;
                // Pre-university falls through to the default branch, as in FillcbClasses.
                case Global.DanaAppGrades.دوره_پیش_دانشگاهی:
                default:
                    SxVIXCU0Ot.DataSource = Dana.TeachersInDana();
                    break;
            }
            SxVIXCU0Ot.Enabled = true;
        }

        /// <summary>
        /// Fills the class list for one level and disables the student list, so a stale student
        /// list cannot stay usable after the level changes.
        /// </summary>
        private void FillcbClasses(int levelId)
        {
            switch (Global.WhichGrade)
            {
                case Global.DanaAppGrades.دوره_ابتدایی:
                    lw.DataSource = DanaHManager.GetDores(levelId, true);
                    break;
                case Global.DanaAppGrades.دوره_متوسطه:
                    lw.DataSource = DanaGManager.GetDoresFor_Semester(levelId, true);
                    break;
                // Pre-university falls through to the default branch and uses Dana.DoreInDana.
                case Global.DanaAppGrades.دوره_پیش_دانشگاهی:
                default:
                    lw.DataSource = Dana.DoreInDana(levelId);
                    break;
            }
            lw.Enabled = true;
            SxVIXCU0Ot.Enabled = false;
        }

        private void cbGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Primary and secondary grades get lessons filtered by the selected grade, with false
            // passed as the second argument. All other grades get every lesson from Amoozyar2.
            t6pINOVjWK.DataSource = ((Global.WhichGrade == Global.DanaAppGrades.دوره_ابتدایی) || (Global.WhichGrade == Global.DanaAppGrades.دوره_متوسطه))
                ? AmoozyarManager.GetTblPersonal(Convert.ToInt32(BGTWGbArFK.SelectedValue), false) : Amoozyar2.PersonalsInAmooz2();
            t6pINOVjWK.Enabled = true;
        }
    }
}
