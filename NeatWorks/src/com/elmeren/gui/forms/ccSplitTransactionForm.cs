using System;
using System.ComponentModel;
using System.Windows.Forms;

using com.elmeren.documents;
using com.elmeren.documents.lineitem;

using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Splits one receipt into several. The user picks how many receipts to make and the amount
    /// of each; the taxes are shared out in the same proportions. getValues returns one entry per
    /// resulting receipt, or null when the dialog was cancelled.
    /// </summary>
    [DesignerCategory("Form")]
    internal class ccSplitTransactionForm : BaseNeatForm
    {
        private readonly System.ComponentModel.Container components = null;

        private const int iMIN_PARTS = 2;
        private const int iMAX_PARTS = 20;
        private const int iAMOUNT_COLUMN = 1;

        private Label lblInstructions;
        private Label lblParts;
        private NumericUpDown nudParts;
        private DataGridView dgvSplits;
        private DataGridViewTextBoxColumn colReceipt;
        private DataGridViewTextBoxColumn colAmount;
        private Label lblTotal;
        private Label lblRemaining;
        private StandardButton btnOK;
        private StandardButton btnCancel;

        private readonly decimal dTotalAmount;
        private readonly decimal dSalesTax;
        private readonly decimal dGST;
        private readonly decimal dPST;
        private ccElRecAmounts oSplitAmounts;
        private bool bFilling;

        /// <summary>
        /// The ctor
        /// </summary>
        /// <param name="oElRec">The receipt being split</param>
        public ccSplitTransactionForm(ccElRec oElRec)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            ccElRecLineItem oLineItem = oElRec.getLineItem();
            dTotalAmount = oLineItem.TotalAmount;
            dSalesTax = oLineItem.SalesTax;
            dGST = oLineItem.GST;
            dPST = oLineItem.PST;
            lblTotal.Text = "Receipt total: " + dTotalAmount.ToString("C");

            FillEvenly(iMIN_PARTS);
        }

        /// <summary>
        /// The amounts of the receipts to make, in grid order, or null when the user cancelled.
        /// </summary>
        public ccElRecAmounts getValues()
        {
            return oSplitAmounts;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInstructions = new System.Windows.Forms.Label();
            this.lblParts = new System.Windows.Forms.Label();
            this.nudParts = new System.Windows.Forms.NumericUpDown();
            this.dgvSplits = new System.Windows.Forms.DataGridView();
            this.colReceipt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblRemaining = new System.Windows.Forms.Label();
            this.btnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.btnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSplits)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(14, 14);
            this.lblInstructions.MaximumSize = new System.Drawing.Size(330, 0);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(330, 26);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Choose how many receipts to make and the amount of each. The amounts must add up to the receipt total.";
            // 
            // lblParts
            // 
            this.lblParts.AutoSize = true;
            this.lblParts.Location = new System.Drawing.Point(14, 54);
            this.lblParts.Name = "lblParts";
            this.lblParts.Size = new System.Drawing.Size(110, 13);
            this.lblParts.TabIndex = 1;
            this.lblParts.Text = "Number of receipts:";
            // 
            // nudParts
            // 
            this.nudParts.Location = new System.Drawing.Point(130, 52);
            this.nudParts.Maximum = new decimal(new int[] { iMAX_PARTS, 0, 0, 0 });
            this.nudParts.Minimum = new decimal(new int[] { iMIN_PARTS, 0, 0, 0 });
            this.nudParts.Name = "nudParts";
            this.nudParts.Size = new System.Drawing.Size(50, 20);
            this.nudParts.TabIndex = 2;
            this.nudParts.Value = new decimal(new int[] { iMIN_PARTS, 0, 0, 0 });
            this.nudParts.ValueChanged += new System.EventHandler(this.nudParts_ValueChanged);
            // 
            // dgvSplits
            // 
            this.dgvSplits.AllowUserToAddRows = false;
            this.dgvSplits.AllowUserToDeleteRows = false;
            this.dgvSplits.AllowUserToResizeRows = false;
            this.dgvSplits.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvSplits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSplits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colReceipt,
            this.colAmount});
            this.dgvSplits.Location = new System.Drawing.Point(14, 82);
            this.dgvSplits.Name = "dgvSplits";
            this.dgvSplits.RowHeadersVisible = false;
            this.dgvSplits.Size = new System.Drawing.Size(330, 150);
            this.dgvSplits.TabIndex = 3;
            this.dgvSplits.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSplits_CellValueChanged);
            // 
            // colReceipt
            // 
            this.colReceipt.HeaderText = "Receipt";
            this.colReceipt.Name = "colReceipt";
            this.colReceipt.ReadOnly = true;
            this.colReceipt.Width = 120;
            // 
            // colAmount
            // 
            this.colAmount.HeaderText = "Amount";
            this.colAmount.Name = "colAmount";
            this.colAmount.Width = 180;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(14, 242);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(80, 13);
            this.lblTotal.TabIndex = 4;
            this.lblTotal.Text = "Receipt total:";
            // 
            // lblRemaining
            // 
            this.lblRemaining.AutoSize = true;
            this.lblRemaining.Location = new System.Drawing.Point(14, 260);
            this.lblRemaining.Name = "lblRemaining";
            this.lblRemaining.Size = new System.Drawing.Size(80, 13);
            this.lblRemaining.TabIndex = 5;
            this.lblRemaining.Text = "Left to assign:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(164, 286);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "Split";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // ccSplitTransactionForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 326);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.lblParts);
            this.Controls.Add(this.nudParts);
            this.Controls.Add(this.dgvSplits);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblRemaining);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccSplitTransactionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Split Receipt";
            ((System.ComponentModel.ISupportInitialize)(this.nudParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSplits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Amounts
        /// <summary>
        /// Shares the total out in whole cents; the cents left over go to the last receipt. For
        /// example 10.00 in 3 gives 3.33, 3.33 and 3.34.
        /// </summary>
        private void FillEvenly(int iParts)
        {
            bFilling = true;
            dgvSplits.Rows.Clear();
            decimal dPart = Math.Floor(dTotalAmount * 100 / iParts) / 100;
            for (int i = 0; i < iParts; i++)
            {
                decimal dAmount = (i == iParts - 1) ? dTotalAmount - dPart * (iParts - 1) : dPart;
                dgvSplits.Rows.Add("Receipt " + (i + 1), dAmount.ToString("0.00"));
            }
            bFilling = false;
            UpdateRemaining();
        }

        /// <summary>
        /// The amount typed in a row, or null when it is not a number.
        /// </summary>
        private decimal? GetAmount(int iRow)
        {
            decimal dAmount;
            object oValue = dgvSplits.Rows[iRow].Cells[iAMOUNT_COLUMN].Value;
            if (oValue != null && Decimal.TryParse(oValue.ToString(), System.Globalization.NumberStyles.Currency, null, out dAmount))
            {
                return Math.Round(dAmount, 2);
            }
            return null;
        }

        /// <summary>
        /// Split is allowed only when every amount is a positive number and they add up to the
        /// receipt total.
        /// </summary>
        private void UpdateRemaining()
        {
            decimal dSum = 0;
            bool bValid = true;
            for (int i = 0; i < dgvSplits.Rows.Count; i++)
            {
                decimal? dAmount = GetAmount(i);
                if (dAmount == null || dAmount.Value <= 0)
                {
                    bValid = false;
                }
                else
                {
                    dSum += dAmount.Value;
                }
            }
            decimal dRemaining = dTotalAmount - dSum;
            lblRemaining.Text = "Left to assign: " + dRemaining.ToString("C");
            btnOK.Enabled = bValid && dRemaining == 0;
        }

        /// <summary>
        /// Builds the result: each receipt's amount, and its share of each tax in proportion to
        /// its amount, the last receipt taking what rounding leaves so each tax adds up too.
        /// </summary>
        private ccElRecAmounts BuildAmounts()
        {
            ccElRecAmounts oAmounts = new ccElRecAmounts();
            int iParts = dgvSplits.Rows.Count;
            decimal dSalesTaxLeft = dSalesTax, dGSTLeft = dGST, dPSTLeft = dPST;
            for (int i = 0; i < iParts; i++)
            {
                decimal dAmount = GetAmount(i).Value;
                oAmounts.olstAmount.Add(dAmount);
                if (i == iParts - 1)
                {
                    oAmounts.olstSalesTax.Add(dSalesTaxLeft);
                    oAmounts.olstGST.Add(dGSTLeft);
                    oAmounts.olstPST.Add(dPSTLeft);
                }
                else
                {
                    decimal dShare = dAmount / dTotalAmount;
                    decimal dPartSalesTax = Math.Round(dSalesTax * dShare, 2);
                    decimal dPartGST = Math.Round(dGST * dShare, 2);
                    decimal dPartPST = Math.Round(dPST * dShare, 2);
                    oAmounts.olstSalesTax.Add(dPartSalesTax);
                    oAmounts.olstGST.Add(dPartGST);
                    oAmounts.olstPST.Add(dPartPST);
                    dSalesTaxLeft -= dPartSalesTax;
                    dGSTLeft -= dPartGST;
                    dPSTLeft -= dPartPST;
                }
            }
            return oAmounts;
        }
        #endregion

        #region Event Handlers
        private void nudParts_ValueChanged(object sender, EventArgs e)
        {
            FillEvenly((int)nudParts.Value);
        }

        private void dgvSplits_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!bFilling)
            {
                UpdateRemaining();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvSplits.EndEdit();
            UpdateRemaining();
            if (!btnOK.Enabled)
            {
                return;
            }
            oSplitAmounts = BuildAmounts();
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion
    }
}

