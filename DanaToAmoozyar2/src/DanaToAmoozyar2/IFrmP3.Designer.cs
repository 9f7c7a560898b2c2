namespace DanaToAmoozyar2
{
    partial class IFrmP3
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtTxtMsg = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(308, 8);
            this.lblTitle.Size = new System.Drawing.Size(254, 18);
            this.lblTitle.Text = "مرحله ج-انتقال رکورد پرسنل";
            // 
            // lblDesc
            // 
            this.lblDesc.Location = new System.Drawing.Point(133, 36);
            this.lblDesc.Size = new System.Drawing.Size(426, 28);
            this.lblDesc.Text = "در این مرحله رکورد پرسنل از برنامه داناپرداز به برنامه امورپرسنلی انتقال می یابد.";
            // 
            // rtTxtMsg
            // 
            this.rtTxtMsg.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtTxtMsg.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.rtTxtMsg.Location = new System.Drawing.Point(2, 83);
            this.rtTxtMsg.Name = "rtTxtMsg";
            this.rtTxtMsg.ReadOnly = true;
            this.rtTxtMsg.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rtTxtMsg.Size = new System.Drawing.Size(556, 295);
            this.rtTxtMsg.TabIndex = 6;
            this.rtTxtMsg.Text = "";
            // 
            // IFrmP3
            // 
            this.ClientSize = new System.Drawing.Size(564, 430);
            this.Controls.Add(this.rtTxtMsg);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "IFrmP3";
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.btnPrevious, 0);
            this.Controls.SetChildIndex(this.rtTxtMsg, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtTxtMsg;

    }
}
