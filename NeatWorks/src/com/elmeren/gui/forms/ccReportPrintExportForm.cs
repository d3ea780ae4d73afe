/*
 * Shows a dialog where the user picks from a set of open tax reports and then prints them, exports
 * them, or exports and emails them as one combined document. The caller must call Initialize after
 * construction, passing the mode, the export type and a Hashtable that maps report names to
 * INeatReport objects. Initialize fills the checked list sorted by name and pre-checks the current
 * report. Every change in checked state goes through ToggleCheckAllButtons, which enables or
 * disables Check All, Uncheck All and OK. On OK, Proceed appends the pages of each checked report
 * to one viewer document and acts on that merged document by mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.gui.controls.reports;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Help;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.forms
{
    [System.ComponentModel.DesignerCategory("Form")]
    internal class ccReportPrintExportForm : BaseNeatForm
    {
        #region Constants

        /// <summary>
        /// Used both as the form's Name and as the class name passed to the error logger.
        /// </summary>
        private const string sCLASS_NAME = "ccReportPrintExportForm";

        #endregion

        public enum enumModes
        {
            Print,
            Export,
            Email,
            NOTHING
        }

        #region Members

        /// <summary>
        /// Stays NOTHING until Initialize runs. With NOTHING, Proceed still merges pages but takes
        /// no print or export branch and simply closes.
        /// </summary>
        private enumModes eMode = enumModes.NOTHING;
        private ccExportEnabledReportViewer.enumExportTypes eExportType = ccExportEnabledReportViewer.enumExportTypes.NOTHING;
        /// <summary>
        /// Keys hold each literal ampersand doubled ("&amp;&amp;"). Initialize shows them with
        /// single "&amp;", and Proceed rebuilds the key by doubling every "&amp;" again.
        /// </summary>
        private Hashtable htReports = new Hashtable();
        /// <summary>
        /// A single viewer for the form's lifetime; Proceed appends the pages of every checked
        /// report to its Document.
        /// </summary>
        private ccExportEnabledReportViewer oViewer = new ccExportEnabledReportViewer();
        #endregion

        #region Controls

        private DevExpress.XtraEditors.CheckedListBoxControl clbOpenTaxReports;
        private StandardButton sbtnProceed;
        private StandardButton sbtnCancel;
        private DevExpress.XtraEditors.CheckEdit ckeEmail;
        private StandardButton sbtnUncheckAll;
        private StandardButton sbtnCheckAll;
        private com.elmeren.gui.controls.ccSelectContact oContactSelector;
        private Label lblInstructions;
        private Label lblStep1;
        private Panel pnlInfoIcon;
        private System.ComponentModel.Container components;

        #endregion

        public ccReportPrintExportForm()
        {
            InitializeComponent();

            // Handle auto-scaling if needed
            if (ccDPIUtil.ScalingRequired())
            {
                ccDPIUtil.SetScaling(this);
                // Main controls auto-scaled
                ccDPIUtil.adjustWidthHeight(lblStep1);
                ccDPIUtil.adjustHeight(clbOpenTaxReports);
                // The list is given the label's width so the report column lines up with its
                // heading.
                clbOpenTaxReports.Width = lblStep1.Width;
                ccDPIUtil.adjustTop(clbOpenTaxReports, lblStep1, 5);

                ccDPIUtil.adjustWidthHeight(sbtnCheckAll);
                ccDPIUtil.adjustWidthHeight(sbtnUncheckAll);
                ccDPIUtil.adjustTop(sbtnCheckAll, clbOpenTaxReports, ccDPIUtil.getRelativeFontintValue(6));
                // Uncheck All shares Check All's row and is then placed beside it.
                sbtnUncheckAll.Top = sbtnCheckAll.Top;
                ccDPIUtil.adjustLeft(sbtnUncheckAll, sbtnCheckAll, ccDPIUtil.getRelativeFontintValue(10));

                ccDPIUtil.adjustTop(pnlInfoIcon, sbtnCheckAll, ccDPIUtil.getRelativeFontintValue(20));

                // Because the Email option comes after all of the other controls, it has no relative anchor
                // Therefore, when scaling is required, it does not update the control. 
                ccDPIUtil.adjustWidthHeight(ckeEmail);
                ccDPIUtil.adjustTop(ckeEmail, sbtnCheckAll, ccDPIUtil.getRelativeFontintValue(21));
                // Changing the size based on scaling splits off the instructions label, this fixes it.
                lblInstructions.Top = ckeEmail.Top + 2;

                ccDPIUtil.adjustHeight(oContactSelector);
                oContactSelector.Width = clbOpenTaxReports.Width;
                ccDPIUtil.adjustTop(oContactSelector, ckeEmail, 5);

                ccDPIUtil.adjustWidthHeight(sbtnProceed);
                ccDPIUtil.adjustWidthHeight(sbtnCancel);
                // OK and Cancel are set on the help icon's row, matching what
                // ToggleContactSelector does later.
                sbtnProceed.Top = pnlInfoIcon.Top; sbtnCancel.Top = sbtnProceed.Top;
                ccDPIUtil.adjustLeft(sbtnCancel, oContactSelector, sbtnCancel.Width * -1);
                ccDPIUtil.adjustToLeft(sbtnProceed, sbtnCancel, ccDPIUtil.getRelativeFontintValue(10));
                ccDPIUtil.adjustFormWidthHeight(this, sbtnCancel, sbtnCancel);
            }
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.clbOpenTaxReports = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.sbtnProceed = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.sbtnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.ckeEmail = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnUncheckAll = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.sbtnCheckAll = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.lblStep1 = new System.Windows.Forms.Label();
            this.pnlInfoIcon = new System.Windows.Forms.Panel();
            this.oContactSelector = new com.elmeren.gui.controls.ccSelectContact();
            ((System.ComponentModel.ISupportInitialize)(this.clbOpenTaxReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckeEmail.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // clbOpenTaxReports
            // 
            this.clbOpenTaxReports.CheckOnClick = true;
            this.clbOpenTaxReports.Location = new System.Drawing.Point(27, 52);
            this.clbOpenTaxReports.Name = "clbOpenTaxReports";
            this.clbOpenTaxReports.Size = new System.Drawing.Size(390, 170);
            this.clbOpenTaxReports.TabIndex = 0;
            this.clbOpenTaxReports.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbOpenTaxReports_ItemCheck);
            // 
            // sbtnProceed
            // 
            this.sbtnProceed.Location = new System.Drawing.Point(242, 437);
            this.sbtnProceed.Name = "sbtnProceed";
            this.sbtnProceed.Size = new System.Drawing.Size(85, 26);
            this.sbtnProceed.TabIndex = 1;
            this.sbtnProceed.Text = "OK";
            this.sbtnProceed.Click += new System.EventHandler(this.sbtnProceed_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Location = new System.Drawing.Point(338, 437);
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Size = new System.Drawing.Size(85, 26);
            this.sbtnCancel.TabIndex = 2;
            this.sbtnCancel.Text = "Cancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // ckeEmail
            // 
            this.ckeEmail.Location = new System.Drawing.Point(40, 270);
            this.ckeEmail.Name = "ckeEmail";
            this.ckeEmail.Properties.Caption = "Email reports after export";
            this.ckeEmail.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlText);
            this.ckeEmail.Size = new System.Drawing.Size(160, 19);
            this.ckeEmail.TabIndex = 3;
            this.ckeEmail.Visible = false;
            this.ckeEmail.CheckedChanged += new System.EventHandler(this.ckeEmail_CheckedChanged);
            // 
            // sbtnUncheckAll
            // 
            this.sbtnUncheckAll.Enabled = false;
            this.sbtnUncheckAll.Location = new System.Drawing.Point(120, 228);
            this.sbtnUncheckAll.Name = "sbtnUncheckAll";
            this.sbtnUncheckAll.Size = new System.Drawing.Size(75, 21);
            this.sbtnUncheckAll.TabIndex = 10;
            this.sbtnUncheckAll.Text = "Uncheck All";
            this.sbtnUncheckAll.Click += new System.EventHandler(this.sbtnUncheckAll_Click);
            // 
            // sbtnCheckAll
            // 
            this.sbtnCheckAll.Location = new System.Drawing.Point(33, 228);
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Size = new System.Drawing.Size(75, 21);
            this.sbtnCheckAll.TabIndex = 9;
            this.sbtnCheckAll.Text = "Check All";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(29, 272);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(303, 13);
            this.lblInstructions.TabIndex = 11;
            this.lblInstructions.Text = "Select Quick Contacts to auto address the email to... (Optional)";
            this.lblInstructions.Visible = false;
            // 
            // lblStep1
            // 
            this.lblStep1.Location = new System.Drawing.Point(29, 16);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(336, 30);
            this.lblStep1.TabIndex = 12;
            this.lblStep1.Text = "Select Tax Reports to include... (Note: Selected reports will be condensed into 1" +
                " file)";
            // 
            // pnlInfoIcon
            // 
            this.pnlInfoIcon.BackgroundImage = Properties.Resources.HelpIcon;
            this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.Location = new System.Drawing.Point(12, 274);
            this.pnlInfoIcon.Name = "pnlInfoIcon";
            this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
            this.pnlInfoIcon.TabIndex = 270;
            this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
            // 
            // oContactSelector
            // 
            this.oContactSelector.BackColor = System.Drawing.Color.Transparent;
            this.oContactSelector.Location = new System.Drawing.Point(27, 292);
            this.oContactSelector.Name = "oContactSelector";
            this.oContactSelector.Size = new System.Drawing.Size(390, 126);
            this.oContactSelector.TabIndex = 4;
            this.oContactSelector.Visible = false;
            // 
            // ccReportPrintExportForm
            // 
            this.AcceptButton = this.sbtnProceed;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.sbtnCancel;
            this.ClientSize = new System.Drawing.Size(444, 472);
            this.Controls.Add(this.pnlInfoIcon);
            this.Controls.Add(this.lblStep1);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.sbtnUncheckAll);
            this.Controls.Add(this.sbtnCheckAll);
            this.Controls.Add(this.oContactSelector);
            this.Controls.Add(this.ckeEmail);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnProceed);
            this.Controls.Add(this.clbOpenTaxReports);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = sCLASS_NAME;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tax Report Print/Export Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.clbOpenTaxReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckeEmail.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Stores mode, export type and the report table, sets the title and email checkbox by
        /// mode, and rebuilds the list. For keys "Sales &amp;&amp; Use" and "Annual", the sorted
        /// list shows "Annual" then "Sales &amp; Use". Only the key equal to currentReport
        /// (compared before the "&amp;&amp;" replacement) is pre-checked. If currentReport is null
        /// or absent, nothing is checked and OK stays disabled.
        /// </summary>
        public void Initialize(enumModes eMode, ccExportEnabledReportViewer.enumExportTypes eExportType, Hashtable htReports, string currentReport)
        {
            this.eMode = eMode;
            this.eExportType = eExportType;
            this.htReports = htReports;

            // The contact selector is refreshed on each call, so its data is current when the
            // email option is shown.
            oContactSelector.initialize(); //Method to Refresh Data in Control

            switch (this.eMode)
            {
                case enumModes.Print:
                    this.Text = "Tax Report Print Wizard";
                    ckeEmail.Checked = false;
                    break;
                case enumModes.Email:
                    this.Text = "Tax Report Email Wizard";
                    ckeEmail.Checked = true;
                    break;
                case enumModes.Export:
                    this.Text = "Tax Report Export Wizard";
                    ckeEmail.Checked = false;
                    break;
                // NOTHING leaves the title and the email checkbox unchanged.
                default:
                    break;
            }

            // Setting Checked only raises CheckedChanged when the value changes, so the layout is
            // refreshed here explicitly as well.
            ToggleContactSelector();

            clbOpenTaxReports.Items.Clear();

            // The keys are copied and sorted with the default comparer, so the list order is
            // alphabetical and independent of the Hashtable's order.
            ArrayList alReports = new ArrayList(htReports.Keys);
            alReports.Sort();

            for (int i = 0; i < alReports.Count; i++)
            {
                string reportName = alReports[i] as string;

                if (String.Equals(reportName, currentReport))
                    clbOpenTaxReports.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(reportName.Replace("&&", "&"), true));
                else
                    clbOpenTaxReports.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(reportName.Replace("&&", "&"), false));
            }
            // Button states must reflect the pre-checked item, since adding items here does not go
            // through SetItemChecked.
            ToggleCheckAllButtons();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shows or hides the instructions and contact selector. It then moves the help icon below
        /// whichever block is now lowest: the selector, or the Check All row. OK and Cancel follow
        /// the icon, and the form height is refitted to the OK button, so the dialog grows and
        /// shrinks with the email option.
        /// </summary>
        private void ToggleContactSelector()
        {
            if (ckeEmail.Checked)
            {
                lblInstructions.Visible = true;
                oContactSelector.Visible = true;
                ccDPIUtil.adjustTop(pnlInfoIcon, oContactSelector, ccDPIUtil.getRelativeFontintValue(20));
            }
            else
            {
                lblInstructions.Visible = false;
                oContactSelector.Visible = false;
                ccDPIUtil.adjustTop(pnlInfoIcon, sbtnCheckAll, ccDPIUtil.getRelativeFontintValue(20));
            }
            sbtnProceed.Top = pnlInfoIcon.Top; sbtnCancel.Top = sbtnProceed.Top;
            ccDPIUtil.adjustFormHeight(this, sbtnProceed);
        }

        /// <summary>
        /// Stops with a message if nothing is checked. The message says "print" in Print mode and
        /// "export/email" in every other mode.
        /// </summary>
        private void Proceed()
        {
            // If the user does not select a report to print, tell them.
            if (clbOpenTaxReports.CheckedItems.Count == 0)
            {
                MessageBox.Show("You have not selected any reports to " + (eMode.Equals(enumModes.Print) ? "print" : "export/email") + ".  Please select one or more reports to continue.", "Please Select A Report", MessageBoxButtons.OK);
                return;
            }

            for (int i = 0; i < clbOpenTaxReports.CheckedItems.Count; i++)
            {
                string reportName = clbOpenTaxReports.CheckedItems[i] as string;
                // Turns the display name back into a key, e.g. "Sales & Use" becomes "Sales &&
                // Use".
                INeatReport rpt = htReports[reportName.Replace("&", "&&")] as INeatReport;

                // Pages are appended in checked-list order, producing the single combined file
                // promised by the step label.
                oViewer.Document.Pages.AddRange(rpt.Document.Pages);
            }

            if (eMode.Equals(enumModes.Print))
                oViewer.PrintReport(true, false, true);
            else if (eMode.Equals(enumModes.Email))
            {
                // The email branch passes true to ExportReport, and mailing to the chosen contacts
                // happens only when a non-empty path comes back.
                string sPath = oViewer.ExportReport(this.eExportType, true);

                if (!sPath.Equals(""))
                    ccObjectManager.getMAPIForm().MailToRecipients(sPath, oContactSelector.getSelectedContacts());
            }
            else if (eMode.Equals(enumModes.Export))
            {
                // Export mode ignores the returned path.
                oViewer.ExportReport(this.eExportType, false);
            }

            // Reached in every mode once at least one report is checked, including NOTHING.
            Close();
        }

        /// <summary>
        /// Sets every item, then refreshes the buttons once at the end.
        /// </summary>
        private void SetCheckedStateForReportList(bool bChecked)
        {
            for (int i = 0; i < clbOpenTaxReports.Items.Count; i++)
                clbOpenTaxReports.SetItemChecked(i, bChecked);

            ToggleCheckAllButtons();
        }



        /// <summary>
        /// Check All is disabled when every item is checked, which includes an empty list (0 == 0).
        /// Uncheck All and OK are disabled when none is checked. With 3 items and 1 checked, all
        /// three buttons are enabled.
        /// </summary>
        private void ToggleCheckAllButtons()
        {
            if (clbOpenTaxReports.CheckedItems.Count == (clbOpenTaxReports.Items).Count)
                sbtnCheckAll.Enabled = false;
            else
                sbtnCheckAll.Enabled = true;

            if (clbOpenTaxReports.CheckedItems.Count == 0)
            {
                sbtnUncheckAll.Enabled = false;
                sbtnProceed.Enabled = false;
            }
            else
            {
                sbtnUncheckAll.Enabled = true;
                sbtnProceed.Enabled = true;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Re-lays out the dialog whenever the email option changes, whether by the user or by
        /// Initialize.
        /// </summary>
        private void ckeEmail_CheckedChanged(object sender, EventArgs e)
        {
            ToggleContactSelector();
        }

        /// <summary>
        /// Cancel is also the form's CancelButton with DialogResult.Cancel, so Esc closes the
        /// dialog the same way.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sbtnProceed_Click(object sender, EventArgs e)
        {
            Proceed();
        }

        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            SetCheckedStateForReportList(true);
        }

        private void sbtnUncheckAll_Click(object sender, EventArgs e)
        {
            SetCheckedStateForReportList(false);
        }

        /// <summary>
        /// Keeps the button states in step when the user toggles a single item.
        /// </summary>
        private void clbOpenTaxReports_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            ToggleCheckAllButtons();
        }

        /// <summary>
        /// Print and Export open the same help topic, and Email opens its own. NOTHING opens none.
        /// Any exception is logged under this class name and is not shown to the user.
        /// </summary>
        private void pnlInfoIcon_Click(object sender, EventArgs e)
        {
            try
            {
                switch (eMode)
                {
                    case enumModes.Print:
                        HelpPresenter.ShowHelpTopic(this, HelpTopic.TO_PrintingOrExportingTaxReports);
                        break;
                    case enumModes.Export:
                        HelpPresenter.ShowHelpTopic(this, HelpTopic.TO_PrintingOrExportingTaxReports);
                        break;
                    case enumModes.Email:
                        HelpPresenter.ShowHelpTopic(this, HelpTopic.TO_EmailingTaxReports);
                        break;
                }
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASS_NAME, "pnlInfoIcon_Click", ex);
            }
        }

        #endregion

    }

}
