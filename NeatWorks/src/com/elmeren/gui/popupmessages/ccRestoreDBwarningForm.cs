/*
 * Shows a warning dialog before a database restore. It states that restoring replaces the current
 * data, shows a note read from resources, and offers help through an icon and a link. The
 * constructor builds the controls and fills in their text. When DPI scaling is needed, it stacks
 * the controls down from the warning box, lines the buttons up under the note and fits the form
 * height to them. After the dialog closes, the caller reads Continue, which becomes true only
 * through the Continue button.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using MiraTro.Components.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Logging;
using MiraTro.Components.Help;
using com.elmeren.utilities;

namespace com.elmeren.gui.popupmessages
{
	/// <summary>
	/// Summary description for ccRestoreDBwarningForm.
	/// </summary>
	[DesignerCategory("Form")]
	internal class ccRestoreDBwarningForm : BaseNeatForm
	{
		/// <summary>
		/// Used both as the form's Name and as the class label in error logs.
		/// </summary>
		private const string sCLASSNAME = "ccRestoreDBwarningForm";

		private readonly System.ComponentModel.IContainer components;
		private StandardButton btnContinue;
		private StandardButton btnCancel;
		private System.Windows.Forms.Panel pnlInfoIcon;
		private System.Windows.Forms.LinkLabel lnkClickHere;
		private System.Windows.Forms.Label lblInstructions1;
		private System.Windows.Forms.TextBox txtWarningMessage;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Label lblInstructions2;

		/// <summary>
		/// Set only by the two button handlers and exposed read-only through Continue.
		/// </summary>
		private bool bContinue;

		private void InitializeComponent()
		{
			this.btnContinue = new StandardButton();
			this.btnCancel = new StandardButton();
			this.pnlInfoIcon = new System.Windows.Forms.Panel();
			this.lnkClickHere = new System.Windows.Forms.LinkLabel();
			this.lblInstructions1 = new System.Windows.Forms.Label();
			this.txtWarningMessage = new System.Windows.Forms.TextBox();
			this.lblInstructions2 = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnContinue
			// 
			this.btnContinue.Location = new System.Drawing.Point(310, 201);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(80, 23);
			this.btnContinue.TabIndex = 1;
			this.btnContinue.Text = "C&ontinue";
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(405, 201);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pnlInfoIcon
			// 
			this.pnlInfoIcon.BackColor = System.Drawing.Color.Transparent;
			this.pnlInfoIcon.BackgroundImage = global::Properties.Resources.HelpIcon;
			this.pnlInfoIcon.BackgroundImageLayout = ImageLayout.Zoom;
			this.pnlInfoIcon.Cursor = Cursors.Hand;
			this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
			this.pnlInfoIcon.Location = new System.Drawing.Point(10, 199);
			this.pnlInfoIcon.Name = "pnlInfoIcon";
			this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
			this.pnlInfoIcon.TabIndex = 6;
			this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
			// 
			// lnkClickHere
			// 
			this.lnkClickHere.AutoSize = true;
			this.lnkClickHere.BackColor = System.Drawing.Color.Transparent;
			this.lnkClickHere.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkClickHere.Location = new System.Drawing.Point(240, 72);
			this.lnkClickHere.Name = "lnkClickHere";
			this.lnkClickHere.Size = new System.Drawing.Size(56, 13);
			this.lnkClickHere.TabIndex = 3;
			this.lnkClickHere.TabStop = true;
			this.lnkClickHere.Text = "click here.";
			this.lnkClickHere.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClickHere_LinkClicked);
			// 
			// lblInstructions1
			// 
			this.lblInstructions1.AutoSize = true;
			this.lblInstructions1.BackColor = System.Drawing.Color.Transparent;
			this.lblInstructions1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblInstructions1.Location = new System.Drawing.Point(32, 70);
			this.lblInstructions1.Name = "lblInstructions1";
			this.lblInstructions1.Size = new System.Drawing.Size(208, 15);
			this.lblInstructions1.TabIndex = 0;
			this.lblInstructions1.Text = "For tips on keeping your current data,";
			// 
			// txtWarningMessage
			// 
			this.txtWarningMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.txtWarningMessage.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtWarningMessage.ForeColor = System.Drawing.Color.Red;
			this.txtWarningMessage.Location = new System.Drawing.Point(16, 12);
			this.txtWarningMessage.Multiline = true;
			this.txtWarningMessage.Name = "txtWarningMessage";
			this.txtWarningMessage.ReadOnly = true;
			this.txtWarningMessage.Size = new System.Drawing.Size(465, 47);
			this.txtWarningMessage.TabIndex = 22;
			this.txtWarningMessage.TabStop = false;
			this.txtWarningMessage.TextAlign = HorizontalAlignment.Center;
			// 
			//  lblInstructions2
			// 
			this.lblInstructions2.AutoSize = true;
			this.lblInstructions2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblInstructions2.Location = new System.Drawing.Point(32, 97);
			this.lblInstructions2.Name = "lblInstructions2";
			this.lblInstructions2.Size = new System.Drawing.Size(241, 15);
			this.lblInstructions2.TabIndex = 23;
			this.lblInstructions2.Text = "Click 'Continue' to proceed with the restore.";
			// 
			//  lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNote.Location = new System.Drawing.Point(32, 124);
			this.lblNote.MaximumSize = new System.Drawing.Size(425, 0);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(0, 15);
			this.lblNote.TabIndex = 24;
			// 
			//  ccRestoreDBwarningForm
			// 
			this.AcceptButton = this.btnContinue;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(498, 235);
			this.Controls.Add(this.lnkClickHere);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.lblInstructions2);
			this.Controls.Add(this.txtWarningMessage);
			this.Controls.Add(this.lblInstructions1);
			this.Controls.Add(this.pnlInfoIcon);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnContinue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = ccRestoreDBwarningForm.sCLASSNAME;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Restore Database";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public ccRestoreDBwarningForm()
		{
			InitializeComponent();
			
			this.txtWarningMessage.Text = "Restoring will REPLACE all data currently stored in " + Application.ProductName + " with the data saved in the Backup file.";
			// The note is passed through ccTokenManager.DeTokenize before it is shown.
			lblNote.Text = ccTokenManager.DeTokenize(global::Properties.Resources.DBRestoreNote);
			this.Text = Application.ProductName + ": Restore Database";

			if (ccDPIUtil.ScalingRequired())
			{
				ccDPIUtil.SetScaling(this);
				// Widens the form before the controls inside it are resized and moved.
				this.Width = ccDPIUtil.getRelativeFontintValue(this.Width);

				ccDPIUtil.adjustWidthHeight(txtWarningMessage);
				// Keeps lblNote's left and right margins equal inside the warning box, so it must
				// follow the width change above. Unscaled it would be 465 - 2 * (32 - 16) = 433.
				// Height 0 leaves the wrapped note free to grow downward.
				lblNote.MaximumSize = new Size(txtWarningMessage.Width - 2 * (lblNote.Left - txtWarningMessage.Left), 0);

				ccDPIUtil.adjustTop(lblInstructions1, txtWarningMessage, ccDPIUtil.getRelativeFontintValue(10));
				ccDPIUtil.adjustTop(lnkClickHere, txtWarningMessage, ccDPIUtil.getRelativeFontintValue(12));
				ccDPIUtil.adjustTop(lblInstructions2, lblInstructions1, ccDPIUtil.getRelativeFontintValue(10));
				ccDPIUtil.adjustTop(lblNote, lblInstructions2, ccDPIUtil.getRelativeFontintValue(10));
				// The icon is placed below the note first, because both buttons then copy its Top.
				ccDPIUtil.adjustTop(pnlInfoIcon, lblNote, ccDPIUtil.getRelativeFontintValue(15));
				
				btnCancel.Top = pnlInfoIcon.Top;
				btnContinue.Top = pnlInfoIcon.Top;

				ccDPIUtil.adjustWidthHeight(btnContinue);
				ccDPIUtil.adjustWidthHeight(btnCancel);
				// Reads btnCancel.Width, so it must run after that button is resized.
				ccDPIUtil.adjustLeft(btnCancel, txtWarningMessage, 5 - btnCancel.Width);
				// Uses Cancel's final position, so it must come after Cancel is placed.
				ccDPIUtil.adjustToLeft(btnContinue, btnCancel, ccDPIUtil.getRelativeFontintValue(8) );
				// btnCancel is the lowest control once placed, so the form height is fitted to it
				// last.
				ccDPIUtil.adjustFormHeight(this, btnCancel);
			}
			// This runs at every DPI, so the link always follows the first instruction line.
			ccDPIUtil.adjustLeft(lnkClickHere, lblInstructions1, -3);
		}

		/// <summary>
		/// Meant to be read after the dialog closes: true only if Continue was clicked.
		/// </summary>
		public bool Continue
		{
			get
			{
				return bContinue;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			string sMETHODNAME = "btnContinue_Click";

			try
			{
				// This button sets no DialogResult, so the choice is carried only through this
				// flag.
				bContinue = true;
				Hide();
				Close();
			}
				
			catch (Exception exc)
			{
				// Errors are logged and not rethrown, so a failed close leaves the dialog open.
				ccErrorLogger.logError(ccRestoreDBwarningForm.sCLASSNAME, sMETHODNAME, exc);
			}
			finally
			{
				// Resets the cursor even when closing fails.
				ccCursor.Default();
			}
		}

		/// <summary>
		/// btnCancel has DialogResult.Cancel, so the form closes on its own and this handler only
		/// clears the flag.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string sMETHODNAME = "btnCancel_Click()";
			
			try
			{
				// bContinue starts false, so closing the form any other way also reads as cancel.
				bContinue=false;
			}

			catch (Exception exc)
			{
				ccErrorLogger.logError(ccRestoreDBwarningForm.sCLASSNAME, sMETHODNAME, exc);
			}
		}

		/// <summary>
		/// The icon opens the dialog's general help topic, and the link opens the separate tips
		/// topic.
		/// </summary>
		private void pnlInfoIcon_Click(object sender, System.EventArgs e)
		{
			HelpPresenter.ShowHelpTopic(this, HelpTopic.DatabaseRestoreWarningDialog);
		}

		private void lnkClickHere_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			HelpPresenter.ShowHelpTopic(this, HelpTopic.DatabaseRestoreWarningDialogTipsLink);
		}
	}
}
