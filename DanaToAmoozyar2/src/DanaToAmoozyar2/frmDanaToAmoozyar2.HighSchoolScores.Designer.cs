namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The high-school scores, on the scores page with the course transfers' lists: the target
        /// side, the score preview and the send.
        /// </summary>
        partial void InitializeHighSchoolScores()
        {
            this.cbScoreTargetGrade = new ListComboBox();
            this.cbScoreTargetLevel = new ListComboBox();
            this.btnScoreExamGroups = new System.Windows.Forms.Button();
            this.pnlScorePreview = new System.Windows.Forms.Panel();
            this.tabScoreSourceCourses = new System.Windows.Forms.TabControl();
            this.tabScoreTargetCourses = new System.Windows.Forms.TabControl();
            this.chkScoreSelectAll = new System.Windows.Forms.CheckBox();
            this.btnSendScores = new System.Windows.Forms.Button();
            this.pnlScorePreview.SuspendLayout();
            // The scores page: the Amoozyar grade and level, the exam-group picker, and the
            // preview (one score tab per course, one Amoozyar tab per course that has results there) with
            // select-all and the send button.
            this.tabGhGoTalar.Controls.Add(this.cbScoreTargetGrade);
            this.tabGhGoTalar.Controls.Add(this.cbScoreTargetLevel);
            this.tabGhGoTalar.Controls.Add(this.btnScoreExamGroups);
            this.tabGhGoTalar.Controls.Add(this.pnlScorePreview);
            this.cbScoreTargetGrade.Location = new System.Drawing.Point(585, 10);
            this.cbScoreTargetGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScoreTargetGrade.Enabled = false;
            this.cbScoreTargetGrade.Name = "cbScoreTargetGrade";
            this.cbScoreTargetGrade.Size = new System.Drawing.Size(130, 21);
            this.cbScoreTargetGrade.SelectionChangeCommitted += new System.EventHandler(this.ScoreAmoozyarGrade_SelectionChangeCommitted);
            // The exam-group button follows the level list: its choice (index above 0), and a choice the
            // user commits. (Following its Enabled would turn the button off each time a picker disables
            // the form, and the preview, which the form's EnabledChanged builds, waits for the button.)
            this.cbScoreTargetLevel.Location = new System.Drawing.Point(445, 40);
            this.cbScoreTargetLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScoreTargetLevel.Enabled = false;
            this.cbScoreTargetLevel.Name = "cbScoreTargetLevel";
            this.cbScoreTargetLevel.Size = new System.Drawing.Size(130, 21);
            this.cbScoreTargetLevel.SelectedIndexChanged += new System.EventHandler(this.ScoreAmoozyarLevel_SelectedIndexChanged);
            this.cbScoreTargetLevel.SelectionChangeCommitted += new System.EventHandler(this.ScoreAmoozyarLevel_SelectionChangeCommitted);
            this.btnScoreExamGroups.Location = new System.Drawing.Point(585, 38);
            this.btnScoreExamGroups.Enabled = false;
            this.btnScoreExamGroups.Name = "btnScoreExamGroups";
            this.btnScoreExamGroups.Size = new System.Drawing.Size(120, 25);
            this.btnScoreExamGroups.Text = "گروه های آزمون";
            this.btnScoreExamGroups.Click += new System.EventHandler(this.ScoreExamGroups_Click);
            this.pnlScorePreview.Controls.Add(this.chkScoreSelectAll);
            this.pnlScorePreview.Controls.Add(this.tabScoreSourceCourses);
            this.pnlScorePreview.Controls.Add(this.tabScoreTargetCourses);
            this.pnlScorePreview.Controls.Add(this.btnSendScores);
            this.pnlScorePreview.Location = new System.Drawing.Point(10, 70);
            this.pnlScorePreview.Name = "pnlScorePreview";
            this.pnlScorePreview.Size = new System.Drawing.Size(870, 420);
            this.pnlScorePreview.Visible = false;
            this.pnlScorePreview.VisibleChanged += new System.EventHandler(this.ScorePreviewPanel_VisibleChanged);
            this.chkScoreSelectAll.Location = new System.Drawing.Point(0, 0);
            this.chkScoreSelectAll.AutoSize = true;
            this.chkScoreSelectAll.Name = "chkScoreSelectAll";
            this.chkScoreSelectAll.Text = "انتخاب همه";
            this.chkScoreSelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.tabScoreSourceCourses.Location = new System.Drawing.Point(0, 25);
            this.tabScoreSourceCourses.Name = "tabScoreSourceCourses";
            this.tabScoreSourceCourses.Size = new System.Drawing.Size(430, 360);
            this.tabScoreTargetCourses.Location = new System.Drawing.Point(440, 25);
            this.tabScoreTargetCourses.Name = "tabScoreTargetCourses";
            this.tabScoreTargetCourses.Size = new System.Drawing.Size(430, 360);
            this.btnSendScores.Location = new System.Drawing.Point(0, 392);
            this.btnSendScores.Enabled = false;
            this.btnSendScores.Name = "btnSendScores";
            this.btnSendScores.Size = new System.Drawing.Size(120, 25);
            this.btnSendScores.Text = "ارسال";
            this.btnSendScores.Click += new System.EventHandler(this.SendData);
            this.pnlScorePreview.ResumeLayout(false);
            this.pnlScorePreview.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cbScoreTargetGrade;
        private System.Windows.Forms.ComboBox cbScoreTargetLevel;
        private System.Windows.Forms.Button btnScoreExamGroups;
        private System.Windows.Forms.Panel pnlScorePreview;
        private System.Windows.Forms.TabControl tabScoreSourceCourses;
        private System.Windows.Forms.TabControl tabScoreTargetCourses;
        private System.Windows.Forms.CheckBox chkScoreSelectAll;
        private System.Windows.Forms.Button btnSendScores;
    }
}
