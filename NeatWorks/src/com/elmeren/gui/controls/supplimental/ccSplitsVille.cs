/*
 * Shows a split comment in an editor panel and writes its note back. populateCommentPanel copies
 * the comment's original amount, split date, split count and note into the editors and keeps the
 * comment in oComment. populateCommentObject later copies only the note back, since the other
 * three editors are read-only. Both methods act only when the comment is a ccSplitComment.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Panel of the split comment: the amount, date and number of the split it came from (shown only) and a note.
	/// </summary>
	internal class ccSplitsVille : ccSupplimentalPanel
	{
		private Label lblOriginalAmount;
		private CalcEdit ceOriginalAmount;
		private Label lblDateOfSplit;
		private DateEdit deDateOfSplit;
		private Label lblNumberOfSplits;
		private SpinEdit seNumberOfSplits;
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
			this.lblOriginalAmount = new System.Windows.Forms.Label();
			this.ceOriginalAmount = new DevExpress.XtraEditors.CalcEdit();
			this.lblDateOfSplit = new System.Windows.Forms.Label();
			this.deDateOfSplit = new DevExpress.XtraEditors.DateEdit();
			this.lblNumberOfSplits = new System.Windows.Forms.Label();
			this.seNumberOfSplits = new DevExpress.XtraEditors.SpinEdit();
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
			this.tableLayoutPanel.Controls.Add(this.lblOriginalAmount, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.ceOriginalAmount, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblDateOfSplit, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.deDateOfSplit, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.lblNumberOfSplits, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.seNumberOfSplits, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.lblComments, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.meComments, 2, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 4;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(531, 123);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// lblOriginalAmount
			// 
			this.lblOriginalAmount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblOriginalAmount.AutoSize = true;
			this.lblOriginalAmount.BackColor = System.Drawing.Color.Transparent;
			this.lblOriginalAmount.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblOriginalAmount.Name = "lblOriginalAmount";
			this.lblOriginalAmount.Text = "Original Amount:";
			// 
			// ceOriginalAmount
			// 
			this.ceOriginalAmount.Name = "ceOriginalAmount";
			this.ceOriginalAmount.Size = new System.Drawing.Size(100, 20);
			this.ceOriginalAmount.TabIndex = 1;
			this.ceOriginalAmount.Properties.ReadOnly = true;
			// 
			// lblDateOfSplit
			// 
			this.lblDateOfSplit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblDateOfSplit.AutoSize = true;
			this.lblDateOfSplit.BackColor = System.Drawing.Color.Transparent;
			this.lblDateOfSplit.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblDateOfSplit.Name = "lblDateOfSplit";
			this.lblDateOfSplit.Text = "Split On:";
			// 
			// deDateOfSplit
			// 
			this.deDateOfSplit.Name = "deDateOfSplit";
			this.deDateOfSplit.Size = new System.Drawing.Size(100, 20);
			this.deDateOfSplit.TabIndex = 2;
			this.deDateOfSplit.Properties.ReadOnly = true;
			// 
			// lblNumberOfSplits
			// 
			this.lblNumberOfSplits.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblNumberOfSplits.AutoSize = true;
			this.lblNumberOfSplits.BackColor = System.Drawing.Color.Transparent;
			this.lblNumberOfSplits.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblNumberOfSplits.Name = "lblNumberOfSplits";
			this.lblNumberOfSplits.Text = "Number of Splits:";
			// 
			// seNumberOfSplits
			// 
			this.seNumberOfSplits.Name = "seNumberOfSplits";
			this.seNumberOfSplits.Size = new System.Drawing.Size(100, 20);
			this.seNumberOfSplits.TabIndex = 3;
			this.seNumberOfSplits.Properties.ReadOnly = true;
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
			this.tableLayoutPanel.SetRowSpan(this.meComments, 3);
			this.meComments.TabIndex = 4;
			// 
			// ccSplitsVille
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccSplitsVille";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Split";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code

		/// <summary>
		/// InitializeComponent creates every editor, so it has to run before SetupContextMenus and
		/// before either populate method is called.
		/// </summary>
		public ccSplitsVille() : base(true)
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
			base.Dispose( disposing );
		}

		public override void populateCommentPanel(acComment comment)
		{
			// The comment is kept even when it is not a ccSplitComment, so ToString and the
			// clipboard handlers still have it.
			this.oComment = comment;

			var oSplitComment = comment as ccSplitComment;
			if (oSplitComment != null)
			{
				this.ceOriginalAmount.Value = oSplitComment.OriginalAmount;
				// When ccGeneralUtil.isDateADummy accepts the date, the editor is emptied by
				// setting EditValue to null instead of showing that date.
				if (!ccGeneralUtil.isDateADummy(oSplitComment.DateOfSplit))
					this.deDateOfSplit.DateTime = oSplitComment.DateOfSplit;
				else
					this.deDateOfSplit.EditValue = null;
				this.seNumberOfSplits.Value = oSplitComment.NumberOfSplits;
				this.meComments.Text = oSplitComment.Other;
			}
		}

		public override acComment populateCommentObject(acComment comment)
		{
			// Only a ccSplitComment receives the editor values. Any other comment is returned
			// untouched.
			var oSplitComment = comment as ccSplitComment;
			if (oSplitComment != null)
			{
				// Only the note is copied back; the amount, date and count come from the comment
				// and are left as they were.
				oSplitComment.Other = this.meComments.Text;

				return oSplitComment;
			}
			return comment;
		}
	}
}
