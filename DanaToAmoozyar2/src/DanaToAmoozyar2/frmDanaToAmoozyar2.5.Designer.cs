namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The controls of frmDanaToAmoozyar2.5.cs: the score report of the three-level sources and
        /// the primary-school student transfer, on the pages of the first part that Load keeps for them.
        /// </summary>
        partial void InitializePart5()
        {
            this.cbGNConfirmGrdDan = this.comboBoxEduLevel = new ListComboBox();
            this.comboBoxEduYear = new ListComboBox();
            this.comboBoxPaye = new ListComboBox();
            this.labelPaye = new System.Windows.Forms.Label();
            this.buttonLoadDana = new System.Windows.Forms.Button();
            this.dcbDAmoozerConfirmGrdGhTalar = this.comboBoxAmoozyarEduLevel = new ListComboBox();
            this.comboBoxAmoozyarGradeGroup = new ListComboBox();
            this.comboBoxAmoozyarGroup = new ListComboBox();
            this.buttonLoadAmoozyar = new System.Windows.Forms.Button();
            this.panelResult = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.btnSichingSend = new System.Windows.Forms.Button();
            this.cbPGradDB = this.comboBoxTransferEduLevel = new ListComboBox();
            this.comboBoxTransferEduYear = new ListComboBox();
            this.comboBoxTransferPaye = new ListComboBox();
            this.dkcja9Nd0c = this.dataGridViewTransferClasses = new System.Windows.Forms.DataGridView();
            this.colTransferSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colTransferLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTransferNationalCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTransferFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonCheckAllClasses = new System.Windows.Forms.Button();
            this.buttonUncheckAllClasses = new System.Windows.Forms.Button();
            this.cbPGNGradYear = this.ZMSj0i3ZXe = this.comboBoxTransferAmoozyarLevel = new ListComboBox();
            this.WTojxauAWX = this.comboBoxTransferAmoozyarYear = new ListComboBox();
            this.ju = this.comboBoxTransferAmoozyarGradeGroup = new ListComboBox();
            this.Zu2js6KZMM = this.comboBoxTransferAmoozyarGroup = new ListComboBox();
            this.rg0jevFSn5 = this.listTransferGroups = new System.Windows.Forms.DataGridView();
            this.rg0jevFSn5FName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rg0jevFSn5LName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rg0jevFSn5NationalNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonTransfer = new System.Windows.Forms.Button();
            this.panelResult.SuspendLayout();
            // 
            // tabPPPTalar: the score report
            // 
            this.tabPPPTalar.Controls.Add(this.comboBoxEduLevel);
            this.tabPPPTalar.Controls.Add(this.comboBoxEduYear);
            this.tabPPPTalar.Controls.Add(this.labelPaye);
            this.tabPPPTalar.Controls.Add(this.comboBoxPaye);
            this.tabPPPTalar.Controls.Add(this.buttonLoadDana);
            this.tabPPPTalar.Controls.Add(this.comboBoxAmoozyarEduLevel);
            this.tabPPPTalar.Controls.Add(this.comboBoxAmoozyarGradeGroup);
            this.tabPPPTalar.Controls.Add(this.comboBoxAmoozyarGroup);
            this.tabPPPTalar.Controls.Add(this.buttonLoadAmoozyar);
            this.tabPPPTalar.Controls.Add(this.panelResult);
            this.tabPPPTalar.Controls.Add(this.btnSichingSend);
            // 
            // comboBoxEduLevel
            // 
            this.comboBoxEduLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEduLevel.Location = new System.Drawing.Point(10, 10);
            this.comboBoxEduLevel.Name = "comboBoxEduLevel";
            this.comboBoxEduLevel.Size = new System.Drawing.Size(150, 21);
            this.comboBoxEduLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxEduLevel_SelectedIndexChanged);
            // 
            // comboBoxEduYear
            // 
            this.comboBoxEduYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEduYear.Enabled = false;
            this.comboBoxEduYear.Location = new System.Drawing.Point(170, 10);
            this.comboBoxEduYear.Name = "comboBoxEduYear";
            this.comboBoxEduYear.Size = new System.Drawing.Size(150, 21);
            this.comboBoxEduYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxEduYear_SelectedIndexChanged);
            // 
            // labelPaye
            // 
            this.labelPaye.AutoSize = true;
            this.labelPaye.Location = new System.Drawing.Point(330, 13);
            this.labelPaye.Name = "labelPaye";
            this.labelPaye.Text = "کلاس";
            this.labelPaye.Visible = false;
            // 
            // comboBoxPaye
            // 
            this.comboBoxPaye.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPaye.Enabled = false;
            this.comboBoxPaye.Location = new System.Drawing.Point(370, 10);
            this.comboBoxPaye.Name = "comboBoxPaye";
            this.comboBoxPaye.Size = new System.Drawing.Size(150, 21);
            this.comboBoxPaye.Visible = false;
            this.comboBoxPaye.SelectedIndexChanged += new System.EventHandler(this.ReportOptions_Changed);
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
            // comboBoxAmoozyarEduLevel
            // 
            this.comboBoxAmoozyarEduLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAmoozyarEduLevel.Location = new System.Drawing.Point(10, 40);
            this.comboBoxAmoozyarEduLevel.Name = "comboBoxAmoozyarEduLevel";
            this.comboBoxAmoozyarEduLevel.Size = new System.Drawing.Size(150, 21);
            this.comboBoxAmoozyarEduLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxAmoozyarEduLevel_SelectedIndexChanged);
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
            this.panelResult.Controls.Add(this.tabControl1);
            this.panelResult.Controls.Add(this.tabControl2);
            this.panelResult.Controls.Add(this.checkBoxSelectAll);
            this.panelResult.Location = new System.Drawing.Point(6, 70);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(870, 400);
            this.panelResult.Visible = false;
            this.panelResult.VisibleChanged += new System.EventHandler(this.panelResult_VisibleChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(5, 30);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(430, 365);
            // 
            // tabControl2
            // 
            this.tabControl2.Location = new System.Drawing.Point(440, 30);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.Size = new System.Drawing.Size(425, 365);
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
            // tabGH: the primary-school students into a class (their target side is .6's)
            // 
            this.tabGH.Controls.Add(this.comboBoxTransferEduLevel);
            this.tabGH.Controls.Add(this.comboBoxTransferEduYear);
            this.tabGH.Controls.Add(this.comboBoxTransferPaye);
            this.tabGH.Controls.Add(this.dataGridViewTransferClasses);
            this.tabGH.Controls.Add(this.buttonCheckAllClasses);
            this.tabGH.Controls.Add(this.buttonUncheckAllClasses);
            this.tabGH.Controls.Add(this.comboBoxTransferAmoozyarLevel);
            this.tabGH.Controls.Add(this.comboBoxTransferAmoozyarYear);
            this.tabGH.Controls.Add(this.comboBoxTransferAmoozyarGradeGroup);
            this.tabGH.Controls.Add(this.comboBoxTransferAmoozyarGroup);
            this.tabGH.Controls.Add(this.listTransferGroups);
            this.tabGH.Controls.Add(this.buttonTransfer);
            // 
            // comboBoxTransferEduLevel
            // 
            this.comboBoxTransferEduLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransferEduLevel.Location = new System.Drawing.Point(10, 10);
            this.comboBoxTransferEduLevel.Name = "comboBoxTransferEduLevel";
            this.comboBoxTransferEduLevel.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTransferEduLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxTransferEduLevel_SelectedIndexChanged);
            // 
            // comboBoxTransferEduYear
            // 
            this.comboBoxTransferEduYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransferEduYear.Enabled = false;
            this.comboBoxTransferEduYear.Location = new System.Drawing.Point(170, 10);
            this.comboBoxTransferEduYear.Name = "comboBoxTransferEduYear";
            this.comboBoxTransferEduYear.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTransferEduYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxTransferEduYear_SelectedIndexChanged);
            // 
            // comboBoxTransferPaye
            // 
            this.comboBoxTransferPaye.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransferPaye.Enabled = false;
            this.comboBoxTransferPaye.Location = new System.Drawing.Point(330, 10);
            this.comboBoxTransferPaye.Name = "comboBoxTransferPaye";
            this.comboBoxTransferPaye.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTransferPaye.SelectedIndexChanged += new System.EventHandler(this.comboBoxTransferPaye_SelectedIndexChanged);
            // 
            // dataGridViewTransferClasses
            // 
            this.dataGridViewTransferClasses.AllowUserToAddRows = false;
            this.dataGridViewTransferClasses.AllowUserToDeleteRows = false;
            this.dataGridViewTransferClasses.AutoGenerateColumns = false;
            this.dataGridViewTransferClasses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTransferClasses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTransferSelect,
            this.colTransferLastName,
            this.colTransferNationalCode,
            this.colTransferFirstName});
            this.dataGridViewTransferClasses.Enabled = false;
            this.dataGridViewTransferClasses.Location = new System.Drawing.Point(10, 40);
            this.dataGridViewTransferClasses.Name = "dataGridViewTransferClasses";
            this.dataGridViewTransferClasses.RowHeadersVisible = false;
            this.dataGridViewTransferClasses.Size = new System.Drawing.Size(425, 400);
            this.dataGridViewTransferClasses.EnabledChanged += new System.EventHandler(this.TransferState_Changed);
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
            // buttonCheckAllClasses
            // 
            this.buttonCheckAllClasses.Location = new System.Drawing.Point(10, 446);
            this.buttonCheckAllClasses.Name = "buttonCheckAllClasses";
            this.buttonCheckAllClasses.Size = new System.Drawing.Size(110, 25);
            this.buttonCheckAllClasses.Text = "انتخاب همه";
            this.buttonCheckAllClasses.UseVisualStyleBackColor = true;
            this.buttonCheckAllClasses.Click += new System.EventHandler(this.buttonCheckAllClasses_Click);
            // 
            // buttonUncheckAllClasses
            // 
            this.buttonUncheckAllClasses.Location = new System.Drawing.Point(130, 446);
            this.buttonUncheckAllClasses.Name = "buttonUncheckAllClasses";
            this.buttonUncheckAllClasses.Size = new System.Drawing.Size(110, 25);
            this.buttonUncheckAllClasses.Text = "لغو انتخاب همه";
            this.buttonUncheckAllClasses.UseVisualStyleBackColor = true;
            this.buttonUncheckAllClasses.Click += new System.EventHandler(this.buttonUncheckAllClasses_Click);
            // 
            // comboBoxTransferAmoozyarLevel
            // 
            this.comboBoxTransferAmoozyarLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransferAmoozyarLevel.Location = new System.Drawing.Point(445, 10);
            this.comboBoxTransferAmoozyarLevel.Name = "comboBoxTransferAmoozyarLevel";
            this.comboBoxTransferAmoozyarLevel.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTransferAmoozyarLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxTransferAmoozyarLevel_SelectedIndexChanged);
            // 
            // comboBoxTransferAmoozyarYear
            // 
            this.comboBoxTransferAmoozyarYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransferAmoozyarYear.Enabled = false;
            this.comboBoxTransferAmoozyarYear.Location = new System.Drawing.Point(605, 10);
            this.comboBoxTransferAmoozyarYear.Name = "comboBoxTransferAmoozyarYear";
            this.comboBoxTransferAmoozyarYear.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTransferAmoozyarYear.SelectedIndexChanged += new System.EventHandler(this.QsmVF45UvK);
            // 
            // comboBoxTransferAmoozyarGradeGroup
            // 
            this.comboBoxTransferAmoozyarGradeGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransferAmoozyarGradeGroup.Enabled = false;
            this.comboBoxTransferAmoozyarGradeGroup.Location = new System.Drawing.Point(445, 40);
            this.comboBoxTransferAmoozyarGradeGroup.Name = "comboBoxTransferAmoozyarGradeGroup";
            this.comboBoxTransferAmoozyarGradeGroup.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTransferAmoozyarGradeGroup.SelectedIndexChanged += new System.EventHandler(this.VcmVa9xJ7D);
            // 
            // comboBoxTransferAmoozyarGroup
            // 
            this.comboBoxTransferAmoozyarGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransferAmoozyarGroup.Enabled = false;
            this.comboBoxTransferAmoozyarGroup.Location = new System.Drawing.Point(605, 40);
            this.comboBoxTransferAmoozyarGroup.Name = "comboBoxTransferAmoozyarGroup";
            this.comboBoxTransferAmoozyarGroup.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTransferAmoozyarGroup.SelectedIndexChanged += new System.EventHandler(this.dmYVrX73HM);
            // 
            // listTransferGroups
            // 
            // The students the chosen class holds (.6 binds them with its columns).
            this.listTransferGroups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.rg0jevFSn5FName, this.rg0jevFSn5LName, this.rg0jevFSn5NationalNo });
            this.listTransferGroups.AllowUserToAddRows = false;
            this.listTransferGroups.Enabled = false;
            this.listTransferGroups.ReadOnly = true;
            this.listTransferGroups.Location = new System.Drawing.Point(445, 70);
            this.listTransferGroups.Name = "listTransferGroups";
            this.listTransferGroups.Size = new System.Drawing.Size(425, 370);
            this.listTransferGroups.EnabledChanged += new System.EventHandler(this.TransferState_Changed);
            this.rg0jevFSn5FName.DataPropertyName = "FName";
            this.rg0jevFSn5FName.HeaderText = "نام";
            this.rg0jevFSn5FName.Name = "rg0jevFSn5FName";
            this.rg0jevFSn5LName.DataPropertyName = "LName";
            this.rg0jevFSn5LName.HeaderText = "نام خانوادگی";
            this.rg0jevFSn5LName.Name = "rg0jevFSn5LName";
            this.rg0jevFSn5NationalNo.DataPropertyName = "NationalNo";
            this.rg0jevFSn5NationalNo.HeaderText = "کد ملی";
            this.rg0jevFSn5NationalNo.Name = "rg0jevFSn5NationalNo";
            // 
            // buttonTransfer
            // 
            this.buttonTransfer.Enabled = false;
            this.buttonTransfer.Location = new System.Drawing.Point(445, 446);
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.Size = new System.Drawing.Size(110, 25);
            this.buttonTransfer.Text = "انتقال";
            this.buttonTransfer.UseVisualStyleBackColor = true;
            this.buttonTransfer.Click += new System.EventHandler(this.DYJVUZdMWc);
            // 
            // frmDanaToAmoozyar2
            // 
            // The report preview is built once both pickers have handed the form back.
            this.EnabledChanged += new System.EventHandler(this.ReportSelection_Changed);
            this.panelResult.ResumeLayout(false);
            this.panelResult.PerformLayout();
        }

        private ListComboBox comboBoxEduLevel;
        private ListComboBox comboBoxEduYear;
        private ListComboBox comboBoxPaye;
        private System.Windows.Forms.Label labelPaye;
        private System.Windows.Forms.Button buttonLoadDana;
        private ListComboBox comboBoxAmoozyarEduLevel;
        private ListComboBox comboBoxAmoozyarGradeGroup;
        private ListComboBox comboBoxAmoozyarGroup;
        private System.Windows.Forms.Button buttonLoadAmoozyar;
        private System.Windows.Forms.Panel panelResult;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        private System.Windows.Forms.Button btnSichingSend;
        private ListComboBox comboBoxTransferEduLevel;
        private ListComboBox comboBoxTransferEduYear;
        private ListComboBox comboBoxTransferPaye;
        private System.Windows.Forms.DataGridView dataGridViewTransferClasses;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colTransferSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransferLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransferNationalCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransferFirstName;
        private System.Windows.Forms.Button buttonCheckAllClasses;
        private System.Windows.Forms.Button buttonUncheckAllClasses;
        private ListComboBox comboBoxTransferAmoozyarLevel;
        private ListComboBox comboBoxTransferAmoozyarYear;
        private ListComboBox comboBoxTransferAmoozyarGradeGroup;
        private ListComboBox comboBoxTransferAmoozyarGroup;
        private System.Windows.Forms.DataGridView listTransferGroups;
        private System.Windows.Forms.Button buttonTransfer;
    }
}
