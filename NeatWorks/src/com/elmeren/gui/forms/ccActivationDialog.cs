/*
 * Collects the user's first name, optional middle initial, last name, email address and a
 * four-part product key, and exposes them through the activation-dialog interface. The constructor
 * links the four key boxes in a chain. When one box is filled to its length limit with the caret
 * at the end, focus moves to the next box, and the last box passes focus to Continue. Each key box
 * is also converted to uppercase when it loses focus. Continue validates the fields in screen
 * order and focuses the first failing field, and only when every check passes does it close with
 * OK. Cancel closes with Cancel only after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.elmeren.utilities;
using Properties;

namespace com.elmeren.gui.forms
{
	/// <summary>Form that represents the "Activation Required" dialog.</summary>
	internal class ccActivationDialog : Form, inActivationDialog
	{
		/// <summary>
		/// Maps each product-key box to the control that takes focus once that box is complete;
		/// only the four key boxes are keys, so other text boxes never auto-advance.
		/// </summary>
		private readonly IDictionary<TextBox, Control> _nextControl;
		private Label lblThanks;
		private Button btnContinue;
		private readonly IContainer components;
		private Panel _sidePanel;
		private Label _supportUrlLabel;
		private LinkLabel _supportUrl;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private TextBox txtFirstName;
		private TextBox txtMI;
		private TextBox txtLastName;
		private TextBox txtEmail;
		private Button btnCancel;
		private TextBox txtPK1;
		private TextBox txtPK2;
		private TextBox txtPK3;
		private TextBox txtPK4;

		/// <summary>Constructor</summary>
		public ccActivationDialog()
		{
			InitializeComponent();

			// Set the application icon
			Icon = ccGeneralUtil.GetProductIcon();
			_sidePanel.BackgroundImage = Resources.ActivationSidebar;

			_supportUrl.Text = "http://www.support.example/support";

			// Reading Handle forces the window handle to be created here, before the form is
			// shown.
			ccGeneralUtil.DisableCloseButton( Handle.ToInt32() );

			_nextControl = new Dictionary<TextBox, Control>();
			_nextControl.Add( txtPK1, txtPK2 );
			_nextControl.Add( txtPK2, txtPK3 );
			_nextControl.Add( txtPK3, txtPK4 );
			_nextControl.Add( txtPK4, btnContinue );

			// A key is entered as 8-5-5-5 characters, and MaxLength doubles as the "complete"
			// threshold that MoveToNextControlIfInputIsComplete checks.
			txtPK1.MaxLength = 8;
			txtPK2.MaxLength = 5;
			txtPK3.MaxLength = 5;
			txtPK4.MaxLength = 5;

			txtPK1.TextChanged += MoveToNextControlIfInputIsComplete;
			txtPK2.TextChanged += MoveToNextControlIfInputIsComplete;
			txtPK3.TextChanged += MoveToNextControlIfInputIsComplete;
			txtPK4.TextChanged += MoveToNextControlIfInputIsComplete;

			txtPK1.LostFocus += ConvertTextToUpperCase;
			txtPK2.LostFocus += ConvertTextToUpperCase;
			txtPK3.LostFocus += ConvertTextToUpperCase;
			txtPK4.LostFocus += ConvertTextToUpperCase;
		}

		/// <summary>The user's full name.</summary>
		public string User
		{
			get
			{
				string firstName = txtFirstName.Text;
				string middleInitial = txtMI.Text;
				string lastName = txtLastName.Text;

				// Blank middle initials are skipped, so "Ann", "", "Lee" gives "Ann Lee", and
				// "Ann", "Q", "Lee" gives "Ann Q Lee"; the final Trim turns an empty first name's
				// " Lee" into "Lee".
				string name = firstName;
				if ( middleInitial.Trim().Length > 0 )
				{
					name += " " + middleInitial;
				}
				name += " " + lastName;
				return name.Trim();
			}
		}

		/// <summary>The user's email address</summary>
		public string Email
		{
			get { return txtEmail.Text.Trim(); }
		}

		/// <summary>The serial number the user typed in.</summary>
		public string SerialNumber
		{
			[DebuggerStepThrough]
			get { return BuildSerialNumber(); }
		}

		private static void ConvertTextToUpperCase( Object sender, EventArgs e )
		{
			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				// Lowercase key input is stored uppercase; BuildSerialNumber uppercases again, so
				// validation does not depend on this handler having run.
				textBox.Text = textBox.Text.ToUpper();
			}
		}

		private void MoveToNextControlIfInputIsComplete( Object sender, EventArgs e )
		{
			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				if ( !_nextControl.ContainsKey( textBox ) || _nextControl[textBox] == null )
				{
					return;
				}
				// Focus advances only when the box is full, the caret is at its end and nothing is
				// selected, so editing inside an already full box does not jump away.
				if ( textBox.TextLength == textBox.MaxLength &&
				     textBox.SelectionStart == textBox.Text.Length &&
				     textBox.SelectionLength == 0 )
				{
					_nextControl[textBox].Focus();
				}
			}
		}

		private void btnContinue_Click( Object sender, EventArgs e )
		{
			// Checks stop at the first failure, so the user sees one error message per click and
			// lands on the field to fix.
			Control invalidControl = CheckForInvalidFieldsAndReturnFirstOneThatIsInvalid();
			if ( invalidControl == null )
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				invalidControl.Focus();
			}
		}

		private void btnCancel_Click( Object sender, EventArgs e )
		{
			// Answering No leaves the dialog open with everything typed so far intact.
			if ( DialogResult.Yes ==
			     MessageBox.Show( "Activation is required to continue. Are you sure you want to cancel?",
			                      "Activation Required", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk ) )
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		private Control CheckForInvalidFieldsAndReturnFirstOneThatIsInvalid()
		{
			if ( FieldIsEmpty( txtFirstName, "You must enter your first name." ) )
			{
				return txtFirstName;
			}

			if ( FieldIsEmpty( txtLastName, "You must enter your last name." ) )
			{
				return txtLastName;
			}

			if ( FieldIsEmpty( txtEmail, "You must enter your email address." ) )
			{
				return txtEmail;
			}

			if ( !EmailIsValid( txtEmail.Text, "You must enter a valid email address." ) )
			{
				return txtEmail;
			}

			if ( FieldIsEmpty( txtPK1, "You must enter your product key." ) )
			{
				return txtPK1;
			}

			if ( FieldIsEmpty( txtPK2, "You must enter your product key." ) )
			{
				return txtPK2;
			}

			if ( FieldIsEmpty( txtPK3, "You must enter your product key." ) )
			{
				return txtPK3;
			}

			if ( FieldIsEmpty( txtPK4, "You must enter your product key." ) )
			{
				return txtPK4;
			}

			// A key rejected as a whole sends focus to the first key box, since no single segment
			// can be blamed.
			if ( !SerialNumberIsValid( BuildSerialNumber(), "The product key provided is invalid." ) )
			{
				return txtPK1;
			}

			return null;
		}

		/// <summary>
		/// Shows the error box as a side effect; whitespace-only text counts as empty.
		/// </summary>
		private static bool FieldIsEmpty( Control ctrl, string messageIfInvalid )
		{
			bool fieldIsEmpty = ctrl.Text.Trim().Length == 0;
			if ( fieldIsEmpty )
			{
				MessageBox.Show( messageIfInvalid, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			return fieldIsEmpty;
		}

		private static bool EmailIsValid( string email, string messageIfInvalid )
		{
			const string pattern =
				@"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";
			Match match = Regex.Match( email, pattern, RegexOptions.IgnoreCase );
			if ( !match.Success )
			{
				MessageBox.Show( messageIfInvalid, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
			return true;
		}

		private string BuildSerialNumber()
		{
			// Each segment is trimmed and joined with dashes, so "ABCDEFGH", "12345", "abcde",
			// "xyz" gives "ABCDEFGH-12345-ABCDE-XYZ".
			string serialNumber = txtPK1.Text.Trim() + "-" + txtPK2.Text.Trim() + "-" + txtPK3.Text.Trim() + "-" +
			                      txtPK4.Text.Trim();
			return serialNumber.ToUpper();
		}

		private static bool SerialNumberIsValid( string serialNumber, string messageIfInvalid )
		{
			inXheoLicenseHelper xheoLicenseHelper = new ccXheoLicenseHelper();
			// The helper's answer alone decides validity; a new helper is created on every call.
			bool serialNumberIsValid = xheoLicenseHelper.SerialNumberIsValid( serialNumber );
			if ( !serialNumberIsValid )
			{
				MessageBox.Show( messageIfInvalid, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			return serialNumberIsValid;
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
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(ccActivationDialog) );
			lblThanks = new System.Windows.Forms.Label();
			btnContinue = new System.Windows.Forms.Button();
			_sidePanel = new System.Windows.Forms.Panel();
			_supportUrl = new System.Windows.Forms.LinkLabel();
			_supportUrlLabel = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			txtFirstName = new System.Windows.Forms.TextBox();
			txtMI = new System.Windows.Forms.TextBox();
			txtLastName = new System.Windows.Forms.TextBox();
			txtEmail = new System.Windows.Forms.TextBox();
			btnCancel = new System.Windows.Forms.Button();
			txtPK1 = new System.Windows.Forms.TextBox();
			txtPK2 = new System.Windows.Forms.TextBox();
			txtPK3 = new System.Windows.Forms.TextBox();
			txtPK4 = new System.Windows.Forms.TextBox();
			_sidePanel.SuspendLayout();
			SuspendLayout();
			//
			// lblThanks
			//
			lblThanks.Location = new System.Drawing.Point( 182, 9 );
			lblThanks.Name = "lblThanks";
			lblThanks.Size = new System.Drawing.Size( 392, 52 );
			lblThanks.TabIndex = 0;
			lblThanks.Text = resources.GetString( "lblThanks.Text" );
			//
			// btnContinue
			//
			btnContinue.Location = new System.Drawing.Point( 432, 315 );
			btnContinue.Name = "btnContinue";
			btnContinue.Size = new System.Drawing.Size( 75, 23 );
			btnContinue.TabIndex = 8;
			btnContinue.Text = "Continue";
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
			// label1
			//
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point( 188, 88 );
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size( 57, 13 );
			label1.TabIndex = 12;
			label1.Text = "First Name";
			//
			// label2
			//
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point( 310, 88 );
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size( 25, 13 );
			label2.TabIndex = 13;
			label2.Text = "M.I.";
			//
			// label3
			//
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point( 360, 88 );
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size( 58, 13 );
			label3.TabIndex = 14;
			label3.Text = "Last Name";
			//
			// label4
			//
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point( 188, 148 );
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size( 73, 13 );
			label4.TabIndex = 15;
			label4.Text = "Email Address";
			//
			// label5
			//
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point( 188, 208 );
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size( 65, 13 );
			label5.TabIndex = 16;
			label5.Text = "Product Key";
			//
			// txtFirstName
			//
			txtFirstName.Location = new System.Drawing.Point( 190, 104 );
			txtFirstName.Name = "txtFirstName";
			txtFirstName.Size = new System.Drawing.Size( 117, 20 );
			txtFirstName.TabIndex = 0;
			//
			// txtMI
			//
			txtMI.Location = new System.Drawing.Point( 313, 104 );
			txtMI.Name = "txtMI";
			txtMI.Size = new System.Drawing.Size( 44, 20 );
			txtMI.TabIndex = 1;
			//
			// txtLastName
			//
			txtLastName.Location = new System.Drawing.Point( 363, 104 );
			txtLastName.Name = "txtLastName";
			txtLastName.Size = new System.Drawing.Size( 211, 20 );
			txtLastName.TabIndex = 2;
			//
			// txtEmail
			//
			txtEmail.Location = new System.Drawing.Point( 190, 164 );
			txtEmail.Name = "txtEmail";
			txtEmail.Size = new System.Drawing.Size( 284, 20 );
			txtEmail.TabIndex = 3;
			//
			// btnCancel
			//
			btnCancel.Location = new System.Drawing.Point( 513, 315 );
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size( 75, 23 );
			btnCancel.TabIndex = 9;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;
			//
			// txtPK1
			//
			txtPK1.Location = new System.Drawing.Point( 191, 224 );
			txtPK1.Name = "txtPK1";
			txtPK1.Size = new System.Drawing.Size( 108, 20 );
			txtPK1.TabIndex = 4;
			//
			// txtPK2
			//
			txtPK2.Location = new System.Drawing.Point( 305, 224 );
			txtPK2.Name = "txtPK2";
			txtPK2.Size = new System.Drawing.Size( 76, 20 );
			txtPK2.TabIndex = 5;
			//
			// txtPK3
			//
			txtPK3.Location = new System.Drawing.Point( 387, 224 );
			txtPK3.Name = "txtPK3";
			txtPK3.Size = new System.Drawing.Size( 76, 20 );
			txtPK3.TabIndex = 6;
			//
			// txtPK4
			//
			txtPK4.Location = new System.Drawing.Point( 469, 224 );
			txtPK4.Name = "txtPK4";
			txtPK4.Size = new System.Drawing.Size( 76, 20 );
			txtPK4.TabIndex = 7;
			//
			// ccActivationDialog
			//
			AutoScaleDimensions = new System.Drawing.SizeF( 6, 13 );
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size( 600, 350 );
			Controls.Add( txtPK4 );
			Controls.Add( txtPK3 );
			Controls.Add( txtPK2 );
			Controls.Add( txtPK1 );
			Controls.Add( btnCancel );
			Controls.Add( txtEmail );
			Controls.Add( txtLastName );
			Controls.Add( txtMI );
			Controls.Add( txtFirstName );
			Controls.Add( label5 );
			Controls.Add( label4 );
			Controls.Add( label3 );
			Controls.Add( label2 );
			Controls.Add( label1 );
			Controls.Add( _sidePanel );
			Controls.Add( btnContinue );
			Controls.Add( lblThanks );
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ccActivationDialog";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "NeatWorks Activation";
			_sidePanel.ResumeLayout( false );
			ResumeLayout( false );
			PerformLayout();
		}

		#endregion

		private void _supportUrl_LinkClicked( Object sender, LinkLabelLinkClickedEventArgs e )
		{
			Process.Start( "http://www.support.example/support" );
		}

		/// <summary>
		/// Explicit interface implementation that forwards to Form.ShowDialog. It yields OK after
		/// successful validation, or Cancel after a confirmed cancel.
		/// </summary>
		DialogResult inActivationDialog.ShowDialog( IWin32Window owner )
		{
			return ShowDialog( owner );
		}
	}
}
