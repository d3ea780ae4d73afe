/*
 * Edits a meals comment: the meal picked from a list of enumMealType names, the attendees as text,
 * and free comments. populateCommentPanel turns the comment's MealType into a list position, and
 * populateCommentObject turns the position back into a MealType. The list order therefore has to
 * match the enum's numeric values, starting at zero with no gaps. Comments that are not
 * ccMealsComment pass through unchanged.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Panel of the meals comment: the meal and who attended.
	/// </summary>
	internal class ccMeals : ccSupplimentalPanel
	{
		private Label lblMealType;
		private ComboBoxEdit cbeMealType;
		private Label lblParties;
		private TextEdit teParties;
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
			this.lblMealType = new System.Windows.Forms.Label();
			this.cbeMealType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblParties = new System.Windows.Forms.Label();
			this.teParties = new DevExpress.XtraEditors.TextEdit();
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
			this.tableLayoutPanel.Controls.Add(this.lblMealType, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.cbeMealType, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.lblParties, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.teParties, 1, 2);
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
			// lblMealType
			// 
			this.lblMealType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblMealType.AutoSize = true;
			this.lblMealType.BackColor = System.Drawing.Color.Transparent;
			this.lblMealType.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblMealType.Name = "lblMealType";
			this.lblMealType.Text = "Meal:";
			// 
			// cbeMealType
			// 
			this.cbeMealType.Name = "cbeMealType";
			this.cbeMealType.Size = new System.Drawing.Size(100, 20);
			this.cbeMealType.TabIndex = 1;
			this.cbeMealType.Properties.Items.AddRange(Enum.GetNames(typeof(enumMealType)));
			this.cbeMealType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// lblParties
			// 
			this.lblParties.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblParties.AutoSize = true;
			this.lblParties.BackColor = System.Drawing.Color.Transparent;
			this.lblParties.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblParties.Name = "lblParties";
			this.lblParties.Text = "Attendees:";
			// 
			// teParties
			// 
			this.teParties.Name = "teParties";
			this.teParties.Size = new System.Drawing.Size(100, 20);
			this.teParties.TabIndex = 2;
			this.teParties.Properties.MaxLength = 50;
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
			// ccMeals
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccMeals";
			this.Size = new System.Drawing.Size(531, 123);
			this.Tag = "Expense";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion ********************************************** Auto Generated Code

		public ccMeals() : base(true)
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
			// The comment is kept even when it is not a ccMealsComment, so ToString and the
			// clipboard handlers still have it.
			this.oComment = comment;

			var oMealsComment = comment as ccMealsComment;
			if (oMealsComment != null)
			{
				// The enum value is used directly as the list index. For example, a MealType whose
				// value is 2 selects the third name returned by Enum.GetNames.
				this.cbeMealType.SelectedIndex = (int)oMealsComment.MealType;
				this.teParties.Text = oMealsComment.Parties;
				this.meComments.Text = oMealsComment.Other;
			}
		}

		public override acComment populateCommentObject(acComment comment)
		{
			// Only a ccMealsComment receives the editor values. Any other comment is returned
			// untouched.
			var oMealsComment = comment as ccMealsComment;
			if (oMealsComment != null)
			{
				// SelectedIndex is -1 when nothing is selected. In that case the comment keeps its
				// existing MealType rather than receiving an out-of-range value.
				if (this.cbeMealType.SelectedIndex >= 0)
					oMealsComment.MealType = (enumMealType)this.cbeMealType.SelectedIndex;
				oMealsComment.Parties = this.teParties.Text;
				oMealsComment.Other = this.meComments.Text;

				return oMealsComment;
			}
			return comment;
		}
	}
}
