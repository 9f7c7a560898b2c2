using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DanaToAmoozyar2;
using Behsaman;

namespace DanaToAmoozyar2
{
    public class WinExamGroupSelection : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            pnlGroups = new Panel();
            cmbGroup2 = new ComboBox();
            cmbGroup3 = new ComboBox();
            cmbGroup5 = new ComboBox();
            cmbGroup4 = new ComboBox();
            cmbGroup1 = new ComboBox();
            chkGroup4 = new CheckBox();
            chkGroup2 = new CheckBox();
            chkGroup5 = new CheckBox();
            chkGroup3 = new CheckBox();
            chkGroup1 = new CheckBox();
            btnOk = new Button();
            pnlGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGroups
            // 
            pnlGroups.Controls.Add(cmbGroup2);
            pnlGroups.Controls.Add(cmbGroup3);
            pnlGroups.Controls.Add(cmbGroup5);
            pnlGroups.Controls.Add(cmbGroup4);
            pnlGroups.Controls.Add(cmbGroup1);
            pnlGroups.Controls.Add(chkGroup4);
            pnlGroups.Controls.Add(chkGroup2);
            pnlGroups.Controls.Add(chkGroup5);
            pnlGroups.Controls.Add(chkGroup3);
            pnlGroups.Controls.Add(chkGroup1);
            pnlGroups.Location = new Point(5, 5);
            pnlGroups.Name = ("osKr7THbJK");
            pnlGroups.Size = new Size(349, 184);
            pnlGroups.TabIndex = 0;
            // 
            // cmbGroup2
            // 
            cmbGroup2.DisplayMember = ("Title");
            cmbGroup2.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGroup2.Enabled = false;
            cmbGroup2.Font = new Font("B Yekan", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cmbGroup2.FormattingEnabled = true;
            cmbGroup2.IntegralHeight = false;
            cmbGroup2.Items.AddRange(new object[] {
            ("ELqayRBsc7"),
            ("MfVPFZaeB5"),
            ("ZzbHbsox1W")});
            cmbGroup2.Location = new Point(5, 42);
            cmbGroup2.Name = ("BL3CnrrzaD");
            cmbGroup2.Size = new Size(173, 21);
            cmbGroup2.TabIndex = 9;
            cmbGroup2.Tag = ("Vz4QZ0ThQr");
            cmbGroup2.ValueMember = ("Serial");
            cmbGroup2.SelectedIndexChanged += new EventHandler(cmbGroup_SelectedIndexChanged);
            cmbGroup2.EnabledChanged += new EventHandler(cmbGroup_EnabledChanged);
            // 
            // cmbGroup3
            // 
            cmbGroup3.DisplayMember = ("Title");
            cmbGroup3.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGroup3.Enabled = false;
            cmbGroup3.Font = new Font("B Yekan", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cmbGroup3.FormattingEnabled = true;
            cmbGroup3.IntegralHeight = false;
            cmbGroup3.Items.AddRange(new object[] {
            ("wnBZuAKGrU"),
            ("s2Y2qAFGpD"),
            ("cRFC3q0YwO")});
            cmbGroup3.Location = new Point(5, 81);
            cmbGroup3.Name = ("f0r7RA8BmT");
            cmbGroup3.Size = new Size(173, 21);
            cmbGroup3.TabIndex = 8;
            cmbGroup3.Tag = ("U7vjsf48l2");
            cmbGroup3.ValueMember = ("Serial");
            cmbGroup3.SelectedIndexChanged += new EventHandler(cmbGroup_SelectedIndexChanged);
            cmbGroup3.EnabledChanged += new EventHandler(cmbGroup_EnabledChanged);
            // 
            // cmbGroup5
            // 
            cmbGroup5.DisplayMember = ("Title");
            cmbGroup5.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGroup5.Enabled = false;
            cmbGroup5.Font = new Font("B Yekan", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cmbGroup5.FormattingEnabled = true;
            cmbGroup5.IntegralHeight = false;
            cmbGroup5.Items.AddRange(new object[] {
            ("C0WOedWl8S"),
            ("g5BYvWQYkQ"),
            ("cK6OfYCSB0")});
            cmbGroup5.Location = new Point(5, 159);
            cmbGroup5.Name = ("NeEjkzZZ5k");
            cmbGroup5.Size = new Size(173, 21);
            cmbGroup5.TabIndex = 7;
            cmbGroup5.Tag = ("WdxBST2lTC");
            cmbGroup5.ValueMember = ("Serial");
            cmbGroup5.SelectedIndexChanged += new EventHandler(cmbGroup_SelectedIndexChanged);
            cmbGroup5.EnabledChanged += new EventHandler(cmbGroup_EnabledChanged);
            // 
            // cmbGroup4
            // 
            cmbGroup4.DisplayMember = ("Title");
            cmbGroup4.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGroup4.Enabled = false;
            cmbGroup4.Font = new Font("B Yekan", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cmbGroup4.FormattingEnabled = true;
            cmbGroup4.IntegralHeight = false;
            cmbGroup4.Items.AddRange(new object[] {
            ("ThA4o1XyIE"),
            ("Q2b5YWP5Fm"),
            ("wtXddJrzWD")});
            cmbGroup4.Location = new Point(5, 120);
            cmbGroup4.Name = ("S70zI1FccJ");
            cmbGroup4.Size = new Size(173, 21);
            cmbGroup4.TabIndex = 6;
            cmbGroup4.Tag = ("quKhDG4XT1");
            cmbGroup4.ValueMember = ("Serial");
            cmbGroup4.SelectedIndexChanged += new EventHandler(cmbGroup_SelectedIndexChanged);
            cmbGroup4.EnabledChanged += new EventHandler(cmbGroup_EnabledChanged);
            // 
            // cmbGroup1
            // 
            cmbGroup1.DisplayMember = ("Title");
            cmbGroup1.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGroup1.Enabled = false;
            cmbGroup1.Font = new Font("B Yekan", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cmbGroup1.FormattingEnabled = true;
            cmbGroup1.IntegralHeight = false;
            cmbGroup1.Items.AddRange(new object[] {
            ("HbKLfNPIaP"),
            ("BkekYAiUI2"),
            ("ukUBEoa6iZ")});
            cmbGroup1.Location = new Point(5, 3);
            cmbGroup1.Name = ("pyOCscfxzw");
            cmbGroup1.Size = new Size(173, 21);
            cmbGroup1.TabIndex = 5;
            cmbGroup1.Tag = ("seVnIuCXpi");
            cmbGroup1.ValueMember = ("Serial");
            cmbGroup1.SelectedIndexChanged += new EventHandler(cmbGroup_SelectedIndexChanged);
            cmbGroup1.EnabledChanged += new EventHandler(cmbGroup_EnabledChanged);
            // 
            // chkGroup4
            // 
            chkGroup4.AutoSize = true;
            chkGroup4.Location = new Point(200, 122);
            chkGroup4.Name = ("SrszVhVo2D");
            chkGroup4.Size = new Size(146, 17);
            chkGroup4.TabIndex = 4;
            chkGroup4.Text = ("EhcJBlY8B6");
            chkGroup4.UseVisualStyleBackColor = true;
            chkGroup4.CheckedChanged += new EventHandler(chkGroup4_CheckedChanged);
            // 
            // chkGroup2
            // 
            chkGroup2.AutoSize = true;
            chkGroup2.Location = new Point(202, 44);
            chkGroup2.Name = ("j5vhngpeCG");
            chkGroup2.Size = new Size(144, 17);
            chkGroup2.TabIndex = 3;
            chkGroup2.Text = ("d3PwKG1FGQ");
            chkGroup2.TextAlign = ContentAlignment.MiddleRight;
            chkGroup2.UseVisualStyleBackColor = true;
            chkGroup2.CheckedChanged += new EventHandler(chkGroup2_CheckedChanged);
            // 
            // chkGroup5
            // 
            chkGroup5.AutoSize = true;
            chkGroup5.Location = new Point(211, 161);
            chkGroup5.Name = ("VHlO1kd2Vz");
            chkGroup5.Size = new Size(135, 17);
            chkGroup5.TabIndex = 2;
            chkGroup5.Text = ("kdxLdG53Hn");
            chkGroup5.TextAlign = ContentAlignment.MiddleRight;
            chkGroup5.UseVisualStyleBackColor = true;
            chkGroup5.CheckedChanged += new EventHandler(chkGroup5_CheckedChanged);
            // 
            // chkGroup3
            // 
            chkGroup3.AutoSize = true;
            chkGroup3.Location = new Point(192, 83);
            chkGroup3.Name = ("VIflIfli03");
            chkGroup3.Size = new Size(154, 17);
            chkGroup3.TabIndex = 1;
            chkGroup3.Text = ("TAW4qdY4QJ");
            chkGroup3.UseVisualStyleBackColor = true;
            chkGroup3.CheckedChanged += new EventHandler(chkGroup3_CheckedChanged);
            // 
            // chkGroup1
            // 
            chkGroup1.AutoSize = true;
            chkGroup1.Location = new Point(194, 5);
            chkGroup1.Name = ("WAQNqNDkmH");
            chkGroup1.Size = new Size(152, 17);
            chkGroup1.TabIndex = 0;
            chkGroup1.Text = ("kDyJQPptRD");
            chkGroup1.TextAlign = ContentAlignment.MiddleRight;
            chkGroup1.UseVisualStyleBackColor = true;
            chkGroup1.CheckedChanged += new EventHandler(chkGroup1_CheckedChanged);
            // 
            // btnOk
            // 
            btnOk.Location = new Point(121, 195);
            btnOk.Name = ("W8sKGlaUGP");
            btnOk.Size = new Size(100, 33);
            btnOk.TabIndex = 3;
            btnOk.Text = ("yy4Z1hcKo4");
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // WinExamGroupSelection
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLight;
            ClientSize = new Size(358, 234);
            ControlBox = false;
            this.Controls.Add(btnOk);
            this.Controls.Add(pnlGroups);
            this.Font = new Font("B Yekan", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = ("WinExamGroupSelection");
            Opacity = 0.9D;
            this.RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = ("ni07iWpLRS");
            TopMost = true;
            pnlGroups.ResumeLayout(false);
            pnlGroups.PerformLayout();
            this.ResumeLayout(false);
        }

        private Panel pnlGroups;
        private CheckBox chkGroup1;
        private CheckBox chkGroup4;
        private CheckBox chkGroup2;
        private CheckBox chkGroup5;
        private CheckBox chkGroup3;
        private ComboBox cmbGroup1;
        private ComboBox cmbGroup2;
        private ComboBox cmbGroup3;
        private ComboBox cmbGroup5;
        private ComboBox cmbGroup4;
        private System.ComponentModel.IContainer components;
        private Button btnOk;
        bool mustRebind;
        public WinExamGroupSelection()
        {
            this.InitializeComponent();
            selectedGroups = new List<long> { 0, 0, 0, 0, 0 };
        }

        frmDanaToAmoozyar2 mainForm;
        long loadedSerial;
        List<long> selectedGroups;
        DataTable allGroups;
        public bool MustRebind { get { return mustRebind; } set { mustRebind = value; } }

        internal void ShowSelection(long serial, frmDanaToAmoozyar2 owner)
        {
            mainForm = owner;
            if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.مکتب)
            {
                try
                {
                    List<DanaToAmoozyar2.DalHigh.EnumExamModelType> modelTypes = LinqDana.DanaHManager.GetExamModelTypes();
                    if (modelTypes.Count >= 3) {
                        chkGroup2.Text = modelTypes[2].Description + (" (ACT)");
                    }
                    else {
                        chkGroup2.Text = ("UJgM1aOUyH");
                    }
                    if (modelTypes.Count >= 5) {
                        chkGroup4.Text = modelTypes[4].Description + (" (SAT)");
                    }
                    else {
                        chkGroup4.Text = ("BnsqN4qwzw");
                    }
                    if (modelTypes.Count >= 5) {
                        chkGroup5.Text = modelTypes[0].Description + (" (SAT.EN)");
                    }
                    else {
                        chkGroup5.Text = ("kPHtxYMb0m");
                    }
                    if (modelTypes.Count >= 4) {
                        chkGroup3.Text = modelTypes[3].Description + (" (ITEP)");
                    }
                    else {
                        chkGroup3.Text = ("bKTMVEpg21");
                    }
                    if (modelTypes.Count >= 2) {
                        chkGroup1.Text = modelTypes[1].Description + (" (ALLS)");
                    }
                    else {
                        chkGroup1.Text = ("S0sJPxsn5x");
                    }
                }
                catch {
                    chkGroup2.Text = ("wGd1aji7Qa");
                    chkGroup4.Text = ("SKPRUTU8cI");
                    chkGroup5.Text = ("L0KCMV0yd6");
                    chkGroup3.Text = ("YAKUuG95Dq");
                    chkGroup1.Text = ("yZyEJKuaqi");
                }
                finally {
                    chkGroup1.Location = new System.Drawing.Point(346 - chkGroup1.Size.Width, chkGroup1.Location.Y);
                    chkGroup2.Location = new System.Drawing.Point(346 - chkGroup2.Size.Width, chkGroup2.Location.Y);
                    chkGroup3.Location = new System.Drawing.Point(346 - chkGroup3.Size.Width, chkGroup3.Location.Y);
                    chkGroup4.Location = new System.Drawing.Point(346 - chkGroup4.Size.Width, chkGroup4.Location.Y);
                    chkGroup5.Location = new System.Drawing.Point(346 - chkGroup5.Size.Width, chkGroup5.Location.Y);
                }
            }
            this.Show();
            if (!IsLoadedFor(serial) || mustRebind)
            {
                allGroups = ToDataTable(LinqDana.AmoozyarManager.GetTblExamsGroup(serial, true));
                cmbGroup1.DataSource = Both.AddEmptyRow(allGroups);
                cmbGroup3.DataSource = Both.AddEmptyRow(allGroups);
                cmbGroup2.DataSource = Both.AddEmptyRow(allGroups);
                cmbGroup4.DataSource = Both.AddEmptyRow(allGroups);
                cmbGroup5.DataSource = Both.AddEmptyRow(allGroups);
                chkGroup1.Checked = false;
                chkGroup3.Checked = false;
                chkGroup4.Checked = false;
                chkGroup2.Checked = false;
                chkGroup5.Checked = false;
                loadedSerial = serial;
                SetDefaultSelections();
            }
            mustRebind = false;
        }

        DataTable ToDataTable(List<DanaToAmoozyar2.Dal.tblExamsGroup> groups)
        {
            DataTable table = new DataTable();
            table.Columns.Add(new DataColumn("Serial", Type.GetType("System.Int64")));
            table.Columns.Add(new DataColumn("Title", Type.GetType("System.String")));
            DataRow row;
            foreach (var group in groups)
            {
                row = table.NewRow();
                row[("ywBkuyf9vb")] = group.Serial;
                row[("KvB6KZEhUv")] = group.Title;
                table.Rows.Add(row);
            }
            return table;
        }

        void SetDefaultSelections()
        {
            if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.مکتب)
            {
                try
                {
                    List<DanaToAmoozyar2.DalHigh.EnumExamModelType> modelTypes = LinqDana.DanaHManager.GetExamModelTypes();
                    cmbGroup1.Text = modelTypes.Count > 1 ? modelTypes[1].Description.Serialize().Deserialize() : ("عمومی روزانه ");
                    cmbGroup3.Text = modelTypes.Count > 3 ? modelTypes[3].Description.Serialize().Deserialize() : ("عمومی روزانه 2");
                    cmbGroup2.Text = modelTypes.Count > 2 ? modelTypes[2].Description.Serialize().Deserialize() : ("عمومی روزانه 5");
                    cmbGroup4.Text = modelTypes.Count > 4 ? modelTypes[4].Description.Serialize().Deserialize() : ("عمومی روزانه 3");
                    cmbGroup5.Text = modelTypes.Count > 4 ? modelTypes[0].Description.Serialize().Deserialize() : ("عمومی روزانه 4");
                }
                catch
                {
                    cmbGroup1.Text = ("VDvCPtw6Ta");
                    cmbGroup3.Text = ("lS92WeQD0B");
                    cmbGroup2.Text = ("NfAkUHWwWV");
                    cmbGroup4.Text = ("yYZnEutEZ3");
                    cmbGroup5.Text = ("XXOzrvSgC9");
                }
            }
            else
            {
                cmbGroup1.Text = ("UA1a7nPBbJ");
                cmbGroup3.Text = ("l9X77cCO6G");
                cmbGroup2.Text = ("YhNY2WKFwW");
                cmbGroup4.Text = ("aJz64GyJCs");
                cmbGroup5.Text = ("SvFFd3vO9S");
            }
            selectedGroups[0] = Convert.ToInt64(cmbGroup1.SelectedValue);
            selectedGroups[1] = Convert.ToInt64(cmbGroup2.SelectedValue);
            selectedGroups[2] = Convert.ToInt64(cmbGroup3.SelectedValue);
            selectedGroups[3] = Convert.ToInt64(cmbGroup4.SelectedValue);
            selectedGroups[4] = Convert.ToInt64(cmbGroup5.SelectedValue);
        }

        internal bool IsLoadedFor(long serial)
        {
            return loadedSerial == serial;
        }

        private void chkGroup1_CheckedChanged(object sender, EventArgs e)
        {
            cmbGroup1.Enabled = chkGroup1.Checked;
        }

        private void chkGroup2_CheckedChanged(object sender, EventArgs e)
        {
            cmbGroup2.Enabled = chkGroup2.Checked;
        }

        private void chkGroup3_CheckedChanged(object sender, EventArgs e)
        {
            cmbGroup3.Enabled = chkGroup3.Checked;
        }

        private void chkGroup4_CheckedChanged(object sender, EventArgs e)
        {
            cmbGroup4.Enabled = chkGroup4.Checked;
        }

        private void chkGroup5_CheckedChanged(object sender, EventArgs e)
        {
            cmbGroup5.Enabled = chkGroup5.Checked;
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            long oldValue = selectedGroups[Convert.ToInt32(combo.Tag)];
            long newValue = Convert.ToInt64(combo.SelectedValue);
            selectedGroups[Convert.ToInt32(combo.Tag)] = newValue;
            if (combo.Tag != cmbGroup1.Tag && oldValue != newValue)
            {
                UpdateComboRows(cmbGroup1, oldValue, Convert.ToInt64(combo.SelectedValue));
            }
            if (combo.Tag != cmbGroup3.Tag && oldValue != newValue)
            {
                UpdateComboRows(cmbGroup3, oldValue, Convert.ToInt64(combo.SelectedValue));
            }
            if (combo.Tag != cmbGroup2.Tag && oldValue != newValue)
            {
                UpdateComboRows(cmbGroup2, oldValue, Convert.ToInt64(combo.SelectedValue));
            }
            if (combo.Tag != cmbGroup4.Tag && oldValue != newValue)
            {
                UpdateComboRows(cmbGroup4, oldValue, Convert.ToInt64(combo.SelectedValue));
            }
            if (combo.Tag != cmbGroup5.Tag && oldValue != newValue)
            {
                UpdateComboRows(cmbGroup5, oldValue, Convert.ToInt64(combo.SelectedValue));
            }
        }

        void UpdateComboRows(ComboBox combo, long restoreSerial, long removeSerial)
        {
            DataTable table = combo.DataSource as DataTable;
            if (removeSerial != 0)
            {
                int removeIndex = 0;
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    if (removeSerial == (long)table.Rows[i][("Serial")])
                    {
                        removeIndex = i;
                        break;
                    }
                }
                table.Rows.RemoveAt(removeIndex);
            }
            if (restoreSerial != 0)
            {
                int sourceIndex = 0;
                for (int i = 0; i < allGroups.Rows.Count; i++)
                {
                    if (restoreSerial == (long)allGroups.Rows[i][("Serial")])
                    {
                        sourceIndex = i;
                        break;
                    }
                }
                DataRow newRow = table.NewRow();
                newRow[0] = allGroups.Rows[sourceIndex][0];
                newRow[1] = allGroups.Rows[sourceIndex][1];
                table.Rows.Add(newRow);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            List<long> result = new List<long>();
            foreach (long groupSerial in selectedGroups) result.Add(groupSerial);
            if (!chkGroup1.Checked) result[0] = -1;
            if (!chkGroup2.Checked) result[1] = -1;
            if (!chkGroup3.Checked) result[2] = -1;
            if (!chkGroup4.Checked) result[3] = -1;
            if (!chkGroup5.Checked) result[4] = -1;
            this.Hide();
            mainForm.SelectedExamGroups = result;
            mainForm.Enabled = true;
            mainForm.Focus();
        }

        private void cmbGroup_EnabledChanged(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (!combo.Enabled)
            {
                combo.SelectedIndex = 0;
            }
        }

        internal string GetGroupTitle(int index)
        {
            List<DanaToAmoozyar2.DalHigh.EnumExamModelType> modelTypes = new List<DanaToAmoozyar2.DalHigh.EnumExamModelType>();
            if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.مکتب)
            {
                try
                {
                    modelTypes = LinqDana.DanaHManager.GetExamModelTypes();
                }
                catch { }
            }
            switch (index)
            {
                case 0:
                    {
                        if (cmbGroup1.SelectedIndex != 0) return cmbGroup1.Text;
                        if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.مکتب)
                        {
                            if (modelTypes.Count <= 1) return ("jYgQ266VMm");
                            return modelTypes[1].Description;
                        }
                        return ("L1WWCHy2PA");
                    }
                case 1:
                    {
                        if (cmbGroup2.SelectedIndex != 0) return cmbGroup2.Text;
                        if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.مکتب)
                        {
                            if (modelTypes.Count <= 2) return ("ekPApCYX0R");
                            return modelTypes[2].Description;
                        }
                        return ("rxYNLn08rS");
                    }
                case 2:
                    {
                        if (cmbGroup3.SelectedIndex != 0) return cmbGroup3.Text;
                        if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.مکتب)
                        {
                            if (modelTypes.Count <= 3) return ("Y2QZvMq4XR");
                            return modelTypes[3].Description;
                        }
                        return ("Oay4rdhLa7");
                    }
                case 3:
                    {
                        if (cmbGroup4.SelectedIndex != 0) return cmbGroup4.Text;
                        if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.مکتب)
                        {
                            if (modelTypes.Count <= 4) return ("Ugnknc4vzm");
                            return modelTypes[4].Description;
                        }
                        return ("x1W5gkHtqH");
                    }
                case 4:
                    {
                        if (cmbGroup5.SelectedIndex != 0) return cmbGroup5.Text;
                        if (PajooheshConvert.Global.WhichGrade == PajooheshConvert.Global.DanaAppGrades.مکتب)
                        {
                            if (modelTypes.Count <= 0) return ("UNxSkN6pLv");
                            return modelTypes[0].Description;
                        }
                        return ("cfYlt6Kzzn");
                    }
            }
            return ("");
        }
    }
}
