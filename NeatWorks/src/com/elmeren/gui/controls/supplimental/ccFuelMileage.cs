/*
 * Edits a fuel-and-mileage comment through three calculator editors and a memo laid out in a
 * table. populateCommentPanel copies a ccFuelComment's rate, miles, other charges and text into
 * the editors, and populateCommentObject copies them back onto the same object and returns it. The
 * usual round trip is: fill the panel from the comment, let the user edit, then fill the comment
 * from the panel. Comments of any other type pass through both methods with their fields
 * untouched.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Panel of the fuel and mileage comment: rate per mile, miles driven and other charges.
	/// </summary>
	internal class ccFuelMileage : ccSupplimentalPanel
	{
		private Label lblRatePerMile;
		private CalcEdit ceRatePerMile;
		private Label lblTotalMiles;
		private CalcEdit ceTotalMiles;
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
			this.lblRatePerMile = new System.Windows.Forms.Label();
			this.ceRatePerMile = new DevExpress.XtraEditors.CalcEdit();
			this.lblTotalMiles = new System.Windows.Forms.Label();
			this.ceTotalMiles = new DevExpress.XtraEditors.CalcEdit();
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
			this.tableLayoutPanel.Controls.Add(this.lblRatePerMile, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.ceRatePerMile, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblTotalMiles, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.ceTotalMiles, 1, 2);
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
			// lblRatePerMile
			// 
			this.lblRatePerMile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblRatePerMile.AutoSize = true;
			this.lblRatePerMile.BackColor = System.Drawing.Color.Transparent;
			this.lblRatePerMile.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblRatePerMile.Name = "lblRatePerMile";
			this.lblRatePerMile.Text = "Rate Per Mile:";
			// 
			// ceRatePerMile
			// 
			this.ceRatePerMile.Name = "ceRatePerMile";
			this.ceRatePerMile.Size = new System.Drawing.Size(100, 20);
			this.ceRatePerMile.TabIndex = 1;
			// 
			// lblTotalMiles
			// 
			this.lblTotalMiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblTotalMiles.AutoSize = true;
			this.lblTotalMiles.BackColor = System.Drawing.Color.Transparent;
			this.lblTotalMiles.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblTotalMiles.Name = "lblTotalMiles";
			this.lblTotalMiles.Text = "Total Miles:";
			// 
			// ceTotalMiles
			// 
			this.ceTotalMiles.Name = "ceTotalMiles";
			this.ceTotalMiles.Size = new System.Drawing.Size(100, 20);
			this.ceTotalMiles.TabIndex = 2;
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
			// ccFuelMileage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccFuelMileage";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Expense";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code

		/// <summary>
		/// InitializeComponent must run before SetupContextMenus, since the editor fields stay null
		/// until it creates them.
		/// </summary>
		public ccFuelMileage() : base(true)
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
			// The comment is kept even when it is not a ccFuelComment, so ToString and the
			// clipboard handlers still have it.
			this.oComment = comment;

			var oFuelComment = comment as ccFuelComment;
			// For a null or non-fuel comment nothing is copied, so the editors keep whatever the
			// previous comment left in them.
			if (oFuelComment != null)
			{
				this.ceRatePerMile.Value = oFuelComment.RatePerMile;
				this.ceTotalMiles.Value = oFuelComment.TotalMiles;
				this.ceOtherCharges.Value = oFuelComment.OtherCharges;
				this.meComments.Text = oFuelComment.Other;
			}
		}

		public override acComment populateCommentObject(acComment comment)
		{
			// Only a ccFuelComment receives the editor values. Any other comment is returned
			// untouched.
			var oFuelComment = comment as ccFuelComment;
			if (oFuelComment != null)
			{
				// The three amounts are taken straight from the editors' Value with no range check
				// here, so a zero or negative figure is stored as entered.
				oFuelComment.RatePerMile = this.ceRatePerMile.Value;
				oFuelComment.TotalMiles = this.ceTotalMiles.Value;
				oFuelComment.OtherCharges = this.ceOtherCharges.Value;
				oFuelComment.Other = this.meComments.Text;

				return oFuelComment;
			}
			return comment;
		}
	}
}
