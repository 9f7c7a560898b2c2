/*
 * A reusable progress window that callers drive through Maximum, Step, Value, Description and
 * PerformStep. A close by the user or the program only hides it, and every show or hide clears the
 * status text and sets the bar back to zero, so one instance can serve many runs. The Cancelation
 * button raises Canceled before hiding, while the Hide button and Escape, through CancelButton,
 * only hide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace ProgressService
{
	public class frmProgressBar : Form
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ProgressBar prgProgress;

		private System.Windows.Forms.Label lblStatus;

		private System.Windows.Forms.Button btnCancelation;

		private System.Windows.Forms.Button btnHide;
		private CancelHandler CanceledEvent;

		public delegate void CancelHandler(object sender, EventArgs e);

		public event CancelHandler Canceled {
			add {
				CanceledEvent = (CancelHandler)System.Delegate.Combine(CanceledEvent, value);
			}
			remove {
				CanceledEvent = (CancelHandler)System.Delegate.Remove(CanceledEvent, value);
			}
		}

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
			prgProgress = new ProgressBar();
			lblStatus = new Label();
			btnHide = new Button();
			btnCancelation = new Button();
			SuspendLayout();
			//
			//prgProgress
			//
			prgProgress.Location = new Point(3, 4);
			prgProgress.Name = StringDecryptor.Decrypt(72882);
			prgProgress.RightToLeftLayout = true;
			prgProgress.Size = new Size(299, 18);
			prgProgress.Step = 1;
			prgProgress.TabIndex = 0;
			//
			//lblStatus
			//
			lblStatus.Font = new Font(StringDecryptor.Decrypt(72898), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			lblStatus.Location = new Point(0, 25);
			lblStatus.Name = StringDecryptor.Decrypt(72914);
			lblStatus.Size = new Size(302, 15);
			lblStatus.TabIndex = 1;
			lblStatus.Text = StringDecryptor.Decrypt(72932);
			//
			//btnHide
			//
			btnHide.DialogResult = DialogResult.Cancel;
			btnHide.Location = new Point(159, 48);
			btnHide.Name = StringDecryptor.Decrypt(72954);
			btnHide.Size = new Size(69, 22);
			btnHide.TabIndex = 2;
			btnHide.Text = StringDecryptor.Decrypt(72984);
			btnHide.UseVisualStyleBackColor = true;
			btnHide.Visible = false;
			btnHide.Click += btnHide_Click;
			//
			//btnCancelation
			//
			btnCancelation.DialogResult = DialogResult.Cancel;
			btnCancelation.Location = new Point(78, 48);
			btnCancelation.Name = StringDecryptor.Decrypt(73006);
			btnCancelation.Size = new Size(69, 22);
			btnCancelation.TabIndex = 3;
			btnCancelation.Text = StringDecryptor.Decrypt(73028);
			btnCancelation.UseVisualStyleBackColor = true;
			btnCancelation.Visible = false;
			btnCancelation.Click += btnCancelation_Click;
			//
			//frmProgressBar
			//
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.InactiveCaptionText;
			CancelButton = btnHide;
			ClientSize = new Size(305, 73);
			ControlBox = false;
			Controls.Add(btnCancelation);
			Controls.Add(btnHide);
			Controls.Add(lblStatus);
			Controls.Add(prgProgress);
			Font = new Font(StringDecryptor.Decrypt(73044), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			Name = StringDecryptor.Decrypt(73060);
			Opacity = 0.95;
			RightToLeft = RightToLeft.Yes;
			RightToLeftLayout = true;
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = StringDecryptor.Decrypt(73092);
			VisibleChanged += frmProgressBar_VisibleChanged;
			FormClosing += frmProgressBar_FormClosing;
			ResumeLayout(false);
		}

		#endregion
		public frmProgressBar()
		{
				InitializeComponent();
			// This static flag turns off cross-thread checks for every control in the process, not
			// only this form, so other threads can update the bar directly.
			Control.CheckForIllegalCrossThreadCalls = false;
		}

		/// <summary>
		/// Closing by the program or the user is turned into hiding, so the same window can be shown
		/// again later; an application exit or a shutdown closes it.
		/// </summary>
		private void frmProgressBar_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			this.Hide();
		}

		public string Description {
			get { return lblStatus.Text; }
			set { lblStatus.Text = value; }
		}

		public int Value {
			get { return prgProgress.Value; }
			// ProgressBar throws ArgumentOutOfRangeException for a value outside its
			// Minimum..Maximum range.
			set { prgProgress.Value = value; }
		}

		public double Step {
			get { return prgProgress.Step; }
			// The cast truncates, so 2.7 gives a step of 2 and 0.5 gives 0, which leaves
			// PerformStep with no effect.
			set { prgProgress.Step = (int)value; }
		}

		public int Maximum {
			get { return prgProgress.Maximum; }
			set { prgProgress.Maximum = value; }
		}

		public void PerformStep()
		{
			prgProgress.PerformStep();
		}

		private void frmProgressBar_VisibleChanged(object sender, EventArgs e)
		{
			// This also runs on Show, so a Description or Value set before showing is wiped; set
			// them afterwards.
			lblStatus.Text = string.Empty;
			prgProgress.Value = 0;
		}

		private void btnHide_Click(object sender, EventArgs e)
		{
			this.Hide();
		}

		private void btnCancelation_Click(Object sender, EventArgs e)
		{
			// Subscribers run synchronously before the window hides; with none attached the button
			// only hides.
			if (CanceledEvent != null)
				CanceledEvent(sender, e);
			this.Hide();
		}
	}
}
