/*
 * Sends a file by email through the user's MAPI mail client, using a borderless form that only
 * hosts two MAPI ActiveX controls. MailToRecipients signs the session control on and hands its
 * session ID to the messages control. It then composes a message with one recipient slot per
 * contact and the optional attachment, sends it and saves the contacts. The shared in-progress
 * dialog is hidden around user interaction and stopped when the method ends. Failures are split by
 * nesting: sign-on problems show a no-email-client message, send problems show a retry message,
 * and everything else is logged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AxMSMAPI;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.utilities.favorites;
using MiraTro.Components.Forms;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.forms
{
	[DesignerCategory("Form")]
    internal class ccMAPIForm : BaseNeatForm, IMAPIFacade
	{
		private const string sCLASSNAME="ccMAPIForm";

		private AxMSMAPI.AxMAPIMessages oMAPIMessages;
		private AxMSMAPI.AxMAPISession oMAPISession;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="ccMAPIForm"/> class.
		/// </summary>
        public ccMAPIForm()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(ccMAPIForm));
            oMAPIMessages = new AxMAPIMessages();
            oMAPISession = new AxMAPISession();
            ((ISupportInitialize)(oMAPIMessages)).BeginInit();
            ((ISupportInitialize)(oMAPISession)).BeginInit();
            SuspendLayout();
            // 
            // oMAPIMessages
            // 
            oMAPIMessages.Enabled = true;
            oMAPIMessages.Location = new System.Drawing.Point(12, 12);
            oMAPIMessages.Name = "oMAPIMessages";
            oMAPIMessages.OcxState = ((AxHost.State)(resources.GetObject("oMAPIMessages.OcxState")));
            oMAPIMessages.Size = new System.Drawing.Size(38, 38);
            oMAPIMessages.TabIndex = 0;
            // 
            // oMAPISession
            // 
            oMAPISession.Enabled = true;
            oMAPISession.Location = new System.Drawing.Point(12, 75);
            oMAPISession.Name = "oMAPISession";
            oMAPISession.OcxState = ((AxHost.State)(resources.GetObject("oMAPISession.OcxState")));
            oMAPISession.Size = new System.Drawing.Size(38, 38);
            oMAPISession.TabIndex = 1;
            // 
            // ccMAPIForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(68, 125);
            Controls.Add(oMAPISession);
            Controls.Add(oMAPIMessages);
            FormBorderStyle = FormBorderStyle.None;
            Name = "ccMAPIForm";
            Text = "ccMAPIForm";
            ((ISupportInitialize)(oMAPIMessages)).EndInit();
            ((ISupportInitialize)(oMAPISession)).EndInit();
            ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Mails to recipients.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="contactList">The contact list.</param>
		public void MailToRecipients(string fileName, System.Collections.ArrayList contactList)
		{
			const string sMETHODNAME="mailToRecipients(String, ArrayList)";
			try 
			{
				ccInProgressDialog.RunInProgressDialog("Generating Email");

				try
				{
					oMAPISession.SignOn(); 

					// A zero session ID is treated as no mail client; the exception is caught by
					// the sign-on catch below, not the logging one.
					if (oMAPISession.SessionID == 0)
					{
						throw new System.Exception("Mail Client not installed");
					}

					try 
					{
						// This is reached only after a successful sign-on, so the finally that
						// signs off runs only for an open session.
						oMAPIMessages.SessionID = oMAPISession.SessionID;

						oMAPIMessages.Compose();

						for(int i = 0; i < contactList.Count; i++) 
						{
							// Each entry must be an inEmailFavorite; any other entry gives null,
							// and the resulting exception is logged by the catch that follows.
							var oEmail = contactList[i] as inEmailFavorite;
							oMAPIMessages.RecipIndex = i;
							oMAPIMessages.RecipType = (short) 1; 
							oMAPIMessages.RecipDisplayName = oEmail.DisplayName;
							oMAPIMessages.RecipAddress = "smtp:" + oEmail.ContactEmail.Email;
						}

						oMAPIMessages.MsgNoteText = " ";

						AddAttachment(fileName);

						try 
						{
							// do not throw an exception if the user cancels processing

							ccInProgressDialog.HideInProgressDialog();

							// The user cancelling is recognized further down only by the exact
							// exception message; contacts are saved only when Send returns
							// normally.
							oMAPIMessages.Send(1);

							for(int i = 0; i < contactList.Count; i++) 
							{
								var oEmail = contactList[i] as inEmailFavorite;
								if (!oEmail.ID.ToString().Equals(""))
								{
									oEmail.ContactEmail.save();	
								}																								
							}
						}
						catch (System.Exception exc) 
						{
							if (!exc.Message.Equals("User cancelled process")) 
							{
								ccInProgressDialog.HideInProgressDialog();
                                MessageBox.Show("Communications with Outlook failed.  If Outlook is running please close it and try again. If the problem persists please contact " + Application.ProductName + " technical support.","Error",System.Windows.Forms.MessageBoxButtons.OK);
								ccInProgressDialog.SetProgressText("Exiting Email");
								ccInProgressDialog.ShowInProgressDialog();
							}
						}
					} 
					catch (System.Exception exc) 
					{
                        ccErrorLogger.logError(sCLASSNAME, sMETHODNAME, exc);
					}
					finally 
					{
						oMAPISession.SignOff();
					}
				} 
				catch (System.Exception) 
				{
					// Hides the progress dialog around the message box, then restores it until the
					// outer finally stops it.
					ccInProgressDialog.HideInProgressDialog();
					MessageBox.Show(ccObjectManager.getMDI(),
						Application.ProductName + " could not find a working email client installed on this machine. Please verify that an email client is installed and working properly.",
						"No Working Email Client Found On Machine");
					ccInProgressDialog.UnHideInProgressDialog();
				}
			}
			catch (System.Exception exc) 
			{
				ccErrorLogger.logError(sCLASSNAME, sMETHODNAME, exc);
			}
			finally 
			{
				ccInProgressDialog.StopInProgressDialog();
			}
		}

		/// <summary>
		/// Adds the attachment.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		private void AddAttachment(string fileName) 
		{
			// An empty file name leaves the message without an attachment.
			if (!fileName.Equals(""))
			{
				oMAPIMessages.AttachmentType = 0;
				oMAPIMessages.AttachmentIndex = 0;
				oMAPIMessages.AttachmentPosition = 0;
                // The match ignores case, so .HTML also replaces the single-space note text set
                // earlier with two spaces.
                if (fileName.EndsWith(".html", StringComparison.OrdinalIgnoreCase))
				{
					oMAPIMessages.MsgNoteText = "  ";
				}
				oMAPIMessages.AttachmentPathName = fileName;
			}
		}		
	}
}
