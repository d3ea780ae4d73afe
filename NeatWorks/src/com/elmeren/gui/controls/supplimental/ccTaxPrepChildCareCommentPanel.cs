/*
 * Extends the general tax-prep comment panel with a care provider ID text box for child care
 * comments. The constructor builds the base layout, creates the two new controls, then rearranges
 * the shared table so the provider ID sits in the top row above a one-row comment box. Loading
 * calls the base panel first and then fills the ID, while saving copies both the comment text and
 * the ID back to the comment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.events;

namespace com.elmeren.gui.controls.supplimental
{
    internal class ccTaxPrepChildCareCommentPanel : ccTaxPrepGeneralCommentPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        private Label lblCareProvider;
        /// <summary>
        /// Holds at most 12 characters and is emptied, like the comment box, by the base
        /// ClearHandler.
        /// </summary>
        private TextBox tbxCareProvider;

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCareProvider = new Label();
            this.tbxCareProvider = new TextBox();
            this.SuspendLayout();
            // 
            // tbxComments
            // 
            this.tbxComments.Location = new System.Drawing.Point(246, 40);
            this.tbxComments.Size = new System.Drawing.Size(217, 50);
            this.lblComments.Location = new System.Drawing.Point(246, 26);


            // 
            // lblCareProvider
            // 
            this.lblCareProvider.BackColor = Color.Transparent;
            this.lblCareProvider.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCareProvider.AutoSize = true;
            this.lblCareProvider.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)(0));
            this.lblCareProvider.Location = new System.Drawing.Point(246, 8);
            this.lblCareProvider.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblCareProvider.Name = "lblCareProvider";
            this.lblCareProvider.Size = new System.Drawing.Size(105, 13);
            this.lblCareProvider.TabIndex = 6;
            this.lblCareProvider.Text = "Care Provider ID:";
            // 
            // tbxCareProvider
            // 
            this.tbxCareProvider.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbxCareProvider.Location = new System.Drawing.Point(352, 6);
            this.tbxCareProvider.Margin = new System.Windows.Forms.Padding(0, 1, 1, 0);
            this.tbxCareProvider.MaxLength = 12;
            this.tbxCareProvider.Name = "tbxCareProvider";
            this.tbxCareProvider.Size = new System.Drawing.Size(81, 20);
            this.tbxCareProvider.TabIndex = 7;
            // 
            // ccTaxPrepChildCareCommentPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.MinimumSize = new System.Drawing.Size(346, 78);
            this.Name = "ccTaxPrepChildCareCommentPanel";
            this.ResumeLayout(false);

        }
        #endregion

        public ccTaxPrepChildCareCommentPanel()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since it places the controls created there into the
            // table built by the base constructor.
            SetupNewControlsInTableLayoutPanel();
        }

        private void SetupNewControlsInTableLayoutPanel()
        {
            // The base layout gives the comment box two rows. Cutting it to one frees row 0 for
            // the provider ID, and removing the label and box first frees their cells so they can
            // be added again one row lower.
            this.tableLayoutPanel.SetRowSpan(this.tbxComments, 1);

            this.tableLayoutPanel.Controls.Remove(lblComments);
            this.tableLayoutPanel.Controls.Remove(tbxComments);

            this.tableLayoutPanel.Controls.Add(this.lblComments, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.tbxComments, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.lblCareProvider, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.tbxCareProvider, 2, 0);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public override acComment populateCommentObject(acComment comment)
        {
            // When the comment is not a child care comment, `as` yields null, no fields are
            // written and null is returned.
            ccTaxPrepChildCareComment TaxPrepComment = comment as ccTaxPrepChildCareComment;

            if (TaxPrepComment != null)
            {
                TaxPrepComment.Comment = tbxComments.Text;
                TaxPrepComment.CareProviderId = tbxCareProvider.Text;
            }

            return TaxPrepComment;
        }

        public override void populateCommentPanel(acComment comment, com.elmeren.gui.events.ccHasFocus oHasFocus)
        {
            // The base call sets the link, quick tip and comment text, or hides the whole table
            // when there is no tax-prep id; only the trimmed provider ID is added here.
            base.populateCommentPanel(comment, oHasFocus);

            ccTaxPrepChildCareComment TaxPrepComment = comment as ccTaxPrepChildCareComment;

            if (TaxPrepComment != null)
            {
                tbxCareProvider.Text = TaxPrepComment.CareProviderId.Trim();
            }
        }
    }
}
