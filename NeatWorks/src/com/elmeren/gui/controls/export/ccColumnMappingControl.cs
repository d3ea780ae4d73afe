/*
 * Lets a user map the fields of three kinds of record (receipts, containers and user profiles) to
 * Excel export columns, and keeps those choices in a ccExportMappingGroup. Initialize builds, for
 * each kind, a display list of source names and a source map from each name to a {descriptor, list
 * item ID} pair. Setting MappingGroup fills the three destination maps and the two list boxes. The
 * combo box picks which kind's list and maps are "current", and every Map, Edit or Remove changes
 * the group first and then rebuilds both list boxes from it. Call Initialize before assigning
 * MappingGroup, because the refresh methods read the lists and names those two set up.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.events;

using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages.export;

using com.elmeren.state;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls.export
{
	/// <summary>
	/// Raises DirtyStateChanged through IsDirty each time a Map, Edit or Remove action changes the
	/// mapping group.
	/// </summary>
	internal class ccColumnMappingControl : UserControl, INotifyDirtyStateChanged
	{
		//string constants
		// ReceiptColumns
		private const string sRECEIPT			= "Receipt";

		/// <summary>
		/// getFieldName looks for this separator in mapped-list entries, which are always written
		/// as name, two spaces, "-&gt;", two spaces, column.
		/// </summary>
		private const string sARROW			= "->";
		private const string sPLEASE_MAP		= "Mapping Required (Click Edit)";

		/// <summary>
		/// Text for lblColFields: "columns" for the receipt and container types, "fields" for the
		/// profile type.
		/// </summary>
		private const string sCOLUMNS = "columns";
		private const string sFIELDS = "fields";
		private const string sCLASS_NAME = "ccColumnMappingControl";

		#region Events
		/// <summary>
		/// Backing delegate for DirtyStateChanged; add and remove lock on the control, while the
		/// IsDirty setter reads and invokes it without a lock.
		/// </summary>
		private DirtyStateChangedHandler it;
		/// <summary>
		/// Contains any number of subscribers
		/// </summary>
		public event DirtyStateChangedHandler DirtyStateChanged
		{
			add 
			{ 
				lock(this) 
					it += value;
			}
			remove 
			{ 
				lock(this) 
					it -= value;
			}
		}		
		#endregion

		//data members
		private string sContainerName			= ccObjectManager.getContainerName();
		/// <summary>
		/// Text of the third combo item, which the selection handler treats as index 2, the user
		/// profile type.
		/// </summary>
		private string sProfileName			= "User Profile";
		private System.Windows.Forms.Label lblMappedFields;
		private System.Windows.Forms.Label lblSource;

		/// <summary>
		/// Display order of source entries for each type, sorted by visible name; per-category
		/// amount rows follow the receipt amount row and carry a " -- " prefix.
		/// </summary>
		private ArrayList					aoReceiptList			= new ArrayList();
		private ArrayList					aoERList				= new ArrayList();
		private ArrayList					aoUPList				= new ArrayList();
		/// <summary>
		/// Source maps key each display name, without the " -- " prefix, to object[]{descriptor,
		/// list item ID or null}; getFieldName reduces list text to these keys.
		/// </summary>
		private Hashtable					htReceiptSourceMap		= new Hashtable();
		private Hashtable					htERSourceMap			= new Hashtable();
		private Hashtable					htUPSourceMap			= new Hashtable();
		/// <summary>
		/// Destination maps key each live mapping's MapValue to the same {descriptor, list item ID}
		/// pair; UpdateDestinationMap rebuilds them and the mapping dialog receives all three.
		/// </summary>
		private Hashtable					htReceiptDestinationMap	= new Hashtable();
		private Hashtable					htERDestinationMap		= new Hashtable();
		private Hashtable					htUPDestinationMap		= new Hashtable();
		/// <summary>
		/// Set by Initialize; ValidateColumnMappingChanges checks the required fields only when
		/// this is Excel.
		/// </summary>
		private com.elmeren.utilities.export.ccExportMapping.enumMappingTypes	eMapType;
		private ccExportMappingGroup		oMappingGroup;
		private DocumentType				eColumnMappingType;
		/// <summary>
		/// These three alias one type's list and maps rather than copying them, so changes made
		/// through them land in the per-type tables; they stay null until the combo handler first
		/// runs.
		/// </summary>
		private Hashtable					htCurrentSourceMap;
		private Hashtable					htCurrentDestinationMap;
		private ArrayList					aoCurrentSourceList;

		/// <summary>
		/// Passed unchanged into every mapping dialog.
		/// </summary>
		private int							iStartingRow = 0;

		/// <summary>
		/// GetEntriesForMappingType resets and recomputes both flags on every call, so they
		/// describe whichever type was queried last; RefreshEntriesForMappedFields reads them
		/// straight after its own call.
		/// </summary>
		private bool						bAmountMapped;
		private bool						bCategoryMapped;
		
		/// <summary>
		/// Filled by the MappingGroup setter; until then sAMOUNT and sCATEGORY are null, and the
		/// string tests in the refresh methods and getFieldName depend on them.
		/// </summary>
		private ccGridDescriptor			oAmountDescriptor;
		private ccGridDescriptor			oExpenseDescriptor;
		private string						sAMOUNT;
		private string						sCATEGORY;


        /// <summary>
        /// Items 0, 1 and 2 are receipt, container and profile, in the order Initialize adds them.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbeColMappingType;
        private System.Windows.Forms.Label lblUnmappedFields;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnRemove;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnMap;
        private DevExpress.XtraEditors.ListBoxControl lbcUnmappedFields;
        private DevExpress.XtraEditors.ListBoxControl lbcMappedFields;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnEdit;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnMappingSummary;
        private System.Windows.Forms.Label lblColFields;
        private System.ComponentModel.Container components = null;

		//public access
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ccExportMappingGroup MappingGroup
		{
			get 
			{
				return oMappingGroup;	
			}
			// Assigning a group loads its mappings into every destination map and rebuilds both
			// list boxes for the receipt type.
			set
			{
				oMappingGroup		= value;
				// The display names of the receipt TotalAmount and ExpenseCategoryId descriptors
				// become sAMOUNT and sCATEGORY, which mark the two required receipt fields in
				// every list.
				oAmountDescriptor	= ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("TotalAmount");
				oExpenseDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("ExpenseCategoryId");
				sAMOUNT = oAmountDescriptor.DisplayName;
				sCATEGORY = oExpenseDescriptor.DisplayName;
              
                cbeColMappingType.SelectedIndex = 0;

				// Called directly so the current list and maps are chosen and both boxes refreshed
				// from the new group, whether or not setting the index raised the change event.
				cbeColMappingType_SelectedIndexChanged(this, null);

				// Cleared here; the mapped-field refresh below recomputes them for the receipt
				// type.
				bAmountMapped		= false;
				bCategoryMapped		= false;

				// All three tables are rebuilt, not just the current one, because the dialogs
				// receive every destination map.
				UpdateDestinationMap(htReceiptDestinationMap, DocumentType.iRECEIPT);
				UpdateDestinationMap(htERDestinationMap, DocumentType.iEXPENSE_REPORT);
				UpdateDestinationMap(htUPDestinationMap, DocumentType.iUSER_PROFILE);

				this.RefreshEntriesForUnmappedFields(null);
				this.RefreshEntriesForMappedFields(null);
		
				// Selecting the first unmapped row runs its handler, which enables Map and clears
				// the mapped-list selection.
				SetUnMappedFieldsIndex(0);
			}
		}

		//The mapping type that was last selected in the combo box (i.e. Receipt, ER, UP).
		public DocumentType ColumnMappingType
		{
			get { return eColumnMappingType; }
			// Only stores the value; it does not switch the current list or maps, and the combo
			// handler overwrites it on the next selection change.
			set { eColumnMappingType = value; }
		}

		public int ColumnMappingTypeIndex
		{
			set
			{
				// Changing the index runs cbeColMappingType_SelectedIndexChanged, which switches
				// the current type and refreshes both lists.
				cbeColMappingType.SelectedIndex = value;
			}
		}

		public int StartingRow
		{
			set
			{
				iStartingRow = value;
			}
		}

		private bool _isDirty = false;
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool IsDirty
		{
			get 
			{
				return _isDirty;	
			}
			// The event is raised only when the flag becomes true, and again on each later true
			// assignment; setting false notifies nobody.
			set 
			{
				_isDirty = value;

				if (_isDirty && it != null)
				{
					it(this, new DirtyStateChangedEventArgs(_isDirty));
				}
			}
		}

		//constructor / destructor
		public ccColumnMappingControl()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer-generated layout; the mapped list allows extended multi-selection, which
		/// sbtnDelete_Click relies on to remove several mappings at once.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMappedFields = new System.Windows.Forms.Label();
			this.lblSource = new System.Windows.Forms.Label();
			this.cbeColMappingType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblUnmappedFields = new System.Windows.Forms.Label();
			this.lbcUnmappedFields = new DevExpress.XtraEditors.ListBoxControl();
			this.lbcMappedFields = new DevExpress.XtraEditors.ListBoxControl();
			this.lblColFields = new System.Windows.Forms.Label();
			this.sbtnMappingSummary = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.sbtnEdit = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.sbtnMap = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.sbtnRemove = new MiraTro.Components.Controls.Buttons.StandardButton();
			((System.ComponentModel.ISupportInitialize)(this.cbeColMappingType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbcUnmappedFields)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbcMappedFields)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMappedFields
			// 
			this.lblMappedFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMappedFields.AutoSize = true;
			this.lblMappedFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMappedFields.Location = new System.Drawing.Point(322, 38);
			this.lblMappedFields.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblMappedFields.Name = "lblMappedFields";
			this.lblMappedFields.Size = new System.Drawing.Size(89, 13);
			this.lblMappedFields.TabIndex = 54;
			this.lblMappedFields.Text = "Mapped Fields";
			// 
			// lblSource
			// 
			this.lblSource.AutoSize = true;
			this.lblSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSource.Location = new System.Drawing.Point(1, 9);
			this.lblSource.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(31, 13);
			this.lblSource.TabIndex = 48;
			this.lblSource.Text = "Map:";
			// 
			// cbeColMappingType
			// 
			this.cbeColMappingType.EditValue = "";
			this.cbeColMappingType.Location = new System.Drawing.Point(36, 6);
			this.cbeColMappingType.Margin = new System.Windows.Forms.Padding(2);
			this.cbeColMappingType.Name = "cbeColMappingType";
			this.cbeColMappingType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeColMappingType.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.cbeColMappingType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbeColMappingType.Size = new System.Drawing.Size(108, 20);
			this.cbeColMappingType.TabIndex = 1;
			this.cbeColMappingType.SelectedIndexChanged += new System.EventHandler(this.cbeColMappingType_SelectedIndexChanged);
			// 
			// lblUnmappedFields
			// 
			this.lblUnmappedFields.AutoSize = true;
			this.lblUnmappedFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUnmappedFields.Location = new System.Drawing.Point(38, 38);
			this.lblUnmappedFields.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblUnmappedFields.Name = "lblUnmappedFields";
			this.lblUnmappedFields.Size = new System.Drawing.Size(104, 13);
			this.lblUnmappedFields.TabIndex = 56;
			this.lblUnmappedFields.Text = "Unmapped Fields";
			// 
			// lbcUnmappedFields
			// 
			this.lbcUnmappedFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.lbcUnmappedFields.ItemHeight = 18;
			this.lbcUnmappedFields.Items.AddRange(new object[] {
				"lbcUnmappedFields"});
			this.lbcUnmappedFields.Location = new System.Drawing.Point(4, 53);
			this.lbcUnmappedFields.Margin = new System.Windows.Forms.Padding(2);
			this.lbcUnmappedFields.Name = "lbcUnmappedFields";
			this.lbcUnmappedFields.Size = new System.Drawing.Size(172, 81);
			this.lbcUnmappedFields.TabIndex = 57;
			this.lbcUnmappedFields.SelectedIndexChanged += new System.EventHandler(this.lbcUnmappedFields_SelectedIndexChanged);
			// 
			// lbcMappedFields
			// 
			this.lbcMappedFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.lbcMappedFields.ItemHeight = 18;
			this.lbcMappedFields.Items.AddRange(new object[] {
				"lbcUnmappedFields"});
			this.lbcMappedFields.Location = new System.Drawing.Point(281, 53);
			this.lbcMappedFields.Margin = new System.Windows.Forms.Padding(2);
			this.lbcMappedFields.Name = "lbcMappedFields";
			this.lbcMappedFields.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbcMappedFields.Size = new System.Drawing.Size(171, 81);
			this.lbcMappedFields.TabIndex = 58;
			this.lbcMappedFields.Resize += new System.EventHandler(this.lbcMappedFields_Resize);
			this.lbcMappedFields.SelectedIndexChanged += new System.EventHandler(this.lbcMappedFields_SelectedIndexChanged);
			// 
			// lblColFields
			// 
			this.lblColFields.AutoSize = true;
			this.lblColFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblColFields.Location = new System.Drawing.Point(148, 9);
			this.lblColFields.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblColFields.Name = "lblColFields";
			this.lblColFields.Size = new System.Drawing.Size(65, 13);
			this.lblColFields.TabIndex = 48;
			this.lblColFields.Text = "[Cols/Fields]";
			// 
			// sbtnMappingSummary
			// 
			this.sbtnMappingSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.sbtnMappingSummary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sbtnMappingSummary.Location = new System.Drawing.Point(300, 6);
			this.sbtnMappingSummary.Margin = new System.Windows.Forms.Padding(2);
			this.sbtnMappingSummary.Name = "sbtnMappingSummary";
			this.sbtnMappingSummary.Size = new System.Drawing.Size(145, 22);
			this.sbtnMappingSummary.TabIndex = 60;
			this.sbtnMappingSummary.Text = "View Summary of All Mappings";
			this.sbtnMappingSummary.Click += new System.EventHandler(this.sbtnMappingSummary_Click);
			// 
			// sbtnEdit
			// 
			this.sbtnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sbtnEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sbtnEdit.Location = new System.Drawing.Point(340, 138);
			this.sbtnEdit.Margin = new System.Windows.Forms.Padding(2);
			this.sbtnEdit.Name = "sbtnEdit";
			this.sbtnEdit.Size = new System.Drawing.Size(53, 22);
			this.sbtnEdit.TabIndex = 59;
			this.sbtnEdit.Text = "Edit";
			this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
			// 
			// sbtnMap
			// 
			this.sbtnMap.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.sbtnMap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sbtnMap.Location = new System.Drawing.Point(188, 77);
			this.sbtnMap.Margin = new System.Windows.Forms.Padding(2);
			this.sbtnMap.Name = "sbtnMap";
			this.sbtnMap.Size = new System.Drawing.Size(82, 22);
			this.sbtnMap.TabIndex = 5;
			this.sbtnMap.Text = "Map >>";
			this.sbtnMap.Click += new System.EventHandler(this.sbtnMap_Click);
			// 
			// sbtnRemove
			// 
			this.sbtnRemove.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.sbtnRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sbtnRemove.Location = new System.Drawing.Point(188, 107);
			this.sbtnRemove.Margin = new System.Windows.Forms.Padding(2);
			this.sbtnRemove.Name = "sbtnRemove";
			this.sbtnRemove.Size = new System.Drawing.Size(82, 22);
			this.sbtnRemove.TabIndex = 6;
			this.sbtnRemove.Text = "<< Remove";
			this.sbtnRemove.Click += new System.EventHandler(this.sbtnDelete_Click);
			// 
			// ccColumnMappingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.sbtnMappingSummary);
			this.Controls.Add(this.sbtnEdit);
			this.Controls.Add(this.lbcMappedFields);
			this.Controls.Add(this.lbcUnmappedFields);
			this.Controls.Add(this.sbtnMap);
			this.Controls.Add(this.lblUnmappedFields);
			this.Controls.Add(this.cbeColMappingType);
			this.Controls.Add(this.lblMappedFields);
			this.Controls.Add(this.lblColFields);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.sbtnRemove);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MinimumSize = new System.Drawing.Size(380, 160);
			this.Name = "ccColumnMappingControl";
			this.Size = new System.Drawing.Size(456, 160);
			this.Resize += new System.EventHandler(this.this_Resize);
			((System.ComponentModel.ISupportInitialize)(this.cbeColMappingType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbcUnmappedFields)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbcMappedFields)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Set up the list controls and various objects necessary to map columns for export.
		/// </summary>
		/// <param name="eMapType"></param>
		public void Initialize(ccExportMapping.enumMappingTypes eMapType)
		{
			// Only the Excel mapping type fills anything; for other types the combo box, lists and
			// maps stay empty.
			string sMethodName = "initialize(enumExportMapping_MappingTypes)";
			try
			{
				this.eMapType = eMapType;
				if(eMapType.Equals(ccExportMapping.enumMappingTypes.Excel))
				{
					// Applied only to the container and profile descriptor lists; a descriptor
					// whose DescriptorId this list Contains is dropped before the source map is
					// built.
					ArrayList aoIgnoreList = new ArrayList(new short[] {16, 21, 22, 34, 63, 72, 73, 74, 75, 162, 163, 164} );

					// The order of these three items must match the cases 0, 1 and 2 in the combo
					// handler.
					cbeColMappingType.Properties.Items.Add(sRECEIPT);
					cbeColMappingType.Properties.Items.Add(sContainerName);
					cbeColMappingType.Properties.Items.Add(sProfileName);

					//Receipt Columns
					List<ccGridDescriptor> aoDescriptorList = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetUserControlledGridDescriptors();
					InitializeSourceMap(htReceiptSourceMap, aoReceiptList, aoDescriptorList, DocumentType.iRECEIPT);

					//Expense Report Columns
					aoDescriptorList = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMContainerDescriptorManager).GetUserControlledGridDescriptors();
					// The CabinetNameId descriptor is appended to the container list before
					// filtering and sorting.
					aoDescriptorList.Add(ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMContainerDescriptorManager).GetDescriptor(enumObjectTypes.CabinetNameId.ToString()));
					for (int i = 0; i < aoDescriptorList.Count; i++)
					{
						ccGridDescriptor oTemp = aoDescriptorList[i];
						if (aoIgnoreList.Contains(oTemp.DescriptorId))
						{
							aoDescriptorList.RemoveAt(i);
							// RemoveAt shifts the later items down, so stepping i back re-checks
							// the item that moved into this slot instead of skipping it.
							i--;
						}
					}
					InitializeSourceMap(htERSourceMap, aoERList, aoDescriptorList, DocumentType.iEXPENSE_REPORT);

					//User Profile Fields
					aoDescriptorList = ccObjectManager.getGridDescriptorManager(enumObjectTypes.UserProfileDescriptorManager).GetUserControlledGridDescriptors();

					for (int i = 0; i < aoDescriptorList.Count; i++)
					{
						ccGridDescriptor oTemp = aoDescriptorList[i];
						if (aoIgnoreList.Contains(oTemp.DescriptorId))
						{
							aoDescriptorList.RemoveAt(i);
							i--;
						}
					}
					InitializeSourceMap(htUPSourceMap, aoUPList, aoDescriptorList, DocumentType.iUSER_PROFILE);

					// With no group, the handler is detached while the index is set, because its
					// refresh calls oMappingGroup; the boxes are then emptied, and the current
					// list stays unset until MappingGroup is assigned.
					if (MappingGroup == null)
					{
						cbeColMappingType.SelectedIndexChanged -= new EventHandler(cbeColMappingType_SelectedIndexChanged);
						cbeColMappingType.SelectedIndex = 0;
						cbeColMappingType.SelectedIndexChanged += new EventHandler(cbeColMappingType_SelectedIndexChanged);

						this.clearFields();
					}
					else
					{
						cbeColMappingType.SelectedIndex = 0;
					}
				}
			}
			catch (Exception oEx)
			{
				// Any exception is logged and swallowed, which can leave some source maps partly
				// filled.
				ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx);
			}
		}

		/// <summary>
		/// Sets up the Source Map for a document type.  Receipts get extra amount source fields,
		/// one per expense category.
		/// </summary>
		/// <param name="htSourceMap">The destination hashtable to store the values in.</param>
		/// <param name="aoSourceList">The source list for this type.</param>
		/// <param name="aoDescriptorList">The list of grid descriptors to populate with.</param>
		/// <param name="eDocumentType">The DocType associated with this list.</param>
		private void InitializeSourceMap(Hashtable htSourceMap, ArrayList aoSourceList, List<ccGridDescriptor> aoDescriptorList, DocumentType eDocumentType)
		{
			// Sorts the passed list in place, then adds each descriptor's display name to the
			// display list and its {descriptor, ID} pair to the source map.
			string sMethodName = "InitializeSourceMaps(Hashtable, ArrayList, DocumentType)";
			try
			{
				//sort the list of grid descriptors alphabetically by the visible name.  This is used to populate a source list for display
				aoDescriptorList.Sort( new ccGridDescriptor.ccGridDescriptorSorter(enumGridDescriptor_SortTypes.BY_VISIBLENAME, true) );

				string sColumnName = "";
				for (int i = 0; i < aoDescriptorList.Count; i++)
				{
					ccGridDescriptor oGridDesctiptor = aoDescriptorList[i];

					// For receipts the amount row is followed by one row per expense category:
					// with amount name "Amount" and categories Meals and Travel, the keys are
					// "Amount", "Amount (Meals only)" and "Amount (Travel only)", and the list
					// shows the last two as " -- Amount (Meals only)" and so on.
					if (eDocumentType == DocumentType.iRECEIPT && oGridDesctiptor.FieldName.Equals("TotalAmount"))
					{
						sColumnName = oGridDesctiptor.DisplayName;
						aoSourceList.Add(sColumnName);
						// Hashtable.Add throws on a repeated display name, and the catch below
						// then stops the loop, leaving later descriptors out.
						htSourceMap.Add(sColumnName, new object [] { oGridDesctiptor, null });
						
						//now put the extra amount column in
						ArrayList aoList = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetSortedItemList(true, new ccListItem.ccListItemComparer(null));
						for (int k = 0; k < aoList.Count; k++)
						{
							ccListItem oListItem = aoList[k] as ccListItem;
							sColumnName = oGridDesctiptor.DisplayName + " (" + oListItem.ItemValue + " only)";
							// A per-category row pairs the ExpenseCategoryId descriptor, not the
							// amount descriptor, with that category's list item ID.
							htSourceMap.Add(sColumnName, new object [] { ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor(enumObjectTypes.ExpenseCategoryId.ToString()), oListItem.ID });
							sColumnName = " -- " + sColumnName;
							aoSourceList.Add(sColumnName);
						}
					}
					else if (!oGridDesctiptor.FieldName.Equals("Image"))
					{
						sColumnName = oGridDesctiptor.DisplayName;
						aoSourceList.Add(sColumnName);
						htSourceMap.Add(sColumnName, new object [] { oGridDesctiptor, null });
					}
				}
			}
			catch (Exception oEx)
			{
				ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx);
			}
		}

		/// <summary>
		/// Resets the control while keeping the same descriptor instances.
		/// </summary>
		public void Reinitialize()
		{
			string sMethodName = "reinitialize()";
			try
			{
                // Only the destination maps are cleared; source lists and maps from Initialize are
                // kept, so Initialize need not run again.
                htERDestinationMap.Clear();
				htUPDestinationMap.Clear();
				htReceiptDestinationMap.Clear();

				// The handler refreshes both lists here while the old group is still attached,
				// since the group is released only at the end.
				this.cbeColMappingType.SelectedIndex = 0;

				this.SetUnMappedFieldsIndex(0);
				this.SetMappedFieldsIndex(0);

				// With the group gone, later refreshes find no mappings until a new MappingGroup
				// is assigned.
				oMappingGroup = null;
			}
			catch (Exception oEx)
			{
				ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx);
			}
		}

		/// <summary>
		/// Populates the MappedFields box with a list of all the pertinante entries, 
		/// excluding deleted entries.
		/// </summary>
		/// <param name="sSearchField"></param>
		/// <returns></returns>
		private int RefreshEntriesForMappedFields(string sSearchField)
		{
			// Rebuilds the mapped list for the current type and returns the index of the last
			// entry whose text contains sSearchField, or -1 when that is null or nothing matches.
			string		sMapEntry		= "";
			bool		bMandatory		= false;
			int			iIndex			= -1;
					
			//get a list of all the mapped fields for the current mapping type
			ArrayList aoTempList = this.GetEntriesForMappingType(eColumnMappingType, aoCurrentSourceList);

			// For receipts, each required field that has no live mapping gets a placeholder row,
			// so the user sees it still needs a column.
			if (eColumnMappingType == DocumentType.iRECEIPT)
			{
				if (!this.bAmountMapped)
				{
					sMapEntry = "";
					// Produces e.g. "Amount  ->  Mapping Required (Click Edit)"; getFieldName
					// reduces it to "Amount", so Remove refuses it and Edit can create its first
					// mapping.
					sMapEntry = sMapEntry + this.sAMOUNT + "  ->  " + "Mapping Required (Click Edit)";
					aoTempList.Add(sMapEntry);
					bMandatory = true;
				}

				// mandatory expense category for receipt.
				if (!this.bCategoryMapped)
				{
					sMapEntry = "";
					sMapEntry = sMapEntry + this.sCATEGORY + "  ->  " + "Mapping Required (Click Edit)";
					aoTempList.Add(sMapEntry);
					bMandatory = true;
				}

				// Sorting again places the placeholders among the real entries alphabetically.
				if (bMandatory)
					aoTempList.Sort();
			}

			// The handler is detached while clearing so that emptying the box does not change
			// button states or clear the other list's selection.
			this.lbcMappedFields.SelectedIndexChanged -= new EventHandler(lbcMappedFields_SelectedIndexChanged);
			this.lbcMappedFields.Items.Clear();
			this.lbcMappedFields.SelectedIndexChanged += new EventHandler(lbcMappedFields_SelectedIndexChanged);

			for (int i = 0; i < aoTempList.Count; i++)
			{
				this.lbcMappedFields.Items.Add(aoTempList[i]);
				// Containment, not equality: searching "Amount" also matches "Amount (Meals only)
				// ->  C", and the last match wins.
				if (sSearchField != null && aoTempList[i].ToString().Contains(sSearchField))
				{
					iIndex = i;
				}
			}
			return iIndex;
		}

		/// <summary>
		/// Wrapper for selecting the mapped fields index.
		/// </summary>
		/// <param name="iIndex"></param>
		private void SetMappedFieldsIndex(int iIndex)
		{
			// Setting the index raises the list's SelectedIndexChanged handler unless the caller
			// has detached it; -1 clears the selection.
			this.lbcMappedFields.SelectedIndex = iIndex;
		}
		/// <summary>
		/// Wrapper for selecting the unmapped fields index.
		/// </summary>
		/// <param name="iIndex"></param>
		private void SetUnMappedFieldsIndex(int iIndex)
		{
			this.lbcUnmappedFields.SelectedIndex = iIndex;
		}

		/// <summary>
		/// Each mapping document type (i.e. Receipt, ER, or User Profile) has
		/// it's own Destination Hashtable which contains the corresponding values
		/// that represent which fields have been mapped.  Here the given 
		/// document type hashtable is updated.
		/// </summary>
		/// <param name="htCurrentDestinationMap"></param>
		/// <param name="eColumnMappingType"></param>
		private void UpdateDestinationMap(Hashtable htCurrentDestinationMap, DocumentType eColumnMappingType)
		{
			// Cleared first, so with no group the table ends up empty.
			htCurrentDestinationMap.Clear();
			if (MappingGroup != null)
			{
				ArrayList aoMappingList = new ArrayList();
				// Each value of the group's table is an ArrayList of ccExportMapping objects.
				ccMultiValueHashTable htMappingList = oMappingGroup.getMappingTable(eColumnMappingType);
				if (htMappingList != null && htMappingList.Count > 0)
				{
					aoMappingList = new ArrayList(htMappingList.Values);
				}
				for (int i = 0; i < aoMappingList.Count; i++)
				{
					ArrayList aoCurrentMappings = aoMappingList[i] as ArrayList;
		
					//loop through each field mapped to this excel column
					for (int j = 0; j < aoCurrentMappings.Count; j++)
					{
						ccExportMapping oCurrentMapping = aoCurrentMappings[j] as ccExportMapping;
						// Mappings flagged Deleted are left out, so removed columns drop out of
						// the table on rebuild.
						if (!oCurrentMapping.Deleted)
						{
							ccGridDescriptor oGridDescriptor = getGridDescriptorManager(eColumnMappingType).GetDescriptorByID(oCurrentMapping.DescriptorID.ToInt());
							// MapValue must be unique among the live mappings of a type, since
							// Hashtable.Add throws on a repeated key.
							htCurrentDestinationMap.Add(oCurrentMapping.MapValue, new object [] { oGridDescriptor, oCurrentMapping.ListItemID });
						}
					}
				}
			}
		}

		/// <summary>
		/// Each mapping document type (i.e. Receipt, ER, or User Profile) either uses
		/// the Container (ER), User Profile or Document (Receipt) descriptor manager.
		/// </summary>
		/// <param name="eColumnMappingType">The document type enumeration to get the appropriate manager.</param>
		/// <returns></returns>
		private ccGridDescriptorManager getGridDescriptorManager(DocumentType eColumnMappingType)
		{
			// Returns null for iEXPENSE_REPORT_DEFAULT and any type not listed, so callers must
			// pass one of the three mapped types.
			ccGridDescriptorManager oGridDescriptorMngr = null;
			switch (eColumnMappingType)
			{
				case DocumentType.iRECEIPT:
					oGridDescriptorMngr = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager);
					break;
				case DocumentType.iEXPENSE_REPORT:
					oGridDescriptorMngr = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMContainerDescriptorManager);
					break;
				case DocumentType.iUSER_PROFILE:
					oGridDescriptorMngr = ccObjectManager.getGridDescriptorManager(enumObjectTypes.UserProfileDescriptorManager);
					break;
				case DocumentType.iEXPENSE_REPORT_DEFAULT:
					/* do nothing */
					break;
			}

			return oGridDescriptorMngr;
		}

		/// <summary>
		/// Similar to RefreshEntriesForMappedFields, except this adds all the Unmapped fields to the source box.
		/// </summary>
		/// <param name="sSearchField"></param>
		/// <returns></returns>
		private int RefreshEntriesForUnmappedFields(string sSearchField)
		{
			// Rebuilds the unmapped list from the current source list, keeping only entries
			// without a live mapping, and returns the list index of the last entry matching
			// sSearchField, or -1.
			string	sSourceEntry	= "";
			string	sTempName		= "";
			int		iIndex			= -1;

			this.lbcUnmappedFields.SelectedIndexChanged -= new EventHandler(lbcUnmappedFields_SelectedIndexChanged);
			this.lbcUnmappedFields.Items.Clear();
			this.lbcUnmappedFields.SelectedIndexChanged += new EventHandler(lbcUnmappedFields_SelectedIndexChanged);

			bool bMandatoryAmount = false;

			for (int i = 0; i < aoCurrentSourceList.Count; i++)
			{
				sTempName = aoCurrentSourceList[i].ToString();

				// Ordinary fields: the required amount and category names are never listed here,
				// because the mapped list shows them as placeholders instead.
				if (sTempName != sAMOUNT && sTempName != sCATEGORY && !sTempName.Contains(sAMOUNT))
				{
					sTempName = getFieldName(sTempName);
					object[] oRequiredObjects = htCurrentSourceMap[sTempName] as object[];
					// A mapping counts as absent when the group has none for this {descriptor, ID}
					// pair or it is flagged Deleted.
					ccExportMapping oCurrentMapping = oMappingGroup.getExportMapping(oRequiredObjects[0] as ccGridDescriptor, oRequiredObjects[1] as ccID, eColumnMappingType);
					if (oCurrentMapping == null || oCurrentMapping.Deleted)
					{
						lbcUnmappedFields.Items.Add(aoCurrentSourceList[i]);

						if (sSearchField != null && aoCurrentSourceList[i].ToString().Contains(sSearchField))
						{
							sSourceEntry = aoCurrentSourceList[i].ToString();
						}
					}
				}
				else if (sTempName != sAMOUNT && sTempName.Contains(sAMOUNT))
				{
					sTempName = getFieldName(sTempName);
					object[] oRequiredObjects = htCurrentSourceMap[sTempName] as object[];
					ccExportMapping oCurrentMapping = oMappingGroup.getExportMapping(oRequiredObjects[0] as ccGridDescriptor, oRequiredObjects[1] as ccID, eColumnMappingType);
					if (oCurrentMapping == null || oCurrentMapping.Deleted)
					{
						bMandatoryAmount = true;
					}
				}
			}

			if (bMandatoryAmount)
			{
				foreach (string sName in aoCurrentSourceList)
				{
					if (sName == sAMOUNT)
					{
						// With an amount name "Amount" and category name "Category" this inserts
						// "Amount (by Category)" at the top, and only when the plain amount name
						// is in the current source list, which in practice means receipts.
						lbcUnmappedFields.Items.Insert(0, sAMOUNT + " (by " + sCATEGORY + ")");
						break;
					}
				}			
			}
			if (sSearchField != null)
			{
				// sSourceEntry keeps the last listed entry containing the search text, and its
				// position in the rebuilt box becomes the return value.
				iIndex = lbcUnmappedFields.Items.IndexOf(sSourceEntry);
			}
			return iIndex;
		}

		/// <summary>
		/// This method is called when attempted to close the column mapping page.
		/// The receipt Amount and Expense Category must both be mapped for the
		/// column mapping to pass.
		/// </summary>
		/// <returns></returns>
		public bool ValidateColumnMappingChanges()
		{
			bool bPass = true;
			// Passes when there is no group or the mapping type is not Excel; otherwise both plain
			// receipt mappings, amount and category with no list item ID, must exist and not be
			// Deleted.
			if (oMappingGroup != null && eMapType.Equals(ccExportMapping.enumMappingTypes.Excel))
			{
				ccGridDescriptor	oAmountDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("TotalAmount");
				ccGridDescriptor	oExpenseDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("ExpenseCategoryId");

				if (oMappingGroup.getExportMapping(oAmountDescriptor, null, DocumentType.iRECEIPT) == null || oMappingGroup.getExportMapping(oAmountDescriptor, null, DocumentType.iRECEIPT).Deleted ||
					oMappingGroup.getExportMapping(oExpenseDescriptor, null, DocumentType.iRECEIPT) == null || oMappingGroup.getExportMapping(oExpenseDescriptor, null, DocumentType.iRECEIPT).Deleted)
				{
					bPass = false;
				}
			}
			return bPass;
		}
		#endregion

		#region Private Event Handlers
			#region Column type change
			/// <summary>
			/// This is for which document type to map.  The Mapped and Unmapped fields updated corresponding to the 
			/// document type selecteed.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void cbeColMappingType_SelectedIndexChanged(object sender, EventArgs e)
			{
				string sMethodName = "cbeColMappingType_SelectIndexChanged(object, EventArgs)";
				try
				{
					int iIndex = this.cbeColMappingType.SelectedIndex;
					switch (iIndex)
					{
						// An index of -1 is handled as the receipt type.
						case -1:	// should never happen
						case 0:		// receipt
							this.eColumnMappingType			= DocumentType.iRECEIPT;
							lblColFields.Text = sCOLUMNS;
							lblUnmappedFields.Text = "Unmapped Columns";
							lblMappedFields.Text = "Mapped Columns";
							htCurrentSourceMap				= htReceiptSourceMap;
							htCurrentDestinationMap			= htReceiptDestinationMap;
							aoCurrentSourceList				= aoReceiptList;
							break;
						case 1:      // ER
							this.eColumnMappingType			= DocumentType.iEXPENSE_REPORT;
							lblColFields.Text = sCOLUMNS;
							lblUnmappedFields.Text = "Unmapped Columns";
							lblMappedFields.Text = "Mapped Columns";
							htCurrentSourceMap				= htERSourceMap;
							htCurrentDestinationMap			= htERDestinationMap;
							aoCurrentSourceList				= aoERList;
							break;
						case 2:		// UP
							this.eColumnMappingType			= DocumentType.iUSER_PROFILE;
							lblColFields.Text = sFIELDS;
							lblUnmappedFields.Text = "Unmapped Fields";
							lblMappedFields.Text = "Mapped Fields";
							htCurrentSourceMap				= htUPSourceMap;
							htCurrentDestinationMap			= htUPDestinationMap;
							aoCurrentSourceList				= aoUPList;
							break;
						default:
							break;
					}

					// The labels' text has just changed, so each is centred again over its list
					// box.
					lblUnmappedFields.Left = lbcUnmappedFields.Left + (lbcUnmappedFields.Width - lblUnmappedFields.Width) / 2;
					lblMappedFields.Left = lbcMappedFields.Left + (lbcMappedFields.Width - lblMappedFields.Width) / 2;

					this.RefreshEntriesForUnmappedFields(null);
					this.RefreshEntriesForMappedFields(null);
				
					// Selecting the first unmapped row runs its handler, which sets the Map,
					// Remove and Edit buttons.
					this.SetUnMappedFieldsIndex(0);
				}
				catch (Exception oEx)
				{
					ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx);
				}
			}
			#endregion

			#region Deletion
			/// <summary>
			/// This event is for the deletion of the selected mapped columns.  The required Amount and
			/// Expense Category fields can't be removed.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void sbtnDelete_Click(object sender, EventArgs e)
			{
				string sMethodName = "sbtnDelete_Click(object, EventArgs)";
				try
				{
					bool bExportMap			= false;
					int	 iIndex				= -1;
					string sFieldName = string.Empty;

					// SelectedIndex is -1 only when nothing is selected; otherwise every selected
					// index is processed.
					if(lbcMappedFields.SelectedIndex != -1)
					{
						for (int i = 0; i < lbcMappedFields.SelectedIndices.Count; i++)
						{
							int iMapIndex = lbcMappedFields.SelectedIndices[i];
							string sSelectedText = lbcMappedFields.Items[iMapIndex].ToString();
							string sTempName = getFieldName(sSelectedText);

							//can't delete Amount
							if (sTempName == sAMOUNT)
							{
								MessageBox.Show("The '" + sAMOUNT + "' field is required and can't be removed.", "Can't Delete Required Field", MessageBoxButtons.OK);
							}
							else if (sTempName == sCATEGORY)
							{
								MessageBox.Show("The '" + sCATEGORY + "' field is required and can't be removed.", "Can't Delete Required Field", MessageBoxButtons.OK);
							}
							else
							{
								// The first removed field's name is kept so that its row can be
								// selected in the unmapped list afterwards.
								if (sFieldName == string.Empty)
								{
									sFieldName = sTempName;
								}
								// The list text was reduced to a source-map key, so the lookup
								// yields the {descriptor, ID} pair that identifies the mapping
								// within the group.
								object[] oRequiredObjects = htCurrentSourceMap[sTempName] as object[];
								oMappingGroup.deleteExportMapping(oRequiredObjects[0] as ccGridDescriptor, oRequiredObjects[1] as ccID, this.eColumnMappingType);
								bExportMap = true;
							}
						}
					}
					if (bExportMap)
					{
						IsDirty = true;

						// Returns the removed field's new position in the unmapped list, or -1
						// when it is not listed by name, as with per-category amounts, which
						// appear only through the combined entry.
						iIndex = this.RefreshEntriesForUnmappedFields(sFieldName);
						this.RefreshEntriesForMappedFields(null);

						UpdateDestinationMap(this.htCurrentDestinationMap, eColumnMappingType);

						this.SetUnMappedFieldsIndex(iIndex);
					}
				}
				catch (Exception oEx)
				{
					ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx);
				}
			}
			#endregion

			#region Mapped field selection
			/// <summary>
			/// When the selected index changes of the Unmapped fields, the Map button is enabled
			/// if there is a selection, and the Remove and Edit buttons are disabled.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void lbcUnmappedFields_SelectedIndexChanged(object sender, EventArgs e)
			{
				string sMethodName = "lbcUnmappedFields_SelectedIndexChanged(object, EventArgs)";

				try
				{
					// Map is enabled only while an unmapped row is selected; Remove and Edit need
					// a mapped-row selection, which this handler clears.
					if (lbcUnmappedFields.SelectedIndex == -1)
					{
						this.sbtnMap.Enabled = false;		
					}
					else
					{
						this.sbtnMap.Enabled = true;
					}

					this.sbtnRemove.Enabled = false;
					this.sbtnEdit.Enabled = false;

					// Detached while clearing the other list so the two handlers do not keep
					// triggering each other.
					this.lbcMappedFields.SelectedIndexChanged -= new EventHandler(lbcMappedFields_SelectedIndexChanged);
					this.SetMappedFieldsIndex(-1);
					this.lbcMappedFields.SelectedIndexChanged += new EventHandler(lbcMappedFields_SelectedIndexChanged);
				}
				catch (Exception oEx)
				{
					ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx);
				}
			}
			#endregion

			#region Mapping
			//*** To Map ***//
			private void sbtnMap_Click(object sender, EventArgs e)
			{
				string sMethodName = "sbtnMap_Click(object, EventArgs)";
				try
				{
					string sMapValue;
					bool bExportMap = false;
					int iIndex = -1;

					if (this.lbcUnmappedFields.SelectedIndex != -1)
					{
						string sSourceColumn = this.lbcUnmappedFields.Items[this.lbcUnmappedFields.SelectedIndex].ToString();
						// The combined "(by Category)" entry reduces to the plain amount name, so
						// the dialog opens on the amount field.
						string sFieldName = getFieldName(sSourceColumn);

						object[] oRequiredObjects = htCurrentSourceMap[sFieldName] as object[];
						ccExportMapping oCurrentMappedField = oMappingGroup.getExportMapping(oRequiredObjects[0] as ccGridDescriptor, oRequiredObjects[1] as ccID, eColumnMappingType);

						// Lines already mapped for the current type are given to the dialog.
						ArrayList aoCurrentReceiptHeadings = GetEntriesForMappingType(eColumnMappingType, aoCurrentSourceList);

						ccMapFieldDialog oMappingDialog = new ccMapFieldDialog("MAP", sFieldName, eColumnMappingType, iStartingRow, 
							oCurrentMappedField, oMappingGroup, htCurrentDestinationMap, htReceiptDestinationMap,
							htERDestinationMap, htUPDestinationMap, htCurrentSourceMap, aoCurrentReceiptHeadings);
						// Lets the dialog rebuild any destination table through
						// UpdateDestinationMap.
						oMappingDialog.setUpdateDestinationMapDelegate = new updateDestinationMapDelegate(UpdateDestinationMap);

						DialogResult eResult = oMappingDialog.ShowDialog(this);

						// Any result other than Cancel is taken as acceptance.
						if (!eResult.Equals(DialogResult.Cancel))
						{
							// The dialog can return a different field, such as one per-category
							// amount, so the pair and existing mapping are looked up again under
							// that name.
							if (oMappingDialog.getFinalFieldName() != sFieldName)
							{
								sFieldName = oMappingDialog.getFinalFieldName();
								oRequiredObjects = htCurrentSourceMap[sFieldName] as object[];
								oCurrentMappedField = oMappingGroup.getExportMapping(oRequiredObjects[0] as ccGridDescriptor, oRequiredObjects[1] as ccID, eColumnMappingType);
							}

							sMapValue = oMappingDialog.getMapValue();

							// With no existing mapping a new Excel mapping is created and added to
							// the group; an existing one, possibly Deleted, is revived with the
							// new column value.
							if (oCurrentMappedField == null)
							{
								oCurrentMappedField = new ccExportMapping(new ccID(enumObjectTypes.ExportMapping), oMappingGroup.GroupName, sMapValue, ccExportMapping.enumMappingTypes.Excel, new ccID(((ccGridDescriptor)oRequiredObjects[0]).DescriptorId.ToString()), oRequiredObjects[1] as ccID, eColumnMappingType, false);
								oMappingGroup.addExportMapping(oCurrentMappedField);
							}
							else
							{
								oCurrentMappedField.Deleted = false;
								oCurrentMappedField.MapValue = sMapValue;
							}
							bExportMap = true;
						}

						if (bExportMap)
						{
							IsDirty = true;

							// The new field's entry is found by name so it can be selected, and
							// that selection runs the mapped-list handler to set the buttons.
							iIndex = this.RefreshEntriesForMappedFields(sFieldName);
							this.RefreshEntriesForUnmappedFields(null);
							UpdateDestinationMap(this.htCurrentDestinationMap, eColumnMappingType);
							this.SetMappedFieldsIndex(iIndex);
						}
					}
				}
				catch (Exception oEx)
				{
					ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx);
				}
			}
			#endregion

			#region Mapped->Unmapped selection
			/// <summary>
			/// This is for the selected index in the Mapped fields.
			/// This event disables the Remove and Edit buttons if there is no selection.
			/// With several selected items only Remove is enabled.
			/// The Map button is always disabled.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void lbcMappedFields_SelectedIndexChanged(object sender, EventArgs e)
			{
				string sMethodName = "lbcMappedFields_SelectedIndexChanged(object, EventArgs)";

				try
				{
					// Several selected rows enable only Remove, because Edit works on one mapping.
					if (lbcMappedFields.SelectedIndices.Count > 1)
					{
						this.sbtnRemove.Enabled = true;
						this.sbtnEdit.Enabled = false;
					}
					else if (this.lbcMappedFields.SelectedIndex == -1)
					{
						this.sbtnRemove.Enabled = false;
						this.sbtnEdit.Enabled = false;
					}
					else if (this.lbcMappedFields.SelectedIndex != -1)
					{
						this.sbtnRemove.Enabled = true;
						this.sbtnEdit.Enabled = true;
					}
					this.sbtnMap.Enabled = false;

					// Detached while clearing so this change does not run the unmapped handler and
					// undo the button states just set.
					this.lbcUnmappedFields.SelectedIndexChanged -= new EventHandler(lbcUnmappedFields_SelectedIndexChanged);
					this.SetUnMappedFieldsIndex(-1);
					this.lbcUnmappedFields.SelectedIndexChanged +=new EventHandler(lbcUnmappedFields_SelectedIndexChanged);
				}
				catch (Exception oEx)
				{
					ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx, "There was an error updating the active control due to a change in which list item is selected.", false, false);
				}
			}
			#endregion

			#region Sizing
			/// <summary>
			/// Whenever this control is resized, the child controls need to be resized as well.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void this_Resize(object sender, EventArgs e)
			{
				//Resize Wedge
				this.lbcUnmappedFields.Width = (int)(this.Width * .40);
				// Each list takes 40% of the width: at 456 pixels each is 182 wide, and the mapped
				// list's Left is 456 - 5 - 182 = 269.
				this.lbcMappedFields.Width = (int)(this.Width * .40);

				this.lbcMappedFields.Left = this.Width - 5 - this.lbcMappedFields.Width;

				lblUnmappedFields.Left = lbcUnmappedFields.Left + (lbcUnmappedFields.Width - lblUnmappedFields.Width) / 2;
				lblMappedFields.Left = lbcMappedFields.Left + (lbcMappedFields.Width - lblMappedFields.Width) / 2;

				this.sbtnMappingSummary.Left = lbcMappedFields.Left + (lbcMappedFields.Width - sbtnMappingSummary.Width) / 2;
				this.sbtnEdit.Left = lbcMappedFields.Left + (lbcMappedFields.Width - sbtnEdit.Width) / 2;

				// Map is centred in the gap between the lists: with the unmapped list's Right at
				// 186, Left becomes 186 + (269 - 186 - 82) / 2 = 186, because integer division
				// drops the half pixel.
				this.sbtnMap.Left = lbcUnmappedFields.Right + (this.lbcMappedFields.Left - lbcUnmappedFields.Right - this.sbtnMap.Width) / 2;
				this.sbtnRemove.Left = this.sbtnMap.Left;
			}

			/// <summary>
			/// If the mapped fields box resizes, the mapping summary button follows it.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void lbcMappedFields_Resize(object sender, EventArgs e)
			{
				// The summary button keeps the mapped list's width and left edge, so the centring
				// in this_Resize leaves it flush with the list.
				this.sbtnMappingSummary.Width = this.lbcMappedFields.Width;
				this.sbtnMappingSummary.Left = this.lbcMappedFields.Left;
			}
		#endregion

			#region Mapping Summary
		/// <summary>
		/// This is the event handler for the Mapping Summary button, which just launches
		/// the MapSummaryDialog dialog box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sbtnMappingSummary_Click(object sender, EventArgs e)
		{
			string sMethodName = "sbtnMappingSummary_Click(object, EventArgs)";
			try
			{
				// Builds a table from each type to its sorted mapping lines, leaving out types
				// with none, and shows it in the summary dialog.
				ArrayList aoMapList = new ArrayList();
				Hashtable htDestinationMap = new Hashtable();

				//Receipts
				aoMapList = GetEntriesForMappingType(DocumentType.iRECEIPT, aoReceiptList);
				// These calls also reset the amount and category flags, which then reflect the
				// profile type, the last one queried.
				if (aoMapList.Count != 0)
				{
					htDestinationMap.Add(DocumentType.iRECEIPT, aoMapList);
				}

				//ERs
				aoMapList = GetEntriesForMappingType(DocumentType.iEXPENSE_REPORT, aoERList);
				if (aoMapList.Count != 0)
				{
					htDestinationMap.Add(DocumentType.iEXPENSE_REPORT, aoMapList);
				}

				//UPs
				aoMapList = GetEntriesForMappingType(DocumentType.iUSER_PROFILE, aoUPList);
				if (aoMapList.Count != 0)
				{
					htDestinationMap.Add(DocumentType.iUSER_PROFILE, aoMapList);
				}
				ccMapSummaryDialog oDialog = new ccMapSummaryDialog(htDestinationMap);
				oDialog.ShowDialog(this);
			}
			catch (Exception oEx)
			{
				ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx);
			}
		}
			#endregion
		#endregion

		#region Private Methods
		/// <summary>
		/// This method builds the display entries of the mapped fields and records whether or not the Amount and
		/// Expense Category are mapped.
		/// </summary>
		/// <param name="eColumnMappingType"></param>
		/// <param name="aoSourceList"></param>
		/// <returns></returns>
		private ArrayList GetEntriesForMappingType(DocumentType eColumnMappingType, ArrayList aoSourceList)
		{
			// Produces "name  ->  column" lines for every live mapping of the given type, sorted,
			// and sets the amount and category flags as it goes; with no group it returns an empty
			// list.
			ArrayList aoTempList = new ArrayList();
			bAmountMapped = false;
			bCategoryMapped = false;

			if (MappingGroup != null)
			{
				ArrayList aoMappingList = new ArrayList();
				ccMultiValueHashTable htMappingList = oMappingGroup.getMappingTable(eColumnMappingType);
				if (htMappingList != null && htMappingList.Count > 0)
				{
					aoMappingList = new ArrayList(htMappingList.Values);
				}
				for (int i = 0; i < aoMappingList.Count; i++)
				{
					ArrayList aoCurrentMappings = aoMappingList[i] as ArrayList;
		
					//loop through each field mapped to this excel column
					for (int j = 0; j < aoCurrentMappings.Count; j++)
					{
						ccExportMapping oCurrentMapping = aoCurrentMappings[j] as ccExportMapping;
						if (!oCurrentMapping.Deleted)
						{
							ccGridDescriptor oGridDescriptor = null;
							if (oCurrentMapping.ListItemID == null)
							{
								oGridDescriptor = getGridDescriptorManager(eColumnMappingType).GetDescriptorByID(oCurrentMapping.DescriptorID.ToInt());
								// Only descriptors whose display name is in the given source list
								// are shown, so mappings for filtered-out descriptors stay hidden.
								if (aoSourceList.Contains(oGridDescriptor.DisplayName))
								{
									string sMapEntry= "";
									sMapEntry = sMapEntry + oGridDescriptor.DisplayName + "  ->  " + oCurrentMapping.MapValue;
									aoTempList.Add(sMapEntry);

									if (oGridDescriptor.DisplayName == this.sAMOUNT)
									{
										this.bAmountMapped = true;
									}
									if (oGridDescriptor.DisplayName == this.sCATEGORY)
									{
										this.bCategoryMapped = true;
									}
								}
							}
							else
							{
								string sMapEntry= "";
								// Per-category mappings show as the amount name plus the category,
								// e.g. "Amount (Meals only)  ->  C", which matches the source-map
								// key that getFieldName recovers.
								oGridDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("TotalAmount");
								ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptorByID(oCurrentMapping.DescriptorID.ToInt());
								ccListItem oListItem = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).getValueById(oCurrentMapping.ListItemID);
								sMapEntry = sMapEntry + oGridDescriptor.DisplayName + " (" + oListItem.ItemValue + " only)" + "  ->  " + oCurrentMapping.MapValue;
								aoTempList.Add(sMapEntry);
							}
						}
					}
				}
				// Sorting happens only when a group is set.
				aoTempList.Sort();
			}
			return aoTempList;
		}

		/// <summary>
		/// Gets a field name from the String, parsing off any other things like "Amount (by...)", " -> ..." or " -- ".
		/// </summary>
		/// <param name="sSelectedText"></param>
		/// <returns></returns>
		private string getFieldName(string sSelectedText)
		{
			string sResult = sSelectedText;
			// The combined entry maps back to the plain amount field.
			if (sSelectedText == sAMOUNT + " (by " + sCATEGORY + ")")
			{
				return sAMOUNT;
			}

			if (sSelectedText.Contains(sARROW))
			{
				int iIndex = sSelectedText.IndexOf(sARROW);
				// Drops the arrow and the two spaces before it: in "Vendor  ->  B" the arrow is at
				// index 8, so Substring(0, 6) gives "Vendor".
				sResult = sSelectedText.Substring(0, iIndex - 2);
			}
			if (sSelectedText.Contains("--"))
			{
				int iIndex = sSelectedText.IndexOf("--");
				// Skips "-- " after the marker: " -- Amount (Meals only)" has "--" at index 1, so
				// the result starts at index 4 and is "Amount (Meals only)".
				sResult = sSelectedText.Substring(iIndex + 3);
			}
			return sResult;
		}
		#endregion

        private void sbtnEdit_Click(object sender, System.EventArgs e)
        {
            string sMethodName = "sbtnEdit_Click(object, EventArgs)";
            try
            {
                string sMapValue;
                bool bExportMap = false;
                // Remembered so that the same position is selected again after the lists are
                // rebuilt and re-sorted.
                int iIndex = lbcMappedFields.SelectedIndex;

                if (this.lbcMappedFields.SelectedIndex != -1)
                {
                    string sSourceColumn = this.lbcMappedFields.Items[this.lbcMappedFields.SelectedIndex].ToString();
                    string sFieldName = getFieldName(sSourceColumn);

                    // A placeholder row reduces to the required field's name, so Edit finds no
                    // mapping and the code below creates one.
                    object[] oRequiredObjects = htCurrentSourceMap[sFieldName] as object[];
                    ccExportMapping oCurrentMappedField = oMappingGroup.getExportMapping(oRequiredObjects[0] as ccGridDescriptor, oRequiredObjects[1] as ccID, eColumnMappingType);

                    // Receipt lines are passed to the dialog whichever type is current, and this
                    // call also resets the flags for the receipt type.
                    ArrayList aoCurrentReceiptHeadings = GetEntriesForMappingType(DocumentType.iRECEIPT, aoReceiptList);

                    ccMapFieldDialog oMappingDialog = new ccMapFieldDialog("EDIT", sFieldName, eColumnMappingType, iStartingRow,
                        oCurrentMappedField, oMappingGroup, htCurrentDestinationMap, htReceiptDestinationMap,
                        htERDestinationMap, htUPDestinationMap, htCurrentSourceMap, aoCurrentReceiptHeadings);
                    oMappingDialog.setUpdateDestinationMapDelegate = new updateDestinationMapDelegate(UpdateDestinationMap);

                    DialogResult eResult = oMappingDialog.ShowDialog(this);

                    if (!eResult.Equals(DialogResult.Cancel))
                    {
                        if (oMappingDialog.getFinalFieldName() != sFieldName)
                        {
                            sFieldName = oMappingDialog.getFinalFieldName();
                            oRequiredObjects = htCurrentSourceMap[sFieldName] as object[];
                            oCurrentMappedField = oMappingGroup.getExportMapping(oRequiredObjects[0] as ccGridDescriptor, oRequiredObjects[1] as ccID, eColumnMappingType);
                        }

                        sMapValue = oMappingDialog.getMapValue();


                        if (oCurrentMappedField == null)
                        {
                            // As in sbtnMap_Click, a missing mapping is created and added, and an
                            // existing one is revived with the new column value.
                            oCurrentMappedField = new ccExportMapping(new ccID(enumObjectTypes.ExportMapping), oMappingGroup.GroupName, sMapValue, ccExportMapping.enumMappingTypes.Excel, new ccID(((ccGridDescriptor)oRequiredObjects[0]).DescriptorId.ToString()), oRequiredObjects[1] as ccID, eColumnMappingType, false);
                            oMappingGroup.addExportMapping(oCurrentMappedField);
                        }
                        else
                        {
                            oCurrentMappedField.Deleted = false;
                            oCurrentMappedField.MapValue = sMapValue;
                        }
                        bExportMap = true;

                    }

                    if (bExportMap)
                    {
                        IsDirty = true;

                        RefreshEntriesForMappedFields(null);
                        RefreshEntriesForUnmappedFields(null);
                        UpdateDestinationMap(htCurrentDestinationMap, eColumnMappingType);
                        // Selects the old position, which after re-sorting may hold a different
                        // entry.
                        SetMappedFieldsIndex(iIndex);
                    }
                }
            }
            catch (Exception oEx)
            {
                ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx);
            }
        }

        /// <summary>
        /// Empties only the two list boxes; the source and destination maps and the group are
        /// untouched.
        /// </summary>
        public void clearFields()
        {
            string sMethodName = "clearFields()";
            try
            {
                lbcUnmappedFields.Items.Clear();
                lbcMappedFields.Items.Clear();
            }
            catch (Exception oEx)
            {
                ccErrorLogger.logError(sCLASS_NAME, sMethodName, oEx, "There was an error clearing the fields.", false, false);
            }
        }
  }
}
