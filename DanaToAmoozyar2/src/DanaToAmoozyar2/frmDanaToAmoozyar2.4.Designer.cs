namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The controls of frmDanaToAmoozyar2.4.cs, on the scores page with part .3's lists: the target side,
        /// the score preview and the send.
        /// </summary>
        partial void InitializePart4()
        {
            this.QaBIlP9DV5 = new ListComboBox();
            this.TcfIODF1Uq = new ListComboBox();
            this.PGoIpjvOfR = new System.Windows.Forms.Button();
            this.RxS8PZGKyv = new System.Windows.Forms.Panel();
            this.QLhI8lqNXp = new System.Windows.Forms.TabControl();
            this.I1f83KG8d4 = new System.Windows.Forms.TabControl();
            this.kj = new System.Windows.Forms.CheckBox();
            this.UNDIhpZqXY = new System.Windows.Forms.Button();
            this.RxS8PZGKyv.SuspendLayout();
            // The scores page: the Amoozyar grade and level, the exam-group picker, and the
            // preview (one score tab per course, one Amoozyar tab per course that has results there) with
            // select-all and the send button.
            this.tabGhGoTalar.Controls.Add(this.QaBIlP9DV5);
            this.tabGhGoTalar.Controls.Add(this.TcfIODF1Uq);
            this.tabGhGoTalar.Controls.Add(this.PGoIpjvOfR);
            this.tabGhGoTalar.Controls.Add(this.RxS8PZGKyv);
            this.QaBIlP9DV5.Location = new System.Drawing.Point(585, 10);
            this.QaBIlP9DV5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.QaBIlP9DV5.Enabled = false;
            this.QaBIlP9DV5.Name = "QaBIlP9DV5";
            this.QaBIlP9DV5.Size = new System.Drawing.Size(130, 21);
            this.QaBIlP9DV5.SelectionChangeCommitted += new System.EventHandler(this.CboMajorsSelectionChangeCommitted);
            // The exam-group button follows the level list: its choice (index above 0), and a choice the
            // user commits. (Following its Enabled would turn the button off each time a picker disables
            // the form, and the preview, which the form's EnabledChanged builds, waits for the button.)
            this.TcfIODF1Uq.Location = new System.Drawing.Point(445, 40);
            this.TcfIODF1Uq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TcfIODF1Uq.Enabled = false;
            this.TcfIODF1Uq.Name = "TcfIODF1Uq";
            this.TcfIODF1Uq.Size = new System.Drawing.Size(130, 21);
            this.TcfIODF1Uq.SelectedIndexChanged += new System.EventHandler(this.ChkCheckedChanged);
            this.TcfIODF1Uq.SelectionChangeCommitted += new System.EventHandler(this.CmbSelectionChangeCommitted);
            this.PGoIpjvOfR.Location = new System.Drawing.Point(585, 38);
            this.PGoIpjvOfR.Enabled = false;
            this.PGoIpjvOfR.Name = "PGoIpjvOfR";
            this.PGoIpjvOfR.Size = new System.Drawing.Size(120, 25);
            this.PGoIpjvOfR.Text = "گروه های آزمون";
            this.PGoIpjvOfR.Click += new System.EventHandler(this.btnDesign_Click);
            this.RxS8PZGKyv.Controls.Add(this.kj);
            this.RxS8PZGKyv.Controls.Add(this.QLhI8lqNXp);
            this.RxS8PZGKyv.Controls.Add(this.I1f83KG8d4);
            this.RxS8PZGKyv.Controls.Add(this.UNDIhpZqXY);
            this.RxS8PZGKyv.Location = new System.Drawing.Point(10, 70);
            this.RxS8PZGKyv.Name = "RxS8PZGKyv";
            this.RxS8PZGKyv.Size = new System.Drawing.Size(870, 420);
            this.RxS8PZGKyv.Visible = false;
            this.RxS8PZGKyv.VisibleChanged += new System.EventHandler(this.ProgressPanelVisibleChanged);
            this.kj.Location = new System.Drawing.Point(0, 0);
            this.kj.AutoSize = true;
            this.kj.Name = "kj";
            this.kj.Text = "انتخاب همه";
            this.kj.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.QLhI8lqNXp.Location = new System.Drawing.Point(0, 25);
            this.QLhI8lqNXp.Name = "QLhI8lqNXp";
            this.QLhI8lqNXp.Size = new System.Drawing.Size(430, 360);
            this.I1f83KG8d4.Location = new System.Drawing.Point(440, 25);
            this.I1f83KG8d4.Name = "I1f83KG8d4";
            this.I1f83KG8d4.Size = new System.Drawing.Size(430, 360);
            this.UNDIhpZqXY.Location = new System.Drawing.Point(0, 392);
            this.UNDIhpZqXY.Enabled = false;
            this.UNDIhpZqXY.Name = "UNDIhpZqXY";
            this.UNDIhpZqXY.Size = new System.Drawing.Size(120, 25);
            this.UNDIhpZqXY.Text = "ارسال";
            this.UNDIhpZqXY.Click += new System.EventHandler(this.SendData);
            this.RxS8PZGKyv.ResumeLayout(false);
            this.RxS8PZGKyv.PerformLayout();
        }

        private System.Windows.Forms.ComboBox QaBIlP9DV5;
        private System.Windows.Forms.ComboBox TcfIODF1Uq;
        private System.Windows.Forms.Button PGoIpjvOfR;
        private System.Windows.Forms.Panel RxS8PZGKyv;
        private System.Windows.Forms.TabControl QLhI8lqNXp;
        private System.Windows.Forms.TabControl I1f83KG8d4;
        private System.Windows.Forms.CheckBox kj;
        private System.Windows.Forms.Button UNDIhpZqXY;
    }
}
