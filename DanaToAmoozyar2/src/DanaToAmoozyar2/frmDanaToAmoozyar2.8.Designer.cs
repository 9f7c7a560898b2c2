namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The numeric scores' target side (.8): the Amoozyar year, grade and level, the exam-group
        /// picker, the source and target tabs per course and the transfer; and the shared worker's
        /// DoWork.
        /// </summary>
        partial void InitializePart8()
        {
            this.cbPGNConfirmGhTalarYear = this.hiyc8Eagqt = new ListComboBox();
            this.RTjcVO4eBJ = new ListComboBox();
            this.iwQcBc84vb = new ListComboBox();
            this.XRBcxrtgXu = new System.Windows.Forms.Button();
            this.GlAWznpfrD = new System.Windows.Forms.Button();
            this.IJYcRCay7t = new System.Windows.Forms.CheckBox();
            this.t1Zc5QAB1r = new System.Windows.Forms.TabControl();
            this.SDxcn9TRM1 = new System.Windows.Forms.TabControl();
            this.SLYcCGE7wh = new System.Windows.Forms.Button();
            this.numericScoresMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.transferStudentInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelSelectedStudentsTransferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.numericScoresMenu.SuspendLayout();
            this.tabGG.Controls.Add(this.hiyc8Eagqt);
            this.tabGG.Controls.Add(this.RTjcVO4eBJ);
            this.tabGG.Controls.Add(this.iwQcBc84vb);
            this.tabGG.Controls.Add(this.XRBcxrtgXu);
            this.tabGG.Controls.Add(this.GlAWznpfrD);
            this.tabGG.Controls.Add(this.IJYcRCay7t);
            this.tabGG.Controls.Add(this.t1Zc5QAB1r);
            this.tabGG.Controls.Add(this.SDxcn9TRM1);
            this.tabGG.Controls.Add(this.SLYcCGE7wh);
            this.hiyc8Eagqt.Location = new System.Drawing.Point(10, 40);
            this.hiyc8Eagqt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hiyc8Eagqt.Name = "hiyc8Eagqt";
            this.hiyc8Eagqt.Size = new System.Drawing.Size(150, 21);
            this.hiyc8Eagqt.SelectedIndexChanged += new System.EventHandler(this.cmbbEducationGrade_SelectedIndexChanged);
            this.RTjcVO4eBJ.Location = new System.Drawing.Point(170, 40);
            this.RTjcVO4eBJ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RTjcVO4eBJ.Enabled = false;
            this.RTjcVO4eBJ.Name = "RTjcVO4eBJ";
            this.RTjcVO4eBJ.Size = new System.Drawing.Size(150, 21);
            this.RTjcVO4eBJ.SelectedIndexChanged += new System.EventHandler(this.CmbbEduField_SelectedIndexChanged);
            this.iwQcBc84vb.Location = new System.Drawing.Point(330, 40);
            this.iwQcBc84vb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.iwQcBc84vb.Enabled = false;
            this.iwQcBc84vb.Name = "iwQcBc84vb";
            this.iwQcBc84vb.Size = new System.Drawing.Size(150, 21);
            this.iwQcBc84vb.SelectedIndexChanged += new System.EventHandler(this.CmbbSal_SelectedIndexChanged);
            this.XRBcxrtgXu.Enabled = false;
            this.XRBcxrtgXu.Location = new System.Drawing.Point(490, 39);
            this.XRBcxrtgXu.Name = "XRBcxrtgXu";
            this.XRBcxrtgXu.Size = new System.Drawing.Size(90, 23);
            this.XRBcxrtgXu.Text = "آماده سازی";
            this.XRBcxrtgXu.Click += new System.EventHandler(this.BtnPrepare_Click);
            this.GlAWznpfrD.Enabled = false;
            this.GlAWznpfrD.Location = new System.Drawing.Point(590, 39);
            this.GlAWznpfrD.Name = "GlAWznpfrD";
            this.GlAWznpfrD.Size = new System.Drawing.Size(90, 23);
            this.GlAWznpfrD.Text = "گروه های امتحانی";
            this.GlAWznpfrD.Click += new System.EventHandler(this.BtnExamGroupSelection_Click);
            this.IJYcRCay7t.Location = new System.Drawing.Point(10, 70);
            this.IJYcRCay7t.Name = "IJYcRCay7t";
            this.IJYcRCay7t.Size = new System.Drawing.Size(150, 17);
            this.IJYcRCay7t.Text = "انتخاب همه";
            this.IJYcRCay7t.CheckedChanged += new System.EventHandler(this.checkBoxShowAllLines_CheckedChanged);
            this.t1Zc5QAB1r.ContextMenuStrip = this.numericScoresMenu;
            this.t1Zc5QAB1r.Location = new System.Drawing.Point(10, 95);
            this.t1Zc5QAB1r.Name = "t1Zc5QAB1r";
            this.t1Zc5QAB1r.Size = new System.Drawing.Size(475, 365);
            this.SDxcn9TRM1.Location = new System.Drawing.Point(495, 95);
            this.SDxcn9TRM1.Name = "SDxcn9TRM1";
            this.SDxcn9TRM1.Size = new System.Drawing.Size(475, 365);
            this.SLYcCGE7wh.Enabled = false;
            this.SLYcCGE7wh.Location = new System.Drawing.Point(10, 465);
            this.SLYcCGE7wh.Name = "SLYcCGE7wh";
            this.SLYcCGE7wh.Size = new System.Drawing.Size(90, 23);
            this.SLYcCGE7wh.Text = "انتقال";
            this.SLYcCGE7wh.Click += new System.EventHandler(this.BtnTransfer_Click);
            this.numericScoresMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.transferStudentInfoToolStripMenuItem, this.cancelSelectedStudentsTransferToolStripMenuItem });
            this.numericScoresMenu.Name = "numericScoresMenu";
            this.transferStudentInfoToolStripMenuItem.Name = "transferStudentInfoToolStripMenuItem";
            this.transferStudentInfoToolStripMenuItem.Text = "انتخاب همه";
            this.transferStudentInfoToolStripMenuItem.Click += new System.EventHandler(this.TransferStudentInfoToolStripMenuItem_Click);
            this.cancelSelectedStudentsTransferToolStripMenuItem.Name = "cancelSelectedStudentsTransferToolStripMenuItem";
            this.cancelSelectedStudentsTransferToolStripMenuItem.Text = "لغو انتخاب همه";
            this.cancelSelectedStudentsTransferToolStripMenuItem.Click += new System.EventHandler(this.CancelSelectedStudentsTransferToolStripMenuItem_Click);
            this.jvhBJ5ddmb.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.numericScoresMenu.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox hiyc8Eagqt;
        private System.Windows.Forms.ComboBox RTjcVO4eBJ;
        private System.Windows.Forms.ComboBox iwQcBc84vb;
        private System.Windows.Forms.Button XRBcxrtgXu;
        private System.Windows.Forms.Button GlAWznpfrD;
        private System.Windows.Forms.CheckBox IJYcRCay7t;
        private System.Windows.Forms.TabControl t1Zc5QAB1r;
        private System.Windows.Forms.TabControl SDxcn9TRM1;
        private System.Windows.Forms.Button SLYcCGE7wh;
        private System.Windows.Forms.ContextMenuStrip numericScoresMenu;
        private System.Windows.Forms.ToolStripMenuItem transferStudentInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelSelectedStudentsTransferToolStripMenuItem;
    }
}
