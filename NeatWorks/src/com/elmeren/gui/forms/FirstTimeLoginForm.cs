/*
 * Asks a first-time user for a first and last name and a tax-category country, and closes with OK
 * only once both names are non-blank. The IFirstTimeLoginForm members expose the trimmed names,
 * the chosen country and focus helpers. btnOK_Click checks the names through them before setting
 * DialogResult. Cancel closes the form without any check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.database.utilities;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Shown at the first start, when no user exists yet: the user's first and last name and the
    /// country whose tax categories the receipts use. OK is accepted only with both names given.
    /// </summary>
    internal class FirstTimeLoginForm : BaseNeatForm, IFirstTimeLoginForm
    {
        #region Fields

        private Label lblWelcome;
        private Label lblFirstName;
        private TextBox txtFirstName;
        private Label lblLastName;
        private TextBox txtLastName;
        private Label lblCountry;
        private ComboBox cmbCountry;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        public FirstTimeLoginForm()
        {
            InitializeComponent();
            Icon = com.elmeren.utilities.ccGeneralUtil.GetProductIcon();
            Text = "Welcome to " + Application.ProductName;
            cmbCountry.Items.AddRange(new object[] { TaxCategoryCountry.US, TaxCategoryCountry.Canada, TaxCategoryCountry.USAndCanada });
            // With a DropDownList and index 0 selected, US is the default, and an item is always
            // selected when Country is read.
            cmbCountry.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            lblWelcome = new Label();
            lblFirstName = new Label();
            txtFirstName = new TextBox();
            lblLastName = new Label();
            txtLastName = new TextBox();
            lblCountry = new Label();
            cmbCountry = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblWelcome.Location = new Point(12, 12);
            lblWelcome.Size = new Size(336, 32);
            lblWelcome.Text = "Please enter your name and the country whose tax categories your receipts use.";

            lblFirstName.Location = new Point(12, 56);
            lblFirstName.Size = new Size(100, 20);
            lblFirstName.Text = "&First name:";
            txtFirstName.Location = new Point(118, 53);
            txtFirstName.Size = new Size(230, 20);
            txtFirstName.MaxLength = 25;
            txtFirstName.Name = "txtFirstName";

            lblLastName.Location = new Point(12, 86);
            lblLastName.Size = new Size(100, 20);
            lblLastName.Text = "&Last name:";
            txtLastName.Location = new Point(118, 83);
            txtLastName.Size = new Size(230, 20);
            txtLastName.MaxLength = 25;
            txtLastName.Name = "txtLastName";

            lblCountry.Location = new Point(12, 116);
            lblCountry.Size = new Size(100, 20);
            lblCountry.Text = "&Tax country:";
            cmbCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCountry.Location = new Point(118, 113);
            cmbCountry.Size = new Size(230, 21);
            cmbCountry.Name = "cmbCountry";

            btnOK.Location = new Point(192, 150);
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(273, 150);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Name = "btnCancel";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(360, 185);
            Controls.AddRange(new Control[] { lblWelcome, lblFirstName, txtFirstName, lblLastName, txtLastName, lblCountry, cmbCountry, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FirstTimeLoginForm";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        #region IFirstTimeLoginForm

        public string FirstName
        {
            // Trimming makes a name of only spaces read as empty, so "   " fails the check in
            // btnOK_Click. The setter stores the value untrimmed.
            get { return txtFirstName.Text.Trim(); }
            set { txtFirstName.Text = value; }
        }

        public string LastName
        {
            get { return txtLastName.Text.Trim(); }
            set { txtLastName.Text = value; }
        }

        public TaxCategoryCountry Country
        {
            get { return (TaxCategoryCountry)cmbCountry.SelectedItem; }
        }

        public void SetFirstNameFocus()
        {
            txtFirstName.Focus();
        }

        public void SetLastNamefocus()
        {
            txtLastName.Focus();
        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK has no DialogResult of its own, so the form stays open while a check fails.
            // The first name is checked first, so with both names blank only its message shows.
            if (FirstName.Length == 0)
            {
                MessageBox.Show(this, "Please enter your first name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                SetFirstNameFocus();
                return;
            }
            if (LastName.Length == 0)
            {
                MessageBox.Show(this, "Please enter your last name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                SetLastNamefocus();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
