/*
 * Shows an unexpected-error dialog naming the application, with a hidden, read-only text box. The
 * box holds the error entry and, if asked for, the last part of the message log. The constructor
 * fills in the texts after InitializeComponent has built the controls. The details button shows or
 * hides the text box and grows or shrinks the form by the box's height.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging
{
	/// <summary>
	/// Error display form: an apology, and behind "More Information >>" the error entry followed by
	/// the end of the message log.
	/// </summary>
	public class ccErrorForm : Form
	{
		private Label lblMessage;
		private TextBox txtErrorMessage;
		private Button btnShowErrorDetail;
		private Button btnClose;

		public ccErrorForm(string sErrorLogEntry, bool bIncludeMessageLogDisplay, long lMessageLogCharacters, bool bDisplayMoreInfoButton)
		{
			InitializeComponent();

			Text = Application.ProductName + " Error";
			lblMessage.Text = "An unexpected error occurred while using " + Application.ProductName +
				".  We apologize for the inconvenience, please contact Technical Support if this problem persists.";

			string sMessageLogText = string.Empty;
			try
			{
				// Any failure finding or reading the log is only written to the console. The
				// dialog still opens, showing the error entry alone.
				string sMessageLogFile = ccLogger.getLogFolder() + ccMessageLogger.sMessageLogName;
				if (bIncludeMessageLogDisplay && File.Exists(sMessageLogFile))
				{
					string sMessageLog = File.ReadAllText(sMessageLogFile);
					// Keeps only the last lMessageLogCharacters characters. A 10,000-character log
					// with 2,000 requested starts at index 8,000; a shorter log is shown whole.
					int iStart = (int)Math.Max(0, sMessageLog.Length - lMessageLogCharacters);
					sMessageLogText = Environment.NewLine + "-----MessageLog-----" + Environment.NewLine + sMessageLog.Substring(iStart);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}

			txtErrorMessage.Text = sErrorLogEntry + sMessageLogText;
			btnShowErrorDetail.Visible = bDisplayMoreInfoButton;
		}

		private void btnShowErrorDetail_Click(object sender, EventArgs e)
		{
			txtErrorMessage.Visible = !txtErrorMessage.Visible;
			btnShowErrorDetail.Text = txtErrorMessage.Visible ? "<< Less Information" : "More Information >>";
			// The client area starts 101 high, and the box sits at top 101 with height 200.
			// Showing it adds 200 to the form's height, and hiding it takes the 200 back.
			Height += txtErrorMessage.Visible ? txtErrorMessage.Height : -txtErrorMessage.Height;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			lblMessage = new Label();
			txtErrorMessage = new TextBox();
			btnShowErrorDetail = new Button();
			btnClose = new Button();
			SuspendLayout();
			// lblMessage
			lblMessage.Location = new Point(12, 12);
			lblMessage.Size = new Size(400, 48);
			// btnShowErrorDetail
			btnShowErrorDetail.Location = new Point(12, 68);
			btnShowErrorDetail.Size = new Size(150, 25);
			btnShowErrorDetail.Text = "More Information >>";
			btnShowErrorDetail.Click += btnShowErrorDetail_Click;
			// btnClose
			btnClose.Location = new Point(337, 68);
			btnClose.Size = new Size(75, 25);
			btnClose.Text = "Close";
			btnClose.Click += btnClose_Click;
			// txtErrorMessage
			txtErrorMessage.Location = new Point(12, 101);
			txtErrorMessage.Multiline = true;
			txtErrorMessage.ReadOnly = true;
			txtErrorMessage.ScrollBars = ScrollBars.Both;
			txtErrorMessage.Size = new Size(400, 200);
			txtErrorMessage.Visible = false;
			// ccErrorForm
			AcceptButton = btnClose;
			ClientSize = new Size(424, 101);
			Controls.Add(lblMessage);
			Controls.Add(btnShowErrorDetail);
			Controls.Add(btnClose);
			Controls.Add(txtErrorMessage);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
		}

		#endregion
	}
}
