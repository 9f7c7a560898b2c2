namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The Amoozyar side, the tabs per course and the transfer of the descriptive scores (on the
        /// page that InitializePrimaryTransfers fills), and the Dana side of the numeric scores, whose
        /// Amoozyar side InitializeNumericScores puts on the same page.
        /// </summary>
        partial void InitializeDescriptiveScores()
        {
            this.cbPGNConfirmYear = new ListComboBox();
            this.cbDescriptiveTargetGrade = new ListComboBox();
            this.cbDescriptiveTargetLevel = new ListComboBox();
            this.btnDescriptiveExamGroups = new System.Windows.Forms.Button();
            this.chkDescriptiveSelectAll = new System.Windows.Forms.CheckBox();
            this.tabDescriptiveSourceCourses = new System.Windows.Forms.TabControl();
            this.tabDescriptiveTargetCourses = new System.Windows.Forms.TabControl();
            this.btnTransferDescriptiveScores = new System.Windows.Forms.Button();
            this.descriptiveScoresMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbPGNDabestanGheleYearFarm = new ListComboBox();
            this.cbNumericSourcePeriod = new ListComboBox();
            this.cbNumericSourceGrade = new ListComboBox();
            this.lblNumericSourceGrade = new System.Windows.Forms.Label();
            this.btnNumericSelectCourses = new System.Windows.Forms.Button();
            this.descriptiveScoresMenu.SuspendLayout();
            // Descriptive scores, the Amoozyar side: year, grade and level, the exam groups, the
            // Dana and Amoozyar tabs per course and the transfer.
            this.tabGHDabestanTalar.Controls.Add(this.cbPGNConfirmYear);
            this.tabGHDabestanTalar.Controls.Add(this.cbDescriptiveTargetGrade);
            this.tabGHDabestanTalar.Controls.Add(this.cbDescriptiveTargetLevel);
            this.tabGHDabestanTalar.Controls.Add(this.btnDescriptiveExamGroups);
            this.tabGHDabestanTalar.Controls.Add(this.chkDescriptiveSelectAll);
            this.tabGHDabestanTalar.Controls.Add(this.tabDescriptiveSourceCourses);
            this.tabGHDabestanTalar.Controls.Add(this.tabDescriptiveTargetCourses);
            this.tabGHDabestanTalar.Controls.Add(this.btnTransferDescriptiveScores);
            this.cbPGNConfirmYear.Location = new System.Drawing.Point(10, 40);
            this.cbPGNConfirmYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPGNConfirmYear.Name = "cbPGNConfirmYear";
            this.cbPGNConfirmYear.Size = new System.Drawing.Size(150, 21);
            this.cbPGNConfirmYear.SelectedIndexChanged += new System.EventHandler(this.DescriptiveTargetYear_SelectedIndexChanged);
            this.cbDescriptiveTargetGrade.Location = new System.Drawing.Point(170, 40);
            this.cbDescriptiveTargetGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDescriptiveTargetGrade.Enabled = false;
            this.cbDescriptiveTargetGrade.Name = "cbDescriptiveTargetGrade";
            this.cbDescriptiveTargetGrade.Size = new System.Drawing.Size(150, 21);
            this.cbDescriptiveTargetGrade.SelectedIndexChanged += new System.EventHandler(this.DescriptiveTargetGrade_SelectedIndexChanged);
            this.cbDescriptiveTargetLevel.Location = new System.Drawing.Point(330, 40);
            this.cbDescriptiveTargetLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDescriptiveTargetLevel.Enabled = false;
            this.cbDescriptiveTargetLevel.Name = "cbDescriptiveTargetLevel";
            this.cbDescriptiveTargetLevel.Size = new System.Drawing.Size(150, 21);
            this.cbDescriptiveTargetLevel.SelectedIndexChanged += new System.EventHandler(this.DescriptiveTargetLevel_SelectedIndexChanged);
            this.cbDescriptiveTargetLevel.EnabledChanged += new System.EventHandler(this.DescriptiveTargetLevel_EnabledChanged);
            // The pickers give the form back by enabling it; the level list follows the form, and
            // only then has btnDescriptiveExamGroups followed it too, so the tabs per course are built here.
            this.cbDescriptiveTargetLevel.EnabledChanged += new System.EventHandler(this.ExamSelectionChanged);
            this.btnDescriptiveExamGroups.Enabled = false;
            this.btnDescriptiveExamGroups.Location = new System.Drawing.Point(490, 39);
            this.btnDescriptiveExamGroups.Name = "btnDescriptiveExamGroups";
            this.btnDescriptiveExamGroups.Size = new System.Drawing.Size(100, 23);
            this.btnDescriptiveExamGroups.Text = "گروه های ارزشیابی";
            this.btnDescriptiveExamGroups.Click += new System.EventHandler(this.SelectExamGroupsButton_Click);
            this.chkDescriptiveSelectAll.AutoSize = true;
            this.chkDescriptiveSelectAll.Location = new System.Drawing.Point(10, 70);
            this.chkDescriptiveSelectAll.Name = "chkDescriptiveSelectAll";
            this.chkDescriptiveSelectAll.Text = "انتخاب همه";
            this.chkDescriptiveSelectAll.CheckedChanged += new System.EventHandler(this.SelectAllCheckBox_CheckedChanged);
            this.tabDescriptiveSourceCourses.ContextMenuStrip = this.descriptiveScoresMenu;
            this.tabDescriptiveSourceCourses.Location = new System.Drawing.Point(10, 95);
            this.tabDescriptiveSourceCourses.Name = "tabDescriptiveSourceCourses";
            this.tabDescriptiveSourceCourses.Size = new System.Drawing.Size(425, 345);
            this.tabDescriptiveTargetCourses.Location = new System.Drawing.Point(445, 95);
            this.tabDescriptiveTargetCourses.Name = "tabDescriptiveTargetCourses";
            this.tabDescriptiveTargetCourses.Size = new System.Drawing.Size(425, 345);
            this.btnTransferDescriptiveScores.Enabled = false;
            this.btnTransferDescriptiveScores.Location = new System.Drawing.Point(10, 450);
            this.btnTransferDescriptiveScores.Name = "btnTransferDescriptiveScores";
            this.btnTransferDescriptiveScores.Size = new System.Drawing.Size(120, 25);
            this.btnTransferDescriptiveScores.Text = "انتقال";
            this.btnTransferDescriptiveScores.Click += new System.EventHandler(this.DescriptiveTransferButton_Click);
            this.descriptiveScoresMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.checkAllMenuItem, this.uncheckAllMenuItem });
            this.descriptiveScoresMenu.Name = "descriptiveScoresMenu";
            this.checkAllMenuItem.Name = "checkAllMenuItem";
            this.checkAllMenuItem.Text = "انتخاب همه";
            this.checkAllMenuItem.Click += new System.EventHandler(this.CheckAllMenuItem_Click);
            this.uncheckAllMenuItem.Name = "uncheckAllMenuItem";
            this.uncheckAllMenuItem.Text = "لغو انتخاب همه";
            this.uncheckAllMenuItem.Click += new System.EventHandler(this.UncheckAllMenuItem_Click);
            // Numeric scores, the Dana side: year, period and grade, then the course picker.
            this.tabGG.Controls.Add(this.cbPGNDabestanGheleYearFarm);
            this.tabGG.Controls.Add(this.cbNumericSourcePeriod);
            this.tabGG.Controls.Add(this.cbNumericSourceGrade);
            this.tabGG.Controls.Add(this.lblNumericSourceGrade);
            this.tabGG.Controls.Add(this.btnNumericSelectCourses);
            this.cbPGNDabestanGheleYearFarm.Location = new System.Drawing.Point(10, 10);
            this.cbPGNDabestanGheleYearFarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPGNDabestanGheleYearFarm.Name = "cbPGNDabestanGheleYearFarm";
            this.cbPGNDabestanGheleYearFarm.Size = new System.Drawing.Size(150, 21);
            this.cbPGNDabestanGheleYearFarm.SelectedIndexChanged += new System.EventHandler(this.YearComboBox_SelectedIndexChanged);
            this.cbNumericSourcePeriod.Location = new System.Drawing.Point(170, 10);
            this.cbNumericSourcePeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNumericSourcePeriod.Enabled = false;
            this.cbNumericSourcePeriod.Name = "cbNumericSourcePeriod";
            this.cbNumericSourcePeriod.Size = new System.Drawing.Size(150, 21);
            this.cbNumericSourcePeriod.SelectedIndexChanged += new System.EventHandler(this.RoundComboBox_SelectedIndexChanged);
            this.cbNumericSourceGrade.Location = new System.Drawing.Point(330, 10);
            this.cbNumericSourceGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNumericSourceGrade.Enabled = false;
            this.cbNumericSourceGrade.Name = "cbNumericSourceGrade";
            this.cbNumericSourceGrade.Size = new System.Drawing.Size(150, 21);
            this.cbNumericSourceGrade.SelectedIndexChanged += new System.EventHandler(this.NumericSourceGrade_SelectedIndexChanged);
            this.lblNumericSourceGrade.AutoSize = true;
            this.lblNumericSourceGrade.Enabled = false;
            this.lblNumericSourceGrade.Location = new System.Drawing.Point(490, 13);
            this.lblNumericSourceGrade.Name = "lblNumericSourceGrade";
            this.lblNumericSourceGrade.Text = "پایه";
            this.btnNumericSelectCourses.Enabled = false;
            this.btnNumericSelectCourses.Location = new System.Drawing.Point(530, 9);
            this.btnNumericSelectCourses.Name = "btnNumericSelectCourses";
            this.btnNumericSelectCourses.Size = new System.Drawing.Size(100, 23);
            this.btnNumericSelectCourses.Text = "انتخاب دروس";
            this.btnNumericSelectCourses.Click += new System.EventHandler(this.SelectCoursesButton_Click);
            // The pickers give the form back by enabling it: the tabs per course are then built.
            this.EnabledChanged += new System.EventHandler(this.ScoreExamSelectionChanged);
            this.descriptiveScoresMenu.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cbDescriptiveTargetGrade;
        private System.Windows.Forms.ComboBox cbDescriptiveTargetLevel;
        private System.Windows.Forms.Button btnDescriptiveExamGroups;
        private System.Windows.Forms.CheckBox chkDescriptiveSelectAll;
        private System.Windows.Forms.TabControl tabDescriptiveSourceCourses;
        private System.Windows.Forms.TabControl tabDescriptiveTargetCourses;
        private System.Windows.Forms.Button btnTransferDescriptiveScores;
        private System.Windows.Forms.ContextMenuStrip descriptiveScoresMenu;
        private System.Windows.Forms.ToolStripMenuItem checkAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllMenuItem;
        private System.Windows.Forms.ComboBox cbNumericSourcePeriod;
        private System.Windows.Forms.ComboBox cbNumericSourceGrade;
        private System.Windows.Forms.Label lblNumericSourceGrade;
        private System.Windows.Forms.Button btnNumericSelectCourses;
    }
}
