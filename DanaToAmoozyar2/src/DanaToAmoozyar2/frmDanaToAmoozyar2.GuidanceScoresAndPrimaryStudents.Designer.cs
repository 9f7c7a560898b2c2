namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The score report of the three-level sources and the primary-school student transfer, on
        /// the pages of the first part that Load keeps for them.
        /// </summary>
        partial void InitializeGuidanceScoresAndPrimaryStudents()
        {
            this.cbGNConfirmGrdDan = new ListComboBox();
            this.cbGuidanceScoreSourceGrade = new ListComboBox();
            this.cbGuidanceScoreSourceClass = new ListComboBox();
            this.lblGuidanceScoreSourceClass = new System.Windows.Forms.Label();
            this.buttonLoadDana = new System.Windows.Forms.Button();
            this.dcbDAmoozerConfirmGrdGhTalar = new ListComboBox();
            this.comboBoxAmoozyarGradeGroup = new ListComboBox();
            this.comboBoxAmoozyarGroup = new ListComboBox();
            this.buttonLoadAmoozyar = new System.Windows.Forms.Button();
            this.panelResult = new System.Windows.Forms.Panel();
            this.tabGuidanceScoreSourceCourses = new System.Windows.Forms.TabControl();
            this.tabGuidanceScoreTargetCourses = new System.Windows.Forms.TabControl();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.btnSichingSend = new System.Windows.Forms.Button();
            this.cbPGradDB = new ListComboBox();
            this.cbPrimaryStudentSourceGrade = new ListComboBox();
            this.cbPrimaryStudentSourceClass = new ListComboBox();
            this.dgvPrimarySourceStudents = new System.Windows.Forms.DataGridView();
            this.colTransferSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colTransferLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTransferNationalCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTransferFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPrimarySourceStudentsCheckAll = new System.Windows.Forms.Button();
            this.btnPrimarySourceStudentsUncheckAll = new System.Windows.Forms.Button();
            this.cbPGNGradYear = new ListComboBox();
            this.cbPrimaryStudentTargetGrade = new ListComboBox();
            this.cbPrimaryStudentTargetLevel = new ListComboBox();
            this.cbPrimaryStudentTargetClass = new ListComboBox();
            this.dgvPrimaryTargetStudents = new System.Windows.Forms.DataGridView();
            this.dgvPrimaryTargetStudentsFName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPrimaryTargetStudentsLName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPrimaryTargetStudentsNationalNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonTransfer = new System.Windows.Forms.Button();
            this.panelResult.SuspendLayout();
            // 
            // tabPPPTalar: the score report
            // 
            this.tabPPPTalar.Controls.Add(this.cbGNConfirmGrdDan);
            this.tabPPPTalar.Controls.Add(this.cbGuidanceScoreSourceGrade);
            this.tabPPPTalar.Controls.Add(this.lblGuidanceScoreSourceClass);
            this.tabPPPTalar.Controls.Add(this.cbGuidanceScoreSourceClass);
            this.tabPPPTalar.Controls.Add(this.buttonLoadDana);
            this.tabPPPTalar.Controls.Add(this.dcbDAmoozerConfirmGrdGhTalar);
            this.tabPPPTalar.Controls.Add(this.comboBoxAmoozyarGradeGroup);
            this.tabPPPTalar.Controls.Add(this.comboBoxAmoozyarGroup);
            this.tabPPPTalar.Controls.Add(this.buttonLoadAmoozyar);
            this.tabPPPTalar.Controls.Add(this.panelResult);
            this.tabPPPTalar.Controls.Add(this.btnSichingSend);
            // 
            // cbGNConfirmGrdDan
            // 
            this.cbGNConfirmGrdDan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGNConfirmGrdDan.Location = new System.Drawing.Point(10, 10);
            this.cbGNConfirmGrdDan.Name = "cbGNConfirmGrdDan";
            this.cbGNConfirmGrdDan.Size = new System.Drawing.Size(150, 21);
            this.cbGNConfirmGrdDan.SelectedIndexChanged += new System.EventHandler(this.GuidanceScoreSourceYear_SelectedIndexChanged);
            // 
            // cbGuidanceScoreSourceGrade
            // 
            this.cbGuidanceScoreSourceGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGuidanceScoreSourceGrade.Enabled = false;
            this.cbGuidanceScoreSourceGrade.Location = new System.Drawing.Point(170, 10);
            this.cbGuidanceScoreSourceGrade.Name = "cbGuidanceScoreSourceGrade";
            this.cbGuidanceScoreSourceGrade.Size = new System.Drawing.Size(150, 21);
            this.cbGuidanceScoreSourceGrade.SelectedIndexChanged += new System.EventHandler(this.GuidanceScoreSourceGrade_SelectedIndexChanged);
            // 
            // lblGuidanceScoreSourceClass
            // 
            this.lblGuidanceScoreSourceClass.AutoSize = true;
            this.lblGuidanceScoreSourceClass.Location = new System.Drawing.Point(330, 13);
            this.lblGuidanceScoreSourceClass.Name = "lblGuidanceScoreSourceClass";
            this.lblGuidanceScoreSourceClass.Text = "کلاس";
            this.lblGuidanceScoreSourceClass.Visible = false;
            // 
            // cbGuidanceScoreSourceClass
            // 
            this.cbGuidanceScoreSourceClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGuidanceScoreSourceClass.Enabled = false;
            this.cbGuidanceScoreSourceClass.Location = new System.Drawing.Point(370, 10);
            this.cbGuidanceScoreSourceClass.Name = "cbGuidanceScoreSourceClass";
            this.cbGuidanceScoreSourceClass.Size = new System.Drawing.Size(150, 21);
            this.cbGuidanceScoreSourceClass.Visible = false;
            this.cbGuidanceScoreSourceClass.SelectedIndexChanged += new System.EventHandler(this.ReportOptions_Changed);
            // 
            // buttonLoadDana
            // 
            this.buttonLoadDana.Location = new System.Drawing.Point(530, 8);
            this.buttonLoadDana.Name = "buttonLoadDana";
            this.buttonLoadDana.Size = new System.Drawing.Size(110, 25);
            this.buttonLoadDana.Text = "انتخاب دروس";
            this.buttonLoadDana.UseVisualStyleBackColor = true;
            this.buttonLoadDana.Click += new System.EventHandler(this.buttonLoadDana_Click);
            // 
            // dcbDAmoozerConfirmGrdGhTalar
            // 
            this.dcbDAmoozerConfirmGrdGhTalar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dcbDAmoozerConfirmGrdGhTalar.Location = new System.Drawing.Point(10, 40);
            this.dcbDAmoozerConfirmGrdGhTalar.Name = "dcbDAmoozerConfirmGrdGhTalar";
            this.dcbDAmoozerConfirmGrdGhTalar.Size = new System.Drawing.Size(150, 21);
            this.dcbDAmoozerConfirmGrdGhTalar.SelectedIndexChanged += new System.EventHandler(this.GuidanceScoreTargetYear_SelectedIndexChanged);
            // 
            // comboBoxAmoozyarGradeGroup
            // 
            this.comboBoxAmoozyarGradeGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAmoozyarGradeGroup.Enabled = false;
            this.comboBoxAmoozyarGradeGroup.Location = new System.Drawing.Point(170, 40);
            this.comboBoxAmoozyarGradeGroup.Name = "comboBoxAmoozyarGradeGroup";
            this.comboBoxAmoozyarGradeGroup.Size = new System.Drawing.Size(150, 21);
            this.comboBoxAmoozyarGradeGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxAmoozyarGradeGroup_SelectedIndexChanged);
            // 
            // comboBoxAmoozyarGroup
            // 
            this.comboBoxAmoozyarGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAmoozyarGroup.Enabled = false;
            this.comboBoxAmoozyarGroup.Location = new System.Drawing.Point(330, 40);
            this.comboBoxAmoozyarGroup.Name = "comboBoxAmoozyarGroup";
            this.comboBoxAmoozyarGroup.Size = new System.Drawing.Size(200, 21);
            this.comboBoxAmoozyarGroup.EnabledChanged += new System.EventHandler(this.comboBoxAmoozyarGroup_EnabledChanged);
            this.comboBoxAmoozyarGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxAmoozyarGroup_SelectedIndexChanged);
            // 
            // buttonLoadAmoozyar
            // 
            this.buttonLoadAmoozyar.Enabled = false;
            this.buttonLoadAmoozyar.Location = new System.Drawing.Point(540, 38);
            this.buttonLoadAmoozyar.Name = "buttonLoadAmoozyar";
            this.buttonLoadAmoozyar.Size = new System.Drawing.Size(110, 25);
            this.buttonLoadAmoozyar.Text = "گروه های آزمون";
            this.buttonLoadAmoozyar.UseVisualStyleBackColor = true;
            this.buttonLoadAmoozyar.Click += new System.EventHandler(this.buttonLoadAmoozyar_Click);
            // 
            // panelResult
            // 
            this.panelResult.Controls.Add(this.tabGuidanceScoreSourceCourses);
            this.panelResult.Controls.Add(this.tabGuidanceScoreTargetCourses);
            this.panelResult.Controls.Add(this.checkBoxSelectAll);
            this.panelResult.Location = new System.Drawing.Point(6, 70);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(870, 400);
            this.panelResult.Visible = false;
            this.panelResult.VisibleChanged += new System.EventHandler(this.panelResult_VisibleChanged);
            // 
            // tabGuidanceScoreSourceCourses
            // 
            this.tabGuidanceScoreSourceCourses.Location = new System.Drawing.Point(5, 30);
            this.tabGuidanceScoreSourceCourses.Name = "tabGuidanceScoreSourceCourses";
            this.tabGuidanceScoreSourceCourses.Size = new System.Drawing.Size(430, 365);
            // 
            // tabGuidanceScoreTargetCourses
            // 
            this.tabGuidanceScoreTargetCourses.Location = new System.Drawing.Point(440, 30);
            this.tabGuidanceScoreTargetCourses.Name = "tabGuidanceScoreTargetCourses";
            this.tabGuidanceScoreTargetCourses.Size = new System.Drawing.Size(425, 365);
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.AutoSize = true;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(5, 5);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Text = "انتخاب همه";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // btnSichingSend
            // 
            this.btnSichingSend.Enabled = false;
            this.btnSichingSend.Location = new System.Drawing.Point(6, 476);
            this.btnSichingSend.Name = "btnSichingSend";
            this.btnSichingSend.Size = new System.Drawing.Size(110, 25);
            this.btnSichingSend.Text = "ارسال نمرات";
            this.btnSichingSend.UseVisualStyleBackColor = true;
            this.btnSichingSend.Click += new System.EventHandler(this.btnSichingSend_Click);
            // 
            // tabGH: the primary-school students into a class (their target side is the primary transfers')
            // 
            this.tabGH.Controls.Add(this.cbPGradDB);
            this.tabGH.Controls.Add(this.cbPrimaryStudentSourceGrade);
            this.tabGH.Controls.Add(this.cbPrimaryStudentSourceClass);
            this.tabGH.Controls.Add(this.dgvPrimarySourceStudents);
            this.tabGH.Controls.Add(this.btnPrimarySourceStudentsCheckAll);
            this.tabGH.Controls.Add(this.btnPrimarySourceStudentsUncheckAll);
            this.tabGH.Controls.Add(this.cbPGNGradYear);
            this.tabGH.Controls.Add(this.cbPrimaryStudentTargetGrade);
            this.tabGH.Controls.Add(this.cbPrimaryStudentTargetLevel);
            this.tabGH.Controls.Add(this.cbPrimaryStudentTargetClass);
            this.tabGH.Controls.Add(this.dgvPrimaryTargetStudents);
            this.tabGH.Controls.Add(this.buttonTransfer);
            // 
            // cbPGradDB
            // 
            this.cbPGradDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPGradDB.Location = new System.Drawing.Point(10, 10);
            this.cbPGradDB.Name = "cbPGradDB";
            this.cbPGradDB.Size = new System.Drawing.Size(150, 21);
            this.cbPGradDB.SelectedIndexChanged += new System.EventHandler(this.PrimaryStudentSourceYear_SelectedIndexChanged);
            // 
            // cbPrimaryStudentSourceGrade
            // 
            this.cbPrimaryStudentSourceGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrimaryStudentSourceGrade.Enabled = false;
            this.cbPrimaryStudentSourceGrade.Location = new System.Drawing.Point(170, 10);
            this.cbPrimaryStudentSourceGrade.Name = "cbPrimaryStudentSourceGrade";
            this.cbPrimaryStudentSourceGrade.Size = new System.Drawing.Size(150, 21);
            this.cbPrimaryStudentSourceGrade.SelectedIndexChanged += new System.EventHandler(this.PrimaryStudentSourceGrade_SelectedIndexChanged);
            // 
            // cbPrimaryStudentSourceClass
            // 
            this.cbPrimaryStudentSourceClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrimaryStudentSourceClass.Enabled = false;
            this.cbPrimaryStudentSourceClass.Location = new System.Drawing.Point(330, 10);
            this.cbPrimaryStudentSourceClass.Name = "cbPrimaryStudentSourceClass";
            this.cbPrimaryStudentSourceClass.Size = new System.Drawing.Size(150, 21);
            this.cbPrimaryStudentSourceClass.SelectedIndexChanged += new System.EventHandler(this.PrimaryStudentSourceClass_SelectedIndexChanged);
            // 
            // dgvPrimarySourceStudents
            // 
            this.dgvPrimarySourceStudents.AllowUserToAddRows = false;
            this.dgvPrimarySourceStudents.AllowUserToDeleteRows = false;
            this.dgvPrimarySourceStudents.AutoGenerateColumns = false;
            this.dgvPrimarySourceStudents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrimarySourceStudents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTransferSelect,
            this.colTransferLastName,
            this.colTransferNationalCode,
            this.colTransferFirstName});
            this.dgvPrimarySourceStudents.Enabled = false;
            this.dgvPrimarySourceStudents.Location = new System.Drawing.Point(10, 40);
            this.dgvPrimarySourceStudents.Name = "dgvPrimarySourceStudents";
            this.dgvPrimarySourceStudents.RowHeadersVisible = false;
            this.dgvPrimarySourceStudents.Size = new System.Drawing.Size(425, 400);
            this.dgvPrimarySourceStudents.EnabledChanged += new System.EventHandler(this.TransferState_Changed);
            // 
            // colTransferSelect
            // 
            this.colTransferSelect.HeaderText = "";
            this.colTransferSelect.Name = "colTransferSelect";
            this.colTransferSelect.Width = 40;
            // 
            // colTransferLastName
            // 
            this.colTransferLastName.DataPropertyName = "LastName";
            this.colTransferLastName.HeaderText = "نام خانوادگی";
            this.colTransferLastName.Name = "colTransferLastName";
            this.colTransferLastName.ReadOnly = true;
            // 
            // colTransferNationalCode
            // 
            this.colTransferNationalCode.DataPropertyName = "NationalCode";
            this.colTransferNationalCode.HeaderText = "کد ملی";
            this.colTransferNationalCode.Name = "colTransferNationalCode";
            this.colTransferNationalCode.ReadOnly = true;
            // 
            // colTransferFirstName
            // 
            this.colTransferFirstName.DataPropertyName = "FirstName";
            this.colTransferFirstName.HeaderText = "نام";
            this.colTransferFirstName.Name = "colTransferFirstName";
            this.colTransferFirstName.ReadOnly = true;
            // 
            // btnPrimarySourceStudentsCheckAll
            // 
            this.btnPrimarySourceStudentsCheckAll.Location = new System.Drawing.Point(10, 446);
            this.btnPrimarySourceStudentsCheckAll.Name = "btnPrimarySourceStudentsCheckAll";
            this.btnPrimarySourceStudentsCheckAll.Size = new System.Drawing.Size(110, 25);
            this.btnPrimarySourceStudentsCheckAll.Text = "انتخاب همه";
            this.btnPrimarySourceStudentsCheckAll.UseVisualStyleBackColor = true;
            this.btnPrimarySourceStudentsCheckAll.Click += new System.EventHandler(this.PrimarySourceStudentsCheckAll_Click);
            // 
            // btnPrimarySourceStudentsUncheckAll
            // 
            this.btnPrimarySourceStudentsUncheckAll.Location = new System.Drawing.Point(130, 446);
            this.btnPrimarySourceStudentsUncheckAll.Name = "btnPrimarySourceStudentsUncheckAll";
            this.btnPrimarySourceStudentsUncheckAll.Size = new System.Drawing.Size(110, 25);
            this.btnPrimarySourceStudentsUncheckAll.Text = "لغو انتخاب همه";
            this.btnPrimarySourceStudentsUncheckAll.UseVisualStyleBackColor = true;
            this.btnPrimarySourceStudentsUncheckAll.Click += new System.EventHandler(this.PrimarySourceStudentsUncheckAll_Click);
            // 
            // cbPGNGradYear
            // 
            this.cbPGNGradYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPGNGradYear.Location = new System.Drawing.Point(445, 10);
            this.cbPGNGradYear.Name = "cbPGNGradYear";
            this.cbPGNGradYear.Size = new System.Drawing.Size(150, 21);
            this.cbPGNGradYear.SelectedIndexChanged += new System.EventHandler(this.PrimaryStudentTargetYear_SelectedIndexChanged);
            // 
            // cbPrimaryStudentTargetGrade
            // 
            this.cbPrimaryStudentTargetGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrimaryStudentTargetGrade.Enabled = false;
            this.cbPrimaryStudentTargetGrade.Location = new System.Drawing.Point(605, 10);
            this.cbPrimaryStudentTargetGrade.Name = "cbPrimaryStudentTargetGrade";
            this.cbPrimaryStudentTargetGrade.Size = new System.Drawing.Size(150, 21);
            this.cbPrimaryStudentTargetGrade.SelectedIndexChanged += new System.EventHandler(this.PrimaryStudentTargetGrade_SelectedIndexChanged);
            // 
            // cbPrimaryStudentTargetLevel
            // 
            this.cbPrimaryStudentTargetLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrimaryStudentTargetLevel.Enabled = false;
            this.cbPrimaryStudentTargetLevel.Location = new System.Drawing.Point(445, 40);
            this.cbPrimaryStudentTargetLevel.Name = "cbPrimaryStudentTargetLevel";
            this.cbPrimaryStudentTargetLevel.Size = new System.Drawing.Size(150, 21);
            this.cbPrimaryStudentTargetLevel.SelectedIndexChanged += new System.EventHandler(this.PrimaryStudentTargetLevel_SelectedIndexChanged);
            // 
            // cbPrimaryStudentTargetClass
            // 
            this.cbPrimaryStudentTargetClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrimaryStudentTargetClass.Enabled = false;
            this.cbPrimaryStudentTargetClass.Location = new System.Drawing.Point(605, 40);
            this.cbPrimaryStudentTargetClass.Name = "cbPrimaryStudentTargetClass";
            this.cbPrimaryStudentTargetClass.Size = new System.Drawing.Size(150, 21);
            this.cbPrimaryStudentTargetClass.SelectedIndexChanged += new System.EventHandler(this.PrimaryStudentTargetClass_SelectedIndexChanged);
            // 
            // dgvPrimaryTargetStudents
            // 
            // The students the chosen class holds (the primary transfers bind them with their columns).
            this.dgvPrimaryTargetStudents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvPrimaryTargetStudentsFName, this.dgvPrimaryTargetStudentsLName, this.dgvPrimaryTargetStudentsNationalNo });
            this.dgvPrimaryTargetStudents.AllowUserToAddRows = false;
            this.dgvPrimaryTargetStudents.Enabled = false;
            this.dgvPrimaryTargetStudents.ReadOnly = true;
            this.dgvPrimaryTargetStudents.Location = new System.Drawing.Point(445, 70);
            this.dgvPrimaryTargetStudents.Name = "dgvPrimaryTargetStudents";
            this.dgvPrimaryTargetStudents.Size = new System.Drawing.Size(425, 370);
            this.dgvPrimaryTargetStudents.EnabledChanged += new System.EventHandler(this.TransferState_Changed);
            this.dgvPrimaryTargetStudentsFName.DataPropertyName = "FName";
            this.dgvPrimaryTargetStudentsFName.HeaderText = "نام";
            this.dgvPrimaryTargetStudentsFName.Name = "dgvPrimaryTargetStudentsFName";
            this.dgvPrimaryTargetStudentsLName.DataPropertyName = "LName";
            this.dgvPrimaryTargetStudentsLName.HeaderText = "نام خانوادگی";
            this.dgvPrimaryTargetStudentsLName.Name = "dgvPrimaryTargetStudentsLName";
            this.dgvPrimaryTargetStudentsNationalNo.DataPropertyName = "NationalNo";
            this.dgvPrimaryTargetStudentsNationalNo.HeaderText = "کد ملی";
            this.dgvPrimaryTargetStudentsNationalNo.Name = "dgvPrimaryTargetStudentsNationalNo";
            // 
            // buttonTransfer
            // 
            this.buttonTransfer.Enabled = false;
            this.buttonTransfer.Location = new System.Drawing.Point(445, 446);
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.Size = new System.Drawing.Size(110, 25);
            this.buttonTransfer.Text = "انتقال";
            this.buttonTransfer.UseVisualStyleBackColor = true;
            this.buttonTransfer.Click += new System.EventHandler(this.TransferPrimaryStudents_Click);
            // 
            // frmDanaToAmoozyar2
            // 
            // The report preview is built once both pickers have handed the form back.
            this.EnabledChanged += new System.EventHandler(this.ReportSelection_Changed);
            this.panelResult.ResumeLayout(false);
            this.panelResult.PerformLayout();
        }

        private ListComboBox cbGuidanceScoreSourceGrade;
        private ListComboBox cbGuidanceScoreSourceClass;
        private System.Windows.Forms.Label lblGuidanceScoreSourceClass;
        private System.Windows.Forms.Button buttonLoadDana;
        private ListComboBox comboBoxAmoozyarGradeGroup;
        private ListComboBox comboBoxAmoozyarGroup;
        private System.Windows.Forms.Button buttonLoadAmoozyar;
        private System.Windows.Forms.Panel panelResult;
        private System.Windows.Forms.TabControl tabGuidanceScoreSourceCourses;
        private System.Windows.Forms.TabControl tabGuidanceScoreTargetCourses;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        private System.Windows.Forms.Button btnSichingSend;
        private ListComboBox cbPrimaryStudentSourceGrade;
        private ListComboBox cbPrimaryStudentSourceClass;
        private System.Windows.Forms.DataGridView dgvPrimarySourceStudents;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colTransferSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransferLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransferNationalCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransferFirstName;
        private System.Windows.Forms.Button btnPrimarySourceStudentsCheckAll;
        private System.Windows.Forms.Button btnPrimarySourceStudentsUncheckAll;
        private ListComboBox cbPrimaryStudentTargetGrade;
        private ListComboBox cbPrimaryStudentTargetLevel;
        private ListComboBox cbPrimaryStudentTargetClass;
        private System.Windows.Forms.DataGridView dgvPrimaryTargetStudents;
        private System.Windows.Forms.Button buttonTransfer;
    }
}
