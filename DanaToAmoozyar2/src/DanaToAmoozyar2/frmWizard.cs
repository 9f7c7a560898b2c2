/*
 * Base wizard form that builds the shared header, separator lines and Cancel, Next and Previous
 * buttons. Only Cancel is wired here; derived pages attach Next and Previous through the protected
 * fields. Cancel and closing the form both exit the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DanaToAmoozyar2
{
	public class frmWizard : Form
	{
		public frmWizard()
		{
			DanaToAmoozyar2.Runtime.RuntimeInitializer.Initialize();
			this.InitializeComponent();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		private void frmWizard_FormClosed(object sender, FormClosedEventArgs e)
		{
			Application.Exit();
		}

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
			if (ResourceStrings.Check(184))
			{
				ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmWizard));
				this.pnlFooterLine = new Panel();
				this.pnlHeaderLine = new Panel();
				this.btnCancel = new Button();
				this.btnNext = new Button();
				this.btnPrevious = new Button();
				this.pnlHeader = new Panel();
				this.lblDesc = new Label();
				this.lblTitle = new Label();
				this.picLogo = new PictureBox();
				this.pnlHeader.SuspendLayout();
				((ISupportInitialize)this.picLogo).BeginInit();
				base.SuspendLayout();
				this.pnlFooterLine.BackColor = Color.DarkGray;
				this.pnlFooterLine.BorderStyle = BorderStyle.Fixed3D;
				this.pnlFooterLine.Location = new Point(-1, 384);
				this.pnlFooterLine.Name = ResourceStrings.GetString(11314);
				this.pnlFooterLine.Size = new Size(574, 1);
				this.pnlFooterLine.TabIndex = 0;
				this.pnlHeaderLine.BackColor = Color.DarkGray;
				this.pnlHeaderLine.BorderStyle = BorderStyle.Fixed3D;
				this.pnlHeaderLine.Location = new Point(0, 78);
				this.pnlHeaderLine.Name = ResourceStrings.GetString(11348);
				this.pnlHeaderLine.Size = new Size(574, 1);
				this.pnlHeaderLine.TabIndex = 0;
				this.btnCancel.BackColor = Color.Transparent;
				this.btnCancel.Font = new Font(ResourceStrings.GetString(11376), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
				this.btnCancel.Location = new Point(22, 396);
				this.btnCancel.Name = ResourceStrings.GetString(11392);
				this.btnCancel.Size = new Size(75, 25);
				this.btnCancel.TabIndex = 3;
				this.btnCancel.Text = ResourceStrings.GetString(11414);
				this.btnCancel.UseVisualStyleBackColor = false;
				this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
				this.btnNext.BackColor = Color.Transparent;
				this.btnNext.Location = new Point(121, 396);
				this.btnNext.Name = ResourceStrings.GetString(11424);
				this.btnNext.Size = new Size(75, 25);
				this.btnNext.TabIndex = 1;
				this.btnNext.Text = ResourceStrings.GetString(11442);
				this.btnNext.UseVisualStyleBackColor = false;
				this.btnPrevious.BackColor = Color.Transparent;
				this.btnPrevious.Location = new Point(199, 396);
				this.btnPrevious.Name = ResourceStrings.GetString(11460);
				this.btnPrevious.Size = new Size(75, 25);
				this.btnPrevious.TabIndex = 2;
				this.btnPrevious.Text = ResourceStrings.GetString(11486);
				this.btnPrevious.UseVisualStyleBackColor = false;
				this.pnlHeader.BackColor = Color.White;
				this.pnlHeader.Controls.Add(this.picLogo);
				this.pnlHeader.Controls.Add(this.lblDesc);
				this.pnlHeader.Controls.Add(this.lblTitle);
				this.pnlHeader.Location = new Point(-1, 1);
				this.pnlHeader.Name = ResourceStrings.GetString(11504);
				this.pnlHeader.Size = new Size(572, 76);
				this.pnlHeader.TabIndex = 5;
				this.lblDesc.Font = new Font(ResourceStrings.GetString(11520), 9f, FontStyle.Regular, GraphicsUnit.Point, 178);
				this.lblDesc.Location = new Point(453, 37);
				this.lblDesc.Name = ResourceStrings.GetString(11536);
				this.lblDesc.RightToLeft = RightToLeft.Yes;
				this.lblDesc.Size = new Size(91, 18);
				this.lblDesc.TabIndex = 1;
				this.lblDesc.Text = ResourceStrings.GetString(11554);
				this.lblTitle.Font = new Font(ResourceStrings.GetString(11580), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 178);
				this.lblTitle.Location = new Point(465, 9);
				this.lblTitle.Name = ResourceStrings.GetString(11596);
				this.lblTitle.RightToLeft = RightToLeft.Yes;
				this.lblTitle.Size = new Size(91, 18);
				this.lblTitle.TabIndex = 0;
				this.lblTitle.Text = ResourceStrings.GetString(11616);
				this.picLogo.BackgroundImageLayout = ImageLayout.None;
				this.picLogo.Image = Properties.Resources.Logo;
				this.picLogo.ImageLocation = "";
				this.picLogo.InitialImage = null;
				this.picLogo.Location = new Point(3, 0);
				this.picLogo.Name = ResourceStrings.GetString(11638);
				this.picLogo.Size = new Size(125, 76);
				this.picLogo.TabIndex = 2;
				this.picLogo.TabStop = false;
				this.AcceptButton = this.btnNext;
				this.AutoScaleMode = AutoScaleMode.None;
				this.BackColor = SystemColors.Control;
				base.ClientSize = new Size(563, 430);
				base.Controls.Add(this.pnlHeader);
				base.Controls.Add(this.pnlHeaderLine);
				base.Controls.Add(this.btnPrevious);
				base.Controls.Add(this.btnNext);
				base.Controls.Add(this.btnCancel);
				base.Controls.Add(this.pnlFooterLine);
				this.Font = new Font(ResourceStrings.GetString(11658), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
				base.FormBorderStyle = FormBorderStyle.Fixed3D;
				base.Icon = (Icon)componentResourceManager.GetObject(ResourceStrings.GetString(11674));
				base.Location = new Point(250, 150);
				base.MaximizeBox = false;
				base.Name = ResourceStrings.GetString(11698);
				base.StartPosition = FormStartPosition.CenterScreen;
				this.Text = ResourceStrings.GetString(11720);
				base.FormClosed += new FormClosedEventHandler(this.frmWizard_FormClosed);
				this.pnlHeader.ResumeLayout(false);
				((ISupportInitialize)this.picLogo).EndInit();
				base.ResumeLayout(false);
			}
		}

		private IContainer components;

		private Panel pnlFooterLine;

		private Panel pnlHeaderLine;

		private Panel pnlHeader;

		protected Button btnCancel;

		protected Button btnNext;

		protected Button btnPrevious;

		protected Label lblTitle;

		protected Label lblDesc;

		private PictureBox picLogo;
	}
}
