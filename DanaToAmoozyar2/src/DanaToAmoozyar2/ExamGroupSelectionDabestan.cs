/*
 * A form where the user picks up to three second exam groups for one exam, one row per list, and
 * each row is switched on by a checkbox. Initialize loads the exam's groups into three lists.
 * Picking a group in one list removes it from the other two and puts the row's previous pick back,
 * so one group cannot sit in two rows. The picks are kept in three slots indexed by each list's
 * Tag. On OK the form hides and passes a copy of the slots to the owner form, with -1 for rows
 * left unchecked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Behsaman;
using PajooheshConvert;

namespace DanaToAmoozyar2
{
    // ReSharper disable once InconsistentNaming
    public class ExamGroupSelectionDabestan : Form
    {
        private IContainer components;
        private Panel pnlGroups;
        /// <summary>
        /// The pairing crosses the names: cbxOtherGroupm enables cbxSecondGroupR, cbxOtherGroupr
        /// enables cbxSecondGroupM, and cbxOtherGroupp enables cbxSecondGroupP.
        /// </summary>
        private CheckBox cbxOtherGroupm;
        private CheckBox cbxOtherGroupr;
        private CheckBox cbxOtherGroupp;
        private ComboBox cbxSecondGroupM;
        private ComboBox cbxSecondGroupP;
        private ComboBox cbxSecondGroupR;
        private Button btnOk;

        /// <summary>
        /// Owner form that receives the result in btnOk_Click; it is set on every Initialize call.
        /// </summary>
        private frmDanaToAmoozyar2 _frmDanaToAmoozyar2;
        /// <summary>
        /// Id of the exam whose groups are loaded; -1 until the first load, so the first Initialize
        /// call with a real id always builds the lists.
        /// </summary>
        private long _examIdBuffer;
        /// <summary>
        /// Three group ids, one per row, where 0 means nothing is picked yet.
        /// </summary>
        private List<long> _selectedExamGroups;
        /// <summary>
        /// The exam's full group list, from which ChangeDataTable copies a freed group back into
        /// the other lists.
        /// </summary>
        private DataTable _examGroupTable;
        /// <summary>
        /// Forces the next Initialize call to reload even for the same exam id, and that call
        /// clears it.
        /// </summary>
        public bool MustRebind { get; set; }

        public ExamGroupSelectionDabestan()
        {
            InitializeComponent();
            _selectedExamGroups = new List<long>();
            _examGroupTable = new DataTable();
            _examIdBuffer = -1;
            // The slots start at 0, which ChangeDataTable reads as no earlier pick to put back.
            for (var i = 0; i < 3; i++)
                _selectedExamGroups.Add(0);
            if (Global.WhichGrade == Global.DanaAppGrades.Dabestan)
            {
                cbxOtherGroupp.Text = "بنیه زمینه اجتماعی";
                cbxOtherGroupr.Text = "بنیه مطالعاتی";
                cbxOtherGroupm.Text = "بنیه جسمانی";
            }
        }


        internal void Initialize(long examid, frmDanaToAmoozyar2 frmDanaToAmoozyar2)
        {
            _frmDanaToAmoozyar2 = frmDanaToAmoozyar2;
            // The form is shown on both paths; for an exam that is already loaded, nothing else
            // changes except clearing MustRebind.
            Show();
            // Lists are rebuilt only for a new exam id or when MustRebind is set; otherwise the
            // earlier picks stay.
            if (!IsLoadedFor(examid) || MustRebind)
            {
                _examGroupTable = Amoozyar2.GetExamGroups(examid);
                // Unchecking raises CheckedChanged, which disables the paired list, and
                // ComboBox_EnabledChanged then resets it to index 0.
                cbxOtherGroupm.Checked = false;
                cbxOtherGroupr.Checked = false;
                cbxOtherGroupp.Checked = false;
                _examIdBuffer = examid;

                // Each combo box gets its own copy, because ChangeDataTable removes and adds rows
                // per list.
                cbxSecondGroupM.DataSource = Both.AddEmptyRow(_examGroupTable);
                cbxSecondGroupR.DataSource = Both.AddEmptyRow(_examGroupTable);
                cbxSecondGroupP.DataSource = Both.AddEmptyRow(_examGroupTable);
                SetSelectedIndex();
            }
            // Cleared on both paths, so a rebind request lasts for one call only.
            MustRebind = false;
        }

        private void SetSelectedIndex()
        {
            cbxSecondGroupM.Text = "گروه آزمایشی دوم";
            cbxSecondGroupR.Text = "گروه آزمایشی دوم";
            cbxSecondGroupP.Text = "گروه آزمایشی دوم";
            // Seeds the buffers from the first selection, so the first SelectedIndexChanged has a
            // previous value to put back.
            _selectedExamGroups[0] = Convert.ToInt64(cbxSecondGroupP.SelectedValue);
            _selectedExamGroups[1] = Convert.ToInt64(cbxSecondGroupR.SelectedValue);
            _selectedExamGroups[2] = Convert.ToInt64(cbxSecondGroupM.SelectedValue);
        }

        internal bool IsLoadedFor(long examid)
        {
            return _examIdBuffer == examid;
        }

        private void OtherGroupR_CheckedChanged(object sender, EventArgs e)
        {
            cbxSecondGroupM.Enabled = cbxOtherGroupr.Checked;
        }

        private void OtherGroupP_CheckedChanged(object sender, EventArgs e)
        {
            cbxSecondGroupP.Enabled = cbxOtherGroupp.Checked;
        }

        private void OtherGroupM_CheckedChanged(object sender, EventArgs e)
        {
            cbxSecondGroupR.Enabled = cbxOtherGroupm.Checked;
        }

        private void ExamGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cbx = sender as ComboBox;
            // Tag picks the slot in _selectedExamGroups: P is "0", R is "1", M is "2"; btnOk_Click
            // and GetStreamName read the slots in the same order.
            var lastBuffer = _selectedExamGroups[Convert.ToInt32(cbx.Tag)];
            // The old value is read from the slot before the new one overwrites it, so the other
            // lists get both the id to drop and the id to restore.
            var newBuffer = Convert.ToInt64(cbx.SelectedValue);
            _selectedExamGroups[Convert.ToInt32(cbx.Tag)] = newBuffer;
            // Tags are compared by reference; the designer's string literals are interned, so this
            // holds only while every Tag is a literal string.
            if (cbx.Tag != cbxSecondGroupM.Tag && lastBuffer != newBuffer)
                ChangeDataTable(cbxSecondGroupM, lastBuffer, Convert.ToInt64(cbx.SelectedValue));
            if (cbx.Tag != cbxSecondGroupR.Tag && lastBuffer != newBuffer)
                ChangeDataTable(cbxSecondGroupR, lastBuffer, Convert.ToInt64(cbx.SelectedValue));
            if (cbx.Tag != cbxSecondGroupP.Tag && lastBuffer != newBuffer)
                ChangeDataTable(cbxSecondGroupP, lastBuffer, Convert.ToInt64(cbx.SelectedValue));
        }

        /// <summary>
        /// An id of 0 in lastGroupId means nothing was picked before, so
        /// nothing is put back.
        /// </summary>
        private void ChangeDataTable(ComboBox combo, long lastGroupId, long selectedValue)
        {
            // Example: P moves from nothing to group 5, so lists R and M lose row 5 and get
            // nothing back. When P then moves from 5 to 7, they lose row 7 and get row 5 back.
            var dt = combo.DataSource as DataTable;
            if (selectedValue != 0)
            {

                var i = 0;
                for (var j = 0; j < dt.Rows.Count; j++)
                {
                    // This list's rows are matched by the "شماره گروه امتحانی" column, while
                    // _examGroupTable is matched below by "DanaGroupId".
                    if (selectedValue == Convert.ToInt64(dt.Rows[j]["شماره گروه امتحانی"]))
                    {
                        // If no row matches, i stays 0 and the first row is removed.
                        i = j;
                        break;
                    }
                }
                dt.Rows.RemoveAt(i);
            }
            if (lastGroupId != 0)
            {
                var k = 0;
                for (var l = 0; l < _examGroupTable.Rows.Count; l++)
                {
                    if (lastGroupId == Convert.ToInt64(_examGroupTable.Rows[l]["DanaGroupId"]))
                    {
                        // If no row matches, k stays 0 and the first group is added back.
                        k = l;
                        break;
                    }
                }
                // The restored row is appended, so a freed group shows at the end of the list
                // rather than at its old position.
                var newRow = dt.NewRow();
                // Only the first two columns are copied, so the list's table must put those
                // columns in the same order as _examGroupTable.
                newRow[0] = _examGroupTable.Rows[k][0];
                newRow[1] = _examGroupTable.Rows[k][1];
                dt.Rows.Add(newRow);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The copy lets the -1 markers below go to the owner without changing this form's own
            // slots.
            var tempExamGroup = new List<long>();
            foreach (var examGroup in _selectedExamGroups)
            {
                tempExamGroup.Add(examGroup);
            }

            // -1 marks a slot whose checkbox is off; the combo keeps its value but the caller
            // ignores it.
            if (!cbxOtherGroupp.Checked)
                tempExamGroup[0] = -1;
            if (!cbxOtherGroupm.Checked)
                tempExamGroup[1] = -1;
            if (!cbxOtherGroupr.Checked)
                tempExamGroup[2] = -1;
            // Hidden, not closed, so Initialize can show it again with its state kept.
            Hide();
            _frmDanaToAmoozyar2.SelectedExamGroups = tempExamGroup;
            _frmDanaToAmoozyar2.Enabled = true;
            _frmDanaToAmoozyar2.Focus();
        }

        private void ComboBox_EnabledChanged(object sender, EventArgs e)
        {
            var cbx = sender as ComboBox;
            // A disabled list falls back to index 0, which GetStreamName treats as "no second
            // group".
            if (!(cbx.Enabled))
                cbx.SelectedIndex = 0;
        }

        /// <summary>
        /// Index 0 in a list returns the fixed default title for that row instead of the list text.
        /// </summary>
        internal string GetStreamName(int streamRowIndex)
        {
            // Row 0 reads list P, row 1 reads list R and row 2 reads list M, the same order as the
            // slots. Any other index gives an empty string.
            switch (streamRowIndex)
            {
                case 0:
                    return cbxSecondGroupP.SelectedIndex != 0 ? cbxSecondGroupP.Text : "بنیه زمینه اجتماعی";
                case 1:
                    return cbxSecondGroupR.SelectedIndex != 0 ? cbxSecondGroupR.Text : "بنیه مطالعاتی";
                case 2:
                    return cbxSecondGroupM.SelectedIndex != 0 ? cbxSecondGroupM.Text : "بنیه جسمانی";
                default:
                    return "";
            }
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Tag strings "0", "1" and "2" set here are the slot indexes, and ValueMember
        /// "DanaGroupId" is what SelectedValue returns. All three lists start disabled until their
        /// checkbox is ticked.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGroups = new System.Windows.Forms.Panel();
            this.cbxSecondGroupM = new System.Windows.Forms.ComboBox();
            this.cbxSecondGroupP = new System.Windows.Forms.ComboBox();
            this.cbxSecondGroupR = new System.Windows.Forms.ComboBox();
            this.cbxOtherGroupm = new System.Windows.Forms.CheckBox();
            this.cbxOtherGroupr = new System.Windows.Forms.CheckBox();
            this.cbxOtherGroupp = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGroups
            // 
            this.pnlGroups.Controls.Add(this.cbxSecondGroupM);
            this.pnlGroups.Controls.Add(this.cbxSecondGroupP);
            this.pnlGroups.Controls.Add(this.cbxSecondGroupR);
            this.pnlGroups.Controls.Add(this.cbxOtherGroupm);
            this.pnlGroups.Controls.Add(this.cbxOtherGroupr);
            this.pnlGroups.Controls.Add(this.cbxOtherGroupp);
            this.pnlGroups.Location = new System.Drawing.Point(5, 5);
            this.pnlGroups.Name = "pnlGroups";
            this.pnlGroups.Size = new System.Drawing.Size(349, 132);
            this.pnlGroups.TabIndex = 0;
            // 
            // cbxSecondGroupM
            // 
            this.cbxSecondGroupM.DisplayMember = "GroupTitle";
            this.cbxSecondGroupM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSecondGroupM.Enabled = false;
            this.cbxSecondGroupM.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxSecondGroupM.FormattingEnabled = true;
            this.cbxSecondGroupM.IntegralHeight = false;
            this.cbxSecondGroupM.Items.AddRange(new object[] {
            "زبان و علوم انسانی",
            "تجربی",
            "ریاضی"});
            this.cbxSecondGroupM.Location = new System.Drawing.Point(8, 7);
            this.cbxSecondGroupM.Name = "cbxSecondGroupM";
            this.cbxSecondGroupM.Size = new System.Drawing.Size(173, 21);
            this.cbxSecondGroupM.TabIndex = 9;
            this.cbxSecondGroupM.Tag = "2";
            this.cbxSecondGroupM.ValueMember = "DanaGroupId";
            this.cbxSecondGroupM.EnabledChanged += new System.EventHandler(this.ComboBox_EnabledChanged);
            this.cbxSecondGroupM.SelectedIndexChanged += new System.EventHandler(this.ExamGroup_SelectedIndexChanged);
            // 
            // cbxSecondGroupP
            // 
            this.cbxSecondGroupP.DisplayMember = "GroupTitle";
            this.cbxSecondGroupP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSecondGroupP.Enabled = false;
            this.cbxSecondGroupP.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxSecondGroupP.FormattingEnabled = true;
            this.cbxSecondGroupP.IntegralHeight = false;
            this.cbxSecondGroupP.Items.AddRange(new object[] {
            "زبان و علوم انسانی",
            "تجربی",
            "ریاضی"});
            this.cbxSecondGroupP.Location = new System.Drawing.Point(8, 83);
            this.cbxSecondGroupP.Name = "cbxSecondGroupP";
            this.cbxSecondGroupP.Size = new System.Drawing.Size(173, 21);
            this.cbxSecondGroupP.TabIndex = 7;
            this.cbxSecondGroupP.Tag = "0";
            this.cbxSecondGroupP.ValueMember = "DanaGroupId";
            this.cbxSecondGroupP.EnabledChanged += new System.EventHandler(this.ComboBox_EnabledChanged);
            this.cbxSecondGroupP.SelectedIndexChanged += new System.EventHandler(this.ExamGroup_SelectedIndexChanged);
            // 
            // cbxSecondGroupR
            // 
            this.cbxSecondGroupR.DisplayMember = "GroupTitle";
            this.cbxSecondGroupR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSecondGroupR.Enabled = false;
            this.cbxSecondGroupR.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxSecondGroupR.FormattingEnabled = true;
            this.cbxSecondGroupR.IntegralHeight = false;
            this.cbxSecondGroupR.Items.AddRange(new object[] {
            "زبان و علوم انسانی",
            "تجربی",
            "ریاضی"});
            this.cbxSecondGroupR.Location = new System.Drawing.Point(8, 45);
            this.cbxSecondGroupR.Name = "cbxSecondGroupR";
            this.cbxSecondGroupR.Size = new System.Drawing.Size(173, 21);
            this.cbxSecondGroupR.TabIndex = 6;
            this.cbxSecondGroupR.Tag = "1";
            this.cbxSecondGroupR.ValueMember = "DanaGroupId";
            this.cbxSecondGroupR.EnabledChanged += new System.EventHandler(this.ComboBox_EnabledChanged);
            this.cbxSecondGroupR.SelectedIndexChanged += new System.EventHandler(this.ExamGroup_SelectedIndexChanged);
            // 
            // cbxOtherGroupm
            // 
            this.cbxOtherGroupm.AutoSize = true;
            this.cbxOtherGroupm.Location = new System.Drawing.Point(196, 48);
            this.cbxOtherGroupm.Name = "cbxOtherGroupm";
            this.cbxOtherGroupm.Size = new System.Drawing.Size(141, 17);
            this.cbxOtherGroupm.TabIndex = 4;
            this.cbxOtherGroupm.Text = "گروه آزمایشی بنیه جسمانی";
            this.cbxOtherGroupm.UseVisualStyleBackColor = true;
            this.cbxOtherGroupm.CheckedChanged += new System.EventHandler(this.OtherGroupM_CheckedChanged);
            // 
            // cbxOtherGroupr
            // 
            this.cbxOtherGroupr.AutoSize = true;
            this.cbxOtherGroupr.Location = new System.Drawing.Point(198, 10);
            this.cbxOtherGroupr.Name = "cbxOtherGroupr";
            this.cbxOtherGroupr.Size = new System.Drawing.Size(139, 17);
            this.cbxOtherGroupr.TabIndex = 3;
            this.cbxOtherGroupr.Text = "گروه آزمایشی بنیه مطالعاتی";
            this.cbxOtherGroupr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxOtherGroupr.UseVisualStyleBackColor = true;
            this.cbxOtherGroupr.CheckedChanged += new System.EventHandler(this.OtherGroupR_CheckedChanged);
            // 
            // cbxOtherGroupp
            // 
            this.cbxOtherGroupp.AutoSize = true;
            this.cbxOtherGroupp.Location = new System.Drawing.Point(203, 85);
            this.cbxOtherGroupp.Name = "cbxOtherGroupp";
            this.cbxOtherGroupp.Size = new System.Drawing.Size(134, 17);
            this.cbxOtherGroupp.TabIndex = 2;
            this.cbxOtherGroupp.Text = "گروه آزمایشی بنیه اجتماعی";
            this.cbxOtherGroupp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxOtherGroupp.UseVisualStyleBackColor = true;
            this.cbxOtherGroupp.CheckedChanged += new System.EventHandler(this.OtherGroupP_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(125, 153);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 33);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "تائید";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ExamGroupSelectionDabestan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(358, 198);
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlGroups);
            this.Font = new System.Drawing.Font("tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ExamGroupSelection";
            this.Opacity = 0.9D;
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "انتخاب گروه آزمایشی دوم دانش آموزان";
            this.TopMost = true;
            this.pnlGroups.ResumeLayout(false);
            this.pnlGroups.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
