/*
 * Edits one text search condition: a dropdown picks begins with, ends with, contains or is empty,
 * and a text box holds the value. Initialize fills the dropdown and two tables keyed by dropdown
 * index, SQL comparator templates and readable descriptions, then ResetControls restores any
 * earlier condition from OldCriteria. GenerateCriteria builds a ccSearchConditionCriteria and
 * stores it back as OldCriteria; every edit raises the base dirty event.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using com.elmeren.utilities;
using com.elmeren.database.sql;


using DevExpress.XtraEditors;


using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;
using TextBox = System.Windows.Forms.TextBox;


namespace com.elmeren.gui.controls.findcontrol
{
	/// <summary>
	/// Provides criteria editing UI for searching in text boxes.
	/// <p><strong>Layout:</strong></p>
	/// <table border="1"><tr>
	/// <td>Dropdown &lt;Criteria type&gt;</td>
	/// <td>Text &lt;Value&gt;</td>
	/// </tr></table>
	/// </summary>
	internal class ccTextCriteriaGenerator : ccGenericCriteriaGenerator
	{
		/// <summary>
		/// Values equal the dropdown positions filled in Initialize and key both hashtables, so all
		/// three must keep the same order.
		/// </summary>
		enum enumCriteriaTypes
		{
			BeginsWith = 0,
			EndsWith = 1,
			Contains = 2,
			IsEmpty = 3
		}

		private System.ComponentModel.Container components = null;
 
		public ccTextCriteriaGenerator()
		{
			InitializeComponent();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tbxTextValue = new TextBox();
			this.cbeCriteriaType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbeCriteriaType.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.tbxTextValue, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbeCriteriaType, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(288, 24);
			this.tableLayoutPanel1.TabIndex = 30;
			// 
			// tbxTextValue
			// 
			this.tbxTextValue.BackColor = System.Drawing.Color.White;
			this.tbxTextValue.Location = new System.Drawing.Point(124, 0);
			this.tbxTextValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tbxTextValue.Name = "tbxTextValue";
			this.tbxTextValue.Size = new System.Drawing.Size(118, 20);
			this.tbxTextValue.TabIndex = 32;
			this.tbxTextValue.TextChanged += new System.EventHandler(this.tbxTextValue_TextChanged);
			// 
			// cbeCriteriaType
			// 
			this.cbeCriteriaType.Location = new System.Drawing.Point(0, 0);
			this.cbeCriteriaType.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.cbeCriteriaType.Name = "cbeCriteriaType";
			this.cbeCriteriaType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.ViewStyle("EditorButtonStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8F), "", 0, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText))});
			this.cbeCriteriaType.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.cbeCriteriaType.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
			this.cbeCriteriaType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbeCriteriaType.Size = new System.Drawing.Size(118, 20);
			this.cbeCriteriaType.TabIndex = 31;
			this.cbeCriteriaType.SelectedIndexChanged += new System.EventHandler(this.oActionComboBox_SelectedIndexChanged);
			// 
			// ccTextCriteriaGenerator
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ccTextCriteriaGenerator";
			this.Size = new System.Drawing.Size(288, 24);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbeCriteriaType.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	
		private TableLayoutPanel tableLayoutPanel1;
		private TextBox tbxTextValue;
		private ComboBoxEdit cbeCriteriaType;

		/// <summary>
		/// Both tables stay empty until Initialize runs; GenerateCriteria reads them unchecked.
		/// </summary>
		private Hashtable htSQLConditions = new Hashtable();
		private Hashtable htVisibleDescriptions = new Hashtable();

		public override enum_ccGenericCriteriaGenerator_Modes Mode
		{
			set 
			{
				//do nothing
				//irrelevant to this class
			}
		}

		public void Initialize()
		{
			this.cbeCriteriaType.Properties.Items.Clear();
			this.cbeCriteriaType.Properties.Items.Add("Beginning with");
			this.cbeCriteriaType.Properties.Items.Add("Ending with");
			this.cbeCriteriaType.Properties.Items.Add("Containing");
			this.cbeCriteriaType.Properties.Items.Add("Containing no text");

			htSQLConditions.Clear();
			// Differing only in trailing spaces, the first three templates compare unequal, so
			// ResetControls can tell them apart when matching a saved Comparator.
			htSQLConditions.Add((int) enumCriteriaTypes.BeginsWith, " (@col LIKE @value)      ");
			htSQLConditions.Add((int) enumCriteriaTypes.EndsWith, " (@col LIKE @value)          ");
			htSQLConditions.Add((int) enumCriteriaTypes.Contains, " (@col LIKE @value) ");
			// Paired with the empty string GenerateCriteria puts in the value list for this
			// choice.
			htSQLConditions.Add((int) enumCriteriaTypes.IsEmpty, " (@col = @value) ");

			htVisibleDescriptions.Clear();
			htVisibleDescriptions.Add((int) enumCriteriaTypes.BeginsWith, "All beginning with %1");
			htVisibleDescriptions.Add((int) enumCriteriaTypes.EndsWith, "All ending with %1");
			htVisibleDescriptions.Add((int) enumCriteriaTypes.Contains, "All containing %1");
			htVisibleDescriptions.Add((int) enumCriteriaTypes.IsEmpty, "All containing no entered value");
        
			ResetControls();

			// Under DPI scaling the combo widens, and the text box moves beside it and stretches
			// to two pixels short of the right edge.
			if (ccDPIUtil.ScalingRequired()) 
			{
				ccDPIUtil.adjustWidth(cbeCriteriaType);
				ccDPIUtil.adjustLeft(tbxTextValue, cbeCriteriaType, 1);
				tbxTextValue.Width = this.Width - tbxTextValue.Left - 2;
			}
		}

		public override void ResetControls()
		{
			if (OldCriteria != null)
			{
				// The entry whose template equals the saved Comparator is selected; with no match
				// the selection stays unchanged.
				for (int i = 0; i < this.cbeCriteriaType.Properties.Items.Count; i ++)
				{
					if (OldCriteria.Comparator.Equals(htSQLConditions[i] as string))
					{
						this.cbeCriteriaType.SelectedIndex = i;
						break;
					}
				}

				tbxTextValue.Text = OldCriteria.ValueList[0] as string;
			}
			else
			{
				this.cbeCriteriaType.SelectedIndex = 0;
				this.tbxTextValue.Text = "";
			}
		}

		/// <summary>
		/// Blank text with any choice but IsEmpty shows a message, refocuses the box and returns
		/// null. Otherwise, for Contains with " abc ", the value is "abc" and the description "All
		/// containing abc".
		/// </summary>
		public override ccSearchConditionCriteria GenerateCriteria()
		{
			ArrayList oValueList = new ArrayList();
			ccSearchConditionCriteria oReturnCriteria = new ccSearchConditionCriteria();

			string oFilterString = this.tbxTextValue.Text.Trim();

			//NOTE: we dont need input validation for a IsEmpty Search as the value is fixed
			//and not derived from user input so this is checking for the IsEmpty search
			//or an input search but if either are true then continue adding the criteria
			if ( this.cbeCriteriaType.SelectedIndex == (int) enumCriteriaTypes.IsEmpty || oFilterString.Length > 0 )
			{
				if (this.cbeCriteriaType.SelectedIndex == (int) enumCriteriaTypes.IsEmpty )
				{
					oValueList.Add("");
				}
				else
				{
					oValueList.Add(oFilterString);
				}

				oReturnCriteria.ValueList = oValueList;
				oReturnCriteria.VisibleSearchCriteria = ((string) htVisibleDescriptions[this.cbeCriteriaType.SelectedIndex]).Replace("%1", oFilterString);
				oReturnCriteria.Descriptor = this.GridDescriptor;
				oReturnCriteria.DBOperations = com.elmeren.database.sql.enumDBOperations.DBPStandardFindQuery;
				oReturnCriteria.Comparator = (string) htSQLConditions[this.cbeCriteriaType.SelectedIndex];
		

				//SAVE THIS SEARCH CONDITION...for modifying
				//in case the user backs up
				OldCriteria = oReturnCriteria;
		
				// The OldCriteria assignment above calls ResetControls, which rewrites the trimmed
				// text into the box and may raise another dirty event.
				return oReturnCriteria;
			}
			else
			{
				MessageBox.Show("Please enter text before continuing.  " +
					"If you are trying to find records with no data entered, please " +
					"select 'Containing no text' from the dropdown.", "Missing Text");
				tbxTextValue.Focus();
				return null;
			}
		}

		/// <summary>
		/// IsEmpty carries no user value, so the text box is hidden and disabled for it.
		/// </summary>
		private void oActionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbeCriteriaType.SelectedIndex == (int) enumCriteriaTypes.IsEmpty )
			{
				tbxTextValue.Enabled = false;
				tbxTextValue.Visible = false;
			}
			else
			{
				tbxTextValue.Enabled = true;
				tbxTextValue.Visible = true;
			}
			this.DirtyEvents.forceDirtyBitSetEvent(this);
		}

		private void tbxTextValue_TextChanged(object sender, System.EventArgs e)
		{
			this.DirtyEvents.forceDirtyBitSetEvent(this);
		}
	}


}
