/*
 * A wizard step where the user keeps the current data source or picks their own. For the
 * KetabKhaneh grades the pick is a folder from a folder browser; for other grades it is one or
 * more files from an open-file dialog. The result is read through FromFloppy, FileNames and
 * DATDirectory. Next hands control to the host's Page25 and Previous to Page1, each placed at this
 * page's location.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PajooheshConvert;

namespace DanaToAmoozyar2
{
	public class FileSourcePage : frmWizard
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			if (ResourceStrings.Check(188))
			{
				ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FileSourcePage));
				this.lblPrompt = new Label();
				this.rdbtnCurrentDat = new RadioButton();
				this.rdbtnSelectedDat = new RadioButton();
				this.txtDATPath = new TextBox();
				this.btnBrowse = new Button();
				this.openFileDialog = new OpenFileDialog();
				this.lblInfoFeedback = new Label();
				this.lblDirInfoFeedback = new Label();
				this.fbd = new FolderBrowserDialog();
				base.SuspendLayout();
				this.btnNext.Click += new EventHandler(this.btnNext_Click);
				this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
				this.lblTitle.Location = new Point(352, 8);
				this.lblTitle.Size = new Size(208, 18);
				this.lblTitle.Text = ResourceStrings.GetString(11794);
				this.lblDesc.Location = new Point(133, 36);
				this.lblDesc.Size = new Size(420, 18);
				this.lblDesc.Text = ResourceStrings.GetString(11866);
				this.lblPrompt.Location = new Point(35, 92);
				this.lblPrompt.Name = ResourceStrings.GetString(12010);
				this.lblPrompt.RightToLeft = RightToLeft.Yes;
				this.lblPrompt.Size = new Size(519, 24);
				this.lblPrompt.TabIndex = 6;
				this.lblPrompt.Text = ResourceStrings.GetString(12026);
				this.rdbtnCurrentDat.Checked = true;
				this.rdbtnCurrentDat.Location = new Point(316, 126);
				this.rdbtnCurrentDat.Name = ResourceStrings.GetString(12120);
				this.rdbtnCurrentDat.RightToLeft = RightToLeft.Yes;
				this.rdbtnCurrentDat.Size = new Size(235, 18);
				this.rdbtnCurrentDat.TabIndex = 7;
				this.rdbtnCurrentDat.TabStop = true;
				this.rdbtnCurrentDat.Text = ResourceStrings.GetString(12140);
				this.rdbtnCurrentDat.UseVisualStyleBackColor = true;
				this.rdbtnSelectedDat.Location = new Point(314, 225);
				this.rdbtnSelectedDat.Name = ResourceStrings.GetString(12202);
				this.rdbtnSelectedDat.RightToLeft = RightToLeft.Yes;
				this.rdbtnSelectedDat.Size = new Size(235, 18);
				this.rdbtnSelectedDat.TabIndex = 8;
				this.rdbtnSelectedDat.Text = ResourceStrings.GetString(12222);
				this.rdbtnSelectedDat.UseVisualStyleBackColor = true;
				this.rdbtnSelectedDat.CheckedChanged += new EventHandler(this.rdbtn_CheckedChanged);
				this.txtDATPath.Enabled = false;
				this.txtDATPath.Font = new Font(ResourceStrings.GetString(12274), 9f, FontStyle.Regular, GraphicsUnit.Point, 178);
				this.txtDATPath.Location = new Point(175, 248);
				this.txtDATPath.Name = ResourceStrings.GetString(12288);
				this.txtDATPath.Size = new Size(337, 21);
				this.txtDATPath.TabIndex = 9;
				this.txtDATPath.TextChanged += new EventHandler(this.txtDATPath_TextChanged);
				this.btnBrowse.Enabled = false;
				this.btnBrowse.Location = new Point(95, 248);
				this.btnBrowse.Name = ResourceStrings.GetString(12312);
				this.btnBrowse.Size = new Size(74, 21);
				this.btnBrowse.TabIndex = 10;
				this.btnBrowse.Text = ResourceStrings.GetString(12334);
				this.btnBrowse.UseVisualStyleBackColor = true;
				this.btnBrowse.Click += new EventHandler(this.OnPathBrowseBtn_Click);
				this.openFileDialog.FileName = ResourceStrings.GetString(12360);
				this.openFileDialog.Filter = ResourceStrings.GetString(12380);
				this.openFileDialog.InitialDirectory = ResourceStrings.GetString(12442);
				this.openFileDialog.Multiselect = true;
				this.lblInfoFeedback.Location = new Point(87, 156);
				this.lblInfoFeedback.Name = ResourceStrings.GetString(12454);
				this.lblInfoFeedback.RightToLeft = RightToLeft.Yes;
				this.lblInfoFeedback.Size = new Size(426, 66);
				this.lblInfoFeedback.TabIndex = 13;
				this.lblInfoFeedback.Text = componentResourceManager.GetString(ResourceStrings.GetString(12470));
				this.lblDirInfoFeedback.Location = new Point(87, 285);
				this.lblDirInfoFeedback.Name = ResourceStrings.GetString(12496);
				this.lblDirInfoFeedback.RightToLeft = RightToLeft.Yes;
				this.lblDirInfoFeedback.Size = new Size(428, 60);
				this.lblDirInfoFeedback.TabIndex = 14;
				this.lblDirInfoFeedback.Text = componentResourceManager.GetString(ResourceStrings.GetString(12512));
				this.fbd.Description = ResourceStrings.GetString(12538);
				this.fbd.ShowNewFolderButton = false;
				base.ClientSize = new Size(564, 430);
				base.Controls.Add(this.lblDirInfoFeedback);
				base.Controls.Add(this.lblInfoFeedback);
				base.Controls.Add(this.btnBrowse);
				base.Controls.Add(this.txtDATPath);
				base.Controls.Add(this.rdbtnSelectedDat);
				base.Controls.Add(this.rdbtnCurrentDat);
				base.Controls.Add(this.lblPrompt);
				base.Location = new Point(0, 0);
				base.Name = ResourceStrings.GetString(12684);
				base.FormClosed += new FormClosedEventHandler(this.FileSourcePage_FormClosed);
				base.Controls.SetChildIndex(this.btnCancel, 0);
				base.Controls.SetChildIndex(this.btnNext, 0);
				base.Controls.SetChildIndex(this.btnPrevious, 0);
				base.Controls.SetChildIndex(this.lblPrompt, 0);
				base.Controls.SetChildIndex(this.rdbtnCurrentDat, 0);
				base.Controls.SetChildIndex(this.rdbtnSelectedDat, 0);
				base.Controls.SetChildIndex(this.txtDATPath, 0);
				base.Controls.SetChildIndex(this.btnBrowse, 0);
				base.Controls.SetChildIndex(this.lblInfoFeedback, 0);
				base.Controls.SetChildIndex(this.lblDirInfoFeedback, 0);
				base.ResumeLayout(false);
				base.PerformLayout();
			}
		}

		public FileSourcePage(IWizardHost fMain)
		{
			DanaToAmoozyar2.Runtime.RuntimeInitializer.Initialize();
			// Starts true to match rdbtnCurrentDat, which InitializeComponent checks by default.
			this.isFromFloppyDisk = true;
			// Holding one element lets txtDATPath_TextChanged compare against index 0 before any
			// file has been browsed.
			this.selectedFileNames = new string[]
			{
				""
			};
			this.InitializeComponent();
			this.ancestor = fMain;
		}

		public bool FromFloppy
		{
			get
			{
				return this.isFromFloppyDisk;
			}
		}

		public string[] FileNames
		{
			get
			{
				return this.selectedFileNames;
			}
		}

		public string DATDirectory
		{
			get
			{
				return this.DATPath;
			}
		}

		/// <summary>
		/// The KetabKhaneh grades pick a folder instead of files, so their prompt texts and Browse
		/// caption are swapped after showing.
		/// </summary>
		internal void ShowForGrade()
		{
			base.Show();
			if (Global.WhichGrade == Global.DanaAppGrades.KetabKhaneh || Global.WhichGrade == Global.DanaAppGrades.KetabKhanehDore2)
			{
				this.lblInfoFeedback.Text = ResourceStrings.GetString(12700);
				this.lblDirInfoFeedback.Text = ResourceStrings.GetString(12880);
				this.btnBrowse.Text = ResourceStrings.GetString(12982);
			}
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			base.Hide();
			this.ancestor.Page1.Location = this.Location;
			this.ancestor.Page1.Show();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			base.Hide();
			this.ancestor.Page25.Location = this.Location;
			this.ancestor.Page25.ShowPage();
		}

		private void FileSourcePage_FormClosed(object sender, FormClosedEventArgs e)
		{
			Application.Exit();
		}

		private void rdbtn_CheckedChanged(object sender, EventArgs e)
		{
			this.btnBrowse.Enabled = this.rdbtnSelectedDat.Checked;
			this.txtDATPath.Enabled = this.rdbtnSelectedDat.Checked;
			this.isFromFloppyDisk = this.rdbtnCurrentDat.Checked;
			// Next is disabled only when the user's own source is chosen and no path is given; a
			// path of only spaces counts as empty here.
			if (this.txtDATPath.Text.Trim() == "" && this.rdbtnSelectedDat.Checked)
			{
				this.btnNext.Enabled = false;
				return;
			}
			this.btnNext.Enabled = true;
		}

		private void OnPathBrowseBtn_Click(object sender, EventArgs e)
		{
			if (!ResourceStrings.Check(192))
			{
				return;
			}
			if (Global.WhichGrade != Global.DanaAppGrades.KetabKhaneh && Global.WhichGrade != Global.DanaAppGrades.KetabKhanehDore2)
			{
				if (this.openFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.selectedFileNames = this.openFileDialog.FileNames;
					// Setting the text raises txtDATPath_TextChanged, which keeps the whole
					// multi-file selection because the text equals selectedFileNames[0].
					this.txtDATPath.Text = this.selectedFileNames[0];
				}
				return;
			}
			this.fbd.Description = ResourceStrings.GetString(13008) + Environment.NewLine + ResourceStrings.GetString(13040) + Environment.NewLine + ResourceStrings.GetString(13050);
			if (this.fbd.ShowDialog(this) == DialogResult.OK)
			{
				this.DATPath = this.fbd.SelectedPath;
				this.txtDATPath.Text = this.DATPath;
			}
		}

		private void txtDATPath_TextChanged(object sender, EventArgs e)
		{
			// A typed path stands for the folder or the file that Browse would have chosen.
			if (Global.WhichGrade == Global.DanaAppGrades.KetabKhaneh || Global.WhichGrade == Global.DanaAppGrades.KetabKhanehDore2)
			{
				this.DATPath = this.txtDATPath.Text;
			}
			else if (this.txtDATPath.Text != this.selectedFileNames[0])
			{
				// A hand-edited path replaces any browsed selection, so three chosen files become
				// one entry holding the typed text.
				this.selectedFileNames = new string[]
				{
					this.txtDATPath.Text
				};
			}
			// Unlike rdbtn_CheckedChanged this does not trim, so a path of spaces enables Next.
			this.btnNext.Enabled = this.txtDATPath.Text != "";
		}

		private IContainer components;

		private Label lblPrompt;

		private RadioButton rdbtnCurrentDat;

		private RadioButton rdbtnSelectedDat;

		private TextBox txtDATPath;

		private Button btnBrowse;

		private OpenFileDialog openFileDialog;

		private Label lblInfoFeedback;

		private Label lblDirInfoFeedback;

		private FolderBrowserDialog fbd;

		private IWizardHost ancestor;

		private bool isFromFloppyDisk;

		private string[] selectedFileNames;

		/// <summary>
		/// Set only for the KetabKhaneh grades; otherwise it stays null and DATDirectory returns
		/// null.
		/// </summary>
		private string DATPath;
	}
}
