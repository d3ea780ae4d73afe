/*
 * Shows a tax-prep comment as a table holding a read-only quick tip, a link to online IRS
 * instructions and an editable comment box, and moves the comment text between that box and the
 * comment object. populateCommentPanel picks a year from the focused row or field data, falling
 * back to the current date, and asks the comment for that year's link and tip.
 * populateCommentObject writes the edited text back. The paste and clear handlers reuse these
 * methods. Derived panels extend them by calling the base and rearranging the shared table.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.documents;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.events;
using com.elmeren.state;
using com.elmeren.utilities;
using ElmeRen.Inbox.Verification;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls.supplimental
{
    /// <summary>
    /// Summary description for ccTaxPrepGeneralCommentPanel.
    /// </summary>
    internal class ccTaxPrepGeneralCommentPanel : ccSupplimentalPanel
    {
        /// <summary>
        /// Used both as this control's Name and as the class name in error log entries.
        /// </summary>
        private const string sCLASS_NAME = "ccTaxPrepGeneralCommentPanel";

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        protected System.Windows.Forms.Label lblQuickTipHeader;
        protected System.Windows.Forms.LinkLabel lnkClickForInstructions;
        protected System.Windows.Forms.TextBox tbxQuickTip;
        /// <summary>
        /// Protected so derived panels can move these controls within the table and read or fill
        /// the comment text.
        /// </summary>
        protected System.Windows.Forms.TextBox tbxComments;
        protected System.Windows.Forms.Label lblComments;
        /// <summary>
        /// Four columns, the last taking the spare width, and three rows, the last taking the spare
        /// height. Quick tip controls use columns 0-1 and comment controls use columns 2-3.
        /// </summary>
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbxComments = new System.Windows.Forms.TextBox();
            this.tbxQuickTip = new System.Windows.Forms.TextBox();
            this.lblQuickTipHeader = new System.Windows.Forms.Label();
            this.lblComments = new System.Windows.Forms.Label();
            this.lnkClickForInstructions = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxComments
            // 
            this.tbxComments.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbxComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel.SetColumnSpan(this.tbxComments, 2);
            this.tbxComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxComments.Location = new System.Drawing.Point(212, 17);
            this.tbxComments.MaxLength = 255;
            this.tbxComments.Multiline = true;
            this.tbxComments.Name = "tbxComments";
            this.tableLayoutPanel.SetRowSpan(this.tbxComments, 2);
            this.tbxComments.Size = new System.Drawing.Size(236, 78);
            this.tbxComments.TabIndex = 5;
            // 
            // tbxQuickTip
            // 
            this.tbxQuickTip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbxQuickTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel.SetColumnSpan(this.tbxQuickTip, 2);
            this.tbxQuickTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxQuickTip.Location = new System.Drawing.Point(3, 17);
            this.tbxQuickTip.Multiline = true;
            this.tbxQuickTip.Name = "tbxQuickTip";
            this.tbxQuickTip.ReadOnly = true;
            this.tableLayoutPanel.SetRowSpan(this.tbxQuickTip, 2);
            this.tbxQuickTip.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxQuickTip.Size = new System.Drawing.Size(203, 78);
            this.tbxQuickTip.TabIndex = 3;
            // 
            // lblQuickTipHeader
            // 
            this.lblQuickTipHeader.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblQuickTipHeader.AutoSize = true;
            this.lblQuickTipHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblQuickTipHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuickTipHeader.Location = new System.Drawing.Point(2, 1);
            this.lblQuickTipHeader.Margin = new System.Windows.Forms.Padding(2, 1, 2, 0);
            this.lblQuickTipHeader.Name = "lblQuickTipHeader";
            this.lblQuickTipHeader.Size = new System.Drawing.Size(66, 13);
            this.lblQuickTipHeader.TabIndex = 0;
            this.lblQuickTipHeader.Text = "Quick Tip:";
            // 
            // lblComments
            // 
            this.lblComments.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblComments.AutoSize = true;
            this.lblComments.BackColor = System.Drawing.Color.Transparent;
            this.lblComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComments.Location = new System.Drawing.Point(211, 1);
            this.lblComments.Margin = new System.Windows.Forms.Padding(2, 1, 2, 0);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(68, 13);
            this.lblComments.TabIndex = 4;
            this.lblComments.Text = "Comments:";
            // 
            // lnkClickForInstructions
            // 
            this.lnkClickForInstructions.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lnkClickForInstructions.AutoSize = true;
            this.lnkClickForInstructions.BackColor = System.Drawing.Color.Transparent;
            this.lnkClickForInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkClickForInstructions.Location = new System.Drawing.Point(70, 1);
            this.lnkClickForInstructions.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.lnkClickForInstructions.Name = "lnkClickForInstructions";
            this.lnkClickForInstructions.Size = new System.Drawing.Size(139, 13);
            this.lnkClickForInstructions.TabIndex = 2;
            this.lnkClickForInstructions.TabStop = true;
            this.lnkClickForInstructions.Text = "Go to online IRS instructions";
            this.lnkClickForInstructions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClickForInstructions_LinkClicked);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.tbxComments, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.lblComments, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.lblQuickTipHeader, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.tbxQuickTip, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lnkClickForInstructions, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(451, 98);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // ccTaxPrepGeneralCommentPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(300, 98);
            this.Name = sCLASS_NAME;
            this.Size = new System.Drawing.Size(451, 98);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        public ccTaxPrepGeneralCommentPanel()
        {
            InitializeComponent();

            SetupContextMenus();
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

        public override void populateCommentPanel(acComment comment, ccHasFocus oHasFocus)
        {
            oComment = comment;

            ccTaxPrepGeneralComment TaxPrepComment = oComment as ccTaxPrepGeneralComment;

            // A comment that is not a tax-prep comment, or has a TaxPrepId of zero, hides the
            // whole table, so the panel shows nothing for it.
            if (TaxPrepComment != null && TaxPrepComment.TaxPrepId != 0)
            {
                DateTime relevantDate = ExtractRelevantDateFromData(oHasFocus);

                // MinValue means no date was found, for example when oHasFocus is null during a
                // paste. The current date is used instead.
                if (relevantDate == DateTime.MinValue)
                {
                    relevantDate = DateTime.Now;
                }

                // The URL is kept in Tag for the click handler, and an empty URL hides the link.
                // For example, a DocDate of 10 March 2015 passes the year 2015 to both the link
                // lookup and the quick tip lookup.
                lnkClickForInstructions.Tag = TaxPrepComment.GetInstructionsLink(relevantDate.Year);
                lnkClickForInstructions.Visible = !lnkClickForInstructions.Tag.Equals("");
                lnkClickForInstructions.Text = TaxPrepComment.GetInstructionsLinkText();
                tbxQuickTip.Text = TaxPrepComment.GetQuickTip(relevantDate.Year);

                tbxComments.Text = TaxPrepComment.Comment;
            }
            else
            {
                tableLayoutPanel.Visible = false;
            }
        }

        /// <summary>
        /// Returns the date of the focused item, or DateTime.MinValue when none is found. A data
        /// row takes priority over field data. Within the row, DocDate is tried before DateCreated;
        /// within field data, ExpenseDate is tried before PaymentDate.
        /// </summary>
        private DateTime ExtractRelevantDateFromData(ccHasFocus oHasFocus)
        {
            DateTime relevantDate = DateTime.MinValue;

            if (oHasFocus != null)
            {
                //There shouldn't be a case where this is null anymore.  The only way that happens is if this control is being put inside something like the WorkSheet UI, which does not
                //have a data row.  Adding this null validation for safety
                if (oHasFocus.getRow() != null)
                {
                    try
                    {
                        // Any exception here, such as a missing column or a value that cannot be
                        // cast to DateTime, drops through to DateCreated.
                        relevantDate = (DateTime) oHasFocus.getRow()["DocDate"];
                    }
                    catch (Exception)
                    {
                        relevantDate = (DateTime) oHasFocus.getRow()["DateCreated"];
                    }
                }
                    //This gets used when pasting and clicking something other than a field
                else if (oHasFocus.GetFieldData() != null)
                {
                    if (oHasFocus.GetFieldData().ContainsKey((short) enumElRecDescriptors.ExpenseDate))
                    {
                        // TryParse sets relevantDate to MinValue when the text does not parse, so
                        // the caller then falls back to the current date.
                        DateTime.TryParse(oHasFocus.GetFieldData()[(short) enumElRecDescriptors.ExpenseDate],
                                          out relevantDate);
                    }
                    else if (oHasFocus.GetFieldData().ContainsKey((short) enumElRecDescriptors.PaymentDate))
                    {
                        DateTime.TryParse(oHasFocus.GetFieldData()[(short) enumElRecDescriptors.PaymentDate],
                                          out relevantDate);
                    }
                }
            }

            return relevantDate;
        }

        public override acComment populateCommentObject(acComment comment)
        {
            // Returns null when the comment is not a tax-prep comment; only the comment text is
            // copied at this level.
            ccTaxPrepGeneralComment TaxPrepComment = comment as ccTaxPrepGeneralComment;

            if (TaxPrepComment != null)
            {
                TaxPrepComment.Comment = tbxComments.Text;
            }

            return TaxPrepComment;
        }

        public override void PasteHandler(object sender, EventArgs e)
        {
            const string sMETHOD_NAME = "PasteHandler(object, EventArgs)";

            try
            {
                // The copied comment is read from the first document slot of the expense report
                // clipboard.
                ccNRClipBoard oClip = ccObjectManager.getClipBoard(enumObjectTypes.ExpenseReport);
                
                if (oClip.getDocument(0) != null)
                {
                    acComment oCopiedComment = oClip.getDocument(0) as acComment;
                    
                    if (oCopiedComment == null)
                    {
                        return;
                    }

                    // Only a comment of exactly the same runtime type may be pasted, which keeps
                    // any extra fields of a derived panel in step.
                    if (oComment.GetType().ToString().Equals(oCopiedComment.GetType().ToString()))
                    {
                        // A clone is pasted so that, on a cut, the source comment can be flagged
                        // deleted without affecting the pasted copy.
                        acComment oCommentToSave = (acComment)oCopiedComment.Clone();

                        // On a cut, the source cell's drawing is removed, the shared
                        // previous-panel reference is dropped if it points at the source control,
                        // and the source panel is cleared and its comment flagged deleted.
                        if (oClip.getDocumentOperation() == enumDocumentOperation.CUT)
                        {
                            ccObjectManager.GridCellDrawManager.RemoveCell(oCopiedComment.LineItemID, oCopiedComment.DescriptorID);
                            if (acComment._oPreviousCommentPanel == oCopiedComment.MyControl)
                                acComment._oPreviousCommentPanel = null;
                            oCopiedComment.MyControl.ClearHandler(this, null);
                            oCopiedComment.MyControl.populateCommentObject(oCopiedComment).IsDeleted = true;
                        }

                        if (oCommentToSave is ccTaxPrepGeneralComment)
                        {
                            ccTaxPrepGeneralComment TaxPrepComment = oCommentToSave as ccTaxPrepGeneralComment;

                            // The pasted comment takes the target's TaxPrepId, so it keeps the tax
                            // category of the cell it is pasted into rather than the one it came
                            // from.
                            TaxPrepComment.TaxPrepId = ((ccTaxPrepGeneralComment) oComment).TaxPrepId;
                        }

                        oCommentToSave.MyControl = this;
                        // The virtual call reaches a derived panel's override, so subclass fields
                        // are filled too. The null focus makes the year fall back to the current
                        // date.
                        populateCommentPanel(oCommentToSave, null);

                        // Emptying the clipboard stops the same comment from being pasted twice.
                        oClip.clearClipBoard();
                    }
                    else
                    {
                        MessageBox.Show("The comment information you copied does not match the information expected by the comment " +
                                        "you are trying to paste to.", "Unexpected Comment Information");
                    }
                }
                else
                {
                    MessageBox.Show("There is no copied comment to paste.", "No Comment To Paste");
                }
            }
            catch (Exception er)
            {
                ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, er, "There was an error processing a paste.", false, false);
            }
        }

        public override void ClearHandler(object sender, EventArgs e)
        {
            const string sMETHOD_NAME = "ClearHandler(object, EventArgs)";
            try
            {
                // Controls[0] is tableLayoutPanel, the only control InitializeComponent adds
                // directly to this panel.
                Panel panel = (Panel) Controls[0];
                int count = panel.Controls.Count;
                for (int i = 0; i < count; i++)
                {
                    Control ctrl = panel.Controls[i];
                    // Labels (including the instructions LinkLabel) and buttons are skipped. Of
                    // the rest, calculator editors are set to 0, check editors are unchecked and
                    // text boxes are emptied, except the read-only quick tip.
                    if (!(ctrl is Label) && !(ctrl is Button) && !(ctrl is DevExpress.XtraEditors.SimpleButton))
                    {
                        if (ctrl is DevExpress.XtraEditors.CalcEdit)
                        {
                            ctrl.Text = "0";
                        }
                        else if (ctrl is DevExpress.XtraEditors.CheckEdit)
                        {
                            ((DevExpress.XtraEditors.CheckEdit)ctrl).Checked = false;
                        }
                        else
                        {
                            if (!ctrl.Name.Equals(tbxQuickTip.Name))
                                ctrl.Text = "";
                        }
                    }
                }
            }
            catch (Exception er)
            {
                ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, er, "There was an error processing a clear.", false, false);
            }
        }

        /// <summary>
        /// Starts the browser that ccRegistryManager reports as the default, passing it the URL
        /// stored in Tag by populateCommentPanel.
        /// </summary>
        private void lnkClickForInstructions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            #region Summary
            /****************************************************************************
                    * Function:     lnkClickForInstructions_LinkClicked (Handler)
                    * Inputs:       object 
                    *               LinkLabelLinkClickedEventArgs
                    * Returns:      
                    * Description:  This function handles the event when the comment link label
                    *				is clicked and opens the instructions in the default browser
                    * ***************************************************************************/
            #endregion
            // Open a new browser window and navigate to the URL
            Process.Start(ccRegistryManager.getDefaultBrowser(), lnkClickForInstructions.Tag.ToString());
        }
    }
}
