namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The controls of frmDanaToAmoozyar2.7.cs: the Amoozyar side, the tabs per course and the
        /// transfer of the descriptive scores (on the page that InitializePart6 fills), and the Dana
        /// side of the numeric scores, whose Amoozyar side InitializePart8 puts on the same page.
        /// </summary>
        partial void InitializePart7()
        {
            this.cbPGNConfirmYear = this.FL0BNoErMc = new ListComboBox();
            this.t7tBrPGFq9 = new ListComboBox();
            this.rruBUEG0pT = new ListComboBox();
            this.GNHBFbhXc1 = new System.Windows.Forms.Button();
            this.KomBO6rQB9 = new System.Windows.Forms.CheckBox();
            this.fLeBQM6e6r = new System.Windows.Forms.TabControl();
            this.vd6BsK6mIJ = new System.Windows.Forms.TabControl();
            this.KHtBioRVoJ = new System.Windows.Forms.Button();
            this.descriptiveScoresMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbPGNDabestanGheleYearFarm = this.KBacDB3dKM = new ListComboBox();
            this.fmdcoWxIZY = new ListComboBox();
            this.ma = new ListComboBox();
            this.me = new System.Windows.Forms.Label();
            this.B7ocg3DYnP = new System.Windows.Forms.Button();
            this.descriptiveScoresMenu.SuspendLayout();
            // Descriptive scores, the Amoozyar side: year, grade and level, the exam groups, the
            // Dana and Amoozyar tabs per course and the transfer.
            this.tabGHDabestanTalar.Controls.Add(this.FL0BNoErMc);
            this.tabGHDabestanTalar.Controls.Add(this.t7tBrPGFq9);
            this.tabGHDabestanTalar.Controls.Add(this.rruBUEG0pT);
            this.tabGHDabestanTalar.Controls.Add(this.GNHBFbhXc1);
            this.tabGHDabestanTalar.Controls.Add(this.KomBO6rQB9);
            this.tabGHDabestanTalar.Controls.Add(this.fLeBQM6e6r);
            this.tabGHDabestanTalar.Controls.Add(this.vd6BsK6mIJ);
            this.tabGHDabestanTalar.Controls.Add(this.KHtBioRVoJ);
            this.FL0BNoErMc.Location = new System.Drawing.Point(10, 40);
            this.FL0BNoErMc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FL0BNoErMc.Name = "FL0BNoErMc";
            this.FL0BNoErMc.Size = new System.Drawing.Size(150, 21);
            this.FL0BNoErMc.SelectedIndexChanged += new System.EventHandler(this.ArchiveComboBox_SelectedIndexChanged);
            this.t7tBrPGFq9.Location = new System.Drawing.Point(170, 40);
            this.t7tBrPGFq9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.t7tBrPGFq9.Enabled = false;
            this.t7tBrPGFq9.Name = "t7tBrPGFq9";
            this.t7tBrPGFq9.Size = new System.Drawing.Size(150, 21);
            this.t7tBrPGFq9.SelectedIndexChanged += new System.EventHandler(this.TimesComboBox_SelectedIndexChanged);
            this.rruBUEG0pT.Location = new System.Drawing.Point(330, 40);
            this.rruBUEG0pT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rruBUEG0pT.Enabled = false;
            this.rruBUEG0pT.Name = "rruBUEG0pT";
            this.rruBUEG0pT.Size = new System.Drawing.Size(150, 21);
            this.rruBUEG0pT.SelectedIndexChanged += new System.EventHandler(this.ExamComboBox_SelectedIndexChanged);
            this.rruBUEG0pT.EnabledChanged += new System.EventHandler(this.ExamComboBox_EnabledChanged);
            // The pickers give the form back by enabling it; the level list follows the form, and
            // only then has GNHBFbhXc1 followed it too, so the tabs per course are built here.
            this.rruBUEG0pT.EnabledChanged += new System.EventHandler(this.ExamSelectionChanged);
            this.GNHBFbhXc1.Enabled = false;
            this.GNHBFbhXc1.Location = new System.Drawing.Point(490, 39);
            this.GNHBFbhXc1.Name = "GNHBFbhXc1";
            this.GNHBFbhXc1.Size = new System.Drawing.Size(100, 23);
            this.GNHBFbhXc1.Text = "گروه های ارزشیابی";
            this.GNHBFbhXc1.Click += new System.EventHandler(this.SelectExamGroupsButton_Click);
            this.KomBO6rQB9.AutoSize = true;
            this.KomBO6rQB9.Location = new System.Drawing.Point(10, 70);
            this.KomBO6rQB9.Name = "KomBO6rQB9";
            this.KomBO6rQB9.Text = "انتخاب همه";
            this.KomBO6rQB9.CheckedChanged += new System.EventHandler(this.SelectAllCheckBox_CheckedChanged);
            this.fLeBQM6e6r.ContextMenuStrip = this.descriptiveScoresMenu;
            this.fLeBQM6e6r.Location = new System.Drawing.Point(10, 95);
            this.fLeBQM6e6r.Name = "fLeBQM6e6r";
            this.fLeBQM6e6r.Size = new System.Drawing.Size(425, 345);
            this.vd6BsK6mIJ.Location = new System.Drawing.Point(445, 95);
            this.vd6BsK6mIJ.Name = "vd6BsK6mIJ";
            this.vd6BsK6mIJ.Size = new System.Drawing.Size(425, 345);
            this.KHtBioRVoJ.Enabled = false;
            this.KHtBioRVoJ.Location = new System.Drawing.Point(10, 450);
            this.KHtBioRVoJ.Name = "KHtBioRVoJ";
            this.KHtBioRVoJ.Size = new System.Drawing.Size(120, 25);
            this.KHtBioRVoJ.Text = "انتقال";
            this.KHtBioRVoJ.Click += new System.EventHandler(this.DescriptiveTransferButton_Click);
            this.descriptiveScoresMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.checkAllMenuItem, this.uncheckAllMenuItem });
            this.descriptiveScoresMenu.Name = "descriptiveScoresMenu";
            this.checkAllMenuItem.Name = "checkAllMenuItem";
            this.checkAllMenuItem.Text = "انتخاب همه";
            this.checkAllMenuItem.Click += new System.EventHandler(this.CheckAllMenuItem_Click);
            this.uncheckAllMenuItem.Name = "uncheckAllMenuItem";
            this.uncheckAllMenuItem.Text = "لغو انتخاب همه";
            this.uncheckAllMenuItem.Click += new System.EventHandler(this.UncheckAllMenuItem_Click);
            // Numeric scores, the Dana side: year, period and grade, then the course picker.
            this.tabGG.Controls.Add(this.KBacDB3dKM);
            this.tabGG.Controls.Add(this.fmdcoWxIZY);
            this.tabGG.Controls.Add(this.ma);
            this.tabGG.Controls.Add(this.me);
            this.tabGG.Controls.Add(this.B7ocg3DYnP);
            this.KBacDB3dKM.Location = new System.Drawing.Point(10, 10);
            this.KBacDB3dKM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KBacDB3dKM.Name = "KBacDB3dKM";
            this.KBacDB3dKM.Size = new System.Drawing.Size(150, 21);
            this.KBacDB3dKM.SelectedIndexChanged += new System.EventHandler(this.YearComboBox_SelectedIndexChanged);
            this.fmdcoWxIZY.Location = new System.Drawing.Point(170, 10);
            this.fmdcoWxIZY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fmdcoWxIZY.Enabled = false;
            this.fmdcoWxIZY.Name = "fmdcoWxIZY";
            this.fmdcoWxIZY.Size = new System.Drawing.Size(150, 21);
            this.fmdcoWxIZY.SelectedIndexChanged += new System.EventHandler(this.RoundComboBox_SelectedIndexChanged);
            this.ma.Location = new System.Drawing.Point(330, 10);
            this.ma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ma.Enabled = false;
            this.ma.Name = "ma";
            this.ma.Size = new System.Drawing.Size(150, 21);
            this.ma.SelectedIndexChanged += new System.EventHandler(this.ScoreTimeComboBox_SelectedIndexChanged);
            this.me.AutoSize = true;
            this.me.Enabled = false;
            this.me.Location = new System.Drawing.Point(490, 13);
            this.me.Name = "me";
            this.me.Text = "پایه";
            this.B7ocg3DYnP.Enabled = false;
            this.B7ocg3DYnP.Location = new System.Drawing.Point(530, 9);
            this.B7ocg3DYnP.Name = "B7ocg3DYnP";
            this.B7ocg3DYnP.Size = new System.Drawing.Size(100, 23);
            this.B7ocg3DYnP.Text = "انتخاب دروس";
            this.B7ocg3DYnP.Click += new System.EventHandler(this.SelectCoursesButton_Click);
            // The pickers give the form back by enabling it: the tabs per course are then built.
            this.EnabledChanged += new System.EventHandler(this.ScoreExamSelectionChanged);
            this.descriptiveScoresMenu.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox FL0BNoErMc;
        private System.Windows.Forms.ComboBox t7tBrPGFq9;
        private System.Windows.Forms.ComboBox rruBUEG0pT;
        private System.Windows.Forms.Button GNHBFbhXc1;
        private System.Windows.Forms.CheckBox KomBO6rQB9;
        private System.Windows.Forms.TabControl fLeBQM6e6r;
        private System.Windows.Forms.TabControl vd6BsK6mIJ;
        private System.Windows.Forms.Button KHtBioRVoJ;
        private System.Windows.Forms.ContextMenuStrip descriptiveScoresMenu;
        private System.Windows.Forms.ToolStripMenuItem checkAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllMenuItem;
        private System.Windows.Forms.ComboBox KBacDB3dKM;
        private System.Windows.Forms.ComboBox fmdcoWxIZY;
        private System.Windows.Forms.ComboBox ma;
        private System.Windows.Forms.Label me;
        private System.Windows.Forms.Button B7ocg3DYnP;
    }
}
