/*
 * Shows a vendor comment's postal address, work and fax phone numbers and note in text editors,
 * and writes them back. populateCommentPanel fills the seven editors and keeps the comment in
 * oComment. populateCommentObject copies every editor's text back onto the same ccVendorComment
 * and returns it. The two methods map the same fields in the same order, so a field added to one
 * must be added to the other.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Panel of the vendor comment: the vendor's address and phone numbers.
	/// </summary>
	internal class ccVendor : ccSupplimentalPanel
	{
		private Label lblPoBox;
		private TextEdit tePoBox;
		private Label lblStreet;
		private TextEdit teStreet;
		private Label lblCity;
		private TextEdit teCity;
		private Label lblPostalCode;
		private TextEdit tePostalCode;
		private Label lblWorkPhone;
		private TextEdit teWorkPhone;
		private Label lblFAXPhone;
		private TextEdit teFAXPhone;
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
			this.lblPoBox = new System.Windows.Forms.Label();
			this.tePoBox = new DevExpress.XtraEditors.TextEdit();
			this.lblStreet = new System.Windows.Forms.Label();
			this.teStreet = new DevExpress.XtraEditors.TextEdit();
			this.lblCity = new System.Windows.Forms.Label();
			this.teCity = new DevExpress.XtraEditors.TextEdit();
			this.lblPostalCode = new System.Windows.Forms.Label();
			this.tePostalCode = new DevExpress.XtraEditors.TextEdit();
			this.lblWorkPhone = new System.Windows.Forms.Label();
			this.teWorkPhone = new DevExpress.XtraEditors.TextEdit();
			this.lblFAXPhone = new System.Windows.Forms.Label();
			this.teFAXPhone = new DevExpress.XtraEditors.TextEdit();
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
			this.tableLayoutPanel.Controls.Add(this.lblPoBox, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.tePoBox, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblStreet, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.teStreet, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.lblCity, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.teCity, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.lblPostalCode, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.tePostalCode, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.lblWorkPhone, 0, 5);
			this.tableLayoutPanel.Controls.Add(this.teWorkPhone, 1, 5);
			this.tableLayoutPanel.Controls.Add(this.lblFAXPhone, 0, 6);
			this.tableLayoutPanel.Controls.Add(this.teFAXPhone, 1, 6);
			this.tableLayoutPanel.Controls.Add(this.lblComments, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.meComments, 2, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 7;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(531, 123);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// lblPoBox
			// 
			this.lblPoBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblPoBox.AutoSize = true;
			this.lblPoBox.BackColor = System.Drawing.Color.Transparent;
			this.lblPoBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblPoBox.Name = "lblPoBox";
			this.lblPoBox.Text = "PO Box:";
			// 
			// tePoBox
			// 
			this.tePoBox.Name = "tePoBox";
			this.tePoBox.Size = new System.Drawing.Size(100, 20);
			this.tePoBox.TabIndex = 1;
			this.tePoBox.Properties.MaxLength = 15;
			// 
			// lblStreet
			// 
			this.lblStreet.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblStreet.AutoSize = true;
			this.lblStreet.BackColor = System.Drawing.Color.Transparent;
			this.lblStreet.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblStreet.Name = "lblStreet";
			this.lblStreet.Text = "Street:";
			// 
			// teStreet
			// 
			this.teStreet.Name = "teStreet";
			this.teStreet.Size = new System.Drawing.Size(100, 20);
			this.teStreet.TabIndex = 2;
			this.teStreet.Properties.MaxLength = 100;
			// 
			// lblCity
			// 
			this.lblCity.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblCity.AutoSize = true;
			this.lblCity.BackColor = System.Drawing.Color.Transparent;
			this.lblCity.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblCity.Name = "lblCity";
			this.lblCity.Text = "City:";
			// 
			// teCity
			// 
			this.teCity.Name = "teCity";
			this.teCity.Size = new System.Drawing.Size(100, 20);
			this.teCity.TabIndex = 3;
			this.teCity.Properties.MaxLength = 50;
			// 
			// lblPostalCode
			// 
			this.lblPostalCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblPostalCode.AutoSize = true;
			this.lblPostalCode.BackColor = System.Drawing.Color.Transparent;
			this.lblPostalCode.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblPostalCode.Name = "lblPostalCode";
			this.lblPostalCode.Text = "Postal Code:";
			// 
			// tePostalCode
			// 
			this.tePostalCode.Name = "tePostalCode";
			this.tePostalCode.Size = new System.Drawing.Size(100, 20);
			this.tePostalCode.TabIndex = 4;
			this.tePostalCode.Properties.MaxLength = 20;
			// 
			// lblWorkPhone
			// 
			this.lblWorkPhone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblWorkPhone.AutoSize = true;
			this.lblWorkPhone.BackColor = System.Drawing.Color.Transparent;
			this.lblWorkPhone.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblWorkPhone.Name = "lblWorkPhone";
			this.lblWorkPhone.Text = "Work Phone:";
			// 
			// teWorkPhone
			// 
			this.teWorkPhone.Name = "teWorkPhone";
			this.teWorkPhone.Size = new System.Drawing.Size(100, 20);
			this.teWorkPhone.TabIndex = 5;
			this.teWorkPhone.Properties.MaxLength = 20;
			// 
			// lblFAXPhone
			// 
			this.lblFAXPhone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblFAXPhone.AutoSize = true;
			this.lblFAXPhone.BackColor = System.Drawing.Color.Transparent;
			this.lblFAXPhone.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblFAXPhone.Name = "lblFAXPhone";
			this.lblFAXPhone.Text = "Fax:";
			// 
			// teFAXPhone
			// 
			this.teFAXPhone.Name = "teFAXPhone";
			this.teFAXPhone.Size = new System.Drawing.Size(100, 20);
			this.teFAXPhone.TabIndex = 6;
			this.teFAXPhone.Properties.MaxLength = 20;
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
			this.tableLayoutPanel.SetRowSpan(this.meComments, 6);
			this.meComments.TabIndex = 7;
			// 
			// ccVendor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccVendor";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Vendor";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code

		/// <summary>
		/// InitializeComponent creates the editors before SetupContextMenus runs and before any
		/// populate call reaches them.
		/// </summary>
		public ccVendor() : base(true)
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
			// The comment is kept even when it is not a ccVendorComment, so ToString and the
			// clipboard handlers still have it.
			this.oComment = comment;

			// For a null or non-vendor comment, the editors keep the previous comment's values,
			// since nothing here clears them.
			var oVendorComment = comment as ccVendorComment;
			if (oVendorComment != null)
			{
				this.tePoBox.Text = oVendorComment.PoBox;
				this.teStreet.Text = oVendorComment.Street;
				this.teCity.Text = oVendorComment.City;
				this.tePostalCode.Text = oVendorComment.PostalCode;
				this.teWorkPhone.Text = oVendorComment.WorkPhone;
				this.teFAXPhone.Text = oVendorComment.FAXPhone;
				this.meComments.Text = oVendorComment.Other;
			}
		}

		public override acComment populateCommentObject(acComment comment)
		{
			// Only a ccVendorComment receives the editor values. Any other comment is returned
			// untouched.
			var oVendorComment = comment as ccVendorComment;
			if (oVendorComment != null)
			{
				// Typed text is capped by each editor's MaxLength: 15 for the PO box, 100 for the
				// street, 50 for the city, 20 for the postal code and both phones, and 255 for the
				// note.
				oVendorComment.PoBox = this.tePoBox.Text;
				oVendorComment.Street = this.teStreet.Text;
				oVendorComment.City = this.teCity.Text;
				oVendorComment.PostalCode = this.tePostalCode.Text;
				oVendorComment.WorkPhone = this.teWorkPhone.Text;
				oVendorComment.FAXPhone = this.teFAXPhone.Text;
				oVendorComment.Other = this.meComments.Text;

				return oVendorComment;
			}
			return comment;
		}
	}
}
