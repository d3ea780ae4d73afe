/*
 * Collects the IIF export settings: two account names in text editors and one check box, read back
 * through three read-only properties that read the editors live. initialize() clears all three
 * fields before the control is reused, and any exception it meets is logged under sCLASS_NAME
 * rather than thrown.
 */
using System;
using System.Windows.Forms;

using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls.export
{
  /// <summary>
  /// Control that allows setup of IIF export properties: the QuickBooks accounts debited and
  /// credited with each receipt, and whether the credit line carries the user's name instead of
  /// the vendor's.
  /// </summary>
  internal class ccIIFExportSetupControl : UserControl
  {
    #region Constants, enums and delegates
    /// <summary>
    /// Used both as the logging source in initialize() and as the control's Name in
    /// InitializeComponent.
    /// </summary>
    private const string sCLASS_NAME = "ccIIFExportSetupControl";
    #endregion

    #region control stuff
    private System.Windows.Forms.Label lblInstructions;
    private System.Windows.Forms.Label lblDebitAccount;
    private System.Windows.Forms.Label lblCreditAccount;
    private DevExpress.XtraEditors.TextEdit teDebitAccount;
    private DevExpress.XtraEditors.TextEdit teCreditAccount;
    private DevExpress.XtraEditors.CheckEdit chkUseUserName;
    #endregion

    #region Attributes and Properties
    /// <summary>
    /// The account debited (the expense account), as typed and trimmed.
    /// </summary>
    public string DebitAccountName
    {
      // Because of Trim, an entry of only spaces reads as an empty string, and nothing in this
      // control rejects an empty name.
      get { return teDebitAccount.Text.Trim(); }
    }

    /// <summary>
    /// The account credited (bank, credit card or A/P), as typed and trimmed.
    /// </summary>
    public string CreditAccountName
    {
      get { return teCreditAccount.Text.Trim(); }
    }

    /// <summary>
    /// Reads the check box directly, so it is false right after initialize() until the user ticks
    /// it.
    /// </summary>
    public bool UseUserNameForCreditNameField
    {
      get { return chkUseUserName.Checked; }
    }
    #endregion

    #region Construction
    public ccIIFExportSetupControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Starts the control with empty account names.
    /// </summary>
    public void initialize()
    {
      // A failure here is only logged, so the caller gets no exception and cannot tell whether
      // every field was reset.
      try
      {
        teDebitAccount.Text = "";
        teCreditAccount.Text = "";
        chkUseUserName.Checked = false;
      }
      catch (Exception loException)
      {
        ccErrorLogger.logError(sCLASS_NAME, "initialize()", loException);
      }
    }
    #endregion

    #region Windows Form stuff
    private void InitializeComponent()
    {
      this.lblInstructions = new System.Windows.Forms.Label();
      this.lblDebitAccount = new System.Windows.Forms.Label();
      this.lblCreditAccount = new System.Windows.Forms.Label();
      this.teDebitAccount = new DevExpress.XtraEditors.TextEdit();
      this.teCreditAccount = new DevExpress.XtraEditors.TextEdit();
      this.chkUseUserName = new DevExpress.XtraEditors.CheckEdit();
      this.SuspendLayout();
      // 
      // lblInstructions
      // 
      this.lblInstructions.Location = new System.Drawing.Point(10, 6);
      this.lblInstructions.Name = "lblInstructions";
      this.lblInstructions.Size = new System.Drawing.Size(326, 56);
      this.lblInstructions.TabIndex = 0;
      this.lblInstructions.Text = "Enter the QuickBooks accounts exactly as they are named in QuickBooks. Each receipt debits the debit account (an expense account) and credits the credit account (the bank, credit card or A/P account it was paid from).";
      // 
      // lblDebitAccount
      // 
      this.lblDebitAccount.AutoSize = true;
      this.lblDebitAccount.Location = new System.Drawing.Point(10, 72);
      this.lblDebitAccount.Name = "lblDebitAccount";
      this.lblDebitAccount.Size = new System.Drawing.Size(78, 13);
      this.lblDebitAccount.TabIndex = 1;
      this.lblDebitAccount.Text = "Debit Account:";
      // 
      // teDebitAccount
      // 
      this.teDebitAccount.EditValue = "";
      this.teDebitAccount.Location = new System.Drawing.Point(103, 69);
      this.teDebitAccount.Name = "teDebitAccount";
      this.teDebitAccount.Size = new System.Drawing.Size(229, 20);
      this.teDebitAccount.TabIndex = 2;
      // 
      // lblCreditAccount
      // 
      this.lblCreditAccount.AutoSize = true;
      this.lblCreditAccount.Location = new System.Drawing.Point(10, 98);
      this.lblCreditAccount.Name = "lblCreditAccount";
      this.lblCreditAccount.Size = new System.Drawing.Size(80, 13);
      this.lblCreditAccount.TabIndex = 3;
      this.lblCreditAccount.Text = "Credit Account:";
      // 
      // teCreditAccount
      // 
      this.teCreditAccount.EditValue = "";
      this.teCreditAccount.Location = new System.Drawing.Point(103, 95);
      this.teCreditAccount.Name = "teCreditAccount";
      this.teCreditAccount.Size = new System.Drawing.Size(229, 20);
      this.teCreditAccount.TabIndex = 4;
      // 
      // chkUseUserName
      // 
      this.chkUseUserName.Location = new System.Drawing.Point(10, 124);
      this.chkUseUserName.Name = "chkUseUserName";
      this.chkUseUserName.Properties.Caption = "Use my name (not the vendor) on the credit account line";
      this.chkUseUserName.Size = new System.Drawing.Size(322, 19);
      this.chkUseUserName.TabIndex = 5;
      // 
      // ccIIFExportSetupControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.lblInstructions);
      this.Controls.Add(this.lblDebitAccount);
      this.Controls.Add(this.teDebitAccount);
      this.Controls.Add(this.lblCreditAccount);
      this.Controls.Add(this.teCreditAccount);
      this.Controls.Add(this.chkUseUserName);
      this.Name = sCLASS_NAME;
      this.Size = new System.Drawing.Size(346, 150);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
