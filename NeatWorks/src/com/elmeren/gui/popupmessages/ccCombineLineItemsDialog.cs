/*
 * Shows a fixed-size dialog that confirms combining the selected documents into the active row and
 * offers a help icon. The constructor runs InitializeComponent first and then replaces the
 * designer's placeholder instruction text with the supplied count and type. Combine and Cancel
 * close the dialog through the DialogResult values set in the designer. The Closing handler lets
 * the close go ahead only while bOKToClose is true.
 */
using System.Collections;
using System.Windows.Forms;

using MiraTro.Components.Forms;
using MiraTro.Components.Help;

namespace com.elmeren.gui.popupmessages
{
    /// <summary>
    /// The combine line items dialog allows the user to select active row.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Form")]
    internal class ccCombineLineItemsDialog : BaseNeatForm
    {
        private readonly System.ComponentModel.Container components;

        // Flag used to toggle whether the window can be closed.
        private bool
            bOKToClose = true;

        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.ComboBox cmbRowNumber;
        private System.Windows.Forms.Label lblInstructions2;

        /// <summary>
        /// Must match cmbRowNumber's items index for index, because selectedRowNumber looks up
        /// entries by the combo's SelectedIndex.
        /// </summary>
        private readonly ArrayList
            oRowNumberList = new ArrayList();

        private System.Windows.Forms.Label lblInstructionNote1;
        private System.Windows.Forms.PictureBox pbInstructionNote1;
        private System.Windows.Forms.Label lblInstructionNote2;
        private System.Windows.Forms.Panel pnlInfoIcon;
        private MiraTro.Components.Controls.Buttons.StandardButton combineButton;
        private MiraTro.Components.Controls.Buttons.StandardButton cancelButton;

        /// <summary>
        /// The ctor
        /// </summary>
        /// <param name="iTotalDocuments">The total number of documents</param>
        /// <param name="sDocumentType">The type of documents being dealt with</param>
        public ccCombineLineItemsDialog(int iTotalDocuments, string sDocumentType)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Set the label text with the total number of document supplied
            lblInstructions.Text =
                "The "
                + iTotalDocuments
                + " "
                + sDocumentType
                + "s you have selected will be combined into the active row.";
        }

