/*
 * A fixed-size, always-on-top dialog that shows an item's image at the left and a message at the
 * right; the caller sets ErrorImage and ErrorText before showing it, and OK or Enter closes it
 * with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace MiraTro.QuickScan.Views
{
    /// <summary>
    /// Error message shown beside the image of the item it is about.
    /// </summary>
    internal class ErrorView : BaseNeatForm
    {
        private PictureBox errorPictureBox;
        private Label errorLabel;
        private StandardButton okButton;

        public ErrorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The picture box zooms the image to fit its 120 by 160 area, keeping its proportions.
        /// </summary>
        public Image ErrorImage
        {
            get { return errorPictureBox.Image; }
            set { errorPictureBox.Image = value; }
        }

        public string ErrorText
        {
            get { return errorLabel.Text; }
            set { errorLabel.Text = value; }
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.errorPictureBox = new PictureBox();
            this.errorLabel = new Label();
            this.okButton = new StandardButton();
            this.SuspendLayout();
            // 
            // errorPictureBox
            // 
            this.errorPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.errorPictureBox.Location = new Point(12, 12);
            this.errorPictureBox.Name = "errorPictureBox";
            this.errorPictureBox.Size = new Size(120, 160);
            this.errorPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.errorPictureBox.TabStop = false;
            // 
            // errorLabel
            // 
            this.errorLabel.Location = new Point(144, 12);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new Size(260, 160);
            this.errorLabel.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(329, 184);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 25);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            // 
            // ErrorView
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(416, 221);
            this.Controls.Add(this.errorPictureBox);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Neat Quick Scan";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
