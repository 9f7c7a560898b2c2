namespace DanaToAmoozyar2
{
    partial class frmDanaToAmoozyar2
    {
        /// <summary>
        /// The shared worker's progress and completion, and the lists of the teacher transfer, whose
        /// controls the course and teacher transfers put on its teachers' page.
        /// </summary>
        partial void InitializeTransferWorker()
        {
            this.transferWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.TransferWorker_ProgressChanged);
            this.transferWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.TransferWorker_RunWorkerCompleted);
            this.cbDHPYearTalar.SelectedIndexChanged += new System.EventHandler(this.TeacherYear_SelectedIndexChanged);
            this.cbTeacherSourcePeriod.SelectedIndexChanged += new System.EventHandler(this.TeacherPeriod_SelectedIndexChanged);
            this.cbDAmoozerPishBinyTalaar.SelectedIndexChanged += new System.EventHandler(this.TeacherAmoozyarYear_SelectedIndexChanged);
        }

        /// <summary>The cursor that a transfer's launcher saves and its report puts back.</summary>
        private System.Windows.Forms.Cursor savedCursor;
    }
}
