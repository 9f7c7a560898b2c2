namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The numeric scores' target side: the Amoozyar year, grade and level, the exam-group
        /// picker, the source and target tabs per course and the transfer; and the shared worker's
        /// DoWork.
        /// </summary>
        partial void InitializeNumericScores()
        {
            this.cbPGNConfirmGhTalarYear = new ListComboBox();
            this.cbNumericTargetGrade = new ListComboBox();
            this.cbNumericTargetLevel = new ListComboBox();
            this.btnNumericPrepare = new System.Windows.Forms.Button();
            this.btnNumericExamGroups = new System.Windows.Forms.Button();
            this.chkNumericSelectAll = new System.Windows.Forms.CheckBox();
            this.tabNumericSourceCourses = new System.Windows.Forms.TabControl();
            this.tabNumericTargetCourses = new System.Windows.Forms.TabControl();
            this.btnTransferNumericScores = new System.Windows.Forms.Button();
            this.numericScoresMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNumericCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNumericUncheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.numericScoresMenu.SuspendLayout();
            this.tabGG.Controls.Add(this.cbPGNConfirmGhTalarYear);
            this.tabGG.Controls.Add(this.cbNumericTargetGrade);
            this.tabGG.Controls.Add(this.cbNumericTargetLevel);
            this.tabGG.Controls.Add(this.btnNumericPrepare);
            this.tabGG.Controls.Add(this.btnNumericExamGroups);
            this.tabGG.Controls.Add(this.chkNumericSelectAll);
            this.tabGG.Controls.Add(this.tabNumericSourceCourses);
            this.tabGG.Controls.Add(this.tabNumericTargetCourses);
            this.tabGG.Controls.Add(this.btnTransferNumericScores);
            this.cbPGNConfirmGhTalarYear.Location = new System.Drawing.Point(10, 40);
            this.cbPGNConfirmGhTalarYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPGNConfirmGhTalarYear.Name = "cbPGNConfirmGhTalarYear";
            this.cbPGNConfirmGhTalarYear.Size = new System.Drawing.Size(150, 21);
            this.cbPGNConfirmGhTalarYear.SelectedIndexChanged += new System.EventHandler(this.NumericTargetYear_SelectedIndexChanged);
            this.cbNumericTargetGrade.Location = new System.Drawing.Point(170, 40);
            this.cbNumericTargetGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNumericTargetGrade.Enabled = false;
            this.cbNumericTargetGrade.Name = "cbNumericTargetGrade";
            this.cbNumericTargetGrade.Size = new System.Drawing.Size(150, 21);
            this.cbNumericTargetGrade.SelectedIndexChanged += new System.EventHandler(this.NumericTargetGrade_SelectedIndexChanged);
            this.cbNumericTargetLevel.Location = new System.Drawing.Point(330, 40);
            this.cbNumericTargetLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNumericTargetLevel.Enabled = false;
            this.cbNumericTargetLevel.Name = "cbNumericTargetLevel";
            this.cbNumericTargetLevel.Size = new System.Drawing.Size(150, 21);
            this.cbNumericTargetLevel.SelectedIndexChanged += new System.EventHandler(this.NumericTargetLevel_SelectedIndexChanged);
            this.btnNumericPrepare.Enabled = false;
            this.btnNumericPrepare.Location = new System.Drawing.Point(490, 39);
            this.btnNumericPrepare.Name = "btnNumericPrepare";
            this.btnNumericPrepare.Size = new System.Drawing.Size(90, 23);
            this.btnNumericPrepare.Text = "آماده سازی";
            this.btnNumericPrepare.Click += new System.EventHandler(this.BtnPrepare_Click);
            this.btnNumericExamGroups.Enabled = false;
            this.btnNumericExamGroups.Location = new System.Drawing.Point(590, 39);
            this.btnNumericExamGroups.Name = "btnNumericExamGroups";
            this.btnNumericExamGroups.Size = new System.Drawing.Size(90, 23);
            this.btnNumericExamGroups.Text = "گروه های امتحانی";
            this.btnNumericExamGroups.Click += new System.EventHandler(this.BtnExamGroupSelection_Click);
            this.chkNumericSelectAll.Location = new System.Drawing.Point(10, 70);
            this.chkNumericSelectAll.Name = "chkNumericSelectAll";
            this.chkNumericSelectAll.Size = new System.Drawing.Size(150, 17);
            this.chkNumericSelectAll.Text = "انتخاب همه";
            this.chkNumericSelectAll.CheckedChanged += new System.EventHandler(this.NumericSelectAll_CheckedChanged);
            this.tabNumericSourceCourses.ContextMenuStrip = this.numericScoresMenu;
            this.tabNumericSourceCourses.Location = new System.Drawing.Point(10, 95);
            this.tabNumericSourceCourses.Name = "tabNumericSourceCourses";
            this.tabNumericSourceCourses.Size = new System.Drawing.Size(475, 365);
            this.tabNumericTargetCourses.Location = new System.Drawing.Point(495, 95);
            this.tabNumericTargetCourses.Name = "tabNumericTargetCourses";
            this.tabNumericTargetCourses.Size = new System.Drawing.Size(475, 365);
            this.btnTransferNumericScores.Enabled = false;
            this.btnTransferNumericScores.Location = new System.Drawing.Point(10, 465);
            this.btnTransferNumericScores.Name = "btnTransferNumericScores";
            this.btnTransferNumericScores.Size = new System.Drawing.Size(90, 23);
            this.btnTransferNumericScores.Text = "انتقال";
            this.btnTransferNumericScores.Click += new System.EventHandler(this.BtnTransfer_Click);
            this.numericScoresMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuNumericCheckAll, this.mnuNumericUncheckAll });
            this.numericScoresMenu.Name = "numericScoresMenu";
            this.mnuNumericCheckAll.Name = "mnuNumericCheckAll";
            this.mnuNumericCheckAll.Text = "انتخاب همه";
            this.mnuNumericCheckAll.Click += new System.EventHandler(this.NumericCheckAllMenuItem_Click);
            this.mnuNumericUncheckAll.Name = "mnuNumericUncheckAll";
            this.mnuNumericUncheckAll.Text = "لغو انتخاب همه";
            this.mnuNumericUncheckAll.Click += new System.EventHandler(this.NumericUncheckAllMenuItem_Click);
            this.transferWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.TransferWorker_DoWork);
            this.numericScoresMenu.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cbNumericTargetGrade;
        private System.Windows.Forms.ComboBox cbNumericTargetLevel;
        private System.Windows.Forms.Button btnNumericPrepare;
        private System.Windows.Forms.Button btnNumericExamGroups;
        private System.Windows.Forms.CheckBox chkNumericSelectAll;
        private System.Windows.Forms.TabControl tabNumericSourceCourses;
        private System.Windows.Forms.TabControl tabNumericTargetCourses;
        private System.Windows.Forms.Button btnTransferNumericScores;
        private System.Windows.Forms.ContextMenuStrip numericScoresMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuNumericCheckAll;
        private System.Windows.Forms.ToolStripMenuItem mnuNumericUncheckAll;
    }
}
