/*
 * Extends the general tax-prep comment panel with a currency calculator editor for the cost or
 * other basis of a sale. After the base layout is built, the cost label and editor are placed in
 * the top row and the comment box shrinks into the row beneath. Loading calls the base panel and
 * then sets the cost. Saving copies the comment text and the cost back. The editor's Validating
 * handler resets empty or out-of-range input to zero.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.events;
using com.elmeren.utilities;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace com.elmeren.gui.controls.supplimental
{
    internal class ccTaxPrepStocksBondsSellCommentPanel : ccTaxPrepGeneralCommentPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        private Label lblCosts;
        /// <summary>
        /// Shows currency with two decimals and edits as a plain two-decimal number. The base
        /// ClearHandler resets it to 0 because it is a CalcEdit.
        /// </summary>
        private CalcEdit ceCosts;

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCosts = new Label();
            this.ceCosts = new CalcEdit();
            ((ISupportInitialize)(this.ceCosts.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCosts
            // 
            this.lblCosts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCosts.AutoSize = true;
            this.lblCosts.BackColor = Color.Transparent;
            this.lblCosts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCosts.Location = new System.Drawing.Point(244, 8);
            this.lblCosts.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblCosts.Name = "lblCosts";
            this.lblCosts.Size = new System.Drawing.Size(117, 13);
            this.lblCosts.TabIndex = 6;
            this.lblCosts.Text = "Cost or other basis:";
            // 
            // ceCosts
            // 
            this.ceCosts.Location = new System.Drawing.Point(364, 6);
            this.ceCosts.Margin = new System.Windows.Forms.Padding(0, 1, 1, 0);
            this.ceCosts.Name = "ceCosts";
            this.ceCosts.Properties.Buttons.AddRange(new EditorButton[] {
                	new EditorButton(ButtonPredefines.Combo)});
            this.ceCosts.Properties.ButtonsStyle = BorderStyles.Office2003;
            this.ceCosts.Properties.DisplayFormat.FormatString = "C2";
            this.ceCosts.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.ceCosts.Properties.EditFormat.FormatString = "F2";
            this.ceCosts.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.ceCosts.Properties.MaxLength = 10;
            this.ceCosts.Properties.Precision = 2;
            this.ceCosts.Properties.Style = new ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.UseBackColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.WindowText);
            this.ceCosts.Size = new System.Drawing.Size(82, 20);
            this.ceCosts.TabIndex = 7;
            this.ceCosts.Validating += new System.ComponentModel.CancelEventHandler(this.ceCosts_Validating);
            // 
            // ccTaxPrepStocksBondsSellCommentPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.MinimumSize = new System.Drawing.Size(346, 78);
            this.Name = "ccTaxPrepStocksBondsSellCommentPanel";
            ((ISupportInitialize)(this.ceCosts.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public ccTaxPrepStocksBondsSellCommentPanel()
        {
            InitializeComponent();
            // Must follow InitializeComponent so the new controls exist before they are placed in
            // the base table.
            SetupNewControlsInTableLayoutPanel();
        }

        private void SetupNewControlsInTableLayoutPanel()
        {
            // A shorter label text is used when ccDPIUtil reports that scaling is required.
            if (ccDPIUtil.ScalingRequired())
            {
                lblCosts.Text = "Cost/other basis:";
            }

            // The comment box drops from two rows to one and moves down a row so that row 0 can
            // hold the cost controls. Removing the controls before adding them again frees their
            // old cells.
            this.tableLayoutPanel.SetRowSpan(this.tbxComments, 1);

            this.tableLayoutPanel.Controls.Remove(lblComments);
            this.tableLayoutPanel.Controls.Remove(tbxComments);

            this.tableLayoutPanel.Controls.Add(this.lblComments, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.tbxComments, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.lblCosts, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.ceCosts, 2, 0);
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
            // Returns null for any other comment type. Cost takes the editor's decimal Value.
            ccTaxPrepStocksBondsSellComment TaxPrepComment = comment as ccTaxPrepStocksBondsSellComment;

            if (TaxPrepComment != null)
            {
                TaxPrepComment.Comment = tbxComments.Text;
                TaxPrepComment.Cost = ceCosts.Value;
            }

            return TaxPrepComment;
        }

        public override void populateCommentPanel(acComment comment, com.elmeren.gui.events.ccHasFocus oHasFocus)
        {
            // The base call fills the link, quick tip and comment text, or hides the table when
            // there is no tax-prep id; only the cost is added here.
            base.populateCommentPanel(comment, oHasFocus);

            ccTaxPrepStocksBondsSellComment TaxPrepComment = comment as ccTaxPrepStocksBondsSellComment;

            if (TaxPrepComment != null)
            {
                ceCosts.Value = TaxPrepComment.Cost;
            }
        }

        private void ceCosts_Validating(object sender, CancelEventArgs e)
        {
            CalcEdit ce = (CalcEdit)sender;
            // Empty text, values above 999,999.99 and negative values are all reset to 0.00. The
            // value is saved before the reset so the messages test what was typed: entering
            // 1250000 resets the field and shows the too-large message. The event is never
            // cancelled, so focus still leaves the editor.
            if (ce.Text.Length == 0 || ce.Value > 999999.99m || ce.Value < 0)
            {
                decimal amount = ce.Value;
                ce.Text = "0.00";

                if (amount > 999999.99m)
                {
                    MessageBox.Show("Please enter a cost or other basis value under $1,000,000 to continue.",
                        "Cost Or Other Basis Value Too Large");
                }

                if (amount < 0)
                {
                    MessageBox.Show("Please enter a non-negative cost or other basis value to continue.",
                        "Negative Cost Or Other Basis Value");
                }
            }
        }
    }
}