        /// <summary>
        /// Gets the selected row number
        /// </summary>
        public int selectedRowNumber
        {
            get
            {
                // Each entry is turned into a string and parsed, so it must print as an integer;
                // with no selection SelectedIndex is -1 and the ArrayList indexer throws.
                return int.Parse( oRowNumberList[cmbRowNumber.SelectedIndex].ToString() );
            }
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccCombineLineItemsDialog));
            this.lblInstructions = new System.Windows.Forms.Label();
            this.cmbRowNumber = new System.Windows.Forms.ComboBox();
            this.lblInstructions2 = new System.Windows.Forms.Label();
            this.lblInstructionNote1 = new System.Windows.Forms.Label();
            this.pbInstructionNote1 = new System.Windows.Forms.PictureBox();
            this.lblInstructionNote2 = new System.Windows.Forms.Label();
            this.pnlInfoIcon = new System.Windows.Forms.Panel();
            this.combineButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.cancelButton = new MiraTro.Components.Controls.Buttons.StandardButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstructionNote1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
            this.lblInstructions.Location = new System.Drawing.Point(14, 24);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(354, 13);
            this.lblInstructions.TabIndex = 6;
            this.lblInstructions.Text = "The 3 documents you have selected will be combined into the active row.";
            // 
            // cmbRowNumber
            // 
            this.cmbRowNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRowNumber.FormattingEnabled = true;
            this.cmbRowNumber.Location = new System.Drawing.Point(14, 173);
            this.cmbRowNumber.Name = "cmbRowNumber";
            this.cmbRowNumber.Size = new System.Drawing.Size(417, 21);
            this.cmbRowNumber.TabIndex = 7;
            this.cmbRowNumber.Visible = false;
            // 
            // lblInstructions2
            // 
            this.lblInstructions2.AutoSize = true;
            this.lblInstructions2.BackColor = System.Drawing.Color.Transparent;
            this.lblInstructions2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstructions2.Location = new System.Drawing.Point(14, 81);
            this.lblInstructions2.MaximumSize = new System.Drawing.Size(456, 0);
            this.lblInstructions2.Name = "lblInstructions2";
            this.lblInstructions2.Size = new System.Drawing.Size(456, 26);
            this.lblInstructions2.TabIndex = 8;
            this.lblInstructions2.Text = "All images will be combined. However, only active row data will be saved (i.e. grid && Information Tabs data).";
            // 
            // lblInstructionNote1
            // 
            this.lblInstructionNote1.AutoSize = true;
            this.lblInstructionNote1.BackColor = System.Drawing.Color.Transparent;
            this.lblInstructionNote1.Location = new System.Drawing.Point(14, 53);
            this.lblInstructionNote1.Name = "lblInstructionNote1";
            this.lblInstructionNote1.Size = new System.Drawing.Size(201, 13);
            this.lblInstructionNote1.TabIndex = 10;
            this.lblInstructionNote1.Text = "( The active row is indicated by an arrow ";
            // 
            // pbInstructionNote1
            // 
            this.pbInstructionNote1.BackColor = System.Drawing.Color.Transparent;
            this.pbInstructionNote1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbInstructionNote1.Image = ((System.Drawing.Image)(resources.GetObject("pbInstructionNote1.Image")));
            this.pbInstructionNote1.Location = new System.Drawing.Point(215, 51);
            this.pbInstructionNote1.Name = "pbInstructionNote1";
            this.pbInstructionNote1.Size = new System.Drawing.Size(14, 17);
            this.pbInstructionNote1.TabIndex = 11;
            this.pbInstructionNote1.TabStop = false;
            // 
            // lblInstructionNote2
            // 
            this.lblInstructionNote2.AutoSize = true;
            this.lblInstructionNote2.BackColor = System.Drawing.Color.Transparent;
            this.lblInstructionNote2.Location = new System.Drawing.Point(229, 53);
            this.lblInstructionNote2.Name = "lblInstructionNote2";
            this.lblInstructionNote2.Size = new System.Drawing.Size(133, 13);
            this.lblInstructionNote2.TabIndex = 12;
            this.lblInstructionNote2.Text = "to the very left of the row. )";
            // 
            // pnlInfoIcon
            // 
            this.pnlInfoIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlInfoIcon.BackColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.BackgroundImage = global::Properties.Resources.HelpIcon;
            this.pnlInfoIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlInfoIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlInfoIcon.ForeColor = System.Drawing.Color.Transparent;
            this.pnlInfoIcon.Location = new System.Drawing.Point(18, 135);
            this.pnlInfoIcon.Name = "pnlInfoIcon";
            this.pnlInfoIcon.Size = new System.Drawing.Size(24, 24);
            this.pnlInfoIcon.TabIndex = 53;
            this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
            // 
            // combineButton
            // 
            this.combineButton.BackColor = System.Drawing.Color.Transparent;
            this.combineButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.combineButton.Location = new System.Drawing.Point(307, 135);
            this.combineButton.Name = "combineButton";
            this.combineButton.Size = new System.Drawing.Size(90, 25);
            this.combineButton.TabIndex = 54;
            this.combineButton.Text = "C&ombine";
            this.combineButton.Click += new System.EventHandler(this.combineButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(418, 135);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 26);
            this.cancelButton.TabIndex = 55;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ccCombineLineItemsDialog
            // 
            this.AcceptButton = this.combineButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(520, 172);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.combineButton);
            this.Controls.Add(this.pnlInfoIcon);
            this.Controls.Add(this.lblInstructionNote2);
            this.Controls.Add(this.pbInstructionNote1);
            this.Controls.Add(this.lblInstructionNote1);
            this.Controls.Add(this.lblInstructions2);
            this.Controls.Add(this.cmbRowNumber);
            this.Controls.Add(this.lblInstructions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccCombineLineItemsDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Combine Selected Rows";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ccCombineLineItemsDialog_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.pbInstructionNote1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The flag is set while the click is handled, before the Closing event raised by the OK
        /// result.
        /// </summary>
        private void combineButton_Click(object sender, System.EventArgs e)
        {
            // Toggle flag in order to allow window to close
            bOKToClose = true;
        }

        /// <summary>
        /// bOKToClose starts true and both button handlers set it true, so the close is cancelled
        /// only if something clears the flag first.
        /// </summary>
        private void ccCombineLineItemsDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If flag is not set, do not close this window
            if (!bOKToClose)
            { e.Cancel = true; }
            else
            { e.Cancel = false; }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Toggle flag in order to allow window to close
            bOKToClose = true;
        }

        /// <summary>
        /// Wired to the help icon panel's Click in InitializeComponent.
        /// </summary>
        private void pnlInfoIcon_Click(object sender, System.EventArgs e)
        {
            // Display help screen
            HelpPresenter.ShowHelpTopic(this, HelpTopic.ROandDO_CombiningReceiptsOrDocuments);
        }

    }
}
