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
        void NSkV0mPLhM(long parentId)
        {
            WTojxauAWX.DataSource = LinqDana.AmoozyarManager.GetTblGradesReg(parentId, true);
            WTojxauAWX.Enabled = true;


            SetComboBox(ju, true);
            SetComboBox(Zu2js6KZMM, true);

            rg0jevFSn5.Enabled = false;
        }

        void QsmVF45UvK(object sender, EventArgs e)
        {
            // Index 0 is treated as the empty entry at the top of the list. Choosing it clears the
            // levels below and disables the grid instead of querying with that entry's value.
            if (WTojxauAWX.SelectedIndex == 0)
            {
                SetComboBox(ju, true);
                SetComboBox(Zu2js6KZMM, true);

                rg0jevFSn5.Enabled = false;
                return;
            }
            nv(Convert.ToInt64(ZMSj0i3ZXe.SelectedValue),
                Convert.ToInt64(WTojxauAWX.SelectedValue));
        }


        void nv(long parentId, long groupId)
        {
            ju.DataSource = LinqDana.AmoozyarManager.GetTblLevelsReg(parentId, groupId, true);
            ju.Enabled = true;


            SetComboBox(Zu2js6KZMM, true);

            rg0jevFSn5.Enabled = false;
        }

        void VcmVa9xJ7D(object sender, EventArgs e)
        {
            if (ju.SelectedIndex == 0)
            {
                SetComboBox(Zu2js6KZMM, true);

                rg0jevFSn5.Enabled = false;
                return;
            }
            xfEVk2cSci(Convert.ToInt64(ju.SelectedValue));
        }


        void xfEVk2cSci(long selectedId)
        {
            Zu2js6KZMM.DataSource = LinqDana.AmoozyarManager.GetTblClasses(selectedId, true);
            Zu2js6KZMM.Enabled = true;


            rg0jevFSn5.Enabled = false;
        }

        void dmYVrX73HM(object sender, EventArgs e)
        {
            if (Zu2js6KZMM.SelectedIndex == 0)
            {
                rg0jevFSn5.Enabled = false;
                return;
            }
            // The grid query uses the middle level's value along with the last one. The top level
            // is not passed.
            cFDVEGSiEC(Convert.ToInt64(ju.SelectedValue),
                   Convert.ToInt64(Zu2js6KZMM.SelectedValue));
        }


        void cFDVEGSiEC(long firstId, long secondId)
        {
            // AutoGenerateColumns is turned off before the source is set, so the grid keeps its
            // designer columns. The conversion code reads cells by column name and by column 0.
            rg0jevFSn5.AutoGenerateColumns = false;
            rg0jevFSn5.DataSource = LinqDana.AmoozyarManager.GetTblStudentsRegInfo(firstId, secondId);


            rg0jevFSn5.Enabled = true;

        }

        void DYJVUZdMWc(object sender, EventArgs e)
        {
            // The numeric codes passed to CmBAiLhoG differ in each handler, so each conversion is
            // gated on its own code.
            if (!elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.CmBAiLhoG(284)) return;

            // The previous cursor is saved and put back once the scan is done, because the prompt
            // that may follow should not show a wait cursor.
            Cursor cTmp = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // The selection is scanned before anything is written. The result decides whether the
            // user is asked about forceCheck.
            short result = GetTargetMembershipState(dkcja9Nd0c, Convert.ToInt64(ju.SelectedValue));
            this.Cursor = cTmp;

            bool forceCheck = true;
            // -1 means nothing to do, so the method returns without converting. 0 and 2 ask the
            // user, and No turns forceCheck off. 1 keeps forceCheck true without asking.
            switch (result)
            {
                case -1:
                    MessageBox.Show("تمام موارد تحویل شده اند", "اطلاعیه", MessageBoxButtons.OK,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    return;
                case 0:
                case 2:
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


            cTmp = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            if (!TransferStudents(dkcja9Nd0c,
                    Convert.ToInt64(ju.SelectedValue), Convert.ToInt64(Zu2js6KZMM.SelectedValue), true, forceCheck))
                MessageBox.Show("مشکلی در ثبت اطلاعات رخ داده" + Environment.NewLine + "این مشکل احتمالا به دلیل نبود یا تغییر نام درس است", "خطا در تبدیل",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);

            // Reloads the grid after the transfer, whether it succeeded or not, so the rows show
            // the state they are in now.
            cFDVEGSiEC(Convert.ToInt64(ju.SelectedValue), Convert.ToInt64(Zu2js6KZMM.SelectedValue));

            rg0jevFSn5.Enabled = true;

            this.Cursor = cTmp;
        }

        #endregion


        #region دروس و گزارشات

        void BLdV4gEIT8(int yearCode)
        {
            OH8j84rneM.DataSource = LinqDana.DanaPManager.GetDoreInYear(yearCode, true);
            OH8j84rneM.Enabled = true;

            SetComboBox(jq, true);

            GvTjgQfBNT.Enabled = false;
        }

        void C11VS7To4d(object sender, EventArgs e)
        {
            if (glTjCiBigc.SelectedIndex == 0)
            {
                SetComboBox(OH8j84rneM, true);

                SetComboBox(jq, true);

                SetComboBox(F31WZUC73w, true);

                GvTjgQfBNT.Enabled = false;
                return;
            }
            BLdV4gEIT8(Convert.ToInt32(glTjCiBigc.SelectedValue));
        }




        void fufVN26PrH()
        {
            jq.DataSource = Both.AddEmptyRow(Dana.dtGrades);
            jq.Enabled = true;

            GvTjgQfBNT.Enabled = false;
        }

        void nw(object sender, EventArgs e)
        {
            if (OH8j84rneM.SelectedIndex == 0)
            {
                SetComboBox(jq, true);

                SetComboBox(F31WZUC73w, true);

                GvTjgQfBNT.Enabled = false;
                return;
            }
            fufVN26PrH();
        }




        /// <summary>
        /// The kind list is filled here, and its current value is read straight afterwards for the
        /// grid query, so the order of these steps matters.
        /// </summary>
        void NFPVYcf7YK(object sender, EventArgs e)
        {
            if (jq.SelectedIndex == 0)
            {
                GvTjgQfBNT.Enabled = false;
                return;
            }

            F31WZUC73w.DataSource = LinqDana.DanaPManager.GetALLScoringModels();
            F31WZUC73w.Enabled = true;

            GvTjgQfBNT.Enabled = true;

            // Convert.ToInt16 throws if the kind list's value does not fit in a short.
            YhBVfBQaPG(Convert.ToInt32(glTjCiBigc.SelectedValue),
                       Convert.ToInt32(OH8j84rneM.SelectedValue),
                       Convert.ToInt32(jq.SelectedValue),
                       Convert.ToInt16(F31WZUC73w.SelectedValue));
        }

        void nx(object sender, EventArgs e)
        {
            if (jq.SelectedIndex == 0)
            {
                GvTjgQfBNT.Enabled = false;
                return;
            }
            GvTjgQfBNT.Enabled = true;

            YhBVfBQaPG(Convert.ToInt32(glTjCiBigc.SelectedValue),
                       Convert.ToInt32(OH8j84rneM.SelectedValue),
                       Convert.ToInt32(jq.SelectedValue),
                       Convert.ToInt16(F31WZUC73w.SelectedValue));
        }

        void YhBVfBQaPG(int yearCode, int secondCode, int gradeCode, short kind)
        {
            GvTjgQfBNT.DataSource = LinqDana.DanaPManager.po(yearCode, secondCode, gradeCode, kind);



            // Every reload of the grid is followed by dataGridCheckBoxes with true. The two buttons below
            // call it with true and false.
            dataGridCheckBoxes(GvTjgQfBNT, true);
        }

        void WvHVyUw3R6(object sender, EventArgs e)
        {
            dataGridCheckBoxes(GvTjgQfBNT, true);
        }

        void JySV7FGjXb(object sender, EventArgs e)
        {
            dataGridCheckBoxes(GvTjgQfBNT, false);

        }

        /// <summary>
        /// The transfer button is enabled only while both the source grid and the target list are
        /// enabled.
        /// </summary>
        void nS4Vw71tMy(object sender, EventArgs e)
        {
            if (GvTjgQfBNT.Enabled && t10B2apiPM.Enabled)
            {
                jo.Enabled = true;
            }
            else
            {
                jo.Enabled = false;
            }

        }


        #endregion




        #region تبدیل جلسات

        void ny(object sender, EventArgs e)
        {
            if (jp.SelectedIndex == 0)
            {
                SetComboBox(Jf8B3wRC0P, true);
                SetComboBox(QSJjArIuQs, true);

                return;
            }
            Gh2V69afJQ(Convert.ToInt64(jp.SelectedValue));
        }


        void Gh2V69afJQ(long parentId)
        {
            Jf8B3wRC0P.DataSource = LinqDana.AmoozyarManager.GetTblGradesReg(parentId, true);
            Jf8B3wRC0P.Enabled = true;


            SetComboBox(QSJjArIuQs, true);

            t10B2apiPM.Enabled = false;
        }

        void n4RVvKb169(object sender, EventArgs e)
        {
            if (Jf8B3wRC0P.SelectedIndex == 0)
            {
                SetComboBox(QSJjArIuQs, true);

                t10B2apiPM.Enabled = false;
                return;
            }
            oSZVLgaIHI(Convert.ToInt64(jp.SelectedValue), Convert.ToInt64(Jf8B3wRC0P.SelectedValue));
        }



        void oSZVLgaIHI(long parentId, long groupId)
        {
            QSJjArIuQs.DataSource = LinqDana.AmoozyarManager.GetTblLevelsReg(parentId, groupId, true);
            QSJjArIuQs.Enabled = true;
        }

        /// <summary>
        /// The target list is filled or disabled based only on the id sign, with no index-0 test.
        /// Zero or a negative id disables the target list.
        /// </summary>
        void SZOVGpyWni(object sender, EventArgs e)
        {
            Q9XV2O4ywx(Convert.ToInt64(QSJjArIuQs.SelectedValue));
        }

        void Q9XV2O4ywx(long selectedId)
        {
            if (selectedId > 0)
            {
                t10B2apiPM.Enabled = true;
                // Passes 0 and false, the same values the session conversion passes to eolVbarNSh,
                // which also uses 0.
                t10B2apiPM.DataSource = LinqDana.AmoozyarManager.GetTblCoursesReg2(selectedId, 0, false);
            }
            else
                t10B2apiPM.Enabled = false;
        }

        void G1UVmt4362(object sender, EventArgs e)
        {
            if (elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.CmBAiLhoG(288))
            {
                Cursor cTmp = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                short result = rwUVPC2RXL(GvTjgQfBNT, Convert.ToInt64(QSJjArIuQs.SelectedValue));
                this.Cursor = cTmp;

                bool forceCheck = true;

                // Same decision as the exam conversion: -1 returns, 0 and 2 ask, and 1 keeps
                // forceCheck true.
                switch (result)
                {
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



                cTmp = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                // The last argument is true for every F31WZUC73w value except 3.
                bool Checked = eolVbarNSh(GvTjgQfBNT, Convert.ToInt64(QSJjArIuQs.SelectedValue), 0, forceCheck,
                                                         Convert.ToInt32(glTjCiBigc.SelectedValue),
                                                         Convert.ToInt32(OH8j84rneM.SelectedValue),
                                                         (Convert.ToInt16(F31WZUC73w.SelectedValue) != 3));
                if (!Checked)
                    MessageBox.Show("مشکلی در ثبت اطلاعات رخ داده" + Environment.NewLine + "این مشکل احتمالا به دلیل نبود یا تغییر نام درس است", "خطا در تبدیل",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);


                // Reloads the target list so it shows what the conversion just wrote.
                Q9XV2O4ywx(Convert.ToInt64(QSJjArIuQs.SelectedValue));
                t10B2apiPM.Enabled = true;
                this.Cursor = cTmp;
            }

        }


        /// <summary>
        /// Converts ticked rows one at a time, in grid order, and stops at the first row RegisterCourse
        /// rejects. Rows converted before that row are not rolled back here, so a false result can
        /// follow a partial conversion.
        /// </summary>
        bool eolVbarNSh(DataGridView grid, long targetId, int offset, bool forceCheck, int yearCode,
                            int secondCode, bool flag)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                    if (!LinqDana.TransferManagerDabestan.RegisterCourse(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61158)].Value.ToString(), targetId, forceCheck,
                                                                        yearCode, secondCode, flag))
                        return false;
            }
            return true;
        }

        /// <summary>
        /// Scans the ticked rows and sums up what CourseRegExists reports for them against targetId. -1
        /// means no row is ticked, 0 means every ticked row returned true, 1 means every ticked row
        /// returned false, and 2 means the answers were mixed. The scan returns 2 as soon as a row
        /// disagrees with the rows before it, so later rows are not queried after that. For
        /// example, ticked rows answering true, true, false give 2 on the third row. Unticked rows
        /// never change the result.
        /// </summary>
        short rwUVPC2RXL(DataGridView grid, long targetId)
        {
            short nRet = -1;

            foreach (DataGridViewRow row in grid.Rows)
            {


                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                    if (!LinqDana.TransferManagerDabestan.CourseRegExists(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61184)].Value.ToString(), targetId))
                    {
                        // A row answering false after an earlier true makes the ticked set mixed,
                        // so the scan can stop here.
                        if (nRet == 0)
                            return 2;
                        nRet = 1;
                    }
                    else
                    {
                        // A row answering true after an earlier false is the mirror case, so it
                        // also returns 2 at once.
                        if (nRet == 1)
                            return 2;
                        nRet = 0;
                    }
            }
            return nRet;
        }

        #endregion


        #region تبدیل کارنامه ها

        void PTJVMAK32S(object sender, EventArgs e)
        {
            if (RAR8IXf40T.SelectedIndex == 0)
            {
                SetComboBox(iRTjKaFZdE, true);

                return;
            }
            // The grade list is loaded only the first time. After that, a change of year resets
            // its selection to 0 instead of reloading it.
            if (iRTjKaFZdE.DataSource == null)
            {


                r6yVdu3mWX();


            }
            else
            {
                iRTjKaFZdE.SelectedValue = 0;
            }
        }

        void r6yVdu3mWX()
        {
            iRTjKaFZdE.DataSource = Both.AddEmptyRow(Dana.dtGrades);
            iRTjKaFZdE.Enabled = true;



        }

        void ugAVZ7O3ty(object sender, EventArgs e)
        {
            Z5OVK8mj6n(Convert.ToInt32(RAR8IXf40T.SelectedValue),
                    Convert.ToInt32(iRTjKaFZdE.SelectedValue));
        }

        void Z5OVK8mj6n(int yearCode, int gradeCode)
        {
            jy.Enabled = true;
            // The report-card grid is also filtered by the global SchoolCodes, not only by the
            // year and grade chosen here.
            jy.DataSource = LinqDana.DanaPManager.GetClassTeachersInGrade(yearCode, gradeCode, PajooheshConvert.Global.SchoolCodes);


            dataGridCheckBoxes(jy, true);
        }

        void qomV32tCZQ(object sender, EventArgs e)
        {
            dataGridCheckBoxes(jy, true);
        }

        void uBeVzqcJY6(object sender, EventArgs e)
        {
            dataGridCheckBoxes(jy, false);

        }

        /// <summary>
        /// Same gating as nS4Vw71tMy, applied to the report-card grid and its target list.
        /// </summary>
        void pyMqHkGZk6(object sender, EventArgs e)
        {
            if (jy.Enabled && w1gj6igt1n.Enabled)
            {
                e7ljyyCB5a.Enabled = true;
            }
            else
            {
                e7ljyyCB5a.Enabled = false;
            }

        }

        void reoqA8bEJM(object sender, EventArgs e)
        {
            if (ma7jwGnA2c.SelectedIndex == 0)
            {
                SetComboBox(jx, true);
                SetComboBox(mB4jMUV3mW, true);

                w1gj6igt1n.Enabled = false;
                return;
            }
            epTqVR6moU(Convert.ToInt64(ma7jwGnA2c.SelectedValue));
        }


        void epTqVR6moU(long parentId)
        {
            jx.DataSource = LinqDana.AmoozyarManager.GetTblGradesReg(parentId, true);
            jx.Enabled = true;


            SetComboBox(mB4jMUV3mW, true);

            w1gj6igt1n.Enabled = false;
        }

        void JNRqqFgYc9(object sender, EventArgs e)
        {
            if (jx.SelectedIndex == 0)
            {
                SetComboBox(mB4jMUV3mW, true);

                w1gj6igt1n.Enabled = false;
                return;
            }
            JltqBvHZvl(Convert.ToInt64(ma7jwGnA2c.SelectedValue), Convert.ToInt64(jx.SelectedValue));
        }


        void JltqBvHZvl(long parentId, long groupId)
        {
            mB4jMUV3mW.DataSource = LinqDana.AmoozyarManager.GetTblLevelsReg(parentId, groupId, true);
            mB4jMUV3mW.Enabled = true;

            w1gj6igt1n.Enabled = false;
        }

        void Of1qjQGdPq(object sender, EventArgs e)
        {
            fu7q8FuaXC(Convert.ToInt64(mB4jMUV3mW.SelectedValue));
        }

        /// <summary>
        /// An id of zero or less disables the target list instead of querying it.
        /// </summary>
        void fu7q8FuaXC(long selectedId)
        {
            if (selectedId > 0)
            {
                w1gj6igt1n.DataSource = LinqDana.AmoozyarManager.GetTblDecriptiveTeachers(selectedId);
                w1gj6igt1n.Enabled = true;
            }
            else
                w1gj6igt1n.Enabled = false;
        }

        void rQAqII1PNh(object sender, EventArgs e)
        {
            if (!elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.CmBAiLhoG(292)) return;

            Cursor cTmp = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            short result = h38qcPCkrG(jy, Convert.ToInt64(mB4jMUV3mW.SelectedValue));
            this.Cursor = cTmp;

            bool forceCheck = true;
            // The first prompt decides forceCheck, based on the per-target scan of the ticked
            // rows.
            switch (result)
            {
                case -1:
                    return;
                case 0:
                case 2:
                    forceCheck = DialogResult.Yes == MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61210),
                        elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61376), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    break;
            }

            // The second scan does not depend on the target. Its prompt sets cardFlag, which is
            // passed to RegisterTeacher.
            short cardsResult = cZ8qWFhqTn(jy);
            this.Cursor = cTmp;

            bool cardFlag = true;
            switch (cardsResult)
            {
                // If nothing is ticked, this returns before anything is written, even though the
                // first prompt may already have been answered.
                case -1:
                    return;
                case 0:
                case 2:
                    cardFlag = DialogResult.Yes == MessageBox.Show(elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61414),
                        elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61572), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    break;
            }


            cTmp = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            // Runs only after both prompts, so cardFlag and forceCheck are settled for the whole
            // batch.
            if (!xLUqCheRd0(jy, Convert.ToInt64(mB4jMUV3mW.SelectedValue), cardFlag, forceCheck))
                MessageBox.Show("مشکلی در ثبت اطلاعات رخ داده", "خطا در تبدیل",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);

            fu7q8FuaXC(Convert.ToInt64(mB4jMUV3mW.SelectedValue));
            w1gj6igt1n.Enabled = true;
            this.Cursor = cTmp;
        }


        /// <summary>
        /// For each ticked row, RegisterTeacher runs first and its new id is passed on to RegisterClass. Swapping
        /// the two calls would leave RegisterClass with no id to use. The loop stops at the first failure, and
        /// rows converted before it stay converted.
        /// </summary>
        bool xLUqCheRd0(DataGridView grid, long targetId, bool cardFlag, bool forceCheck)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                {
                    long newId = LinqDana.TransferManagerDabestan.RegisterTeacher(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61608)].Value.ToString(), targetId, cardFlag);
                    // Zero or a negative id counts as failure, and RegisterClass is not called for that row.
                    if (newId <= 0)
                        return false;

                    if (!LinqDana.TransferManagerDabestan.RegisterClass(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61634)].Value.ToString(),
                                                             row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61656)].Value.ToString(),
                                                             newId, targetId, forceCheck))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same four results as rwUVPC2RXL, -1, 0, 1 and 2, but each ticked row is checked
        /// with TeacherExists alone and no target id is passed.
        /// </summary>
        short cZ8qWFhqTn(DataGridView grid)
        {
            short nRet = -1;

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                    if (!LinqDana.TransferManagerDabestan.TeacherExists(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61678)].Value.ToString()))
                    {
                        if (nRet == 0)
                            return 2;
                        nRet = 1;
                    }
                    else
                    {
                        if (nRet == 1)
                            return 2;
                        nRet = 0;
                    }
            }
            return nRet;
        }

        /// <summary>
        /// Uses the same four results as rwUVPC2RXL, with ClassExists as the per-row check against
        /// targetId.
        /// </summary>
        short h38qcPCkrG(DataGridView grid, long targetId)
        {
            short nRet = -1;

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (Convert.ToBoolean((row.Cells[0] as DataGridViewCheckBoxCell).Value))
                    if (!LinqDana.TransferManagerDabestan.ClassExists(row.Cells[elmjOMQltWx0WnwBbX.ni0xwvuTjQJbCjTCOl.KRpVGi7yP(61704)].Value.ToString(), targetId))
                    {
                        if (nRet == 0)
                            return 2;
                        nRet = 1;
                    }
                    else
                    {
                        if (nRet == 1)
                            return 2;
                        nRet = 0;
                    }
            }
            return nRet;
        }

        #endregion


        #region تبدیل کارنامه تحصیلی

        void nz(object sender, EventArgs e)
        {
            KHtBioRVoJ.Enabled = false;

            // The whole form is disabled before it hands itself to ShowFor as an argument. Nothing in
            // this file enables it again.
            this.Enabled = false;
            // -1 is passed for the second and fourth arguments, while the year and the chosen item
            // come from the combos.
            frmSelectCourse.ShowFor(Convert.ToInt32(V5UBXHrgeA.SelectedValue), -1,
                Convert.ToInt32(jn.SelectedValue), -1, this, LinqDana.DanaPManager.ScoreModels.Desc1);
        }


        void vl4qg4ZwQ5()
        {
            jn.DataSource = LinqDana.DanaPManager.GetAllExam(Convert.ToInt32(V5UBXHrgeA.SelectedValue),
                  Convert.ToInt32(ht9BfFwmJW.SelectedValue),
                  LinqDana.DanaPManager.ScoreModels.Desc1);
            jn.Enabled = true;
            KHtBioRVoJ.Enabled = false;
            rXJB04dnZK.Enabled = true;
            eelByXXcup.Enabled = true;
        }


        void VgQqpKAIWQ(object sender, EventArgs e)
        {
            if (ht9BfFwmJW.SelectedIndex == 0)
            {
                SetComboBox(jn, true);
                eelByXXcup.Enabled = false;
                return;
            }
            vl4qg4ZwQ5();
        }

        void eWgqhDKXi8(object sender, EventArgs e)
        {
            // This tests for -1, meaning no selection, not for the index-0 entry tested elsewhere.
            // Index 0 therefore counts as a real choice here.
            if (jn.SelectedIndex == -1)
            {
                KHtBioRVoJ.Enabled = false;
                return;
            }
            eelByXXcup.Enabled = true;

            KHtBioRVoJ.Enabled = false;
        }


        void YknqoO4TTk(int yearCode)
        {
            ht9BfFwmJW.DataSource = LinqDana.DanaPManager.GetDoreInYear(yearCode, true);
            ht9BfFwmJW.Enabled = true;

            SetComboBox(jn, true);

            eelByXXcup.Enabled = false;

        }

        /// <summary>
        /// Clearing the year resets the second list and the item list, and disables eelByXXcup.
        /// </summary>
        void JUIquoCSuZ(object sender, EventArgs e)
        {
            if (V5UBXHrgeA.SelectedIndex == 0)
            {
                SetComboBox(ht9BfFwmJW, true);
                SetComboBox(jn, true);

                eelByXXcup.Enabled = false;

                return;
            }

            YknqoO4TTk(Convert.ToInt32(V5UBXHrgeA.SelectedValue));


        }

        #endregion
    }
}
