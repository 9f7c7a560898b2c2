/*
 * Loads one course list into a check-box grid and reports which courses the user ticked. ShowFor
 * reuses the loaded list when year, period, grade, major and score model match, so earlier checks
 * stay. Otherwise LoadCourses clears the grid and the title map and refills both from one of four
 * sources chosen by Global.WhichGrade. OK writes the ticked ids to the parent's SelectedCourse,
 * hides the picker and enables the parent again. Closing by the user only hides it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using PajooheshConvert;

namespace DanaToAmoozyar2
{
    /// <summary>
    /// The course picker: the courses of one year, period, grade and major, each with a check box.
    /// OK hands the checked course ids to the main form's SelectedCourse.
    /// </summary>
    public class frmCourses : Form
    {
        private IContainer components = null;
        private DataGridView dgvCourses;
        private DataGridViewCheckBoxColumn colSelect;
        private DataGridViewTextBoxColumn colCourseId;
        private DataGridViewTextBoxColumn colTitle;
        private Button btnOk;

        /// <summary>
        /// Set by ShowFor. btnOk_Click uses it without a null check, so OK needs an earlier
        /// ShowFor.
        /// </summary>
        private frmDanaToAmoozyar2 parent;
        // Year, period, grade, major and score model of the loaded list; null while nothing is loaded.
        private int[] loadedFor;
        // Read by the transfer workers off the UI thread, so titles are kept apart from the grid.
        private readonly Dictionary<int, string> courseTitles = new Dictionary<int, string>();

        public frmCourses()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the courses of the selection unless they are loaded already (the checks then stay),
        /// and shows the picker. The caller has disabled the parent; OK or closing enables it again.
        /// The score model picks the primary-school list (DanaPManager.GetScoredCourses); the other lists do not
        /// use it.
        /// </summary>
        internal void ShowFor(int year, int dore, int grade, int major, frmDanaToAmoozyar2 parent, LinqDana.DanaPManager.ScoreModels scoreModel)
        {
            this.parent = parent;
            // IsLoadedFor returns false while loadedFor is null, so loadedFor[4] is only read once
            // a list is loaded. Same year, period, grade and major with a different score model
            // still reloads.
            if (!IsLoadedFor(year, dore, grade, major) || loadedFor[4] != (int)scoreModel)
            {
                try
                {
                    LoadCourses(year, dore, grade, major, scoreModel);
                }
                catch
                {
                    // The picker will not be shown to give the parent back, so it is enabled here
                    // before the error goes on.
                    parent.Enabled = true;
                    throw;
                }
            }
            Show();
        }

        internal bool IsLoadedFor(int year, int dore, int grade, int major)
        {
            // The score model is not compared here; ShowFor compares it.
            return loadedFor != null && loadedFor[0] == year && loadedFor[1] == dore && loadedFor[2] == grade && loadedFor[3] == major;
        }

        internal string GetCourseName(int courseId)
        {
            string title;
            // An id that is not in the loaded list, or any id before a load, gives an empty
            // string.
            return courseTitles.TryGetValue(courseId, out title) ? title : "";
        }

        private void LoadCourses(int year, int dore, int grade, int major, LinqDana.DanaPManager.ScoreModels scoreModel)
        {
            // Clearing the key first means a throw partway through leaves the list marked
            // unloaded, so the next ShowFor loads it again.
            loadedFor = null;
            dgvCourses.Rows.Clear();
            courseTitles.Clear();
            object courses;
            string idName, titleName;
            // Each source names its id and title members differently, so idName and titleName
            // carry those names into the loop. Only the primary-school source is given the score
            // model.
            switch (Global.WhichGrade)
            {
                case Global.DanaAppGrades.HighVaSampad:
                    courses = LinqDana.DanaHManager.GetMajorCourses(grade, major, false);
                    idName = "CourseID";
                    titleName = "Description";
                    break;
                case Global.DanaAppGrades.Primary:
                    courses = LinqDana.DanaPManager.GetScoredCourses(year, dore, grade, (short)scoreModel);
                    idName = "CourseCode";
                    titleName = "Title";
                    break;
                case Global.DanaAppGrades.Raahnamaei:
                    courses = LinqDana.DanaGManager.GetLessonsFor_Semester_Grade(year, grade, Global.SchoolCodes, false);
                    idName = "Serial";
                    titleName = "Title";
                    break;
                default:
                    courses = Dana.CoursesInDana(year, dore, grade, major, false);
                    idName = "ID";
                    titleName = "Caption";
                    break;
            }
            // A DataTable is read through its rows' views, a list through its items' properties.
            IEnumerable items = courses is DataTable ? ((DataTable)courses).DefaultView : (IEnumerable)courses;
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                // If two items share an id, the map keeps the last title but the grid gets a row
                // for each.
                int id = Convert.ToInt32(properties[idName].GetValue(item));
                string title = Convert.ToString(properties[titleName].GetValue(item));
                courseTitles[id] = title;
                dgvCourses.Rows.Add(false, id, title);
            }
            // Written only after every row is added, so it marks a complete list.
            loadedFor = new[] { year, dore, grade, major, (int)scoreModel };
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a check-box edit still in progress, so the last click is in the cell value
            // that is read below.
            dgvCourses.EndEdit();
            List<int> selected = new List<int>();
            foreach (DataGridViewRow row in dgvCourses.Rows)
                if (Convert.ToBoolean(row.Cells[0].Value))
                    selected.Add((int)row.Cells[1].Value);
            // Replaces the parent's list. If nothing is ticked, the list is empty.
            parent.SelectedCourse = selected;
            Hide();
            parent.Enabled = true;
            parent.Focus();
        }

        /// <summary>
        /// Closing by the user hides the picker, so it keeps its list and checks, and gives the
        /// parent back without changing its courses.
        /// </summary>
        private void frmCourses_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as the application exiting, are not cancelled and let the
            // form close.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            Hide();
            if (parent != null)
                parent.Enabled = true;
        }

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
        /// Column order is select, id, title, which matches Rows.Add(false, id, title) and the cell
        /// indexes 0 and 1 in btnOk_Click. The id column is hidden but still holds its value.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvCourses = new System.Windows.Forms.DataGridView();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCourseId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCourses)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCourses
            // 
            this.dgvCourses.AllowUserToAddRows = false;
            this.dgvCourses.AllowUserToDeleteRows = false;
            this.dgvCourses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCourses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCourses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.colCourseId,
            this.colTitle});
            this.dgvCourses.Location = new System.Drawing.Point(5, 5);
            this.dgvCourses.Name = "dgvCourses";
            this.dgvCourses.RowHeadersVisible = false;
            this.dgvCourses.Size = new System.Drawing.Size(348, 340);
            this.dgvCourses.TabIndex = 0;
            // 
            // colSelect
            // 
            this.colSelect.HeaderText = "انتخاب";
            this.colSelect.Name = "colSelect";
            this.colSelect.Width = 50;
            // 
            // colCourseId
            // 
            this.colCourseId.HeaderText = "کد درس";
            this.colCourseId.Name = "colCourseId";
            this.colCourseId.ReadOnly = true;
            this.colCourseId.Visible = false;
            // 
            // colTitle
            // 
            this.colTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTitle.HeaderText = "عنوان درس";
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.Location = new System.Drawing.Point(129, 353);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 33);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "تائید";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmCourses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 394);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvCourses);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCourses";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "انتخاب دروس";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCourses_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCourses)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
