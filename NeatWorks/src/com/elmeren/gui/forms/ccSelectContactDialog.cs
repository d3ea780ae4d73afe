/*
 * Hosts a ccSelectContact control in a fixed-size modal dialog that returns OK from Continue or
 * Cancel from Cancel. The constructor builds the layout, rescales and repositions the controls
 * when ccDPIUtil asks for it, and then initializes the contact control. Callers read the chosen
 * contacts through getSelectedUserContacts. A help icon opens a help topic, but only from certain
 * active screens.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using com.elmeren.gui.controls;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Help;

#endregion

namespace com.elmeren.gui.forms {
    /// <summary>
    ///     Summary description for ccSelectContactDialog.
    /// </summary>
    [DesignerCategory("Form")] // prevent designer from changing baseclass
    internal class ccSelectContactDialog : BaseNeatForm {
        private ToolTip tTip;
        private StandardButton sbtnCancel;
        /// <summary>
        /// Owns the tooltip, so disposing it in Dispose releases the tooltip too.
        /// </summary>
        private Container components = null;
        private ccSelectContact ccSelectContact1;
        private Panel pnlInfoIcon;
        private StandardButton sbtnContinue;
        private Label lblInstructions;

        /// <summary>
        /// Continue and Cancel carry DialogResult values and are the form's Accept and Cancel
        /// buttons, so Enter or Escape closes the dialog with OK or Cancel without any click
        /// handler.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.sbtnContinue = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.sbtnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.ccSelectContact1 = new com.elmeren.gui.controls.ccSelectContact();
            this.pnlInfoIcon = new System.Windows.Forms.Panel();
            this.tTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblInstructions = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // sbtnContinue
            // 
            this.sbtnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnContinue.Location = new System.Drawing.Point(224, 175);
            this.sbtnContinue.Name = "sbtnContinue";
            this.sbtnContinue.Size = new System.Drawing.Size(66, 21);
            this.sbtnContinue.TabIndex = 2;
            this.sbtnContinue.Text = "Continue";
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Location = new System.Drawing.Point(296, 175);
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Size = new System.Drawing.Size(66, 21);
            this.sbtnCancel.TabIndex = 3;
            this.sbtnCancel.Text = "Cancel";
            // 
            // ccSelectContact1
            // 
            this.ccSelectContact1.BackColor = System.Drawing.Color.Transparent;
            this.ccSelectContact1.Location = new System.Drawing.Point(6, 24);
            this.ccSelectContact1.Name = "ccSelectContact1";
            this.ccSelectContact1.Size = new System.Drawing.Size(368, 152);
            this.ccSelectContact1.TabIndex = 4;
            // 
            // pnlInfoIcon
            // 
            this.pnlInfoIcon.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.BackgroundImage = global::Properties.Resources.HelpIcon;
            this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.Location = new System.Drawing.Point(10, 175);
            this.pnlInfoIcon.Name = "pnlInfoIcon";
            this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
            this.pnlInfoIcon.TabIndex = 5;
            this.tTip.SetToolTip(this.pnlInfoIcon, "Click for help");
            this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(9, 6);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(303, 13);
            this.lblInstructions.TabIndex = 6;
            this.lblInstructions.Text = "Select Quick Contacts to auto address the email to... (Optional)";
            // 
            // ccSelectContactDialog
            // 
            this.AcceptButton = this.sbtnContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.sbtnCancel;
            this.ClientSize = new System.Drawing.Size(380, 202);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnContinue);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.pnlInfoIcon);
            this.Controls.Add(this.ccSelectContact1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccSelectContactDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contact List";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Scaling runs only when ccDPIUtil reports it is needed. Either way the contact control is
        /// initialized last, after any layout changes.
        /// </summary>
        public ccSelectContactDialog() {
            InitializeComponent();
            if (ccDPIUtil.ScalingRequired()) {
                ccDPIUtil.SetScaling(this);
                this.Width = ccDPIUtil.getRelativeFontintValue(this.Width);
                ccDPIUtil.adjustWidthHeight(ccSelectContact1);
                ccDPIUtil.adjustWidthHeight(sbtnContinue);
                ccDPIUtil.adjustWidthHeight(sbtnCancel);
                // Controls are placed top-down, each relative to the one above it. Form height is
                // set last so it takes in the moved buttons.
                ccDPIUtil.adjustTop(ccSelectContact1, lblInstructions, 1);
                ccDPIUtil.adjustTop(sbtnContinue, ccSelectContact1, 0);
                // Cancel and the help icon share the Continue row.
                sbtnCancel.Top = sbtnContinue.Top;
                pnlInfoIcon.Top = sbtnContinue.Top;
                // Cancel is placed from the contact control with an offset of minus its own width
                // and 5 more, then Continue is placed to its left with a scaled gap of 10.
                ccDPIUtil.adjustLeft(sbtnCancel, ccSelectContact1, sbtnCancel.Width * -1 - 5);
                ccDPIUtil.adjustToLeft(sbtnContinue, sbtnCancel, ccDPIUtil.getRelativeFontintValue(10));
                ccDPIUtil.adjustFormHeight(this, sbtnCancel);
            }
            ccSelectContact1.initialize();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Passes the selection straight through from the embedded control; the dialog holds no
        /// copy of it.
        /// </summary>
        public ArrayList getSelectedUserContacts() {
            return ccSelectContact1.getSelectedContacts();
        }

        private void pnlInfoIcon_Click(object sender, EventArgs e) {
            // Help opens only from the expense report or digital document manager screens. From
            // any other active form the click does nothing.
            if (!(ccObjectManager.getActiveForm() is ccExpenseReportManagerScreen) &&
                !(ccObjectManager.getActiveForm() is ccDigitalDocManagerScreen))
                return;

            HelpPresenter.ShowHelpTopic(this, HelpTopic.ROandDO_EmailingAFolder);
        }
    }
}
