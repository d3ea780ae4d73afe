/*
 * Edits a car rental comment through two date editors, two calculator editors and a memo.
 * populateCommentPanel copies a ccCarRentalComment into the editors and populateCommentObject
 * copies the editors back, so a caller loads with the first and saves with the second on the same
 * comment. Both leave the values of any other comment type alone.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Panel of the car rental comment: pick-up and return dates, daily rate and other charges.
	/// </summary>
	internal class ccCarRental : ccSupplimentalPanel
	{
		private Label lblPickUpDate;
		private DateEdit dePickUpDate;
		private Label lblReturnDate;
		private DateEdit deReturnDate;
		private Label lblRatePerDay;
		private CalcEdit ceRatePerDay;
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
			this.lblPickUpDate = new System.Windows.Forms.Label();
			this.dePickUpDate = new DevExpress.XtraEditors.DateEdit();
			this.lblReturnDate = new System.Windows.Forms.Label();
			this.deReturnDate = new DevExpress.XtraEditors.DateEdit();
			this.lblRatePerDay = new System.Windows.Forms.Label();
			this.ceRatePerDay = new DevExpress.XtraEditors.CalcEdit();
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
			this.tableLayoutPanel.Controls.Add(this.lblPickUpDate, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.dePickUpDate, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblReturnDate, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.deReturnDate, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.lblRatePerDay, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.ceRatePerDay, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.lblOtherCharges, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.ceOtherCharges, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.lblComments, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.meComments, 2, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 5;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(531, 123);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// lblPickUpDate
			// 
			this.lblPickUpDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblPickUpDate.AutoSize = true;
			this.lblPickUpDate.BackColor = System.Drawing.Color.Transparent;
			this.lblPickUpDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblPickUpDate.Name = "lblPickUpDate";
			this.lblPickUpDate.Text = "Picked Up On:";
			// 
			// dePickUpDate
			// 
			this.dePickUpDate.Name = "dePickUpDate";
			this.dePickUpDate.Size = new System.Drawing.Size(100, 20);
			this.dePickUpDate.TabIndex = 1;
			// 
			// lblReturnDate
			// 
			this.lblReturnDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblReturnDate.AutoSize = true;
			this.lblReturnDate.BackColor = System.Drawing.Color.Transparent;
			this.lblReturnDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblReturnDate.Name = "lblReturnDate";
			this.lblReturnDate.Text = "Returned On:";
			// 
			// deReturnDate
			// 
			this.deReturnDate.Name = "deReturnDate";
			this.deReturnDate.Size = new System.Drawing.Size(100, 20);
			this.deReturnDate.TabIndex = 2;
			// 
			// lblRatePerDay
			// 
			this.lblRatePerDay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblRatePerDay.AutoSize = true;
			this.lblRatePerDay.BackColor = System.Drawing.Color.Transparent;
			this.lblRatePerDay.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblRatePerDay.Name = "lblRatePerDay";
			this.lblRatePerDay.Text = "Rate Per Day:";
			// 
			// ceRatePerDay
			// 
			this.ceRatePerDay.Name = "ceRatePerDay";
			this.ceRatePerDay.Size = new System.Drawing.Size(100, 20);
			this.ceRatePerDay.TabIndex = 3;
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
			this.ceOtherCharges.TabIndex = 4;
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
			this.tableLayoutPanel.SetRowSpan(this.meComments, 4);
			this.meComments.TabIndex = 5;
			// 
			// ccCarRental
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccCarRental";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Expense";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code

		public ccCarRental() : base(true)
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
			// The comment is kept even when it is not a ccCarRentalComment, so ToString and the
			// clipboard handlers still have it.
			this.oComment = comment;

			var oCarRentalComment = comment as ccCarRentalComment;
			// For any other comment type the editors keep whatever they showed before, since
			// nothing here clears them.
			if (oCarRentalComment != null)
			{
				// A dummy date leaves the editor empty rather than showing the placeholder date.

				if (!ccGeneralUtil.isDateADummy(oCarRentalComment.PickUpDate))
					this.dePickUpDate.DateTime = oCarRentalComment.PickUpDate;
				else
					this.dePickUpDate.EditValue = null;
				if (!ccGeneralUtil.isDateADummy(oCarRentalComment.ReturnDate))
					this.deReturnDate.DateTime = oCarRentalComment.ReturnDate;
				else
					this.deReturnDate.EditValue = null;
				this.ceRatePerDay.Value = oCarRentalComment.RatePerDay;
				this.ceOtherCharges.Value = oCarRentalComment.OtherCharges;
				this.meComments.Text = oCarRentalComment.Other;
			}
		}

		public override acComment populateCommentObject(acComment comment)
		{
			// Only a ccCarRentalComment receives the editor values. Any other comment is returned
			// untouched.
			var oCarRentalComment = comment as ccCarRentalComment;
			if (oCarRentalComment != null)
			{
				// The dates are written as the editors report them, without the dummy-date check
				// that populateCommentPanel applies when reading.
				oCarRentalComment.PickUpDate = this.dePickUpDate.DateTime;
				oCarRentalComment.ReturnDate = this.deReturnDate.DateTime;
				// Values are copied as they stand; nothing here compares the two dates or bounds
				// the amounts.
				oCarRentalComment.RatePerDay = this.ceRatePerDay.Value;
				oCarRentalComment.OtherCharges = this.ceOtherCharges.Value;
				oCarRentalComment.Other = this.meComments.Text;

				return oCarRentalComment;
			}
			// The caller gets back the same object it passed in, so it can use the return value
			// whatever the comment type.
			return comment;
		}
	}
}
