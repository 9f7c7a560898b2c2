using Behsaman;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DanaToAmoozyar2.Dal;

namespace DanaToAmoozyar2
{
    public class ExamGroupSelectionWinDabestan : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGroups = new System.Windows.Forms.Panel();
            this.cmbExam = new System.Windows.Forms.ComboBox();
            this.cmbOptional = new System.Windows.Forms.ComboBox();
            this.cmbCourse = new System.Windows.Forms.ComboBox();
            this.chkUseCourse = new System.Windows.Forms.CheckBox();
            this.chkUseExam = new System.Windows.Forms.CheckBox();
            this.chkOptional = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGroups
            // 
            this.pnlGroups.Controls.Add(this.cmbExam);
            this.pnlGroups.Controls.Add(this.cmbOptional);
            this.pnlGroups.Controls.Add(this.cmbCourse);
            this.pnlGroups.Controls.Add(this.chkUseCourse);
            this.pnlGroups.Controls.Add(this.chkUseExam);
            this.pnlGroups.Controls.Add(this.chkOptional);
            this.pnlGroups.Location = new System.Drawing.Point(5, 5);
            this.pnlGroups.Name = "pnlGroups";
            this.pnlGroups.Size = new System.Drawing.Size(349, 132);
            this.pnlGroups.TabIndex = 0;
            // 
            // cmbExam
            // 
            this.cmbExam.DisplayMember = "Title";
            this.cmbExam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExam.Enabled = false;
            this.cmbExam.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbExam.FormattingEnabled = true;
            this.cmbExam.IntegralHeight = false;
            this.cmbExam.Items.AddRange(new object[] {
            "سومین مجموعه",
            "دومین مجموعه",
            "اولین مجموعه"});
            this.cmbExam.Location = new System.Drawing.Point(8, 7);
            this.cmbExam.Name = "cmbExam";
            this.cmbExam.Size = new System.Drawing.Size(173, 21);
            this.cmbExam.TabIndex = 9;
            this.cmbExam.Tag = "2";
            this.cmbExam.ValueMember = "Serial";
            this.cmbExam.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            this.cmbExam.EnabledChanged += new System.EventHandler(this.cmbGroup_EnabledChanged);
            // 
            // cmbOptional
            // 
            this.cmbOptional.DisplayMember = "Title";
            this.cmbOptional.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOptional.Enabled = false;
            this.cmbOptional.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbOptional.FormattingEnabled = true;
            this.cmbOptional.IntegralHeight = false;
            this.cmbOptional.Items.AddRange(new object[] {
            "سومین مجموعه",
            "دومین مجموعه",
            "اولین مجموعه"});
            this.cmbOptional.Location = new System.Drawing.Point(8, 83);
            this.cmbOptional.Name = "cmbOptional";
            this.cmbOptional.Size = new System.Drawing.Size(173, 21);
            this.cmbOptional.TabIndex = 7;
            this.cmbOptional.Tag = "0";
            this.cmbOptional.ValueMember = "Serial";
            this.cmbOptional.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            this.cmbOptional.EnabledChanged += new System.EventHandler(this.cmbGroup_EnabledChanged);
            // 
            // cmbCourse
            // 
            this.cmbCourse.DisplayMember = "Title";
            this.cmbCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCourse.Enabled = false;
            this.cmbCourse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCourse.FormattingEnabled = true;
            this.cmbCourse.IntegralHeight = false;
            this.cmbCourse.Items.AddRange(new object[] {
            "سومین مجموعه",
            "دومین مجموعه",
            "اولین مجموعه"});
            this.cmbCourse.Location = new System.Drawing.Point(8, 45);
            this.cmbCourse.Name = "cmbCourse";
            this.cmbCourse.Size = new System.Drawing.Size(173, 21);
            this.cmbCourse.TabIndex = 6;
            this.cmbCourse.Tag = "1";
            this.cmbCourse.ValueMember = "Serial";
            this.cmbCourse.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            this.cmbCourse.EnabledChanged += new System.EventHandler(this.cmbGroup_EnabledChanged);
            // 
            // chkDars
            // 
            this.chkUseCourse.AutoSize = true;
            this.chkUseCourse.Location = new System.Drawing.Point(196, 48);
            this.chkUseCourse.Name = "chkDars";
            this.chkUseCourse.Size = new System.Drawing.Size(141, 17);
            this.chkUseCourse.TabIndex = 4;
            this.chkUseCourse.Text = "بر اساس [عنوان 1]";
            this.chkUseCourse.UseVisualStyleBackColor = true;
            this.chkUseCourse.CheckedChanged += new System.EventHandler(this.chkDars_CheckedChanged);
            // 
            // chkKnowledge
            // 
            this.chkUseExam.AutoSize = true;
            this.chkUseExam.Location = new System.Drawing.Point(198, 10);
            this.chkUseExam.Name = "chkKnowledge";
            this.chkUseExam.Size = new System.Drawing.Size(139, 17);
            this.chkUseExam.TabIndex = 3;
            this.chkUseExam.Text = "بر اساس [عنوان 2]";
            this.chkUseExam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUseExam.UseVisualStyleBackColor = true;
            this.chkUseExam.CheckedChanged += new System.EventHandler(this.chkKnowledge_CheckedChanged);
            // 
            // chkEnteraz
            // 
            this.chkOptional.AutoSize = true;
            this.chkOptional.Location = new System.Drawing.Point(203, 85);
            this.chkOptional.Name = "chkEnteraz";
            this.chkOptional.Size = new System.Drawing.Size(134, 17);
            this.chkOptional.TabIndex = 2;
            this.chkOptional.Text = "بر اساس [عنوان 3]";
            this.chkOptional.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkOptional.UseVisualStyleBackColor = true;
            this.chkOptional.CheckedChanged += new System.EventHandler(this.chkEnteraz_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(125, 153);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 33);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "تایید";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ExamGroupSelectionWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(358, 198);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlGroups);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ExamGroupSelectionWin";
            this.Opacity = 0.9;
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "فیلتر داوطلبان";
            this.TopMost = true;
            this.pnlGroups.ResumeLayout(false);
            this.pnlGroups.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGroups;
        private System.Windows.Forms.CheckBox chkUseCourse;
        private System.Windows.Forms.CheckBox chkUseExam;
        private System.Windows.Forms.CheckBox chkOptional;
        private System.Windows.Forms.ComboBox cmbExam;
        private System.Windows.Forms.ComboBox cmbOptional;
        private System.Windows.Forms.ComboBox cmbCourse;
        private System.Windows.Forms.Button btnOK;
        private frmDanaToAmoozyar2 parent;
        private long tghSerial;
        private List<long> selectedGroups;
        private DataTable groupTable;
        private bool mustRebind;

        #region windows_form_def

        public ExamGroupSelectionWinDabestan()
        {
            selectedGroups = new List<long>();
            groupTable = new DataTable();
            InitializeComponent();
            tghSerial = -1;
            for (int i = 0; i < 3; i++)
                selectedGroups.Add(0);
            chkUseExam.Text = "بر اساس [عنوان 2]";
            chkUseCourse.Text = "بر اساس [عنوان 1]";
            chkOptional.Text = "بر اساس [عنوان 3]";
        }

        #endregion

        #region props

        public bool MustRebind
        {
            get { return mustRebind; }
            set { mustRebind = value; }
        }

        #endregion

        #region methods

        internal void ShowMe(long tghSerial , short QuestionType , frmDanaToAmoozyar2 parent)
        {
            this.parent = parent;
            this.Show();
            if (!IsSameDaoteban(tghSerial) || mustRebind)
            {
                if (QuestionType == 3)
                    groupTable = LinqDana.AmoozyarManager.GetTblExamsGroup(tghSerial, true).ToDataTable();
                else
                    groupTable = LinqDana.AmoozyarManager.GetTblDescriptiveExamsGroup(tghSerial, true).ToDataTable();

                chkUseCourse.Checked = false;
                chkUseExam.Checked = false;
                chkOptional.Checked = false;
                this.tghSerial = tghSerial;
                
                cmbExam.DataSource = Both.AddEmptyRow(groupTable);
                cmbCourse.DataSource = Both.AddEmptyRow(groupTable);
                cmbOptional.DataSource = Both.AddEmptyRow(groupTable);
                SetCombos();
            }
            mustRebind = false;
        }

        private DataTable ConvertToTable(List<tblDescriptiveExamGroup> list)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Serial", System.Type.GetType("System.Int64")));
            dt.Columns.Add(new DataColumn("Title", System.Type.GetType("System.String")));
            foreach (tblDescriptiveExamGroup gp in list)
            {
                DataRow row = dt.NewRow();
                row["Serial"] = gp.Serial;
                row["Title"] = gp.Title; ;
                dt.Rows.Add(row);
            }

            return dt;
        }

        private void SetCombos()
        {
            cmbExam.Text = "تعیین نشده";
            cmbCourse.Text = "تعیین نشده";
            cmbOptional.Text = "تعیین نشده";

            selectedGroups[0] = Convert.ToInt64(cmbOptional.SelectedValue);
            selectedGroups[1] = Convert.ToInt64(cmbCourse.SelectedValue);
            selectedGroups[2] = Convert.ToInt64(cmbExam.SelectedValue);
        }

        internal bool IsSameDaoteban(long tghSerial)
        {
            return this.tghSerial == tghSerial;
        }

        #endregion

        #region event handlars

        private void chkDars_CheckedChanged(object sender, EventArgs e)
        {
            cmbCourse.Enabled = chkUseCourse.Checked;
        }

        private void chkKnowledge_CheckedChanged(object sender, EventArgs e)
        {
            cmbExam.Enabled = chkUseExam.Checked;
        }

        private void chkEnteraz_CheckedChanged(object sender, EventArgs e)
        {
            cmbOptional.Enabled = chkOptional.Checked;
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox changedCombo = sender as ComboBox;
            long oldValue = selectedGroups[Convert.ToInt32(changedCombo.Tag)];
            long newValue = Convert.ToInt64(changedCombo.SelectedValue);
            selectedGroups[Convert.ToInt32(changedCombo.Tag)] = newValue;
            if (changedCombo.Tag != cmbExam.Tag && oldValue != newValue)
                ResetCombo(cmbExam, oldValue, Convert.ToInt64(changedCombo.SelectedValue));
            if (changedCombo.Tag != cmbCourse.Tag && oldValue != newValue)
                ResetCombo(cmbCourse, oldValue, Convert.ToInt64(changedCombo.SelectedValue));
            if (changedCombo.Tag != cmbOptional.Tag && oldValue != newValue)
                ResetCombo(cmbOptional, oldValue, Convert.ToInt64(changedCombo.SelectedValue));
        }

        private void ResetCombo(ComboBox cmb, long oldValue, long newValue)
        {
            DataTable table = cmb.DataSource as DataTable;
            if (newValue != 0)
            {
                int index = 0;
                for (int i = 0; i < table.Rows.Count; i++)
                    if (newValue == (long) table.Rows[i]["Serial"])
                    {
                        index = i;
                        break;
                    }
                table.Rows.RemoveAt(index);
            }

            if (oldValue != 0)
            {
                int index = 0;
                int i = 0;
                for (i = 0; i < groupTable.Rows.Count; i++)
                    if (oldValue == (long) groupTable.Rows[i]["Serial"])
                    {
                        index = i;
                        break;
                    }

                DataRow newRow = table.NewRow();
                newRow[0] = groupTable.Rows[index][0];
                newRow[1] = groupTable.Rows[index][1];
                newRow[2] = groupTable.Rows[index][2];
                table.Rows.Add(newRow);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<long> list = new List<long>();
            foreach (long l in selectedGroups)
                list.Add(l);

            if (!chkOptional.Checked)
                list[0] = -1L;
            if (!chkUseCourse.Checked)
                list[1] = -1L;
            if (!chkUseExam.Checked)
                list[2] = -1L;

            this.Hide();
            parent.SelectedExamGroups = list;
            parent.Enabled = true;
            parent.Focus();
        }

        private void cmbGroup_EnabledChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (!cmb.Enabled && cmb.Items.Count > 0)
                cmb.SelectedIndex = 0;
        }

        #endregion

        internal string GetGroupTitle(int i)
        {
            switch (i)
            {
                case 0:
                    return cmbOptional.SelectedIndex != 0 ? cmbOptional.Text : "";
                case 1:
                    return cmbCourse.SelectedIndex != 0 ? cmbCourse.Text : "";
                case 2:
                    return cmbExam.SelectedIndex != 0 ? cmbExam.Text : "";
            }
            return "";
        }
    }
}
