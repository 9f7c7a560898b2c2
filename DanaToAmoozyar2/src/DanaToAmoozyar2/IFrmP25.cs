using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DanaToAmoozyar2
{
    /// <summary>
    /// The page between the data-file page and the conversion: it lists the Dana data files that
    /// were chosen and, on Next, puts them in the program's folder, where the converters read
    /// them, then starts the conversion.
    /// </summary>
    public class IFrmP25 : frmWizard
    {
        private readonly IFrmP0 fMainForm;

        public IFrmP25(IFrmP0 fMain)
        {
            fMainForm = fMain;
            this.lblTitle.Text = "فایل های اطلاعات دانا";
            // The base page's labels hold a word; the title and the list of files take the
            // header's width, as the first page's do.
            this.lblTitle.Location = new System.Drawing.Point(350, 13);
            this.lblTitle.Size = new System.Drawing.Size(212, 18);
            this.lblDesc.Location = new System.Drawing.Point(135, 33);
            this.lblDesc.Size = new System.Drawing.Size(426, 42);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
        }

        /// <summary>
        /// The files chosen on the data-file page, or none when the files already in the program's
        /// folder are used.
        /// </summary>
        internal string[] DataFiles
        {
            get
            {
                FileSourcePage source = fMainForm.Page2;
                if (source.FromFloppy)
                    return new string[0];
                if (!string.IsNullOrEmpty(source.DATDirectory))
                    return Directory.GetFiles(source.DATDirectory);
                return source.FileNames.Where(file => file != "").ToArray();
            }
        }

        internal void ShowPage()
        {
            string[] files = DataFiles;
            this.lblDesc.Text = files.Length == 0 ? "فایل های موجود در پوشه برنامه تبدیل می شوند" : string.Join("، ", files.Select(Path.GetFileName));
            Show();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            Hide();
            fMainForm.Page2.Location = Location;
            fMainForm.Page2.ShowForGrade();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Hide();
            foreach (string file in DataFiles)
                File.Copy(file, Path.Combine(Application.StartupPath, Path.GetFileName(file)), true);
            fMainForm.Page3.Location = Location;
            fMainForm.Page3.Execute();
        }
    }
}
