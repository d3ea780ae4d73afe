/*
 * Lets the user choose which grid selection of the active manager screen to use, then gathers that
 * screen's selected documents for the caller. When the embedded selection control raises
 * SelectionChanged, the documents are fetched from the active form, shown in the summary, and Next
 * is enabled. Next closes with OK after marking the choice as given. Any other close asks for
 * confirmation, and either empties the list or cancels the close. Callers read SelectedDocuments
 * after the dialog closes.
 */
using MiraTro.Components;
using MiraTro.Components.Help;
using System;
using com.elmeren.documents;
using com.elmeren.gui.controls;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using System.Collections.Generic;
using System.Windows.Forms;

namespace  com.elmeren.gui.popupmessages
{
    /// <summary>
    /// 
    /// <b>Description:</b> This dialog lets the user choose and confirm which documents of the active manager screen
    /// 					are selected before going on.
    ///
    /// 
    /// <b>File Name:</b>   ccConfirmGridSelectionForm.cs
    /// 
    /// </summary>
    [System.ComponentModel.DesignerCategory("Form")]
    class ccConfirmGridSelectionForm : MiraTro.Components.Forms.BaseNeatForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlInfoIcon;
        private ccConfirmGridSelection oConfirmGridSelection;
        private ccSelectionSummary oSelectionSummary;
        /// <summary>
        /// Set only by Next; tells the closing handler to skip the confirmation prompt.
        /// </summary>
        private bool _bSelectionGiven = false;
        /// <summary>
        /// Starts empty and is replaced on each selection change, so callers get an empty list if
        /// nothing was chosen.
        /// </summary>
        private List<acDocument> _lstDocuments = new List<acDocument>();
        private MiraTro.Components.Controls.Buttons.StandardButton nextButton;
        private MiraTro.Components.Controls.Buttons.StandardButton cancelButton;
        
        public ccConfirmGridSelectionForm()
        {
            InitializeComponent();
        }

        public GridSelectionSource GridSelectionSource
        {
            get
            {
                return oConfirmGridSelection.GridSelectionSource;
            }
            set
            {
                oConfirmGridSelection.GridSelectionSource = value;
            }
        }

        /// <summary>
        /// Write-only; gives the same type to both the selection control and the summary so they
        /// agree.
        /// </summary>
        public enumObjectTypes ContainerObjectType
        {
            set
            {
                oConfirmGridSelection.ContainerObjectType = value;
                oSelectionSummary.ContainerObjectType = value;
            }
        }

        public System.Collections.Generic.List<acDocument> SelectedDocuments
        {
            get { 
                return _lstDocuments; 
            }
        }

        private void pnlInfoIcon_Click(object sender, EventArgs e)
        {
            HelpPresenter.ShowHelpTopic(this, HelpTopic.ROandDO_ExportingMultipleItems);
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            _bSelectionGiven = true;
        }

        /// <summary>
        /// Runs for every close without Next, including the Cancel button, Escape and the close
        /// box; answering No keeps the dialog open.
        /// </summary>
        private void this_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_bSelectionGiven)
            {
                DialogResult response = MessageBox.Show("Are you sure you wish to cancel?", "Cancel?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (response.Equals(DialogResult.Yes))
                {
                    // A confirmed cancel leaves SelectedDocuments empty even if a selection had
                    // been made.
                    _lstDocuments.Clear();
                    return;
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// If the active form is not a manager screen, nothing changes and Next stays disabled.
        /// </summary>
        private void oConfirmGridSelection_SelectionChanged(object sender, GridSelectionSource eGridSelectionSource)
        {
            IManagerScreen selected = ccObjectManager.getActiveForm() as IManagerScreen;

            if (selected != null)
            {
                this._lstDocuments = selected.GetSelectedDocuments(eGridSelectionSource);
                this.oSelectionSummary.SelectedDocuments = this._lstDocuments;
                this.nextButton.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Next starts disabled, so OK is reachable only after a selection change has filled the
        /// list.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlInfoIcon = new System.Windows.Forms.Panel();
            this.oSelectionSummary = new com.elmeren.gui.controls.ccSelectionSummary();
            this.oConfirmGridSelection = new com.elmeren.gui.controls.ccConfirmGridSelection();
            this.nextButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.cancelButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.SuspendLayout();
            // 
            // pnlInfoIcon
            // 
            this.pnlInfoIcon.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pnlInfoIcon.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.BackgroundImage = Properties.Resources.HelpIcon;
            this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.Location = new System.Drawing.Point(10, 187);
            this.pnlInfoIcon.Margin = new System.Windows.Forms.Padding(2);
            this.pnlInfoIcon.Name = "pnlInfoIcon";
            this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
            this.pnlInfoIcon.TabIndex = 274;
            this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
            // 
            // oSelectionSummary
            // 
            this.oSelectionSummary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.oSelectionSummary.AutoSize = true;
            this.oSelectionSummary.BackColor = System.Drawing.Color.Transparent;
            this.oSelectionSummary.Location = new System.Drawing.Point(0, 97);
            this.oSelectionSummary.Margin = new System.Windows.Forms.Padding(2);
            this.oSelectionSummary.Name = "oSelectionSummary";
            this.oSelectionSummary.Padding = new System.Windows.Forms.Padding(14, 10, 14, 10);
            this.oSelectionSummary.Size = new System.Drawing.Size(385, 72);
            this.oSelectionSummary.TabIndex = 276;
            // 
            // oConfirmGridSelection
            // 
            this.oConfirmGridSelection.AutoSize = true;
            this.oConfirmGridSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.oConfirmGridSelection.BackColor = System.Drawing.Color.Transparent;
            this.oConfirmGridSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.oConfirmGridSelection.GridSelectionSource = com.elmeren.utilities.GridSelectionSource.Undefined;
            this.oConfirmGridSelection.Location = new System.Drawing.Point(0, 0);
            this.oConfirmGridSelection.Margin = new System.Windows.Forms.Padding(2);
            this.oConfirmGridSelection.Name = "oConfirmGridSelection";
            this.oConfirmGridSelection.Size = new System.Drawing.Size(385, 89);
            this.oConfirmGridSelection.TabIndex = 275;
            this.oConfirmGridSelection.SelectionChanged += new com.elmeren.gui.controls.SelectionChangedHandler(this.oConfirmGridSelection_SelectionChanged);
            // 
            // nextButton
            // 
            this.nextButton.BackColor = System.Drawing.Color.Transparent;
            this.nextButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.nextButton.Enabled = false;
            this.nextButton.Location = new System.Drawing.Point(211, 185);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(77, 24);
            this.nextButton.TabIndex = 277;
            this.nextButton.Text = "&Next";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(295, 185);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(77, 24);
            this.cancelButton.TabIndex = 278;
            this.cancelButton.Text = "&Cancel";
            // 
            // ccConfirmGridSelectionForm
            // 
            this.AcceptButton = this.nextButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(385, 223);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.oSelectionSummary);
            this.Controls.Add(this.oConfirmGridSelection);
            this.Controls.Add(this.pnlInfoIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccConfirmGridSelectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirm Your Selection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.this_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
