/*
 * A wizard page that collects a file path and passes it to the page that converts it. The path is
 * typed or picked in a file dialog, and Next is usable only while the box is non-empty. Next
 * records the path with RecentFiles, hides this page and starts fmain.Page3 at the same screen
 * position, while Previous returns to fmain.Page1 the same way. When shown, the page can skip user
 * input entirely by reloading the last file and pressing Next itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PajooheshConvert;


namespace DanaToAmoozyar2
{
	public class IFrmP22 :  frmWizard
	{

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblPrompt;

		private System.Windows.Forms.TextBox txtPath;

		private System.Windows.Forms.Button btnPath;

		private System.Windows.Forms.OpenFileDialog openFileDialog;

		private IFrmP0 fmain;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			lblPrompt = new Label();
			txtPath = new TextBox();
			btnPath = new Button();
			openFileDialog = new OpenFileDialog();
			SuspendLayout();
			//
			//btnNext
			//
			btnNext.Enabled = false;
			btnNext.Click += btnNext_Click;
			btnPrevious.Click += btnPervious_Click;
			//
			//lblTitle
			//
			lblTitle.Location = new Point(352, 8);
			lblTitle.Size = new Size(208, 18);
			lblTitle.Text = StringDecryptor.Decrypt(72380);
			//
			//lblDesc
			//
			lblDesc.Location = new Point(133, 36);
			lblDesc.Size = new Size(420, 18);
			lblDesc.Text = StringDecryptor.Decrypt(72452);
			//
			//lblPrompt
			//
			lblPrompt.Location = new Point(35, 92);
			lblPrompt.Name = StringDecryptor.Decrypt(72596);
			lblPrompt.RightToLeft = RightToLeft.Yes;
			lblPrompt.Size = new Size(519, 24);
			lblPrompt.TabIndex = 6;
			lblPrompt.Text = StringDecryptor.Decrypt(72612);
			//
			//txtPath
			//
			txtPath.Font = new Font(StringDecryptor.Decrypt(72706), 9f, FontStyle.Regular, GraphicsUnit.Point, 178);
			txtPath.Location = new Point(182, 143);
			txtPath.Name = StringDecryptor.Decrypt(72720);
			txtPath.Size = new Size(337, 21);
			txtPath.TabIndex = 9;
			txtPath.TextChanged += txtPath_TextChanged;
			//
			//btnPath
			//
			btnPath.Location = new Point(102, 143);
			btnPath.Name = StringDecryptor.Decrypt(72744);
			btnPath.Size = new Size(74, 21);
			btnPath.TabIndex = 10;
			btnPath.Text = StringDecryptor.Decrypt(72766);
			btnPath.UseVisualStyleBackColor = true;
			btnPath.Click += btnPath_Click;
			//
			//openFileDialog
			//
			openFileDialog.Filter = StringDecryptor.Decrypt(72792);
			openFileDialog.InitialDirectory = StringDecryptor.Decrypt(72852);
			openFileDialog.Multiselect = true;
			//
			//IFrmP22
			//
			ClientSize = new Size(564, 430);
			Controls.Add(btnPath);
			Controls.Add(txtPath);
			Controls.Add(lblPrompt);
			Location = new Point(0, 0);
			Name = StringDecryptor.Decrypt(72864);
			FormClosed += IFrmP22_FormClosed;
			Shown += IFrmP22_Shown;
			Controls.SetChildIndex(btnCancel, 0);
			Controls.SetChildIndex(btnNext, 0);
			Controls.SetChildIndex(btnPrevious, 0);
			Controls.SetChildIndex(lblPrompt, 0);
			Controls.SetChildIndex(txtPath, 0);
			Controls.SetChildIndex(btnPath, 0);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		public IFrmP22(IFrmP0 fMain)
		{
			InitializeComponent();
			fmain = fMain;
		}

		public string FileName {
			get { return txtPath.Text; }
		}

		internal void ShowPage()
		{
			Show();
		}

		private void btnPervious_Click(object sender, EventArgs e)
		{
			this.Hide();
			// Page1 takes over this page's location so the wizard window appears to stay in place.
			fmain.Page1.Location = this.Location;
			fmain.Page1.Show();
		}

		/// <summary>
		/// Page3 restores the chosen backup and converts; the file is remembered for the next
		/// automatic run.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			this.Hide();
			RecentFiles.SetLastFileUsed(txtPath.Text);
			fmain.Page3.Location = this.Location;
			fmain.Page3.Execute();
		}

		private void IFrmP22_FormClosed(object sender, FormClosedEventArgs e)
		{
			Application.Exit();
		}

		private void btnPath_Click(object sender, EventArgs e)
		{
			// Under the Amoozyar grade the dialog is never opened; when several files are selected
			// only the first is kept.
			if (Global.WhichGrade != Global.DanaAppGrades.Amoozyar && openFileDialog.ShowDialog() == DialogResult.OK)
				txtPath.Text = openFileDialog.FileNames[0];
		}

		private void txtPath_TextChanged(object sender, EventArgs e)
		{
			// Next is enabled while the box holds a path and disabled again when it is emptied.
			btnNext.Enabled = txtPath.Text != "";
		}

		private void IFrmP22_Shown(object sender, EventArgs e)
		{
			// The automatic run happens only when SetLastDirectoryUsed reports true; otherwise the
			// page waits for the user.
			if(!RecentFiles.SetLastDirectoryUsed())
				return;

			txtPath.Text = RecentFiles.GetLastFileUsed();
			// Null arguments are harmless because btnNext_Click reads neither of them.
			btnNext_Click(null, null);
		}
	}
}
