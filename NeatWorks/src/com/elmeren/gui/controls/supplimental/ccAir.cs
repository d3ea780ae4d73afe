/*
 * Edits the air-travel details of a comment: a departure date and city, a return date and city,
 * and free text. These sit in a four-row table whose third column holds a memo spanning three
 * rows. populateCommentPanel copies a ccAirComment into the editors, and populateCommentObject
 * copies the editors back into it. Cut, copy, paste and delete come from the base panel, which
 * this class builds with base(true).
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{ 
	/// <summary>
	/// Summary description for ccAir.
	/// </summary>
	internal class ccAir : ccSupplimentalPanel 
	{
		private Label lblComments;
		private Label lblInboundDate;
		private Label lblTravellingTo;
		private Label lblOutboundDate;
		private Label lblDepartingFrom;
		private DateEdit deInboundDate;
		private DateEdit deOutboundDate;
		private TextEdit teDepartingFrom;
		private TextEdit teTravellingTo;
		private MemoEdit meComments;
		private TableLayoutPanel tableLayoutPanel;

		private readonly System.ComponentModel.Container components = null;


		#region Auto Generated Code *************************************
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblOutboundDate = new System.Windows.Forms.Label();
			this.meComments = new DevExpress.XtraEditors.MemoEdit();
			this.lblDepartingFrom = new System.Windows.Forms.Label();
			this.lblComments = new System.Windows.Forms.Label();
			this.teTravellingTo = new DevExpress.XtraEditors.TextEdit();
			this.deInboundDate = new DevExpress.XtraEditors.DateEdit();
			this.lblTravellingTo = new System.Windows.Forms.Label();
			this.teDepartingFrom = new DevExpress.XtraEditors.TextEdit();
			this.lblInboundDate = new System.Windows.Forms.Label();
			this.deOutboundDate = new DevExpress.XtraEditors.DateEdit();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.meComments.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teTravellingTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deInboundDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teDepartingFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deOutboundDate.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.lblOutboundDate, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.meComments, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.lblDepartingFrom, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.lblComments, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.teTravellingTo, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.deInboundDate, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.lblTravellingTo, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.teDepartingFrom, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblInboundDate, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.deOutboundDate, 1, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 4;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(531, 123);
			this.tableLayoutPanel.TabIndex = 209;
			// 
			// lblOutboundDate
			// 
			this.lblOutboundDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblOutboundDate.AutoSize = true;
			this.lblOutboundDate.BackColor = System.Drawing.Color.Transparent;
			this.lblOutboundDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOutboundDate.ForeColor = System.Drawing.Color.Black;
			this.lblOutboundDate.Location = new System.Drawing.Point(12, 5);
			this.lblOutboundDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblOutboundDate.Name = "lblOutboundDate";
			this.lblOutboundDate.Size = new System.Drawing.Size(73, 13);
			this.lblOutboundDate.TabIndex = 0;
			this.lblOutboundDate.Text = "Departing On:";
			// 
			// meComments
			// 
			this.meComments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.meComments.Location = new System.Drawing.Point(183, 33);
			this.meComments.Margin = new System.Windows.Forms.Padding(7, 3, 10, 11);
			this.meComments.Name = "meComments";
			this.meComments.Properties.MaxLength = 255;
			this.meComments.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.meComments.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.WindowText);
			this.tableLayoutPanel.SetRowSpan(this.meComments, 3);
			this.meComments.Size = new System.Drawing.Size(338, 79);
			this.meComments.TabIndex = 5;
			// 
			// lblDepartingFrom
			// 
			this.lblDepartingFrom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblDepartingFrom.AutoSize = true;
			this.lblDepartingFrom.BackColor = System.Drawing.Color.Transparent;
			this.lblDepartingFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDepartingFrom.ForeColor = System.Drawing.Color.Black;
			this.lblDepartingFrom.Location = new System.Drawing.Point(3, 35);
			this.lblDepartingFrom.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblDepartingFrom.Name = "lblDepartingFrom";
			this.lblDepartingFrom.Size = new System.Drawing.Size(82, 13);
			this.lblDepartingFrom.TabIndex = 2;
			this.lblDepartingFrom.Text = "Departing From:";
			// 
			// lblComments
			// 
			this.lblComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblComments.AutoSize = true;
			this.lblComments.BackColor = System.Drawing.Color.Transparent;
			this.lblComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblComments.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblComments.Location = new System.Drawing.Point(183, 14);
			this.lblComments.Margin = new System.Windows.Forms.Padding(7, 0, 3, 3);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(59, 13);
			this.lblComments.TabIndex = 208;
			this.lblComments.Text = "Comments:";
			// 
			// teTravellingTo
			// 
			this.teTravellingTo.EditValue = "";
			this.teTravellingTo.Location = new System.Drawing.Point(91, 63);
			this.teTravellingTo.Name = "teTravellingTo";
			this.teTravellingTo.Properties.MaxLength = 50;
			this.teTravellingTo.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.WindowText);
			this.teTravellingTo.Size = new System.Drawing.Size(82, 20);
			this.teTravellingTo.TabIndex = 3;
			// 
			// deInboundDate
			// 
			this.deInboundDate.EditValue = null;
			this.deInboundDate.Location = new System.Drawing.Point(91, 93);
			this.deInboundDate.Name = "deInboundDate";
			this.deInboundDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.deInboundDate.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.deInboundDate.Properties.DateOnError = DevExpress.XtraEditors.Controls.DateOnError.Undo;

			this.deInboundDate.Properties.ShowClear = false;
			this.deInboundDate.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", ((DevExpress.Utils.StyleOptions)(((((((((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor) 
						| DevExpress.Utils.StyleOptions.UseDrawEndEllipsis) 
						| DevExpress.Utils.StyleOptions.UseDrawFocusRect) 
						| DevExpress.Utils.StyleOptions.UseFont) 
						| DevExpress.Utils.StyleOptions.UseForeColor) 
						| DevExpress.Utils.StyleOptions.UseHorzAlignment) 
						| DevExpress.Utils.StyleOptions.UseImage) 
						| DevExpress.Utils.StyleOptions.UseVertAlignment) 
						| DevExpress.Utils.StyleOptions.UseWordWrap)), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.WindowText);
			this.deInboundDate.Size = new System.Drawing.Size(82, 19);
			this.deInboundDate.TabIndex = 4;
			// 
			// lblTravellingTo
			// 
			this.lblTravellingTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblTravellingTo.AutoSize = true;
			this.lblTravellingTo.BackColor = System.Drawing.Color.Transparent;
			this.lblTravellingTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTravellingTo.ForeColor = System.Drawing.Color.Black;
			this.lblTravellingTo.Location = new System.Drawing.Point(15, 65);
			this.lblTravellingTo.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblTravellingTo.Name = "lblTravellingTo";
			this.lblTravellingTo.Size = new System.Drawing.Size(70, 13);
			this.lblTravellingTo.TabIndex = 6;
			this.lblTravellingTo.Text = "Traveling To:";
			// 
			// teDepartingFrom
			// 
			this.teDepartingFrom.EditValue = "";
			this.teDepartingFrom.Location = new System.Drawing.Point(91, 33);
			this.teDepartingFrom.Name = "teDepartingFrom";
			this.teDepartingFrom.Properties.MaxLength = 50;
			this.teDepartingFrom.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.WindowText);
			this.teDepartingFrom.Size = new System.Drawing.Size(82, 20);
			this.teDepartingFrom.TabIndex = 2;
			// 
			// lblInboundDate
			// 
			this.lblInboundDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblInboundDate.AutoSize = true;
			this.lblInboundDate.BackColor = System.Drawing.Color.Transparent;
			this.lblInboundDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInboundDate.ForeColor = System.Drawing.Color.Black;
			this.lblInboundDate.Location = new System.Drawing.Point(12, 95);
			this.lblInboundDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblInboundDate.Name = "lblInboundDate";
			this.lblInboundDate.Size = new System.Drawing.Size(73, 13);
			this.lblInboundDate.TabIndex = 4;
			this.lblInboundDate.Text = "Returning On:";
			// 
			// deOutboundDate
			// 
			this.deOutboundDate.EditValue = null;
			this.deOutboundDate.Location = new System.Drawing.Point(91, 3);
			this.deOutboundDate.Name = "deOutboundDate";
			this.deOutboundDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.deOutboundDate.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.deOutboundDate.Properties.DateOnError = DevExpress.XtraEditors.Controls.DateOnError.Undo;

			this.deOutboundDate.Properties.ShowClear = false;
			this.deOutboundDate.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", ((DevExpress.Utils.StyleOptions)(((((((((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor) 
						| DevExpress.Utils.StyleOptions.UseDrawEndEllipsis) 
						| DevExpress.Utils.StyleOptions.UseDrawFocusRect) 
						| DevExpress.Utils.StyleOptions.UseFont) 
						| DevExpress.Utils.StyleOptions.UseForeColor) 
						| DevExpress.Utils.StyleOptions.UseHorzAlignment) 
						| DevExpress.Utils.StyleOptions.UseImage) 
						| DevExpress.Utils.StyleOptions.UseVertAlignment) 
						| DevExpress.Utils.StyleOptions.UseWordWrap)), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.WindowText);
			this.deOutboundDate.Size = new System.Drawing.Size(82, 19);
			this.deOutboundDate.TabIndex = 1;
			// 
			// ccAir
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccAir";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Expense";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.meComments.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teTravellingTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deInboundDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teDepartingFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deOutboundDate.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code


		/// <summary>
		/// Passing true gives the base context menu all four entries: cut, copy, paste and delete.
		/// </summary>
		public ccAir() : base(true) 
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
			// The comment is stored before the type check, so ToString and the base clipboard
			// handlers still have it when it is not a ccAirComment.
			this.oComment = comment;

			var oAirComment = comment as ccAirComment ;
			if ( oAirComment != null )
			{
				// Dates that ccGeneralUtil.isDateADummy flags are shown as an empty editor instead
				// of as a date.
				if (!ccGeneralUtil.isDateADummy(oAirComment.DepartureDate))
					this.deOutboundDate.DateTime = oAirComment.DepartureDate ;
				else
					this.deOutboundDate.EditValue = null;
                this.teDepartingFrom.Text = oAirComment.DepartureCity;

                if (!ccGeneralUtil.isDateADummy(oAirComment.ArrivalDate))
                    this.deInboundDate.DateTime = oAirComment.ArrivalDate;
                else
                    this.deInboundDate.EditValue = null;
                this.teTravellingTo.Text = oAirComment.ArrivalCity;
                this.meComments.Text = oAirComment.Other;
			}
		}

		public override acComment populateCommentObject( acComment comment )
		{
			var oAirComment = comment as ccAirComment ;
			if ( oAirComment != null )
			{
				// Values are read straight from the editors, and their MaxLength caps the text at
				// 50 characters for each city and 255 for comments.
				oAirComment.DepartureDate = this.deOutboundDate.DateTime;
				oAirComment.DepartureCity = this.teDepartingFrom.Text;
				oAirComment.ArrivalDate = this.deInboundDate.DateTime;
				oAirComment.ArrivalCity = this.teTravellingTo.Text;
				oAirComment.Other = this.meComments.Text;

				return oAirComment;
			}
			// Any other comment type is returned unchanged.
			return comment ;
		}



	}
}
