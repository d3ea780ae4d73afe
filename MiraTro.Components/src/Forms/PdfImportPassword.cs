/*
 * A modal prompt for a protected PDF's password. Each OK press hands the file path and the typed
 * text to the callback given to the constructor. The dialog closes with DialogResult.OK only when
 * that callback returns true. A wrong entry shows a warning and keeps the dialog open with the
 * text selected, ready to be retyped. Cancel closes it without any check, and callers read
 * Password afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;

namespace MiraTro.Components.Forms
{
    /// <summary>
    /// Asks for the password of a protected PDF. OK is accepted only once the password opens the
    /// file; a wrong one leaves the dialog open for another try.
    /// </summary>
    public class PdfImportPassword : BaseNeatForm
    {
        #region Data members
        private readonly string _pdfFilename;
        /// <summary>
        /// Called with the PDF's path and the typed text; the dialog has no rule of its own for
        /// judging the password.
        /// </summary>
        private readonly Func<string, string, bool> _passwordIsCorrect;

        private Label lblPrompt;
        private TextBox txtPassword;
        private StandardButton btnOK;
        private StandardButton btnCancel;
        #endregion

        #region Constructor

        public PdfImportPassword(string pdfFilename, Func<string, string, bool> passwordIsCorrect)
        {
            _pdfFilename = pdfFilename;
            _passwordIsCorrect = passwordIsCorrect;
            InitializeComponent();
            // Set after InitializeComponent because lblPrompt exists only from then on; only the
            // file name, not the full path, is shown.
            lblPrompt.Text = "\"" + Path.GetFileName(pdfFilename) + "\" is password protected.\n\nEnter the password to import it:";
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The password the user entered; valid once the dialog returned OK.
        /// </summary>
        public string Password
        {
            get { return txtPassword.Text; }
        }

        #endregion

        #region Private Event Methods

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_passwordIsCorrect(_pdfFilename, txtPassword.Text))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBox.Show(this, "The password is not correct. Please try again.", "Incorrect Password",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Selecting the wrong text means the next keystroke replaces it instead of appending
            // to it.
            txtPassword.SelectAll();
            txtPassword.Focus();
        }

        #endregion

        #region Designer generated code

        private void InitializeComponent()
        {
            this.lblPrompt = new Label();
            this.txtPassword = new TextBox();
            this.btnOK = new StandardButton();
            this.btnCancel = new StandardButton();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new Point(12, 12);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new Size(326, 60);
            this.lblPrompt.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(12, 78);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(326, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(182, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(263, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // PdfImportPassword
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(350, 149);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PdfImportPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PDF Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
