/*
 * Edits the text of a general comment in a label-over-memo layout. populateCommentPanel copies the
 * comment's Other text into the memo editor, and populateCommentObject copies the editor text back
 * onto the same kind of comment and returns it.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Panel of the general comment: a note on the cell.
	/// </summary>
	internal class ccGeneral : ccSupplimentalPanel
	{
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
			this.tableLayoutPanel.Controls.Add(this.lblComments, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.meComments, 2, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(531, 123);
			this.tableLayoutPanel.TabIndex = 0;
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
			this.meComments.TabIndex = 1;
			// 
			// ccGeneral
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccGeneral";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Comment";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code

		public ccGeneral() : base(true)
		{
			// InitializeComponent must run first, because the label, editor and layout panel stay
			// null until it creates them.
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
			// The comment is kept even when it is not a ccGeneralComment, so ToString and the
			// clipboard handlers still have it.
			this.oComment = comment;

			var oGeneralComment = comment as ccGeneralComment;
			if (oGeneralComment != null)
			{
				// The editor keeps text from an earlier comment unless a ccGeneralComment replaces
				// it here.
				this.meComments.Text = oGeneralComment.Other;
			}
		}

		public override acComment populateCommentObject(acComment comment)
		{
			// Only a ccGeneralComment receives the editor values. Any other comment is returned
			// untouched.
			var oGeneralComment = comment as ccGeneralComment;
			if (oGeneralComment != null)
			{
				// The editor's MaxLength of 255 limits how much the user can type into this text.
				oGeneralComment.Other = this.meComments.Text;

				return oGeneralComment;
			}
			return comment;
		}
	}
}
