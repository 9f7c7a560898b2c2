namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The shared worker's progress and completion (.9), and the lists of the teacher
        /// transfer, whose controls .3 puts on its teachers' page.
        /// </summary>
        partial void InitializePart9()
        {
            this.jvhBJ5ddmb.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.jvhBJ5ddmb.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.t3iWmusU7F.SelectedIndexChanged += new System.EventHandler(this.cbLevels_SelectedIndexChanged);
            this.lw.SelectedIndexChanged += new System.EventHandler(this.cbClasses_SelectedIndexChanged);
            this.BGTWGbArFK.SelectedIndexChanged += new System.EventHandler(this.cbGrade_SelectedIndexChanged);
        }

        /// <summary>The cursor that a transfer's launcher saves and its report puts back.</summary>
        private System.Windows.Forms.Cursor JPBualVkXr;
    }
}
