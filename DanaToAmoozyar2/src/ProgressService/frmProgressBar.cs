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

		private System.Windows.Forms.ProgressBar ProgressBar1;

		private System.Windows.Forms.Label lblStatus;

		private System.Windows.Forms.Button btnCancelation;

		private System.Windows.Forms.Button btnUseless;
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
			ProgressBar1 = new ProgressBar();
			lblStatus = new Label();
			btnUseless = new Button();
			btnCancelation = new Button();
			SuspendLayout();
			//
			//ProgressBar1
			//
			ProgressBar1.Location = new Point(3, 4);
			ProgressBar1.Name = StringDecryptor.Decrypt(72882);
			ProgressBar1.RightToLeftLayout = true;
			ProgressBar1.Size = new Size(299, 18);
			ProgressBar1.Step = 1;
			ProgressBar1.TabIndex = 0;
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
			//btnUseless
			//
			btnUseless.DialogResult = DialogResult.Cancel;
			btnUseless.Location = new Point(159, 48);
			btnUseless.Name = StringDecryptor.Decrypt(72954);
			btnUseless.Size = new Size(69, 22);
			btnUseless.TabIndex = 2;
			btnUseless.Text = StringDecryptor.Decrypt(72984);
			btnUseless.UseVisualStyleBackColor = true;
			btnUseless.Visible = false;
			btnUseless.Click += btnUseless_Click;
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
			CancelButton = btnUseless;
			ClientSize = new Size(305, 73);
			ControlBox = false;
			Controls.Add(btnCancelation);
			Controls.Add(btnUseless);
			Controls.Add(lblStatus);
			Controls.Add(ProgressBar1);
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
		/// <summary>
		/// Cross-thread checks are turned off for every control in the process, so worker threads
		/// can update this window directly.
		/// </summary>
		public frmProgressBar()
		{
				InitializeComponent();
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
			get { return ProgressBar1.Value; }
			// The ProgressBar rejects values outside Minimum to Maximum, so set Maximum first.
			set { ProgressBar1.Value = value; }
		}

		public double Step {
			get { return ProgressBar1.Step; }
			// The fractional part is dropped: 2.7 becomes a step of 2.
			set { ProgressBar1.Step = (int)value; }
		}

		public int Maximum {
			get { return ProgressBar1.Maximum; }
			set { ProgressBar1.Maximum = value; }
		}

		public void PerformStep()
		{
			ProgressBar1.PerformStep();
		}

		/// <summary>
		/// Each show or hide clears the status text and resets progress to zero, so callers set
		/// Description and Value after showing.
		/// </summary>
		private void frmProgressBar_VisibleChanged(object c, EventArgs e)
		{
			lblStatus.Text = string.Empty;
			ProgressBar1.Value = 0;
		}

		private void btnUseless_Click(object c, EventArgs e)
		{
			this.Hide();
		}

		/// <summary>
		/// Subscribers are told before the window hides; the work itself is not stopped here.
		/// </summary>
		private void btnCancelation_Click(Object sender, EventArgs e)
		{
			if (CanceledEvent != null)
				CanceledEvent(sender, e);
			this.Hide();
		}
	}
}
