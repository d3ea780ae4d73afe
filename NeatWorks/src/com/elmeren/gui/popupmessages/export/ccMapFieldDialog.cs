/*
 * Shows a dialog where the user picks the Excel destination for one export field: a column only
 * for receipts, or a column and row for expense reports and user profiles. The constructor stores
 * the caller's maps and runs the setup steps in order. It fills an amount sub-field list when
 * needed, builds the column list, then preselects the values of any existing mapping. Save runs
 * the conflict checks in ContinueWithMapping, and a refusal clears bCloseDialog so FormClosing
 * keeps the dialog open. The caller assigns the update delegate before Save can overwrite, and
 * reads getMapValue and getFinalFieldName afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using MiraTro.Components.Forms;
using MiraTro.Components.Controls.Buttons;

using com.elmeren.gui.forms;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.state;

using MiraTro.Components.Logging;



namespace com.elmeren.gui.popupmessages.export {

	[System.ComponentModel.DesignerCategory("Form")]
	internal class ccMapFieldDialog : BaseNeatFormWithScaling {
		
		#region Class Member Declarations
		private const string sCLASS_NAME = "ccMapFieldDialog";
		private const string sTEXT_COLUMN_ONLY = "Excel Column";
		private const string sTEXT_COLUMN_AND_ROW = "Excel Column and Row";
		/// <summary>
		/// Joins column and row in non-receipt map values, as in "C,12".
		/// </summary>
		private const string sSEPARATOR = ",";

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Save clears this when a mapping is refused; FormClosing then cancels the close and sets
		/// it back to true, so a later Cancel still closes.
		/// </summary>
		private bool bCloseDialog = true;
		/// <summary>
		/// Map value of the mapping being edited, captured after the controls are set; it stays ""
		/// for new mappings, and EnableSaveButton compares against it.
		/// </summary>
		private string sOriginalMapValue = "";

		private Label lblColDestination;
		private ComboBoxEdit cbeColDestination;
		private Label lblRowDestination;
		private SpinEdit seRowDestination;
		private Label lblField;
		private Label lblMapsTo;
		private TextEdit teFieldColumn;
		private Panel pnlAmountValue;
		private Label lblAmountType;
		private System.Windows.Forms.Label lblExplain;
		private System.Windows.Forms.ComboBox cbSubValues;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel buttonPanel;
		private readonly ccExportMapping oMapping;
		private readonly ccExportMappingGroup oMappingGroup;
		/// <summary>
		/// Destination maps are keyed by map value, and doMapping reads each entry as object[]
		/// {descriptor, id}; the receipt map is looked up by column letter alone.
		/// </summary>
		private readonly Hashtable htCurrentDestinationMap;
		private readonly Hashtable htReceiptDestinationMap;
		private readonly Hashtable htERDestinationMap;
		private readonly Hashtable htUPDestinationMap;
		private readonly Hashtable htCurrentSourceMap;
		private readonly DocumentType eColumnMappingType;
		private readonly string sSource;
		private string sCurrentText;
		/// <summary>
		/// Starting row of receipt data; it seeds the default row and drives the receipt conflict
		/// check in doMapping.
		/// </summary>
		private readonly int iStartingRow;
		private readonly string sFieldName;
		private updateDestinationMapDelegate oupdateDestinationMapDelegate;
		private StandardButton saveButton;
		private StandardButton cancelButton;
		
		private readonly ccGridDescriptor oAmountDescriptor;
		private readonly ccGridDescriptor oExpenseDescriptor;

		#endregion
		
		#region Form Initialization
		//===============================================
		/// <summary>
		/// CONSTRUCTOR
		/// </summary>
		//===============================================
		public ccMapFieldDialog(
			string sSource, 
			string sFieldName,
			DocumentType eColumnMappingType, 
			int iStartingRow, 
			ccExportMapping oMapping, 
			ccExportMappingGroup oMappingGroup, 
			Hashtable htCurrentDestinationMap, 
			Hashtable htReceiptDestinationMap,
			Hashtable htERDestinationMap,
			Hashtable htUPDestinationMap,
			Hashtable htCurrentSourceMap,
			ArrayList aoMappingStrings) {
			
			// "EDIT" marks an existing mapping; later checks also treat "MAP" as a new selection
			// and any other value as an update.
			bool bEditing;
			if (sSource == "EDIT") {
				bEditing = true;
			}
			else {
				bEditing = false;
			}

			InitializeComponent();

			this.sSource = sSource;
			this.sFieldName = sFieldName;
			this.eColumnMappingType = eColumnMappingType;
			this.iStartingRow = iStartingRow;
			this.oMapping = oMapping;
			this.oMappingGroup = oMappingGroup;
			this.htCurrentDestinationMap = htCurrentDestinationMap;
			this.htReceiptDestinationMap = htReceiptDestinationMap;
			this.htERDestinationMap = htERDestinationMap;
			this.htUPDestinationMap = htUPDestinationMap;
			this.htCurrentSourceMap = htCurrentSourceMap;
			// Kept off until a column or row change event calls EnableSaveButton.
			saveButton.Enabled = false;

			this.oAmountDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("TotalAmount");
			this.oExpenseDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("ExpenseCategoryId");

			// Only a new mapping of the amount field gets the sub-value panel; every other case
			// takes the fixed smaller size below.
			if (sFieldName == this.oAmountDescriptor.DisplayName && !bEditing) {
				pnlAmountValue.Visible = true;
				lblMapsTo.Text = "To:";

				ArrayList list = new ArrayList();

				foreach (string s1 in htCurrentSourceMap.Keys) {
					// Takes source keys that contain the amount display name but are not exactly
					// it, i.e. the per-category amount variants.
					if(s1.Contains(oAmountDescriptor.DisplayName) && s1.ToLower().Trim() != oAmountDescriptor.DisplayName.ToLower().Trim()) {
						bool bCanAdd = true;
						// Substring match, so a key is dropped if any existing mapping string
						// contains it.
						foreach(string s2 in aoMappingStrings) {
							if (s2.Contains(s1)) {
								bCanAdd = false;
							}
						}

						if (bCanAdd) {
							list.Add(s1);
						}
					}
				}

				// Sorted on the stored keys, before they are converted to display text.
				list.Sort();

				foreach (string s in list) {
					this.cbSubValues.Items.Add(this.ChangeAmountDisplayValue(s));
				}
			}
			else {
				Size = new Size(ccDPIUtil.getRelativeFontintValue(278), ccDPIUtil.getRelativeFontintValue(213));		
			}

			// SetupFields must run first: it fills the column list that InitializeFields searches
			// with IndexOf, and it sets sCurrentText used in the title below.
			SetupFields();			
			InitializeFields();

			if(!bEditing) {
				// Forces column A for anything not being edited, overriding what InitializeFields
				// selected.
				cbeColDestination.SelectedIndex = 0;
			}

			if (this.sSource == "MAP") {
				this.Text = "Select " + this.sCurrentText;
				this.saveButton.Text = "&Save";
			}
			else {
				this.Text = "Update " + this.sCurrentText;
				this.saveButton.Text = "&Update";
			}

			this.lblExplain.Text = this.oAmountDescriptor.DisplayName + " totals can be mapped by " 
				+ this.oExpenseDescriptor.DisplayName + ". For example, you can map the total "
				+ this.oAmountDescriptor.DisplayName + " for all line items with the " + this.oExpenseDescriptor.DisplayName 
				+ " = airline to a specific column. ";
		}

		/// <summary>
		/// If the display names were "Amount" and "Category", "Amount (Airline only)" becomes
		/// "Amount when Category = Airline".
		/// </summary>
		private string ChangeAmountDisplayValue(string s) {
			string sReturn = s.Replace(this.oAmountDescriptor.DisplayName + " (", this.oAmountDescriptor.DisplayName + " when " + this.oExpenseDescriptor.DisplayName + " = ");
			sReturn = sReturn.Replace(" only)", "");
			return sReturn;
		}

		/// <summary>
		/// Reverses ChangeAmountDisplayValue; " only)" is always appended, so the result matches
		/// the stored key form.
		/// </summary>
		private string RestoreAmountDisplayValue(string s) {
			string sReturn = s.Replace(this.oAmountDescriptor.DisplayName + " when " + this.oExpenseDescriptor.DisplayName + " = ", this.oAmountDescriptor.DisplayName + " (");
			sReturn += " only)";
			return sReturn;
		}

		//===============================================
		/// <summary>
		/// method: InitializeFields()
		/// purpose: initializes fields
		/// </summary>
		//===============================================
		private void InitializeFields() {
			string sMethod = "InitializeFields()";
			try {
				// Receipt map values are a bare column; other types are split at the first comma,
				// e.g. "AB,12" selects index 27 and row 12. Any parse or lookup failure is caught
				// and logged below.
				if(oMapping != null && !oMapping.Deleted) {
					if(eColumnMappingType == DocumentType.iRECEIPT) {
						SetColumnDestinationComboBoxIndex(cbeColDestination.Properties.Items.IndexOf(oMapping.MapValue));
						SetRowDestinationComboBoxValue(iStartingRow);
					}
					else {
						int iComma = oMapping.MapValue.IndexOf(sSEPARATOR);
						string sColumn = oMapping.MapValue.Substring(0, iComma);
						string sRow = oMapping.MapValue.Substring(iComma + 1);
						SetColumnDestinationComboBoxIndex(cbeColDestination.Properties.Items.IndexOf(sColumn));
						SetRowDestinationComboBoxValue(int.Parse(sRow));
					}
					// Captured after the controls are set, so it has the same format getMapValue
					// will return later.
					this.sOriginalMapValue = this.getMapValue();
					// Setting the controls raised change events that enabled Save; an unchanged
					// edit should not be savable.
					saveButton.Enabled = false;
				}
				else {
					SetColumnDestinationComboBoxIndex(0);
					if(eColumnMappingType == DocumentType.iRECEIPT) {
						SetRowDestinationComboBoxValue(iStartingRow);
					}
					else {
						// Defaults one row below the starting row, because doMapping refuses a row
						// equal to it when the column is also mapped for receipts.
						SetRowDestinationComboBoxValue(iStartingRow + 1);
					}
				}
			}
			catch(Exception ex) {
				ccErrorLogger.logError(ccMapFieldDialog.sCLASS_NAME, sMethod, ex);
			}
		}
		#endregion

		#region Setup Fields
		//===============================================
		/// <summary>
		/// method: SetupFields()
		/// purpose: sets up the fields
		/// </summary>
		//===============================================
		private void SetupFields() {
			string sMethod = "SetupFields()";
			try {
				lblColDestination.Text = "Excel Column:";
				lblRowDestination.Text = "Excel Row:";
				teFieldColumn.Text = this.sFieldName;
				teFieldColumn.Reset();

				// Any other document type leaves the row controls as the designer set them and
				// sCurrentText null.
				switch(eColumnMappingType) {
					case DocumentType.iRECEIPT:
						seRowDestination.Enabled = false;
						seRowDestination.Visible = false;
						lblRowDestination.Visible = false;
						sCurrentText = ccMapFieldDialog.sTEXT_COLUMN_ONLY;
						break;
					case DocumentType.iEXPENSE_REPORT:
						seRowDestination.Enabled = true;
						seRowDestination.Visible = true;
						lblRowDestination.Visible = true;
						sCurrentText = ccMapFieldDialog.sTEXT_COLUMN_AND_ROW;
						break;
					case DocumentType.iUSER_PROFILE:
						seRowDestination.Enabled = true;
						seRowDestination.Visible = true;
						lblRowDestination.Visible = true;
						sCurrentText = ccMapFieldDialog.sTEXT_COLUMN_AND_ROW;
						break;
				}

				// load excel column combo boxes
				string[] sColumns = new string[]{ "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
				// Builds 256 names, A to IV. For index 26, 26/26 = 1, so "A" + "A" = "AA"; for
				// 255, 255/26 = 9 and 255%26 = 21, giving "I" + "V". The integer division happens
				// before the cast, so Floor changes nothing.
				for(int iColumnIndex = 0; iColumnIndex < 256; iColumnIndex++) {

					string sColumn;
					if(iColumnIndex < 26) {
						sColumn = sColumns[iColumnIndex];
					}
					else {
						sColumn = sColumns[(int)Math.Floor((decimal)(iColumnIndex / 26)) - 1] + sColumns[iColumnIndex % 26];
					}

					cbeColDestination.Properties.Items.Add(sColumn);
				}
			}
			catch(Exception ex) {
				ccErrorLogger.logError(ccMapFieldDialog.sCLASS_NAME, sMethod, ex);
			}
		}
		#endregion

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout; the constructor later replaces the title, the explanation text, the
		/// Save caption and, in most cases, the size.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccMapFieldDialog));
			this.lblColDestination = new System.Windows.Forms.Label();
			this.cbeColDestination = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblRowDestination = new System.Windows.Forms.Label();
			this.seRowDestination = new DevExpress.XtraEditors.SpinEdit();
			this.lblField = new System.Windows.Forms.Label();
			this.lblMapsTo = new System.Windows.Forms.Label();
			this.teFieldColumn = new DevExpress.XtraEditors.TextEdit();
			this.pnlAmountValue = new System.Windows.Forms.Panel();
			this.lblExplain = new System.Windows.Forms.Label();
			this.cbSubValues = new System.Windows.Forms.ComboBox();
			this.lblAmountType = new System.Windows.Forms.Label();
			this.saveButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.cancelButton = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.cbeColDestination.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seRowDestination.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teFieldColumn.Properties)).BeginInit();
			this.pnlAmountValue.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblColDestination
			// 
			this.lblColDestination.AutoSize = true;
			this.lblColDestination.BackColor = System.Drawing.Color.Transparent;
			this.lblColDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblColDestination.Location = new System.Drawing.Point(5, 156);
			this.lblColDestination.Margin = new System.Windows.Forms.Padding(5, 5, 2, 0);
			this.lblColDestination.Name = "lblColDestination";
			this.lblColDestination.Size = new System.Drawing.Size(74, 13);
			this.lblColDestination.TabIndex = 53;
			this.lblColDestination.Text = "Excel Column:";
			// 
			// cbeColDestination
			// 
			this.cbeColDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbeColDestination.EditValue = "";
			this.cbeColDestination.Location = new System.Drawing.Point(83, 153);
			this.cbeColDestination.Margin = new System.Windows.Forms.Padding(2);
			this.cbeColDestination.Name = "cbeColDestination";
			this.cbeColDestination.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeColDestination.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.cbeColDestination.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbeColDestination.Size = new System.Drawing.Size(65, 20);
			this.cbeColDestination.TabIndex = 54;
			this.cbeColDestination.SelectedIndexChanged += new System.EventHandler(this.cbeColDestination_SelectedIndexChanged);
			// 
			// lblRowDestination
			// 
			this.lblRowDestination.AutoSize = true;
			this.lblRowDestination.BackColor = System.Drawing.Color.Transparent;
			this.lblRowDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRowDestination.Location = new System.Drawing.Point(5, 180);
			this.lblRowDestination.Margin = new System.Windows.Forms.Padding(5, 5, 2, 0);
			this.lblRowDestination.Name = "lblRowDestination";
			this.lblRowDestination.Size = new System.Drawing.Size(61, 13);
			this.lblRowDestination.TabIndex = 58;
			this.lblRowDestination.Text = "Excel Row:";
			// 
			// seRowDestination
			// 
			this.seRowDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.seRowDestination.EditValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.seRowDestination.Location = new System.Drawing.Point(83, 177);
			this.seRowDestination.Margin = new System.Windows.Forms.Padding(2);
			this.seRowDestination.Name = "seRowDestination";
			this.seRowDestination.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.seRowDestination.Properties.MaxValue = new decimal(new int[] {
				65535,
				0,
				0,
				0});
			this.seRowDestination.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.seRowDestination.Properties.UseCtrlIncrement = false;
			this.seRowDestination.Size = new System.Drawing.Size(65, 20);
			this.seRowDestination.TabIndex = 60;
			this.seRowDestination.TextChanged += new System.EventHandler(this.seRowDestination_TextChanged);
			// 
			// lblField
			// 
			this.lblField.AutoSize = true;
			this.lblField.BackColor = System.Drawing.Color.Transparent;
			this.lblField.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblField.Location = new System.Drawing.Point(5, 5);
			this.lblField.Margin = new System.Windows.Forms.Padding(5, 5, 2, 0);
			this.lblField.Name = "lblField";
			this.lblField.Size = new System.Drawing.Size(72, 13);
			this.lblField.TabIndex = 61;
			this.lblField.Text = "Field/Column:";
			// 
			// lblMapsTo
			// 
			this.lblMapsTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblMapsTo.AutoSize = true;
			this.lblMapsTo.BackColor = System.Drawing.Color.Transparent;
			this.lblMapsTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMapsTo.Location = new System.Drawing.Point(5, 138);
			this.lblMapsTo.Margin = new System.Windows.Forms.Padding(5, 0, 2, 0);
			this.lblMapsTo.Name = "lblMapsTo";
			this.lblMapsTo.Size = new System.Drawing.Size(54, 13);
			this.lblMapsTo.TabIndex = 63;
			this.lblMapsTo.Text = "Maps to...";
			// 
			// teFieldColumn
			// 
			this.teFieldColumn.EditValue = "";
			this.teFieldColumn.Location = new System.Drawing.Point(83, 2);
			this.teFieldColumn.Margin = new System.Windows.Forms.Padding(2);
			this.teFieldColumn.Name = "teFieldColumn";
			this.teFieldColumn.Properties.MaxLength = 31;
			this.teFieldColumn.Properties.ReadOnly = true;
			this.teFieldColumn.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", ((string)(null)), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, ((System.Drawing.Image)(null)), System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.WindowText);
			this.teFieldColumn.Size = new System.Drawing.Size(187, 20);
			this.teFieldColumn.TabIndex = 64;
			// 
			// pnlAmountValue
			// 
			this.pnlAmountValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlAmountValue.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.pnlAmountValue, 2);
			this.pnlAmountValue.Controls.Add(this.lblExplain);
			this.pnlAmountValue.Controls.Add(this.cbSubValues);
			this.pnlAmountValue.Controls.Add(this.lblAmountType);
			this.pnlAmountValue.Location = new System.Drawing.Point(0, 27);
			this.pnlAmountValue.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.pnlAmountValue.Name = "pnlAmountValue";
			this.pnlAmountValue.Size = new System.Drawing.Size(355, 101);
			this.pnlAmountValue.TabIndex = 69;
			this.pnlAmountValue.Visible = false;
			// 
			// lblExplain
			// 
			this.lblExplain.AutoSize = true;
			this.lblExplain.BackColor = System.Drawing.Color.Transparent;
			this.lblExplain.Location = new System.Drawing.Point(5, 4);
			this.lblExplain.MaximumSize = new System.Drawing.Size(340, 0);
			this.lblExplain.MinimumSize = new System.Drawing.Size(0, 39);
			this.lblExplain.Name = "lblExplain";
			this.lblExplain.Size = new System.Drawing.Size(339, 39);
			this.lblExplain.TabIndex = 2;
			this.lblExplain.Text = "Amount totals can be mapped by category. For example, you can map total amount for all line items with category = airline to a specific column. ";
			// 
			// cbSubValues
			// 
			this.cbSubValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbSubValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSubValues.FormattingEnabled = true;
			this.cbSubValues.Location = new System.Drawing.Point(8, 77);
			this.cbSubValues.Name = "cbSubValues";
			this.cbSubValues.Size = new System.Drawing.Size(337, 21);
			this.cbSubValues.TabIndex = 1;
			// 
			// lblAmountType
			// 
			this.lblAmountType.AutoSize = true;
			this.lblAmountType.BackColor = System.Drawing.Color.Transparent;
			this.lblAmountType.Location = new System.Drawing.Point(5, 61);
			this.lblAmountType.Margin = new System.Windows.Forms.Padding(3);
			this.lblAmountType.Name = "lblAmountType";
			this.lblAmountType.Size = new System.Drawing.Size(31, 13);
			this.lblAmountType.TabIndex = 0;
			this.lblAmountType.Text = "Map:";
			// 
			// saveButton
			// 
			this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.saveButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.saveButton.Location = new System.Drawing.Point(40, 6);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(93, 26);
			this.saveButton.TabIndex = 70;
			this.saveButton.Text = "&Save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(218, 6);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(94, 26);
			this.cancelButton.TabIndex = 71;
			this.cancelButton.Text = "&Cancel";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.lblField, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.teFieldColumn, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.pnlAmountValue, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblRowDestination, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.seRowDestination, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblMapsTo, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblColDestination, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.cbeColDestination, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.buttonPanel, 0, 5);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 6;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(358, 246);
			this.tableLayoutPanel1.TabIndex = 72;
			// 
			// buttonPanel
			// 
			this.buttonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPanel.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.buttonPanel, 2);
			this.buttonPanel.Controls.Add(this.saveButton);
			this.buttonPanel.Controls.Add(this.cancelButton);
			this.buttonPanel.Location = new System.Drawing.Point(3, 202);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(352, 41);
			this.buttonPanel.TabIndex = 70;
			// 
			// ccMapFieldDialog
			// 
			this.AcceptButton = this.saveButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(359, 258);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ccMapFieldDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Excel Column and Row";
			this.Load += new System.EventHandler(this.ccMapFieldDialog_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ccMapFieldDialog_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.cbeColDestination.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seRowDestination.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teFieldColumn.Properties)).EndInit();
			this.pnlAmountValue.ResumeLayout(false);
			this.pnlAmountValue.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Save Button Events
		//===============================================
		/// <summary>
		/// method: saveButton_Click(object, EventArgs)
		/// purpose: method invoked when save button clicked.  
		/// </summary>
		//===============================================
		private void saveButton_Click(object sender, EventArgs e) {
			string sMethod = "saveButton_Click(object,EventArgs)";
			try {
				// saveButton has DialogResult.OK, so the form starts closing after this handler.
				// When the mapping is refused, the false flag makes FormClosing cancel that close.
				// An exception leaves the flag true, so the dialog closes.
				bCloseDialog = true;
				string sMapValue = getMapValue();
				if(!ContinueWithMapping(sMapValue)) {
					bCloseDialog = false;
				} 
			}
			catch(Exception ex) {
				ccErrorLogger.logError(ccMapFieldDialog.sCLASS_NAME, sMethod, ex);
			}
		}

		#endregion

		private void ccMapFieldDialog_Load(object sender, System.EventArgs e) {
			this.teFieldColumn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			
			// Preselects the first sub-value, so getFinalFieldName resolves a variant key whenever
			// the list is non-empty.
			if (this.cbSubValues.SelectedIndex == -1 && this.cbSubValues.Items.Count > 0) {
				this.cbSubValues.SelectedIndex = 0;
			}
		}

		private void cbeColDestination_SelectedIndexChanged(object sender, System.EventArgs e) {
			EnableSaveButton();
		}

		private bool ContinueWithMapping(string sMapValue) {
			// Expense report and user profile destinations are also checked against each other's
			// map; a refusal at the first check skips the second.
			bool bMap = doMapping(sMapValue, htCurrentDestinationMap, eColumnMappingType);

			if(bMap && eColumnMappingType == DocumentType.iEXPENSE_REPORT) {
				bMap = doMapping(sMapValue, htUPDestinationMap, DocumentType.iUSER_PROFILE);
			}
			else if(bMap && eColumnMappingType == DocumentType.iUSER_PROFILE) {
				bMap = doMapping(sMapValue, htERDestinationMap, DocumentType.iEXPENSE_REPORT);
			}

			return(bMap);
		}

		/// <summary>
		/// An existing key asks whether to overwrite: Yes deletes the old mapping from the group,
		/// refreshes the map through the delegate, and allows the mapping; No refuses it. Otherwise
		/// a "column,row" value is refused only when its column is mapped for receipts and its row
		/// equals the starting row. With starting row 5 and "C" in the receipt map, "C,5" is
		/// refused and "C,6" is allowed.
		/// </summary>
		private bool doMapping(string sMapValue, Hashtable htDestinationMap, DocumentType eColMappingType) {
			bool bMap = false;
			if (htDestinationMap.ContainsKey(sMapValue)) {
				DialogResult result = MessageBox.Show("A mapping for " + sMapValue + " already exists. Do you want to overwrite it?",
					"Overwrite Confirmation",
					MessageBoxButtons.YesNo);

				if (result.Equals(DialogResult.Yes)) {
					object[] oPrevMapAry = htDestinationMap[sMapValue] as object[];
					oMappingGroup.deleteExportMapping(oPrevMapAry[0] as ccGridDescriptor, oPrevMapAry[1] as ccID, eColMappingType);
					this.oupdateDestinationMapDelegate(htDestinationMap, eColMappingType);
					bMap = true;
				}
			}
			else if(sMapValue.IndexOf(ccMapFieldDialog.sSEPARATOR) != -1) {
				string[] sMapValueParts = sMapValue.Split(ccMapFieldDialog.sSEPARATOR.ToCharArray());

				if(htReceiptDestinationMap.ContainsKey(sMapValueParts[0]) && sMapValueParts[1].Equals(iStartingRow.ToString())) {
					MessageBox.Show("With the starting row for receipt data set to " + sMapValueParts[1] + ", the mapping " + sMapValue + " will conflict with the receipt mapping to column " + sMapValueParts[0] + " and therefore can't be created.  Please either change the row for the current mapping or adjust the starting row for the excel map.", "Cannot Create Conflicting Mapping", MessageBoxButtons.OK);
				}
				else {
					bMap = true;
				}
			}
			else {
				// Values with no comma, which are receipt columns, pass when they are not already
				// taken.
				bMap = true;
			}
			return(bMap);		
		}

		//===============================================
		/// <summary>
		/// Method: getMapValue()
		/// </summary>
		//===============================================
		public string getMapValue() {
			// Returns "C" for receipts and "C,12" otherwise, built from the current column item
			// and the spin edit value.
			string sCurrentColSelection; 
			if(eColumnMappingType == DocumentType.iRECEIPT) {
				sCurrentColSelection = cbeColDestination.SelectedItem.ToString();
			}
			else {
				sCurrentColSelection = cbeColDestination.SelectedItem + ccMapFieldDialog.sSEPARATOR + seRowDestination.EditValue;
			}
			return sCurrentColSelection;
		}

		/// <summary>
		/// Maps the selected display text back to stored form and returns the first source key
		/// containing both it and the field name; with no selection or no match it falls back to
		/// sFieldName.
		/// </summary>
		public string getFinalFieldName() {
			if (this.cbSubValues.SelectedIndex != -1) {
				foreach (string s in this.htCurrentSourceMap.Keys) {
					string sValue = this.RestoreAmountDisplayValue(cbSubValues.SelectedItem.ToString());
					if (s.Contains(teFieldColumn.Text) && s.Contains(sValue)) {
						return s;
					}
				}
				return this.sFieldName;
			}
			else {
				return this.sFieldName;
			}
		}

		//===============================================
		/// <summary>
		/// Method: SetRowDestinationComboBoxValue(int)
		/// Purpose: This method is loaded to set the row combo box value.
		/// </summary>
		//===============================================
		private void SetRowDestinationComboBoxValue(int iValue) {
			// Set through Text, so TextChanged fires and re-evaluates the Save button.
			seRowDestination.Text = iValue.ToString();
		}

		//===============================================
		/// <summary>
		/// Method: SetColumnDestinationComboBoxIndex(int)
		/// Purpose: This method is loaded to set the column combo box values
		/// </summary>
		//===============================================
		private void SetColumnDestinationComboBoxIndex(int iIndex) {
			// An index of -1, from a map value not found in the list, clears the selection.
			cbeColDestination.SelectedIndex = iIndex;
		}

		private void ccMapFieldDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			e.Cancel = !bCloseDialog;
			bCloseDialog = true;
		}

		/// <summary>
		/// Called by both change handlers. New selections ("MAP") can always be saved; updates are
		/// enabled only when the value differs from sOriginalMapValue.
		/// </summary>
		private void EnableSaveButton() {
			if (this.sSource == "MAP") {
				saveButton.Enabled = true;
			}
			else if(this.sOriginalMapValue == this.getMapValue()) {
				saveButton.Enabled = false;
			}
			else {
				saveButton.Enabled = true;
			}
		}

		/// <summary>
		/// Write-only; doMapping invokes this delegate after deleting an overwritten mapping.
		/// </summary>
		public updateDestinationMapDelegate setUpdateDestinationMapDelegate
		{
			set { oupdateDestinationMapDelegate = value; }
		}

		private void seRowDestination_TextChanged(object sender, System.EventArgs e) {
			EnableSaveButton();
		}
	}
}
