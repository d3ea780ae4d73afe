/*
 * Edits a lodging comment: nightly rate and other charges in calculator editors, the night count
 * in a spin editor, and free text in a memo. populateCommentPanel loads a ccLodgingComment into
 * the editors. populateCommentObject writes them back onto that object and returns it. Calling
 * populateCommentObject on the comment that was given to populateCommentPanel completes the round
 * trip. Any other comment type is passed through with its fields unchanged.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Panel of the lodging comment: nightly rate, number of nights and other charges.
	/// </summary>
	internal class ccLodging : ccSupplimentalPanel
	{
		private Label lblNightlyRate;
		private CalcEdit ceNightlyRate;
		private Label lblNumberNights;
		private SpinEdit seNumberNights;
		private Label lblOtherCharges;
		private CalcEdit ceOtherCharges;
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
			this.lblNightlyRate = new System.Windows.Forms.Label();
			this.ceNightlyRate = new DevExpress.XtraEditors.CalcEdit();
			this.lblNumberNights = new System.Windows.Forms.Label();
			this.seNumberNights = new DevExpress.XtraEditors.SpinEdit();
			this.lblOtherCharges = new System.Windows.Forms.Label();
			this.ceOtherCharges = new DevExpress.XtraEditors.CalcEdit();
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
			this.tableLayoutPanel.Controls.Add(this.lblNightlyRate, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.ceNightlyRate, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblNumberNights, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.seNumberNights, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.lblOtherCharges, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.ceOtherCharges, 1, 3);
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
			// lblNightlyRate
			// 
			this.lblNightlyRate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblNightlyRate.AutoSize = true;
			this.lblNightlyRate.BackColor = System.Drawing.Color.Transparent;
			this.lblNightlyRate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblNightlyRate.Name = "lblNightlyRate";
			this.lblNightlyRate.Text = "Nightly Rate:";
			// 
			// ceNightlyRate
			// 
			this.ceNightlyRate.Name = "ceNightlyRate";
			this.ceNightlyRate.Size = new System.Drawing.Size(100, 20);
			this.ceNightlyRate.TabIndex = 1;
			// 
			// lblNumberNights
			// 
			this.lblNumberNights.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblNumberNights.AutoSize = true;
			this.lblNumberNights.BackColor = System.Drawing.Color.Transparent;
			this.lblNumberNights.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblNumberNights.Name = "lblNumberNights";
			this.lblNumberNights.Text = "Nights:";
			// 
			// seNumberNights
			// 
			this.seNumberNights.Name = "seNumberNights";
			this.seNumberNights.Size = new System.Drawing.Size(100, 20);
			this.seNumberNights.TabIndex = 2;
			// 
			// lblOtherCharges
			// 
			this.lblOtherCharges.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblOtherCharges.AutoSize = true;
			this.lblOtherCharges.BackColor = System.Drawing.Color.Transparent;
			this.lblOtherCharges.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblOtherCharges.Name = "lblOtherCharges";
			this.lblOtherCharges.Text = "Other Charges:";
			// 
			// ceOtherCharges
			// 
			this.ceOtherCharges.Name = "ceOtherCharges";
			this.ceOtherCharges.Size = new System.Drawing.Size(100, 20);
			this.ceOtherCharges.TabIndex = 3;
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
			// ccLodging
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccLodging";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Expense";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code

		/// <summary>
		/// The editor fields are null until InitializeComponent runs, so it has to come before
		/// SetupContextMenus.
		/// </summary>
		public ccLodging() : base(true)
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
			// The comment is kept even when it is not a ccLodgingComment, so ToString and the
			// clipboard handlers still have it.
			this.oComment = comment;

			var oLodgingComment = comment as ccLodgingComment;
			// When the comment is null or of another type, the editors are left as they were and
			// still show the previous comment's values.
			if (oLodgingComment != null)
			{
				this.ceNightlyRate.Value = oLodgingComment.NightlyRate;
				this.seNumberNights.Value = oLodgingComment.NumberNights;
				this.ceOtherCharges.Value = oLodgingComment.OtherCharges;
				this.meComments.Text = oLodgingComment.Other;
			}
		}

		public override acComment populateCommentObject(acComment comment)
		{
			// Only a ccLodgingComment receives the editor values. Any other comment is returned
			// untouched.
			var oLodgingComment = comment as ccLodgingComment;
			if (oLodgingComment != null)
			{
				oLodgingComment.NightlyRate = this.ceNightlyRate.Value;
				// SpinEdit.Value is a decimal, so the explicit cast to byte drops any fraction,
				// turning 2.7 nights into 2. The cast throws OverflowException for counts below 0
				// or above 255.
				oLodgingComment.NumberNights = (byte)this.seNumberNights.Value;
				oLodgingComment.OtherCharges = this.ceOtherCharges.Value;
				oLodgingComment.Other = this.meComments.Text;

				return oLodgingComment;
			}
			return comment;
		}
	}
}
