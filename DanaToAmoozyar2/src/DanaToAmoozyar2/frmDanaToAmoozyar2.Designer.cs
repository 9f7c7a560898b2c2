namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        private System.ComponentModel.IContainer components = null;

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
        /// The form's pages, which Load keeps by grade, and the controls of the first part that no
        /// other part holds. Each job of the other parts stands on one of
        /// these pages: the high-school students (tabGGTalar), courses (tabGhGo), teachers (tabGP)
        /// and scores (tabGhGoTalar); the guidance students (tabPValP), lessons (tabPPP) and score
        /// report (tabPPPTalar); the primary-school students (tabGH), courses (tabGHTalar),
        /// teachers (tabGHDabestan), descriptive scores (tabGHDabestanTalar) and numeric scores
        /// (tabGG). The year lists that FillComboBoxes fills are the parts' lists, created there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabVariz = new System.Windows.Forms.TabControl();
            this.tabPValP = new System.Windows.Forms.TabPage();
            this.tabPPP = new System.Windows.Forms.TabPage();
            this.dfDoreonFDanaGhTlr = new System.Windows.Forms.Label();
            this.dfDoreonFDana = new System.Windows.Forms.Label();
            this.chGhAllAmoozyar = new System.Windows.Forms.CheckBox();
            this.chGhUnCheckAmoozyar = new System.Windows.Forms.CheckBox();
            this.tabPPPTalar = new System.Windows.Forms.TabPage();
            this.tabGH = new System.Windows.Forms.TabPage();
            this.chkPrimaryStudentsCheckAll = new System.Windows.Forms.CheckBox();
            this.chkPrimaryStudentsUncheckAll = new System.Windows.Forms.CheckBox();
            this.dgbPPExamSelect = new System.Windows.Forms.GroupBox();
            this.cbPGNXamGroupsYear = new ListComboBox();
            this.dgvPDaneshamooz = new System.Windows.Forms.DataGridView();
            this.dgvPDaneshamoozSel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabGHTalar = new System.Windows.Forms.TabPage();
            this.chGhAllDab = new System.Windows.Forms.CheckBox();
            this.chGhUnCheckDab = new System.Windows.Forms.CheckBox();
            this.dgvGhTalarDabestanReadMotaghayyer = new System.Windows.Forms.DataGridView();
            this.dgvGhTalarDabestanReadMotaghayyerSel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvDateReadAmozGTk = new System.Windows.Forms.DataGridView();
            this.dgvDateReadAmozGTkRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDAmozerGhalak = new System.Windows.Forms.Button();
            this.tabGHDabestan = new System.Windows.Forms.TabPage();
            this.chkPrimaryTeachersCheckAll = new System.Windows.Forms.CheckBox();
            this.chkPrimaryTeachersUncheckAll = new System.Windows.Forms.CheckBox();
            this.dgvPDabesanReadmotagha = new System.Windows.Forms.DataGridView();
            this.dgvPDabesanReadmotaghaSel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabGHDabestanTalar = new System.Windows.Forms.TabPage();
            this.chGhALLPres = new System.Windows.Forms.CheckBox();
            this.chGhAlNCheckPres = new System.Windows.Forms.CheckBox();
            this.tabPressure = new System.Windows.Forms.TabControl();
            this.tabPressurePage = new System.Windows.Forms.TabPage();
            this.dgvPressure = new System.Windows.Forms.DataGridView();
            this.dgvPressureSel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabGG = new System.Windows.Forms.TabPage();
            this.chGhAllPresDab = new System.Windows.Forms.CheckBox();
            this.chGhUnCheckPresDab = new System.Windows.Forms.CheckBox();
            this.tabPressureDabestan = new System.Windows.Forms.TabControl();
            this.tabDanaGhTDabestan = new System.Windows.Forms.TabPage();
            this.dgvPressureDabestan = new System.Windows.Forms.DataGridView();
            this.dgvPressureDabestanSel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabGGTalar = new System.Windows.Forms.TabPage();
            this.lblDarDarasMzAlk = new System.Windows.Forms.Label();
            this.chkHighSchoolStudentsCheckAll = new System.Windows.Forms.CheckBox();
            this.chkHighSchoolStudentsUncheckAll = new System.Windows.Forms.CheckBox();
            this.tabGhGo = new System.Windows.Forms.TabPage();
            this.cbCoursesType = new ListComboBox();
            this.tabGP = new System.Windows.Forms.TabPage();
            this.dgvDAmozerGhTkol = new System.Windows.Forms.DataGridView();
            this.tabGhGoTalar = new System.Windows.Forms.TabPage();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabVariz.SuspendLayout();
            this.tabPPP.SuspendLayout();
            this.tabGH.SuspendLayout();
            this.dgbPPExamSelect.SuspendLayout();
            this.tabGHTalar.SuspendLayout();
            this.tabGHDabestan.SuspendLayout();
            this.tabGHDabestanTalar.SuspendLayout();
            this.tabPressure.SuspendLayout();
            this.tabPressurePage.SuspendLayout();
            this.tabGG.SuspendLayout();
            this.tabPressureDabestan.SuspendLayout();
            this.tabDanaGhTDabestan.SuspendLayout();
            this.tabGGTalar.SuspendLayout();
            this.tabGhGo.SuspendLayout();
            this.tabGP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPDaneshamooz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGhTalarDabestanReadMotaghayyer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDateReadAmozGTk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPDabesanReadmotagha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPressureDabestan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDAmozerGhTkol)).BeginInit();
            this.SuspendLayout();
            // 
            // tabVariz
            // 
            this.tabVariz.Controls.Add(this.tabPValP);
            this.tabVariz.Controls.Add(this.tabPPP);
            this.tabVariz.Controls.Add(this.tabPPPTalar);
            this.tabVariz.Controls.Add(this.tabGH);
            this.tabVariz.Controls.Add(this.tabGHTalar);
            this.tabVariz.Controls.Add(this.tabGHDabestan);
            this.tabVariz.Controls.Add(this.tabGHDabestanTalar);
            this.tabVariz.Controls.Add(this.tabGG);
            this.tabVariz.Controls.Add(this.tabGGTalar);
            this.tabVariz.Controls.Add(this.tabGhGo);
            this.tabVariz.Controls.Add(this.tabGP);
            this.tabVariz.Controls.Add(this.tabGhGoTalar);
            this.tabVariz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabVariz.Name = "tabVariz";
            this.tabVariz.RightToLeftLayout = true;
            // 
            // tabPValP: guidance students
            // 
            this.tabPValP.Name = "tabPValP";
            this.tabPValP.Text = "انتقال دانش آموزان راهنمایی";
            // 
            // tabPPP: guidance lessons; the period labels of its Dana lists
            // 
            this.tabPPP.Controls.Add(this.dfDoreonFDanaGhTlr);
            this.tabPPP.Controls.Add(this.dfDoreonFDana);
            this.tabPPP.Controls.Add(this.chGhAllAmoozyar);
            this.tabPPP.Controls.Add(this.chGhUnCheckAmoozyar);
            this.tabPPP.Name = "tabPPP";
            this.tabPPP.Text = "انتقال دروس راهنمایی";
            this.dfDoreonFDanaGhTlr.AutoSize = true;
            this.dfDoreonFDanaGhTlr.Location = new System.Drawing.Point(10, 40);
            this.dfDoreonFDanaGhTlr.Name = "dfDoreonFDanaGhTlr";
            this.dfDoreonFDanaGhTlr.Text = "دوره از دانا";
            this.dfDoreonFDana.AutoSize = true;
            this.dfDoreonFDana.Location = new System.Drawing.Point(150, 40);
            this.dfDoreonFDana.Name = "dfDoreonFDana";
            this.dfDoreonFDana.Text = "دوره از دانا";
            this.chGhAllAmoozyar.AutoSize = true;
            this.chGhAllAmoozyar.Location = new System.Drawing.Point(130, 70);
            this.chGhAllAmoozyar.Name = "chGhAllAmoozyar";
            this.chGhAllAmoozyar.Text = "انتخاب همه";
            this.chGhAllAmoozyar.CheckedChanged += new System.EventHandler(this.chGhAllAmoozyar_CheckChanged);
            this.chGhUnCheckAmoozyar.AutoSize = true;
            this.chGhUnCheckAmoozyar.Location = new System.Drawing.Point(250, 70);
            this.chGhUnCheckAmoozyar.Name = "chGhUnCheckAmoozyar";
            this.chGhUnCheckAmoozyar.Text = "لغو انتخاب همه";
            this.chGhUnCheckAmoozyar.CheckedChanged += new System.EventHandler(this.chGhUnCheckAmoozyar_CheckChanged);
            // 
            // tabPPPTalar: score report
            // 
            this.tabPPPTalar.Name = "tabPPPTalar";
            this.tabPPPTalar.Text = "گزارش نمرات";
            // 
            // tabGH: primary-school students into a class; below them the first part's
            // student grid and exam-group list, which no part holds
            // 
            this.tabGH.Controls.Add(this.chkPrimaryStudentsCheckAll);
            this.tabGH.Controls.Add(this.chkPrimaryStudentsUncheckAll);
            this.tabGH.Controls.Add(this.dgbPPExamSelect);
            this.tabGH.Controls.Add(this.dgvPDaneshamooz);
            this.tabGH.Name = "tabGH";
            this.tabGH.Text = "انتقال دانش آموزان دبستان";
            this.chkPrimaryStudentsCheckAll.AutoSize = true;
            this.chkPrimaryStudentsCheckAll.Location = new System.Drawing.Point(10, 505);
            this.chkPrimaryStudentsCheckAll.Name = "chkPrimaryStudentsCheckAll";
            this.chkPrimaryStudentsCheckAll.Text = "انتخاب همه";
            this.chkPrimaryStudentsCheckAll.CheckedChanged += new System.EventHandler(this.PrimaryStudentsCheckAll_CheckedChanged);
            this.chkPrimaryStudentsUncheckAll.AutoSize = true;
            this.chkPrimaryStudentsUncheckAll.Location = new System.Drawing.Point(130, 505);
            this.chkPrimaryStudentsUncheckAll.Name = "chkPrimaryStudentsUncheckAll";
            this.chkPrimaryStudentsUncheckAll.Text = "لغو انتخاب همه";
            this.chkPrimaryStudentsUncheckAll.CheckedChanged += new System.EventHandler(this.PrimaryStudentsUncheckAll_CheckedChanged);
            this.dgbPPExamSelect.Controls.Add(this.cbPGNXamGroupsYear);
            this.dgbPPExamSelect.Enabled = false;
            this.dgbPPExamSelect.Location = new System.Drawing.Point(330, 490);
            this.dgbPPExamSelect.Name = "dgbPPExamSelect";
            this.dgbPPExamSelect.Size = new System.Drawing.Size(310, 45);
            this.dgbPPExamSelect.Text = "گروه آزمون";
            this.cbPGNXamGroupsYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPGNXamGroupsYear.Location = new System.Drawing.Point(10, 16);
            this.cbPGNXamGroupsYear.Name = "cbPGNXamGroupsYear";
            this.cbPGNXamGroupsYear.Size = new System.Drawing.Size(290, 21);
            this.dgvPDaneshamooz.AllowUserToAddRows = false;
            this.dgvPDaneshamooz.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvPDaneshamoozSel });
            this.dgvPDaneshamooz.Enabled = false;
            this.dgvPDaneshamooz.Location = new System.Drawing.Point(10, 540);
            this.dgvPDaneshamooz.Name = "dgvPDaneshamooz";
            this.dgvPDaneshamooz.Size = new System.Drawing.Size(860, 110);
            this.dgvPDaneshamooz.EnabledChanged += new System.EventHandler(this.PrimaryStudentGrid_EnabledChanged);
            this.dgvPDaneshamoozSel.HeaderText = "انتخاب";
            this.dgvPDaneshamoozSel.Name = "dgvPDaneshamoozSel";
            // 
            // tabGHTalar: primary-school courses; below them the first part's pair of grids
            // and confirm button, which no part holds
            // 
            this.tabGHTalar.Controls.Add(this.chGhAllDab);
            this.tabGHTalar.Controls.Add(this.chGhUnCheckDab);
            this.tabGHTalar.Controls.Add(this.dgvGhTalarDabestanReadMotaghayyer);
            this.tabGHTalar.Controls.Add(this.dgvDateReadAmozGTk);
            this.tabGHTalar.Controls.Add(this.btnDAmozerGhalak);
            this.tabGHTalar.Name = "tabGHTalar";
            this.tabGHTalar.Text = "انتقال دروس دبستان";
            this.chGhAllDab.AutoSize = true;
            this.chGhAllDab.Location = new System.Drawing.Point(10, 505);
            this.chGhAllDab.Name = "chGhAllDab";
            this.chGhAllDab.Text = "انتخاب همه";
            this.chGhAllDab.CheckedChanged += new System.EventHandler(this.chGhAllDab_CheckChanged);
            this.chGhUnCheckDab.AutoSize = true;
            this.chGhUnCheckDab.Location = new System.Drawing.Point(130, 505);
            this.chGhUnCheckDab.Name = "chGhUnCheckDab";
            this.chGhUnCheckDab.Text = "لغو انتخاب همه";
            this.chGhUnCheckDab.CheckedChanged += new System.EventHandler(this.chGhUnCheckDab_CheckChanged);
            this.dgvGhTalarDabestanReadMotaghayyer.AllowUserToAddRows = false;
            this.dgvGhTalarDabestanReadMotaghayyer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvGhTalarDabestanReadMotaghayyerSel });
            this.dgvGhTalarDabestanReadMotaghayyer.Enabled = false;
            this.dgvGhTalarDabestanReadMotaghayyer.Location = new System.Drawing.Point(10, 530);
            this.dgvGhTalarDabestanReadMotaghayyer.Name = "dgvGhTalarDabestanReadMotaghayyer";
            this.dgvGhTalarDabestanReadMotaghayyer.Size = new System.Drawing.Size(425, 110);
            this.dgvGhTalarDabestanReadMotaghayyer.EnabledChanged += new System.EventHandler(this.PrimaryCourseGrids_EnabledChanged);
            this.dgvGhTalarDabestanReadMotaghayyerSel.HeaderText = "انتخاب";
            this.dgvGhTalarDabestanReadMotaghayyerSel.Name = "dgvGhTalarDabestanReadMotaghayyerSel";
            this.dgvDateReadAmozGTk.AllowUserToAddRows = false;
            this.dgvDateReadAmozGTk.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvDateReadAmozGTkRow });
            this.dgvDateReadAmozGTk.Enabled = false;
            this.dgvDateReadAmozGTk.Location = new System.Drawing.Point(445, 530);
            this.dgvDateReadAmozGTk.Name = "dgvDateReadAmozGTk";
            this.dgvDateReadAmozGTk.Size = new System.Drawing.Size(425, 110);
            this.dgvDateReadAmozGTk.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvDateRead_RowPostPaint);
            this.dgvDateReadAmozGTk.EnabledChanged += new System.EventHandler(this.PrimaryCourseGrids_EnabledChanged);
            this.dgvDateReadAmozGTkRow.HeaderText = "ردیف";
            this.dgvDateReadAmozGTkRow.Name = "dgvDateReadAmozGTkRow";
            this.dgvDateReadAmozGTkRow.ReadOnly = true;
            this.btnDAmozerGhalak.Enabled = false;
            this.btnDAmozerGhalak.Location = new System.Drawing.Point(250, 502);
            this.btnDAmozerGhalak.Name = "btnDAmozerGhalak";
            this.btnDAmozerGhalak.Size = new System.Drawing.Size(120, 25);
            this.btnDAmozerGhalak.Text = "تأیید";
            // 
            // tabGHDabestan: primary-school teachers; below them the first part's grid, which
            // no part holds
            // 
            this.tabGHDabestan.Controls.Add(this.chkPrimaryTeachersCheckAll);
            this.tabGHDabestan.Controls.Add(this.chkPrimaryTeachersUncheckAll);
            this.tabGHDabestan.Controls.Add(this.dgvPDabesanReadmotagha);
            this.tabGHDabestan.Name = "tabGHDabestan";
            this.tabGHDabestan.Text = "انتقال معلمان دبستان";
            this.chkPrimaryTeachersCheckAll.AutoSize = true;
            this.chkPrimaryTeachersCheckAll.Location = new System.Drawing.Point(10, 505);
            this.chkPrimaryTeachersCheckAll.Name = "chkPrimaryTeachersCheckAll";
            this.chkPrimaryTeachersCheckAll.Text = "انتخاب همه";
            this.chkPrimaryTeachersCheckAll.CheckedChanged += new System.EventHandler(this.PrimaryTeachersCheckAll_CheckedChanged);
            this.chkPrimaryTeachersUncheckAll.AutoSize = true;
            this.chkPrimaryTeachersUncheckAll.Location = new System.Drawing.Point(130, 505);
            this.chkPrimaryTeachersUncheckAll.Name = "chkPrimaryTeachersUncheckAll";
            this.chkPrimaryTeachersUncheckAll.Text = "لغو انتخاب همه";
            this.chkPrimaryTeachersUncheckAll.CheckedChanged += new System.EventHandler(this.PrimaryTeachersUncheckAll_CheckedChanged);
            this.dgvPDabesanReadmotagha.AllowUserToAddRows = false;
            this.dgvPDabesanReadmotagha.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvPDabesanReadmotaghaSel });
            this.dgvPDabesanReadmotagha.Location = new System.Drawing.Point(10, 530);
            this.dgvPDabesanReadmotagha.Name = "dgvPDabesanReadmotagha";
            this.dgvPDabesanReadmotagha.Size = new System.Drawing.Size(860, 110);
            this.dgvPDabesanReadmotaghaSel.HeaderText = "انتخاب";
            this.dgvPDabesanReadmotaghaSel.Name = "dgvPDabesanReadmotaghaSel";
            // 
            // tabGHDabestanTalar: descriptive scores; below them the first part's tabs,
            // which no part holds
            // 
            this.tabGHDabestanTalar.Controls.Add(this.chGhALLPres);
            this.tabGHDabestanTalar.Controls.Add(this.chGhAlNCheckPres);
            this.tabGHDabestanTalar.Controls.Add(this.tabPressure);
            this.tabGHDabestanTalar.Name = "tabGHDabestanTalar";
            this.tabGHDabestanTalar.Text = "نمرات توصیفی";
            this.chGhALLPres.AutoSize = true;
            this.chGhALLPres.Location = new System.Drawing.Point(10, 505);
            this.chGhALLPres.Name = "chGhALLPres";
            this.chGhALLPres.Text = "انتخاب همه";
            this.chGhALLPres.CheckedChanged += new System.EventHandler(this.chGhALLPres_CheckChanged);
            this.chGhAlNCheckPres.AutoSize = true;
            this.chGhAlNCheckPres.Location = new System.Drawing.Point(130, 505);
            this.chGhAlNCheckPres.Name = "chGhAlNCheckPres";
            this.chGhAlNCheckPres.Text = "لغو انتخاب همه";
            this.chGhAlNCheckPres.CheckedChanged += new System.EventHandler(this.chGhAlNCheckPres_CheckChanged);
            this.tabPressure.Controls.Add(this.tabPressurePage);
            this.tabPressure.Location = new System.Drawing.Point(10, 530);
            this.tabPressure.Name = "tabPressure";
            this.tabPressure.Size = new System.Drawing.Size(860, 130);
            this.tabPressurePage.Controls.Add(this.dgvPressure);
            this.tabPressurePage.Name = "tabPressurePage";
            this.tabPressurePage.Text = "tabPressurePage";
            this.dgvPressure.AllowUserToAddRows = false;
            this.dgvPressure.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvPressureSel });
            this.dgvPressure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPressure.Name = "dgvPressure";
            this.dgvPressureSel.HeaderText = "انتخاب";
            this.dgvPressureSel.Name = "dgvPressureSel";
            // 
            // tabGG: numeric scores; below them the first part's tabs, which no part holds
            // 
            this.tabGG.Controls.Add(this.chGhAllPresDab);
            this.tabGG.Controls.Add(this.chGhUnCheckPresDab);
            this.tabGG.Controls.Add(this.tabPressureDabestan);
            this.tabGG.Name = "tabGG";
            this.tabGG.Text = "نمرات عددی";
            this.chGhAllPresDab.AutoSize = true;
            this.chGhAllPresDab.Location = new System.Drawing.Point(10, 505);
            this.chGhAllPresDab.Name = "chGhAllPresDab";
            this.chGhAllPresDab.Text = "انتخاب همه";
            this.chGhAllPresDab.CheckedChanged += new System.EventHandler(this.chGhAllPresDab_CheckChanged);
            this.chGhUnCheckPresDab.AutoSize = true;
            this.chGhUnCheckPresDab.Location = new System.Drawing.Point(130, 505);
            this.chGhUnCheckPresDab.Name = "chGhUnCheckPresDab";
            this.chGhUnCheckPresDab.Text = "لغو انتخاب همه";
            this.chGhUnCheckPresDab.CheckedChanged += new System.EventHandler(this.chGhUnCheckPresDab_CheckChanged);
            this.tabPressureDabestan.Controls.Add(this.tabDanaGhTDabestan);
            this.tabPressureDabestan.Location = new System.Drawing.Point(10, 530);
            this.tabPressureDabestan.Name = "tabPressureDabestan";
            this.tabPressureDabestan.Size = new System.Drawing.Size(860, 130);
            this.tabDanaGhTDabestan.Controls.Add(this.dgvPressureDabestan);
            this.tabDanaGhTDabestan.Name = "tabDanaGhTDabestan";
            this.tabDanaGhTDabestan.Text = "tabDanaGhTDabestan";
            this.dgvPressureDabestan.AllowUserToAddRows = false;
            this.dgvPressureDabestan.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvPressureDabestanSel });
            this.dgvPressureDabestan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPressureDabestan.Name = "dgvPressureDabestan";
            this.dgvPressureDabestanSel.HeaderText = "انتخاب";
            this.dgvPressureDabestanSel.Name = "dgvPressureDabestanSel";
            // 
            // tabGGTalar: high-school students and the first part's marks of their grid
            // 
            this.tabGGTalar.Controls.Add(this.lblDarDarasMzAlk);
            this.tabGGTalar.Controls.Add(this.chkHighSchoolStudentsCheckAll);
            this.tabGGTalar.Controls.Add(this.chkHighSchoolStudentsUncheckAll);
            this.tabGGTalar.Name = "tabGGTalar";
            this.tabGGTalar.Text = "انتقال دانش آموزان";
            this.lblDarDarasMzAlk.AutoSize = true;
            this.lblDarDarasMzAlk.Location = new System.Drawing.Point(400, 72);
            this.lblDarDarasMzAlk.Name = "lblDarDarasMzAlk";
            this.lblDarDarasMzAlk.Text = "درس";
            this.chkHighSchoolStudentsCheckAll.AutoSize = true;
            this.chkHighSchoolStudentsCheckAll.Location = new System.Drawing.Point(130, 70);
            this.chkHighSchoolStudentsCheckAll.Name = "chkHighSchoolStudentsCheckAll";
            this.chkHighSchoolStudentsCheckAll.Text = "انتخاب همه";
            this.chkHighSchoolStudentsCheckAll.CheckedChanged += new System.EventHandler(this.HighSchoolStudentsCheckAll_CheckedChanged);
            this.chkHighSchoolStudentsUncheckAll.AutoSize = true;
            this.chkHighSchoolStudentsUncheckAll.Location = new System.Drawing.Point(250, 70);
            this.chkHighSchoolStudentsUncheckAll.Name = "chkHighSchoolStudentsUncheckAll";
            this.chkHighSchoolStudentsUncheckAll.Text = "لغو انتخاب همه";
            this.chkHighSchoolStudentsUncheckAll.CheckedChanged += new System.EventHandler(this.HighSchoolStudentsUncheckAll_CheckedChanged);
            // 
            // tabGhGo: high-school courses and the course types that Load binds
            // 
            this.tabGhGo.Controls.Add(this.cbCoursesType);
            this.tabGhGo.Name = "tabGhGo";
            this.tabGhGo.Text = "انتقال دروس";
            this.cbCoursesType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCoursesType.Location = new System.Drawing.Point(150, 40);
            this.cbCoursesType.Name = "cbCoursesType";
            this.cbCoursesType.Size = new System.Drawing.Size(130, 21);
            // 
            // tabGP: teachers and the exam groups of the Amoozyar year that
            // FillComboBoxes binds
            // 
            this.tabGP.Controls.Add(this.dgvDAmozerGhTkol);
            this.tabGP.Name = "tabGP";
            this.tabGP.Text = "انتقال دبیران";
            this.dgvDAmozerGhTkol.AllowUserToAddRows = false;
            this.dgvDAmozerGhTkol.Location = new System.Drawing.Point(150, 465);
            this.dgvDAmozerGhTkol.Name = "dgvDAmozerGhTkol";
            this.dgvDAmozerGhTkol.ReadOnly = true;
            this.dgvDAmozerGhTkol.Size = new System.Drawing.Size(720, 190);
            // 
            // tabGhGoTalar: high-school scores
            // 
            this.tabGhGoTalar.Name = "tabGhGoTalar";
            this.tabGhGoTalar.Text = "انتقال نمرات";
            // 
            // frmDanaToAmoozyar2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 720);
            this.Controls.Add(this.tabVariz);
            this.Name = "frmDanaToAmoozyar2";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Text = "انتقال اطلاعات دانا به آموزیار ۲";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormClosedFunction);
            this.Load += new System.EventHandler(this.frmDanaToAmoozyar2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPDaneshamooz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGhTalarDabestanReadMotaghayyer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDateReadAmozGTk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPDabesanReadmotagha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPressureDabestan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDAmozerGhTkol)).EndInit();
            this.tabGP.ResumeLayout(false);
            this.tabGhGo.ResumeLayout(false);
            this.tabGGTalar.ResumeLayout(false);
            this.tabGGTalar.PerformLayout();
            this.tabDanaGhTDabestan.ResumeLayout(false);
            this.tabPressureDabestan.ResumeLayout(false);
            this.tabGG.ResumeLayout(false);
            this.tabGG.PerformLayout();
            this.tabPressurePage.ResumeLayout(false);
            this.tabPressure.ResumeLayout(false);
            this.tabGHDabestanTalar.ResumeLayout(false);
            this.tabGHDabestanTalar.PerformLayout();
            this.tabGHDabestan.ResumeLayout(false);
            this.tabGHDabestan.PerformLayout();
            this.tabGHTalar.ResumeLayout(false);
            this.tabGHTalar.PerformLayout();
            this.dgbPPExamSelect.ResumeLayout(false);
            this.tabGH.ResumeLayout(false);
            this.tabGH.PerformLayout();
            this.tabPPP.ResumeLayout(false);
            this.tabPPP.PerformLayout();
            this.transferWorker = new System.ComponentModel.BackgroundWorker();
            this.transferWorker.WorkerReportsProgress = true;
            this.transferWorker.WorkerSupportsCancellation = true;
            // The other parts of the form put their controls on these pages.
            InitializeStudentTransfers();
            InitializeCourseAndTeacherTransfers();
            InitializeHighSchoolScores();
            InitializeGuidanceScoresAndPrimaryStudents();
            InitializePrimaryTransfers();
            InitializeDescriptiveScores();
            InitializeNumericScores();
            InitializeTransferWorker();
            InitializeOneClickConversion();
            this.tabVariz.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ProgressService.frmProgressBar frmProgressBar;
        private frmCourses frmSelectCourse;
        private ExamGroupSelection frmExamGroupSelection;
        private WinExamGroupSelection frmWinExamGroupSelection;
        private ExamGroupSelectionDabestan frmExamGroupSelectionDabestan;
        private ExamGroupSelectionWinDabestan frmWinExamGroupSelectionDabestan;
        private System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.BackgroundWorker transferWorker;

        partial void InitializeStudentTransfers();
        partial void InitializeCourseAndTeacherTransfers();
        partial void InitializeHighSchoolScores();
        partial void InitializeGuidanceScoresAndPrimaryStudents();
        partial void InitializePrimaryTransfers();
        partial void InitializeDescriptiveScores();
        partial void InitializeNumericScores();
        partial void InitializeTransferWorker();
        partial void InitializeOneClickConversion();
        private System.Windows.Forms.TabControl tabVariz;
        private System.Windows.Forms.TabPage tabPValP;
        private System.Windows.Forms.TabPage tabPPP;
        private System.Windows.Forms.TabPage tabPPPTalar;
        private System.Windows.Forms.TabPage tabGH;
        private System.Windows.Forms.TabPage tabGHTalar;
        private System.Windows.Forms.TabPage tabGHDabestan;
        private System.Windows.Forms.TabPage tabGHDabestanTalar;
        private System.Windows.Forms.TabPage tabGG;
        private System.Windows.Forms.TabPage tabGGTalar;
        private System.Windows.Forms.TabPage tabGhGo;
        private System.Windows.Forms.TabPage tabGP;
        private System.Windows.Forms.TabPage tabGhGoTalar;
        // The year lists of FillComboBoxes; each is a part's list (the part's designer creates it).
        private System.Windows.Forms.ComboBox cbPGradDB;
        private System.Windows.Forms.ComboBox cbPGradFarmN;
        private System.Windows.Forms.ComboBox cbPGNYearDabestanFarm;
        private System.Windows.Forms.ComboBox cbPGNGheleHTalarFarm;
        private System.Windows.Forms.ComboBox cbPGNDabestanGheleYearFarm;
        private System.Windows.Forms.ComboBox cbPGNGradYear;
        private System.Windows.Forms.ComboBox cbPGNConfirmYear;
        private System.Windows.Forms.ComboBox cbPGNPishBinyYear;
        private System.Windows.Forms.ComboBox cbPGNGhTalarYear;
        private System.Windows.Forms.ComboBox cbPGNConfirmGhTalarYear;
        private System.Windows.Forms.ComboBox cbDHsSaltGrades;
        private System.Windows.Forms.ComboBox cbDHSalt;
        private System.Windows.Forms.ComboBox cbDHsSaltGradesExar;
        private System.Windows.Forms.ComboBox cbDHPYearTalar;
        private System.Windows.Forms.ComboBox cbAmoozSal;
        private System.Windows.Forms.ComboBox cbAmoozGrd;
        private System.Windows.Forms.ComboBox cbAmoozConfirmGrd;
        private System.Windows.Forms.ComboBox cbDAmoozerPishBinyTalaar;
        private System.Windows.Forms.ComboBox cbGNCoursesType;
        private System.Windows.Forms.ComboBox dcbGNGhTalarDan;
        private System.Windows.Forms.ComboBox cbGNConfirmGrdDan;
        private System.Windows.Forms.ComboBox cbGNSalAmoozyar;
        private System.Windows.Forms.ComboBox cbDAmoozerGhTalarYear;
        private System.Windows.Forms.ComboBox dcbDAmoozerConfirmGrdGhTalar;
        // The high-school class list (the student transfers' source chain) and the confirm gates over the parts' grids.
        private System.Windows.Forms.ComboBox cbDanaCourseType;
        private System.Windows.Forms.ComboBox cbDanaCourse;
        private System.Windows.Forms.ComboBox cbDanaXamGrooh;
        private System.Windows.Forms.ComboBox cbDanaXam;
        private System.Windows.Forms.ComboBox cbDanaAram;
        private System.Windows.Forms.DataGridView dgvReadDanaGoza;
        private System.Windows.Forms.DataGridView dgvDabestanGhTalarDan;
        private System.Windows.Forms.Button btnDanaConfimedGhTalar;
        private System.Windows.Forms.DataGridView updGhAmoozyar;
        private System.Windows.Forms.DataGridView dgvDAmozerGhKol;
        private System.Windows.Forms.Button btnGhTalarConfirm;
        // The first part's own controls.
        private System.Windows.Forms.Label dfDoreonFDanaGhTlr;
        private System.Windows.Forms.Label dfDoreonFDana;
        private System.Windows.Forms.CheckBox chGhAllAmoozyar;
        private System.Windows.Forms.CheckBox chGhUnCheckAmoozyar;
        private System.Windows.Forms.CheckBox chkPrimaryStudentsCheckAll;
        private System.Windows.Forms.CheckBox chkPrimaryStudentsUncheckAll;
        private System.Windows.Forms.GroupBox dgbPPExamSelect;
        private System.Windows.Forms.ComboBox cbPGNXamGroupsYear;
        private System.Windows.Forms.DataGridView dgvPDaneshamooz;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvPDaneshamoozSel;
        private System.Windows.Forms.CheckBox chGhAllDab;
        private System.Windows.Forms.CheckBox chGhUnCheckDab;
        private System.Windows.Forms.DataGridView dgvGhTalarDabestanReadMotaghayyer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvGhTalarDabestanReadMotaghayyerSel;
        private System.Windows.Forms.DataGridView dgvDateReadAmozGTk;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDateReadAmozGTkRow;
        private System.Windows.Forms.Button btnDAmozerGhalak;
        private System.Windows.Forms.CheckBox chkPrimaryTeachersCheckAll;
        private System.Windows.Forms.CheckBox chkPrimaryTeachersUncheckAll;
        private System.Windows.Forms.DataGridView dgvPDabesanReadmotagha;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvPDabesanReadmotaghaSel;
        private System.Windows.Forms.CheckBox chGhALLPres;
        private System.Windows.Forms.CheckBox chGhAlNCheckPres;
        private System.Windows.Forms.TabControl tabPressure;
        private System.Windows.Forms.TabPage tabPressurePage;
        private System.Windows.Forms.DataGridView dgvPressure;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvPressureSel;
        private System.Windows.Forms.CheckBox chGhAllPresDab;
        private System.Windows.Forms.CheckBox chGhUnCheckPresDab;
        private System.Windows.Forms.TabControl tabPressureDabestan;
        private System.Windows.Forms.TabPage tabDanaGhTDabestan;
        private System.Windows.Forms.DataGridView dgvPressureDabestan;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvPressureDabestanSel;
        private System.Windows.Forms.Label lblDarDarasMzAlk;
        private System.Windows.Forms.CheckBox chkHighSchoolStudentsCheckAll;
        private System.Windows.Forms.CheckBox chkHighSchoolStudentsUncheckAll;
        private System.Windows.Forms.ComboBox cbCoursesType;
        private System.Windows.Forms.DataGridView dgvDAmozerGhTkol;
    }
}
