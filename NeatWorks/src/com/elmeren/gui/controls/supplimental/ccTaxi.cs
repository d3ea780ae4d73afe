/*
 * Shows a taxi comment's start place, end place and note in editors, and writes them back.
 * populateCommentPanel fills the editors and keeps the comment in oComment. populateCommentObject
 * copies all three texts back onto the same object and returns it. A comment of any other type
 * leaves the editors unchanged and is returned as passed.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Panel of the taxi comment: where the ride started and ended.
	/// </summary>
	internal class ccTaxi : ccSupplimentalPanel
	{
		private Label lblFromLocation;
		private TextEdit teFromLocation;
		private Label lblToLocation;
		private TextEdit teToLocation;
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
			this.lblFromLocation = new System.Windows.Forms.Label();
			this.teFromLocation = new DevExpress.XtraEditors.TextEdit();
			this.lblToLocation = new System.Windows.Forms.Label();
			this.teToLocation = new DevExpress.XtraEditors.TextEdit();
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
			this.tableLayoutPanel.Controls.Add(this.lblFromLocation, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.teFromLocation, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblToLocation, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.teToLocation, 1, 2);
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
			// lblFromLocation
			// 
			this.lblFromLocation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblFromLocation.AutoSize = true;
			this.lblFromLocation.BackColor = System.Drawing.Color.Transparent;
			this.lblFromLocation.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblFromLocation.Name = "lblFromLocation";
			this.lblFromLocation.Text = "From:";
			// 
			// teFromLocation
			// 
			this.teFromLocation.Name = "teFromLocation";
			this.teFromLocation.Size = new System.Drawing.Size(100, 20);
			this.teFromLocation.TabIndex = 1;
			this.teFromLocation.Properties.MaxLength = 50;
			// 
			// lblToLocation
			// 
			this.lblToLocation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblToLocation.AutoSize = true;
			this.lblToLocation.BackColor = System.Drawing.Color.Transparent;
			this.lblToLocation.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblToLocation.Name = "lblToLocation";
			this.lblToLocation.Text = "To:";
			// 
			// teToLocation
			// 
			this.teToLocation.Name = "teToLocation";
			this.teToLocation.Size = new System.Drawing.Size(100, 20);
			this.teToLocation.TabIndex = 2;
			this.teToLocation.Properties.MaxLength = 50;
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
			// ccTaxi
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccTaxi";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Expense";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code

		/// <summary>
		/// InitializeComponent creates the editors, so it must run before SetupContextMenus and
		/// before either populate method.
		/// </summary>
		public ccTaxi() : base(true)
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
			// The comment is kept even when it is not a ccTaxiComment, so ToString and the
			// clipboard handlers still have it.
			this.oComment = comment;

			// For a null or non-taxi comment, the panel keeps showing the previous comment's
			// values, since nothing here clears the editors.
			var oTaxiComment = comment as ccTaxiComment;
			if (oTaxiComment != null)
			{
				this.teFromLocation.Text = oTaxiComment.FromLocation;
				this.teToLocation.Text = oTaxiComment.ToLocation;
				this.meComments.Text = oTaxiComment.Other;
			}
		}

		public override acComment populateCommentObject(acComment comment)
		{
			// Only a ccTaxiComment receives the editor values. Any other comment is returned
			// untouched.
			var oTaxiComment = comment as ccTaxiComment;
			if (oTaxiComment != null)
			{
				// Typed input is capped by the editors' MaxLength: 50 characters for each place
				// and 255 for the note.
				oTaxiComment.FromLocation = this.teFromLocation.Text;
				oTaxiComment.ToLocation = this.teToLocation.Text;
				oTaxiComment.Other = this.meComments.Text;

				return oTaxiComment;
			}
			return comment;
		}
	}
}
