/*
 * Edits a phone comment's billing period with two date editors plus a comment memo.
 * populateCommentPanel shows each stored date unless ccGeneralUtil.isDateADummy flags it, in which
 * case that editor is cleared. populateCommentObject writes both editors' DateTime values and the
 * memo text back onto a ccPhoneComment. Other comment types pass through both methods untouched.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Panel of the phone comment: the billing period.
	/// </summary>
	internal class ccPhone : ccSupplimentalPanel
	{
		private Label lblStartDate;
		private DateEdit deStartDate;
		private Label lblEndDate;
		private DateEdit deEndDate;
		private Label lblComments;
		private MemoEdit meComments;
		private TableLayoutPanel tableLayoutPanel;

		private readonly System.ComponentModel.Container components = null;

		#region Auto Generated Code *************************************
		/// <summary>
		/// ClearHandler relies on tableLayoutPanel being this control's first child and on the
		/// editors being its direct children.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.deStartDate = new DevExpress.XtraEditors.DateEdit();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.deEndDate = new DevExpress.XtraEditors.DateEdit();
			this.lblComments = new System.Windows.Forms.Label();
			this.meComments = new DevExpress.XtraEditors.MemoEdit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.lblStartDate, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.deStartDate, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblEndDate, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.deEndDate, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.lblComments, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.meComments, 2, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(531, 123);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// lblStartDate
			// 
			this.lblStartDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblStartDate.AutoSize = true;
			this.lblStartDate.BackColor = System.Drawing.Color.Transparent;
			this.lblStartDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Text = "Start Date:";
			// 
			// deStartDate
			// 
			this.deStartDate.Name = "deStartDate";
			this.deStartDate.Size = new System.Drawing.Size(100, 20);
			this.deStartDate.TabIndex = 1;
			// 
			// lblEndDate
			// 
			this.lblEndDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblEndDate.AutoSize = true;
			this.lblEndDate.BackColor = System.Drawing.Color.Transparent;
			this.lblEndDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Text = "End Date:";
			// 
			// deEndDate
			// 
			this.deEndDate.Name = "deEndDate";
			this.deEndDate.Size = new System.Drawing.Size(100, 20);
			this.deEndDate.TabIndex = 2;
			// 
			// lblComments
			// 
			this.lblComments.AutoSize = true;
			this.lblComments.BackColor = System.Drawing.Color.Transparent;
			this.lblComments.Margin = new System.Windows.Forms.Padding(7, 0, 3, 3);
			this.lblComments.Name = "lblComments";
			this.lblComments.Text = "Comments:";
			// 
			// meComments
			// 
			this.meComments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.meComments.Margin = new System.Windows.Forms.Padding(7, 3, 10, 11);
			this.meComments.Name = "meComments";
			this.meComments.Properties.MaxLength = 255;
			this.tableLayoutPanel.SetRowSpan(this.meComments, 2);
			this.meComments.TabIndex = 3;
			// 
			// ccPhone
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccPhone";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Expense";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code

		/// <summary>
		/// InitializeComponent has to run first, because the editor fields are null until it
		/// creates them.
		/// </summary>
		public ccPhone() : base(true)
		{
			InitializeComponent();
			SetupContextMenus();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// base.Dispose is called whether or not disposing is true, so the base class handles
			// its own cleanup on either path.
			base.Dispose( disposing );
		}

		public override void populateCommentPanel(acComment comment)
		{
			// The comment is kept even when it is not a ccPhoneComment, so ToString and the
			// clipboard handlers still have it.
			this.oComment = comment;

			var oPhoneComment = comment as ccPhoneComment;
			if (oPhoneComment != null)
			{
				// A dummy date leaves the editor empty rather than showing the placeholder date.

				if (!ccGeneralUtil.isDateADummy(oPhoneComment.StartDate))
					this.deStartDate.DateTime = oPhoneComment.StartDate;
				else
					this.deStartDate.EditValue = null;
				// Each date is checked on its own, so a period with a real start and a dummy end
				// shows only the start date.
				if (!ccGeneralUtil.isDateADummy(oPhoneComment.EndDate))
					this.deEndDate.DateTime = oPhoneComment.EndDate;
				else
					this.deEndDate.EditValue = null;
				this.meComments.Text = oPhoneComment.Other;
			}
		}

		public override acComment populateCommentObject(acComment comment)
		{
			// Only a ccPhoneComment receives the editor values. Any other comment is returned
			// untouched.
			var oPhoneComment = comment as ccPhoneComment;
			if (oPhoneComment != null)
			{
				// Both dates are copied without checking that StartDate falls on or before
				// EndDate, so a reversed period is stored as entered.
				oPhoneComment.StartDate = this.deStartDate.DateTime;
				oPhoneComment.EndDate = this.deEndDate.DateTime;
				oPhoneComment.Other = this.meComments.Text;

				return oPhoneComment;
			}
			return comment;
		}
	}
}
