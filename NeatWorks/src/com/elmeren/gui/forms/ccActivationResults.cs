/*
 * Reports the outcome of activation to the user. Show sets the message, window title and button
 * caption for one of three result kinds, then opens the form modally, so it returns once the
 * single button closes the form. The label text and title from InitializeComponent are only
 * defaults that Show replaces.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.utilities;
using Properties;

namespace com.elmeren.gui.forms
{
	/// <summary>Form that represents the "Activation Results" dialog.</summary>
	internal class ccActivationResults : Form, inActivationResults
	{
		private Label lblThanks;
		private Button btnContinue;
		private readonly IContainer components;
		private Panel _sidePanel;
		private Label _supportUrlLabel;
		private LinkLabel _supportUrl;

		/// <summary>Constructor</summary>
		public ccActivationResults()
		{
			InitializeComponent();

			// Set the application icon
			Icon = ccGeneralUtil.GetProductIcon();
			_sidePanel.BackgroundImage = Resources.ActivationSidebar;

			_supportUrl.Text = "http://www.support.example/support";

			// Reading Handle creates the window handle here, before Show opens the form.
			ccGeneralUtil.DisableCloseButton( Handle.ToInt32() );
		}


		private void btnContinue_Click( Object sender, EventArgs e )
		{
			// No DialogResult is set here, because Show ignores what ShowDialog returns.
			Close();
		}

		/// <summary>Shows a form with the given results type to the user.</summary>
		public void Show( ActivationResultsType resultsType )
		{
			// Only the message and captions differ between cases, and the button closes the form
			// the same way in all three.
			switch ( resultsType )
			{
				case ActivationResultsType.Successful:
					lblThanks.Text = "Thanks for activating!\n\n" +
					                 "You have successfully activated " + Application.ProductName +
					                 ".  We hope you enjoy our product and we " +
					                 "appreciate your support.";
					Text = Application.ProductName + " Activation Complete";
					btnContinue.Text = "Continue";
					break;
				case ActivationResultsType.RevokedAtServer:
					lblThanks.Text = "The product key you entered has either expired or has not been activated " +
					                 "properly.\n\n" +
					                 "To receive a new product key, you must first contact Customer Support at " +
					                 "the web address or one of the phone numbers to the left. Thank you for " +
					                 "your patience.\n\n" +
					                 "The application will now exit.";
					Text = Application.ProductName + " Activation Failed";
					btnContinue.Text = "Close";
					break;
				case ActivationResultsType.EntryCanceled:
					lblThanks.Text = "You are unable to run " + Application.ProductName + " because the application " +
					                 "has not been activated.\n\n" +
					                 "The application will now exit.";
					Text = Application.ProductName + " Activation Canceled";
					btnContinue.Text = "Close";
					break;
				default:
					// An unhandled result kind throws before anything is displayed.
					throw new ArgumentOutOfRangeException( "resultsType" );
			}
			// Opened modally with no owner window.
			ShowDialog();
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(ccActivationResults) );
			lblThanks = new System.Windows.Forms.Label();
			btnContinue = new System.Windows.Forms.Button();
			_sidePanel = new System.Windows.Forms.Panel();
			_supportUrl = new System.Windows.Forms.LinkLabel();
			_supportUrlLabel = new System.Windows.Forms.Label();
			_sidePanel.SuspendLayout();
			SuspendLayout();
			//
			// lblThanks
			//
			lblThanks.Location = new System.Drawing.Point( 182, 9 );
			lblThanks.Name = "lblThanks";
			lblThanks.Size = new System.Drawing.Size( 392, 247 );
			lblThanks.TabIndex = 0;
			lblThanks.Text = "Thanks for activating!\r\n\r\nYou have successfull" +
			                 "y activated your NeatWorks software. We hope you enjoy our product and we " +
			                 "appreciate your support.";
			//
			// btnContinue
			//
			btnContinue.Location = new System.Drawing.Point( 513, 315 );
			btnContinue.Name = "btnContinue";
			btnContinue.Size = new System.Drawing.Size( 75, 23 );
			btnContinue.TabIndex = 1;
			btnContinue.Text = "&Continue";
			btnContinue.UseVisualStyleBackColor = true;
			btnContinue.Click += btnContinue_Click;
			//
			// _sidePanel
			//
			_sidePanel.BackColor = System.Drawing.Color.White;
			_sidePanel.Controls.Add( _supportUrl );
			_sidePanel.Controls.Add( _supportUrlLabel );
			_sidePanel.Dock = System.Windows.Forms.DockStyle.Left;
			_sidePanel.Location = new System.Drawing.Point( 0, 0 );
			_sidePanel.Name = "_sidePanel";
			_sidePanel.Size = new System.Drawing.Size( 176, 350 );
			_sidePanel.TabIndex = 11;
			//
			// _supportUrl
			//
			_supportUrl.BackColor = System.Drawing.Color.Transparent;
			_supportUrl.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6.75F,
			                                            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
			                                            ( (byte)( 0 ) ) );
			_supportUrl.LinkColor = System.Drawing.Color.White;
			_supportUrl.Location = new System.Drawing.Point( 8, 256 );
			_supportUrl.Name = "_supportUrl";
			_supportUrl.Size = new System.Drawing.Size( 205, 20 );
			_supportUrl.TabIndex = 1;
			_supportUrl.LinkClicked += _supportUrl_LinkClicked;
			//
			// _supportUrlLabel
			//
			_supportUrlLabel.BackColor = System.Drawing.Color.Transparent;
			_supportUrlLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
			                                                 System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			_supportUrlLabel.ForeColor = System.Drawing.Color.White;
			_supportUrlLabel.Location = new System.Drawing.Point( 8, 240 );
			_supportUrlLabel.Name = "_supportUrlLabel";
			_supportUrlLabel.Size = new System.Drawing.Size( 205, 28 );
			_supportUrlLabel.TabIndex = 0;
			_supportUrlLabel.Text = "Customer Support URL";
			//
			// ccActivationResults
			//
			AutoScaleDimensions = new System.Drawing.SizeF( 6, 13 );
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size( 600, 350 );
			Controls.Add( _sidePanel );
			Controls.Add( btnContinue );
			Controls.Add( lblThanks );
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ccActivationResults";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "NeatWorks Activation Complete";
			_sidePanel.ResumeLayout( false );
			ResumeLayout( false );
		}

		#endregion

		private void _supportUrl_LinkClicked( Object sender, LinkLabelLinkClickedEventArgs e )
		{
			Process.Start( "http://www.support.example/support" );
		}
	}
}
