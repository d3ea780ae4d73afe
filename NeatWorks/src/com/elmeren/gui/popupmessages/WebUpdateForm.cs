/*
 * Shows a fixed dialog offering a newer version of the program, with three choices. At
 * construction, the header text gets the product name in place of its placeholder. However the
 * dialog closes, the FormClosing handler writes a reminder date to the config file. That date is
 * today, or thirty days later if the 30-day button set its flag before calling Close.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MiraTro.Components;
using MiraTro.Components.Controls;
using MiraTro.Components.Forms;
using MiraTro.Components.Config;
using com.elmeren.utilities;
using com.elmeren.gui.forms;
using com.elmeren.gui.controls;
using MiraTro.Components.Controls.Buttons;

namespace com.elmeren.gui.popupmessages
{
    #region WebUpdateForm Class

    [DesignerCategory("Form")]
    internal class WebUpdateForm : BaseNeatForm
    {
        #region Private Data

        private Container components;
        private readonly string updateURL;
        private StandardButton btnGetItNow;
        private StandardButton btnRemindNextTime;
        private StandardButton btnRemindIn30;
        private Label lblHeader;
        private bool bRemindIn30;

        #endregion // Private Data

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the WebUpdateForm class.
        /// </summary>
        /// <param name="updateURL">The update URL.</param>
        public WebUpdateForm(string updateURL)
        {
            InitializeComponent();

            // Replaces every {ProdName} in the designer text with Application.ProductName, so this
            // must run after InitializeComponent has created the label.
            lblHeader.Text = lblHeader.Text.Replace("{ProdName}", Application.ProductName);

            this.updateURL = updateURL;
        }

        #endregion // Public Methods

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion // Protected Methods

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnGetItNow = new StandardButton();
            this.lblHeader = new Label();
            this.btnRemindNextTime = new StandardButton();
            this.btnRemindIn30 = new StandardButton();
            this.SuspendLayout();
            // 
            // btnGetItNow
            // 
            this.btnGetItNow.Location = new Point(230, 23);
            this.btnGetItNow.Name = "btnGetItNow";
            this.btnGetItNow.Size = new Size(145, 23);
            this.btnGetItNow.TabIndex = 11;
            this.btnGetItNow.Text = "&Get It Now!";
            this.btnGetItNow.Click += new EventHandler(this.btnGetItNow_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(25, 22);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(186, 108);
            this.lblHeader.TabIndex = 12;
            this.lblHeader.Text = "A new version of the {ProdName} software is available!";
            // 
            // btnRemindNextTime
            // 
            this.btnRemindNextTime.Location = new Point(230, 53);
            this.btnRemindNextTime.Name = "btnRemindNextTime";
            this.btnRemindNextTime.Size = new Size(145, 23);
            this.btnRemindNextTime.TabIndex = 13;
            this.btnRemindNextTime.Text = "Remind Me &Next Time";
            this.btnRemindNextTime.Click += new EventHandler(this.btnRemindMeNextTime_Click);
            // 
            // btnRemindIn30
            // 
            this.btnRemindIn30.Location = new Point(230, 83);
            this.btnRemindIn30.Name = "btnRemindIn30";
            this.btnRemindIn30.Size = new Size(145, 23);
            this.btnRemindIn30.TabIndex = 14;
            this.btnRemindIn30.Text = "Remind Me In 30 &Days";
            this.btnRemindIn30.Click += new EventHandler(this.btnRemindIn30_Click);
            // 
            // WebUpdateForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(399, 130);
            this.Controls.Add(this.btnRemindIn30);
            this.Controls.Add(this.btnRemindNextTime);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnGetItNow);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebUpdateForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New Version Available!";
            this.FormClosing += new FormClosingEventHandler(this.this_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion // Windows Form Designer generated code

        #region Private Methods

        private void btnGetItNow_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the update URL with the browser path the registry helper returns. Close
                // runs only if the start succeeds, so on any exception the message box shows and
                // the dialog stays open for another choice.
                Process.Start(ccRegistryManager.getDefaultBrowser(), this.updateURL);
                this.Close();
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Unable to connect to the internet.  Please verify your internet connection and try again.");
            }
        }

        private void btnRemindMeNextTime_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnRemindIn30_Click(object sender, EventArgs e)
        {
            // The flag must be set before Close, because the closing handler reads it to pick the
            // reminder date.
            this.bRemindIn30 = true;
            this.Close();
        }

        /// <summary>
        /// Runs for every close, including the title bar button and the next-time button. Those
        /// paths store today's date, and the 30-day button stores today plus 30.
        /// </summary>
        private void this_FormClosing(object sender, FormClosingEventArgs e)
        {
            DateTime dt = DateTime.Today;
            if (bRemindIn30)
            {
                dt = dt.AddDays(30);
            }

            // Builds year/month/day with no zero padding, so month 3 and day 9 are written as 3
            // and 9 rather than 03 and 09.
            string sDt = dt.Year + "/" + dt.Month + "/" + dt.Day;
            ConfigFileManager.setValue("NoNewVersionReminderUntil", sDt);
        }

        #endregion // Private Methods
    }

    #endregion // WebUpdateForm Class
}
