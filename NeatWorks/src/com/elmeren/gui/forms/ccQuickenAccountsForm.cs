/*
 * Hosts a ccQuickenAccountsList bound to the shared list manager's list for
 * enumObjectTypes.QuickenAccountId, with one Close button that returns DialogResult.OK for both
 * Enter and Escape.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using com.elmeren.gui.controls.listmanager;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.gui.forms
{
	/// <summary>
	/// Manages the Quicken accounts receipts can be exported to: import them from a QIF file,
	/// rename or delete them.
	/// </summary>
	[DesignerCategory("Form")]
	internal class ccQuickenAccountsForm : BaseNeatForm
	{
		private ccQuickenAccountsList oQuickenAccountsList;
		private StandardButton btnClose;

		public ccQuickenAccountsForm()
		{
			InitializeComponent();
			// This must follow InitializeComponent, because the list control is created there.
			oQuickenAccountsList.List = ccObjectManager.getListManager().getList(enumObjectTypes.QuickenAccountId);
		}

		#region Designer Code

		private void InitializeComponent()
		{
			this.oQuickenAccountsList = new com.elmeren.gui.controls.listmanager.ccQuickenAccountsList();
			this.btnClose = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.SuspendLayout();
			// 
			// oQuickenAccountsList
			// 
			this.oQuickenAccountsList.Location = new System.Drawing.Point(8, 8);
			this.oQuickenAccountsList.Name = "oQuickenAccountsList";
			this.oQuickenAccountsList.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(372, 330);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "&Close";
			// 
			// ccQuickenAccountsForm
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(464, 366);
			this.Controls.Add(this.oQuickenAccountsList);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccQuickenAccountsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Quicken Accounts";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
