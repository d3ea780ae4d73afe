/*
 * A user control that collects three OFX export settings: an account type and a currency, each
 * picked from a drop-down list, and an account number typed as free text. The constructor only
 * builds the designer layout. initialize() must be called afterwards to fill both lists from
 * MSMoney, and, when DPI scaling is required, to realign the editors and labels and resize the
 * control to fit them. The three read-only properties read the current choices back for the
 * caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using com.elmeren.state;
using com.elmeren.gui.controls;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls.export
{
  /// <summary>
  /// Control that allows setup of OFX export properties.
  /// </summary>
  internal class ccOFXExportSetupControl : UserControl
  {
    #region Constants, enums and delegates
    /// <summary>
    /// Used as the class name in error logs and as the control's Name.
    /// </summary>
    private const string sCLASS_NAME = "ccOFXExportSetupControl";
    #endregion

		#region DevExpress & control stuff
    private DevExpress.XtraEditors.ComboBoxEdit cbeAccountTypes;
    private DevExpress.XtraEditors.ComboBoxEdit cbeCurrencies;
    private DevExpress.XtraEditors.TextEdit teAccountNumber;
    private System.Windows.Forms.Label lblAccountNumber;
    private System.Windows.Forms.Label lblCurrency;
    private System.Windows.Forms.Label lblAccountType;
    /// <summary>Required designer variable.</summary>
    private System.ComponentModel.Container components = null;
		#endregion

    #region Attributes and Properties
    /// <summary>
    /// Returns an empty string when nothing is selected, including before initialize() has filled
    /// the list.
    /// </summary>
    public string AccountType
    {
      get
      {
        if (cbeAccountTypes.SelectedIndex >= 0)
        {
          return cbeAccountTypes.Properties.Items[cbeAccountTypes.SelectedIndex].ToString();
        }
        return "";
      }
    }

    /// <summary>
    /// Like AccountType, this falls back to an empty string when no index is selected.
    /// </summary>
    public string Currency
    {
      get
      {
        if (cbeCurrencies.SelectedIndex >= 0)
        {
          return cbeCurrencies.Properties.Items[cbeCurrencies.SelectedIndex].ToString();
        }
        return "";
      }
    }

    /// <summary>
    /// Returns the editor text exactly as typed; nothing here trims or checks it.
    /// </summary>
    public string AccountNumber
    {
      get
      {
        return teAccountNumber.Text;
      }
    }
    #endregion

    #region ccGUI control methods

    #region Construction
    public ccOFXExportSetupControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

    /// <summary>
    /// This method initializes the custom control state.
    /// It is to be called ONLY ONCE in the process life span.
    /// </summary>
    public void initialize()
    {
      // Passed with sCLASS_NAME to the error logger so a logged failure names this method.
      string sMETHOD_NAME = "initialize()";

      try
      {
        // One MSMoney instance supplies both the currency list and the account-type list.
        MSMoney oMSMoney = new MSMoney();
        fillCurrencysList(oMSMoney.Currencys());				
        fillAccountTypesList(oMSMoney.AccountTypes());
        // Each step uses positions the previous step already set, so the order matters. The
        // editors share one column taken from the account-number box. Each editor sits 3 px below
        // the one above it, and each label sits 1 px lower than its editor.
        if (ccDPIUtil.ScalingRequired())
        {
          ccDPIUtil.adjustWidth(cbeAccountTypes);
          ccDPIUtil.adjustWidth(cbeCurrencies);
          ccDPIUtil.adjustWidth(teAccountNumber);

          ccDPIUtil.adjustLeft(teAccountNumber, lblAccountNumber, 0);
          cbeAccountTypes.Left = teAccountNumber.Left;
          cbeCurrencies.Left = teAccountNumber.Left;

          ccDPIUtil.adjustTop(cbeCurrencies, cbeAccountTypes, 3);
          ccDPIUtil.adjustTop(teAccountNumber, cbeCurrencies, 3);
          lblCurrency.Top = cbeCurrencies.Top + 1;
          lblAccountNumber.Top = teAccountNumber.Top + 1;

          // The control is sized to its last editor plus a margin. At 96 DPI the width is 103 +
          // 229 + 10 = 342, which is the designer width.
          this.Width = teAccountNumber.Left + teAccountNumber.Width + 10;
          // The height is built the same way from the bottom of the account-number box; with the
          // designer values this gives 56 + 20 + 8 = 84.
          this.Height = teAccountNumber.Top + teAccountNumber.Height + 8;
        }
      }
      catch (Exception loException)
      {
        // Errors are logged and swallowed, so the control may be left with partly filled lists or
        // an unadjusted layout.
        ccErrorLogger.logError(sCLASS_NAME, sMETHOD_NAME, loException);
      }
    }
    #endregion

    #region Helper methods
    /// <summary>
    /// Appends every entry to the existing items without clearing them first, then selects index 0
    /// as the default.
    /// </summary>
    private void fillCurrencysList(string[] asCurrencyList)
		{
			// An empty list leaves nothing selected, and the AccountType and Currency properties
			// then return an empty string.
			foreach (string sCurrency in asCurrencyList)
			{
				cbeCurrencies.Properties.Items.Add(sCurrency);
			}						
			//Select first item as default selection
			if (cbeCurrencies.Properties.Items.Count > 0) {cbeCurrencies.SelectedIndex = 0;}
		}

		/// <summary>
		/// Works like fillCurrencysList: it appends entries without clearing, and an empty array
		/// leaves the selection at -1.
		/// </summary>
		private void fillAccountTypesList(string[] asAccountTypeList)
		{
			foreach (string sAccountTypes in asAccountTypeList)
			{
				cbeAccountTypes.Properties.Items.Add(sAccountTypes);
			}						
			//Select first item as default selection
			if (cbeAccountTypes.Properties.Items.Count > 0) {cbeAccountTypes.SelectedIndex = 0;}
		}
    #endregion

    #region Windows Form stuff
    /// <summary>
    /// Places the child controls at their 96 DPI positions. AutoScaleMode.Dpi with 96x96 dimensions
    /// lets WinForms scale them at other settings. DisableTextEditor on both combo boxes means only
    /// list entries can be chosen.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblCurrency = new System.Windows.Forms.Label();
      this.lblAccountType = new System.Windows.Forms.Label();
      this.lblAccountNumber = new System.Windows.Forms.Label();
      this.cbeAccountTypes = new DevExpress.XtraEditors.ComboBoxEdit();
      this.cbeCurrencies = new DevExpress.XtraEditors.ComboBoxEdit();
      this.teAccountNumber = new DevExpress.XtraEditors.TextEdit();
      ((System.ComponentModel.ISupportInitialize)(this.cbeAccountTypes.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbeCurrencies.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.teAccountNumber.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblCurrency
      // 
      this.lblCurrency.AutoSize = true;
      this.lblCurrency.BackColor = System.Drawing.Color.Transparent;
      this.lblCurrency.Location = new System.Drawing.Point(14, 34);
      this.lblCurrency.Name = "lblCurrency";
      this.lblCurrency.Size = new System.Drawing.Size(52, 13);
      this.lblCurrency.TabIndex = 11;
      this.lblCurrency.Text = "Currency:";
      // 
      // lblAccountType
      // 
      this.lblAccountType.AutoSize = true;
      this.lblAccountType.BackColor = System.Drawing.Color.Transparent;
      this.lblAccountType.Location = new System.Drawing.Point(14, 9);
      this.lblAccountType.Name = "lblAccountType";
      this.lblAccountType.Size = new System.Drawing.Size(77, 13);
      this.lblAccountType.TabIndex = 9;
      this.lblAccountType.Text = "Account Type:";
      // 
      // lblAccountNumber
      // 
      this.lblAccountNumber.AutoSize = true;
      this.lblAccountNumber.BackColor = System.Drawing.Color.Transparent;
      this.lblAccountNumber.Location = new System.Drawing.Point(10, 60);
      this.lblAccountNumber.Name = "lblAccountNumber";
      this.lblAccountNumber.Size = new System.Drawing.Size(87, 13);
      this.lblAccountNumber.TabIndex = 8;
      this.lblAccountNumber.Text = "Account/Card #:";
      // 
      // cbeAccountTypes
      // 
      this.cbeAccountTypes.EditValue = "";
      this.cbeAccountTypes.Location = new System.Drawing.Point(103, 5);
      this.cbeAccountTypes.Name = "cbeAccountTypes";
      this.cbeAccountTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cbeAccountTypes.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
      this.cbeAccountTypes.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
      this.cbeAccountTypes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.cbeAccountTypes.Size = new System.Drawing.Size(229, 20);
      this.cbeAccountTypes.TabIndex = 12;
      // 
      // cbeCurrencies
      // 
      this.cbeCurrencies.EditValue = "";
      this.cbeCurrencies.Location = new System.Drawing.Point(103, 30);
      this.cbeCurrencies.Name = "cbeCurrencies";
      this.cbeCurrencies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cbeCurrencies.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
      this.cbeCurrencies.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
      this.cbeCurrencies.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.cbeCurrencies.Size = new System.Drawing.Size(229, 20);
      this.cbeCurrencies.TabIndex = 13;
      // 
      // teAccountNumber
      // 
      this.teAccountNumber.EditValue = "";
      this.teAccountNumber.Location = new System.Drawing.Point(103, 56);
      this.teAccountNumber.Name = "teAccountNumber";
      this.teAccountNumber.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText);
      this.teAccountNumber.Size = new System.Drawing.Size(229, 20);
      this.teAccountNumber.TabIndex = 14;
      // 
      // ccOFXExportSetupControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoSize = true;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.teAccountNumber);
      this.Controls.Add(this.cbeCurrencies);
      this.Controls.Add(this.cbeAccountTypes);
      this.Controls.Add(this.lblCurrency);
      this.Controls.Add(this.lblAccountType);
      this.Controls.Add(this.lblAccountNumber);
      this.Name = sCLASS_NAME;
      this.Size = new System.Drawing.Size(342, 82);
      ((System.ComponentModel.ISupportInitialize)(this.cbeAccountTypes.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbeCurrencies.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.teAccountNumber.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    #endregion 
  }
}
