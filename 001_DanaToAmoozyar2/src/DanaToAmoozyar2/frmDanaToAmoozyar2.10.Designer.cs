namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The one-click conversion (.10): its button on a page of its own. The lists and grids
        /// that it drives are those of the student (.2), course and score (.3, .4) and score
        /// report (.5) pages.
        /// </summary>
        partial void InitializePart10()
        {
            this.tabConvert = new System.Windows.Forms.TabPage();
            this.btnConvert = new System.Windows.Forms.Button();
            this.tabConvert.SuspendLayout();
            this.tabVariz.Controls.Add(this.tabConvert);
            this.tabConvert.Controls.Add(this.btnConvert);
            this.tabConvert.Name = "tabConvert";
            this.tabConvert.Text = "تبدیل یکجا";
            this.tabConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Location = new System.Drawing.Point(10, 10);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(120, 25);
            this.btnConvert.Text = "تبدیل";
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            this.Load += new System.EventHandler(this.ConvertTab_Load);
            this.tabConvert.ResumeLayout(false);
        }

        private System.Windows.Forms.TabPage tabConvert;
        private System.Windows.Forms.Button btnConvert;
    }
}
