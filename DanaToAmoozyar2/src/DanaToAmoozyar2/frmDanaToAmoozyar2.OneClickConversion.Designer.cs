namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The one-click conversion: its button under the pages, whose lists and grids it drives (the
        /// student, course, score and score report pages).
        /// </summary>
        partial void InitializeOneClickConversion()
        {
            this.btnConvert = new System.Windows.Forms.Button();
            this.Controls.Add(this.btnConvert);
            this.btnConvert.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(120, 25);
            this.btnConvert.Text = "تبدیل یکجا";
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            this.Load += new System.EventHandler(this.ConvertTab_Load);
        }

        private System.Windows.Forms.Button btnConvert;
    }
}
