/*
 * A user control for the Quicken export that lets the user pick a Quicken account and choose
 * whether to split sales tax. The account list comes from the list manager's QuickenAccountId list
 * in sorted order, with deleted entries skipped. It is rebuilt on construction and again after the
 * manage-accounts dialog closes. The checkbox is loaded from the user session's
 * SplitSalesTaxInQuickenExport and writes every change back to it. Callers read the result through
 * SelectedQuickenAccountId and SplitSalesTax.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.gui.controls;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;

using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls.export
{
  internal class ccQuickenAccountsControl : System.Windows.Forms.UserControl
  {
    #region DevExpress & control stuff
    private System.ComponentModel.IContainer components;
    #endregion

    /// <summary>
    /// Its items are ccListItem objects, which SelectedQuickenAccountId casts back to read the ID.
    /// </summary>
    private DevExpress.XtraEditors.ComboBoxEdit QuickenAccounts;
    private MiraTro.Components.Controls.Buttons.StandardButton sbtnManageQuickenAccounts;
    private DevExpress.XtraEditors.CheckEdit chkSplitSalesTax;

    public ccQuickenAccountsControl()
    {
      InitializeComponent();

      LoadQuickenAccounts();
      // Setting Checked raises CheckedChanged, which writes the same value back to the session.
      this.chkSplitSalesTax.Checked = ccObjectManager.getUserSession().SplitSalesTaxInQuickenExport;
    }

    public int SelectedQuickenAccountId
    {
      get 
      {
        // Returns 0 when no account is selected.
        return this.QuickenAccounts.SelectedIndex == -1 ? 0 : 
          ((ccListItem)this.QuickenAccounts.SelectedItem).ID.ToInt();
      }
    }

    public bool SplitSalesTax
    {
      get
      {
        return this.chkSplitSalesTax.Checked;
      }
    }

    private void sbtnManageQuickenAccounts_Click(object sender, System.EventArgs e)
    {
      // ShowDialog is modal, so the reload below runs only after the dialog closes.
      ccQuickenAccountsForm lcfQuickenAccounts = new ccQuickenAccountsForm();
      lcfQuickenAccounts.ShowDialog(this);
      // Reloads the list because the dialog may have added or deleted accounts.
      LoadQuickenAccounts();
    }
    private void LoadQuickenAccounts()
    {
      // Drops the current selection if that account has been deleted, so it can't survive the
      // rebuild.
      ccListItem li = this.QuickenAccounts.EditValue as ccListItem;
      if (li != null && li.Deleted)
      {
        li = null;
        this.QuickenAccounts.SelectedItem = li;
      }
      // The previous selection is read into li before the items are cleared, so it can still be
      // matched against the rebuilt list.
      this.QuickenAccounts.Properties.Items.Clear();
      ArrayList accounts = ccObjectManager.getListManager().getList(enumObjectTypes.QuickenAccountId).SortedItems;
      foreach (ccListItem acc in accounts)
      {
        if (!acc.Deleted)
        {
          this.QuickenAccounts.Properties.Items.Add(acc);
          // An account is selected when it matches the previous selection, or, when there is no
          // previous selection, when its ID equals the session's QuickenAccountId.
          if (li != null
            ? acc.ID.Equals(li.ID)
            : acc.ID.ToInt() == ccObjectManager.getUserSession().QuickenAccountId)
          {
            // Each match sets the selection, so if more than one item matched, the last one would
            // stay selected.
            this.QuickenAccounts.SelectedItem = acc;
          }
        }
      }
      // When no item matched, for example when the session ID belongs to no listed account, the
      // first account becomes the default.
      if (this.QuickenAccounts.SelectedIndex == -1 && this.QuickenAccounts.Properties.Items.Count > 0)
      {
        this.QuickenAccounts.SelectedIndex = 0;
      }
    }

    private void chkSplitSalesTax_CheckedChanged(object sender, System.EventArgs e)
    {
      // The checkbox writes to the session immediately on every change.
      ccObjectManager.getUserSession().SplitSalesTaxInQuickenExport = this.chkSplitSalesTax.Checked;
    }

    #region #region Windows Form stuff
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// The account box is anchored left and right, so it stretches with the control's width.
    /// </summary>
    private void InitializeComponent()
    {
      this.QuickenAccounts = new DevExpress.XtraEditors.ComboBoxEdit();
      this.sbtnManageQuickenAccounts = new MiraTro.Components.Controls.Buttons.StandardButton();
      this.chkSplitSalesTax = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.QuickenAccounts.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSplitSalesTax.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // QuickenAccounts
      // 
      this.QuickenAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.QuickenAccounts.EditValue = "";
      this.QuickenAccounts.Location = new System.Drawing.Point(14, 13);
      this.QuickenAccounts.Name = "QuickenAccounts";
      this.QuickenAccounts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.QuickenAccounts.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
      this.QuickenAccounts.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.QuickenAccounts.Size = new System.Drawing.Size(231, 20);
      this.QuickenAccounts.TabIndex = 0;
      // 
      // sbtnManageQuickenAccounts
      // 
      this.sbtnManageQuickenAccounts.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.sbtnManageQuickenAccounts.Location = new System.Drawing.Point(13, 39);
      this.sbtnManageQuickenAccounts.Name = "sbtnManageQuickenAccounts";
      this.sbtnManageQuickenAccounts.Size = new System.Drawing.Size(180, 22);
      this.sbtnManageQuickenAccounts.TabIndex = 1;
      this.sbtnManageQuickenAccounts.Text = "Manage &Quicken Accounts";
      this.sbtnManageQuickenAccounts.Click += new System.EventHandler(this.sbtnManageQuickenAccounts_Click);
      // 
      // chkSplitSalesTax
      // 
      this.chkSplitSalesTax.Location = new System.Drawing.Point(14, 74);
      this.chkSplitSalesTax.Name = "chkSplitSalesTax";
      this.chkSplitSalesTax.Properties.Caption = "Split Sales Tax";
      this.chkSplitSalesTax.Size = new System.Drawing.Size(179, 19);
      this.chkSplitSalesTax.TabIndex = 2;
      this.chkSplitSalesTax.CheckedChanged += new System.EventHandler(this.chkSplitSalesTax_CheckedChanged);
      // 
      // ccQuickenAccountsControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.chkSplitSalesTax);
      this.Controls.Add(this.sbtnManageQuickenAccounts);
      this.Controls.Add(this.QuickenAccounts);
      this.Name = "ccQuickenAccountsControl";
      this.Size = new System.Drawing.Size(269, 101);
      ((System.ComponentModel.ISupportInitialize)(this.QuickenAccounts.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSplitSalesTax.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
