using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors.Controls;
using Keys = System.Windows.Forms.Keys;
using Excel = Microsoft.Office.Interop.Excel;

namespace com.elmeren.gui.controls.export
{
    using com.elmeren.gui.forms;
    using com.elmeren.utilities.events;

    /// <summary>
    /// Summary description for ccExportMappingControl.
    /// </summary>
    internal class ccExportMappingControl : System.Windows.Forms.UserControl, INotifyDirtyStateChanged
    {
        /// <summary>
        /// Used both as the source name in error logs and as this control's Name in
        /// InitializeComponent.
        /// </summary>
        private const string sCLASS_NAME = "ccExportMappingControl";

        #region Variables

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlExcel;
        private DevExpress.XtraEditors.ComboBoxEdit cbeExcelMaps;
        private System.Windows.Forms.Label lblMaps;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnDeleteExcelMap;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnNewExcelMap;
        private System.Windows.Forms.GroupBox gbxExcelMap;
        private System.Windows.Forms.GroupBox gbxSheetMappings;
        private System.Windows.Forms.GroupBox gbxExcelTemplate;
        private DevExpress.XtraEditors.TextEdit teTemplateFile;
        private System.Windows.Forms.Label lblTemplateFile;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnBrowse;
        private DevExpress.XtraEditors.TextEdit teReceiptSheetId;
        private System.Windows.Forms.Label lblReceiptSheetID;
        private DevExpress.XtraEditors.TextEdit teImageSheetId;
        private System.Windows.Forms.Label lblImageSheetID;
        private DevExpress.XtraEditors.TextEdit teCommentSheetId;
        private System.Windows.Forms.Label lblCommentSheetID;
        private System.Windows.Forms.Label lblSheetName;
        private System.Windows.Forms.GroupBox gbxFieldMappings;
        private ccColumnMappingControl oExcelColumnMappingControl;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnMappingDetails;
        private System.Windows.Forms.OpenFileDialog ofdTemplateFile;
        /// <summary>
        /// aoExcelMaps also keeps maps marked Deleted. The combo lists only the non-deleted ones,
        /// in list order, so a combo index is not a list index. Every lookup recounts while
        /// skipping deleted entries. aoUnusedExportMappings collects mappings pushed out by a
        /// rename collision; save() stores and then clears them.
        /// </summary>
        private ArrayList aoExcelMaps, aoUnusedExportMappings = new ArrayList();
        /// <summary>
        /// Keyed by map group name. It must be re-keyed whenever a map is renamed, or lookups by
        /// GroupName return null.
        /// </summary>
        private Hashtable htExportMappings;
        /// <summary>
        /// bInitializing makes processColumnMappingChanges return true, skips the rename path and
        /// blank-name check, and keeps updateDirtyBitIfMapIsDirty from setting the dirty flag.
        /// bDeleting does the same for validation only, and only while a delete picks the next map.
        /// </summary>
        private bool bInitializing, bDeleting;
        /// <summary>
        /// This is the combo index of the last selection that passed validation. It is restored
        /// when validation refuses a change or when a rename drops the index to -1. Update it after
        /// every programmatic selection, or later reverts will land on the wrong map.
        /// </summary>
        private int iCurrentExcelMapIndex;
        /// <summary>
        /// bNewExcelMap is true only while a newly created map is being selected. During that time
        /// TemplateSheetMappings returns true, and the second required-fields branch in
        /// processColumnMappingChanges is skipped.
        /// </summary>
        private bool bNewExcelMap;

        private DirtyStateChangedHandler ez;
        private bool _isDirty;
        #endregion

        #region Events
        public event DirtyStateChangedHandler DirtyStateChanged
        {
            // Synchronized accessors lock on this instance while a handler is added or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ez += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ez -= value; }
        }

        /// <summary>
        /// The setter raises DirtyStateChanged only when the value is true. Setting it to false, as
        /// save() does, stays silent.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                if (_isDirty && ez != null) { ez(this, new DirtyStateChangedEventArgs(_isDirty)); }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Contructor for this class.
        /// </summary>
        public ccExportMappingControl()
        {
            // InitializeComponent must run first, because the labels and group boxes changed below
            // are created there.
            InitializeComponent();

            gbxFieldMappings.Text = gbxFieldMappings.Text.Replace("{PRODNAME}", System.Windows.Forms.Application.ProductName);
            gbxSheetMappings.Text = gbxSheetMappings.Text.Replace("{PRODNAME}", System.Windows.Forms.Application.ProductName);
            // This text is replaced in initialize() by one that includes the container name.
            lblReceiptSheetID.Text = Application.ProductName + " Folder and Receipt Data Maps To:";
            lblCommentSheetID.Text = Application.ProductName + " Folder and Receipt Comments Map To:";
            lblImageSheetID.Text = Application.ProductName + " Receipt Images Map To:";
        }
        #endregion

        #region Methods

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Initialize this control.
        /// </summary>
        public void initialize()
        {
            string methodName = "initialize()";

            try
            {
                // Set before the combo is filled and selected, so the handlers fired by the
                // initial selection neither validate nor set the dirty flag.
                bInitializing = true;

                //Set custom product name.
                lblReceiptSheetID.Text = Application.ProductName + " " + com.elmeren.state.ccObjectManager.getContainerName() + " and Receipt Data Maps To:";

                // Pre-load the open and save dialogs to the proper directory.
                ofdTemplateFile.InitialDirectory = MiraTro.Components.Branding.ccNameFactory.TEMPLATES_FOLDER;

                ofdTemplateFile.Filter = @"Microsoft Excel Templates (*.xlt, *.xltx)|*.xlt;*.xltx|" +
                @"Microsoft Excel Worksheet (*.xls, *.xlsx)|*.xls;*.xlsx";
                // FilterIndex is 1-based, so 1 selects the template filter in the list above.
                ofdTemplateFile.FilterIndex = 1;

                // Get managers that we will need for the Excel Maps and export mappings.
                com.elmeren.utilities.export.ccExcelMapManager oExcelMapManager = new com.elmeren.utilities.export.ccExcelMapManager();
                com.elmeren.utilities.export.ccExportMappingManager oMappingManager = new com.elmeren.utilities.export.ccExportMappingManager();

                // This is a list of Excel Maps.
                aoExcelMaps = oExcelMapManager.getExcelMaps();

                // Sort aoExcelMaps by its group name.
                aoExcelMaps.Sort(new com.elmeren.utilities.export.ccExcelMap.ccExcelMapSorter(com.elmeren.utilities.export.ccExcelMap.enumSortTypes.BY_GROUPNAME, true));

                // This is a table of Excel Maps that have a hash table of their mappings for each mapping type in it.
                htExportMappings = oMappingManager.MasterExportMappingTable;

                // Fill the Excel Map Combo Box with the Excel Map names.
                fillExcelMapComboBox();

                if (this.cbeExcelMaps.Properties.Items.Count > 0)
                {
                    // Setting index 0 raises SelectedIndexChanged, which loads the template and
                    // sheet names from the first map.
                    this.cbeExcelMaps.SelectedIndex = 0;
                    // Store so that previously selected Excel Map can be revert to later.
                    this.iCurrentExcelMapIndex = cbeExcelMaps.SelectedIndex;
                }
                else
                {
                    this.cbeExcelMaps.SelectedIndex = -1;

                    // Store so that previously selected Excel Map can be revert to later.
                    this.iCurrentExcelMapIndex = this.cbeExcelMaps.SelectedIndex;

                    // Call the event handler here manually so that all the controls and so on are set to their
                    //  default values.
                    this.cbeExcelMaps_SelectedIndexChanged(this, null);
                }

                // Initialize the column mappings custom control for the Excel Map.
                oExcelColumnMappingControl.Initialize(com.elmeren.utilities.export.ccExportMapping.enumMappingTypes.Excel);

                //set the starting row
                com.elmeren.utilities.export.ccExcelMap oMap = getCurrentlySelectedExcelMap();

                if (oMap != null)
                {
                    oExcelColumnMappingControl.StartingRow = oMap.StartingRow;
                }

                // Scale the controls if the this is not the normal DPI setting.
                applyDPIChanges();

                // Setting the template file above also set the dirty bit, so reset it.
                this.teTemplateFile.Reset();

                // Cleared only after teTemplateFile.Reset, so that reset also runs while the dirty
                // flag is suppressed.
                bInitializing = false;
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// Get the currently selected excel map.
        /// </summary>
        com.elmeren.utilities.export.ccExcelMap getCurrentlySelectedExcelMap()
        {
            com.elmeren.utilities.export.ccExcelMap oExcelMap = null;

            if (this.cbeExcelMaps.SelectedIndex > -1)
            {
                int iIndex = 0;
                // Converts a combo index to a list entry by counting only non-deleted maps. For
                // example, with the list [A, B(deleted), C], combo index 1 gives C. Returns null
                // when nothing is selected or the index is past the last visible map.
                for (int i = 0; i < aoExcelMaps.Count; i++)
                {
                    com.elmeren.utilities.export.ccExcelMap oEM = (com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i];

                    if (oEM.Deleted == false)
                    {
                        if (iIndex == cbeExcelMaps.SelectedIndex)
                        {
                            oExcelMap = oEM;
                            break;
                        }
                        iIndex++;
                    }
                }
            }
            return oExcelMap;
        }

        /// <summary>
        /// USE THIS METHOD TO FILL THE EXCEL MAP COMBO BOX.
        /// That way the deleted maps will not be shown.
        /// </summary>
        private void fillExcelMapComboBox()
        {
            // Clear the combo box first.
            this.cbeExcelMaps.Properties.Items.Clear();

            // The combo must list maps in the same order as aoExcelMaps, skipping deleted ones.
            // Every index lookup in this class depends on that. Call this after every sort, add or
            // delete.
            for (int i = 0; i < aoExcelMaps.Count; i++)
            {
                com.elmeren.utilities.export.ccExcelMap oEM = (com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i];
                if (oEM.Deleted == false)
                {
                    this.cbeExcelMaps.Properties.Items.Add(oEM.GroupName);
                }
            }

            // Delete is enabled only while at least one non-deleted map is listed.
            if (cbeExcelMaps.Properties.Items.Count > 0)
            {
                this.sbtnDeleteExcelMap.Enabled = true;
            }
            else
            {
                this.sbtnDeleteExcelMap.Enabled = false;
            }
        }

        /// <summary>
        /// Wrapper method for setting the dirty bit, if the map is dirty.
        /// </summary>
        /// <param name="oMap">The Excel Map to check.</param>
        private void updateDirtyBitIfMapIsDirty(com.elmeren.utilities.export.ccExcelMap oMap)
        {
            // This only ever sets the flag to true, and only when the map's own tracker reports a
            // change. It never clears the flag. It does nothing during initialize.
            if (!bInitializing)
            {
                if (oMap.DirtyEvents.getDirtyBitStatus() == true)
                {
                    this.IsDirty = true;
                }
            }
        }

        /// <summary>
        /// cbeExcelMaps is disabled along with the inputs, but the New and Delete buttons are not
        /// touched here. New stays available as the way out of the empty state.
        /// </summary>
        private void toggleEnabledStates(bool bEnabled)
        {
            sbtnBrowse.Enabled = bEnabled;
            teReceiptSheetId.Enabled = bEnabled;
            teImageSheetId.Enabled = bEnabled;
            sbtnMappingDetails.Enabled = bEnabled;

            lblReceiptSheetID.Enabled = bEnabled;
            lblImageSheetID.Enabled = bEnabled;
            lblCommentSheetID.Enabled = bEnabled;
            lblSheetName.Enabled = bEnabled;
            lblTemplateFile.Enabled = bEnabled;

            teTemplateFile.Enabled = bEnabled;
            gbxExcelTemplate.Enabled = bEnabled;
            gbxSheetMappings.Enabled = bEnabled;
            gbxFieldMappings.Enabled = bEnabled;
            cbeExcelMaps.Enabled = bEnabled;
            teCommentSheetId.Enabled = bEnabled;
            oExcelColumnMappingControl.Enabled = bEnabled;
        }

        /// <summary>
        /// Marks the currently selected excel map and its export mappings as deleted.
        /// </summary>
        private void deleteExcelMap()
        {
            // Check with the user to be sure that they want to delete this Excel Map.
            if (MessageBox.Show("Are you sure you wish to delete the current Excel Map?", "Confirm Deletion", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
            {
                // The map is fetched before fillExcelMapComboBox. After the refill, the same combo
                // index points at a different map.
                com.elmeren.utilities.export.ccExcelMap oExcelMap = getCurrentlySelectedExcelMap();

                // Mark it as deleted.
                oExcelMap.Deleted = true;

                // Set the dirty bit if needed.
                updateDirtyBitIfMapIsDirty(oExcelMap);

                // Refill the Excel Combo Box (ignore the deleted ones).
                fillExcelMapComboBox();

                // Then get the related export mappings.
                com.elmeren.utilities.export.ccExportMappingGroup oMappingGroup = (com.elmeren.utilities.export.ccExportMappingGroup)htExportMappings[oExcelMap.GroupName];

                // This is an array list of export mappings according to mapping type.
                ArrayList aoExportMappingTypes = oMappingGroup.getAllExportMappings();

                // Mark each type of Export Mapping as deleted.
                for (int i = 0; i < aoExportMappingTypes.Count; i++)
                {
                    ArrayList aoExportMappings = (ArrayList)aoExportMappingTypes[i];

                    for (int j = 0; j < aoExportMappings.Count; j++)
                    {
                        ((com.elmeren.utilities.export.ccExportMapping)aoExportMappings[j]).Deleted = true;
                    }
                }

                // The column control is reinitialized so it no longer holds the group whose
                // mappings were just marked deleted.
                this.oExcelColumnMappingControl.Reinitialize();

                if (cbeExcelMaps.Properties.Items.Count > 0)
                {
                    //make sure we dont get into the loop of get and delete on each
                    //change of the text
                    this.bDeleting = true;

                    // TextChanged is detached so selecting the next map is not treated as a
                    // rename. bDeleting lets the resulting SelectedIndexChanged load that map
                    // without validating the deleted one.
                    this.cbeExcelMaps.TextChanged -= new EventHandler(this.cbeExcelMaps_TextChanged);
                    //Select the first one in the list.
                    this.cbeExcelMaps.SelectedIndex = 0;
                    this.iCurrentExcelMapIndex = cbeExcelMaps.SelectedIndex;
                    this.cbeExcelMaps.TextChanged += new EventHandler(this.cbeExcelMaps_TextChanged);

                    this.cbeExcelMaps.Focus();
                    this.bDeleting = false;
                }
                else
                {
                    this.cbeExcelMaps.TextChanged -= new EventHandler(this.cbeExcelMaps_TextChanged);
                    this.cbeExcelMaps.SelectedIndex = -1;
                    this.iCurrentExcelMapIndex = cbeExcelMaps.SelectedIndex;
                    this.cbeExcelMaps.TextChanged += new EventHandler(this.cbeExcelMaps_TextChanged);
                    // Called by hand because the index is already -1. With no items left, the
                    // handler resets the sheet names to defaults and disables the inputs.
                    this.cbeExcelMaps_SelectedIndexChanged(null, null);
                    this.sbtnDeleteExcelMap.Enabled = false;
                    this.sbtnNewExcelMap.Focus();
                    this.oExcelColumnMappingControl.clearFields();
                }
            }
        }

        /// <summary>
        /// Renames the currently selected Excel Map and its mappings.
        /// </summary>
        /// <param name="sNewGroupName">The new name of the Excel Map.</param>
        private void updateExcelMap(string sNewGroupName)
        {
            string methodName = "updateExcelMap()";

            try
            {
                // Get the selected Excel Map.
                com.elmeren.utilities.export.ccExcelMap oExcelMap = getCurrentlySelectedExcelMap();

                // Another live map already using the new name keeps it; this map is not renamed.
                for (int i = 0; i < aoExcelMaps.Count; i++)
                {
                    com.elmeren.utilities.export.ccExcelMap oEM = (com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i];
                    if (!oEM.Deleted && !oEM.ID.Equals(oExcelMap.ID) && oEM.GroupName.Equals(sNewGroupName))
                    {
                        com.elmeren.utilities.acUserMessages.showUserMessage(com.elmeren.utilities.enumMessageNames.UsageError_ItemAlreadyExists, "An ExcelMap with that name");
                        return;
                    }
                }

                // Get the related export mappings.
                com.elmeren.utilities.export.ccExportMappingGroup oMappingGroup = (com.elmeren.utilities.export.ccExportMappingGroup)htExportMappings[oExcelMap.GroupName];

                // The old name is captured before the rename because it is the only key under
                // which the group can be removed from htExportMappings.
                string sOldGroupName = oExcelMap.GroupName;

                // Change the group name of the Excel Map.
                oExcelMap.GroupName = sNewGroupName;

                // Change the group name of the mappings.
                oMappingGroup.GroupName = sNewGroupName;

                // Set the dirty bit if needed.
                updateDirtyBitIfMapIsDirty(oExcelMap);

                // This is an array list of export mappings according to mapping type.
                ArrayList aoExportMappingTypes = oMappingGroup.getAllExportMappings();

                // Rename each type of Export Mapping.
                for (int i = 0; i < aoExportMappingTypes.Count; i++)
                {
                    ArrayList aoExportMappings = (ArrayList)aoExportMappingTypes[i];

                    for (int j = 0; j < aoExportMappings.Count; j++)
                    {
                        ((com.elmeren.utilities.export.ccExportMapping)aoExportMappings[j]).GroupName = sNewGroupName;
                    }
                }

                // Now update the master export mapping table.
                htExportMappings.Remove(sOldGroupName);

                //lets see if the name (new name here) already existed
                com.elmeren.utilities.export.ccExportMappingGroup oMappingGroupOld;
                // The new name already has a group in the table, for example one left by a deleted
                // map of that name. Its mappings are kept in aoUnusedExportMappings so save()
                // still stores them, and the entry is replaced by the renamed group.
                if (this.htExportMappings.ContainsKey(oMappingGroup.GroupName))
                {
                    oMappingGroupOld = (com.elmeren.utilities.export.ccExportMappingGroup)htExportMappings[oMappingGroup.GroupName];
                    aoExportMappingTypes = oMappingGroupOld.getAllExportMappings();

                    // Keep each of the old group's Export Mappings as unused.
                    for (int i = 0; i < aoExportMappingTypes.Count; i++)
                    {
                        ArrayList aoExportMappings = (ArrayList)aoExportMappingTypes[i];

                        for (int j = 0; j < aoExportMappings.Count; j++)
                        {
                            this.aoUnusedExportMappings.Add(aoExportMappings[j]);
                        }
                    }

                    //remove this old group and remove its mappings.
                    htExportMappings.Remove(oMappingGroup.GroupName);
                }
                // The removals above make sure the key is free. Without them, Hashtable.Add would
                // throw on the new name.
                htExportMappings.Add(oMappingGroup.GroupName, oMappingGroup);

                // Sort aoExcelMaps by its group name.
                aoExcelMaps.Sort(new com.elmeren.utilities.export.ccExcelMap.ccExcelMapSorter(com.elmeren.utilities.export.ccExcelMap.enumSortTypes.BY_GROUPNAME, true));

                // Now refill the Excel Map Combo Box and keep in mind the names may have changed.
                fillExcelMapComboBox();

                // Get the new index of the OLD Excel Map but make sure to not consider the deleted ones.
                int iExcelMap = 0;
                // The map is found again by ID, not name, because a deleted map can share the new
                // name. Handlers are detached so this reselect does not trigger validation or
                // another rename.
                for (int i = 0; i < aoExcelMaps.Count; i++)
                {
                    com.elmeren.utilities.export.ccExcelMap oEM = (com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i];
                    if (oEM.Deleted == false)
                    {
                        if (oEM.ID.Equals(oExcelMap.ID))
                        {
                            this.cbeExcelMaps.SelectedIndexChanged -= new EventHandler(cbeExcelMaps_SelectedIndexChanged);
                            this.cbeExcelMaps.TextChanged -= new EventHandler(cbeExcelMaps_TextChanged);
                            this.cbeExcelMaps.SelectedIndex = iExcelMap;
                            this.iCurrentExcelMapIndex = cbeExcelMaps.SelectedIndex;
                            this.cbeExcelMaps.TextChanged += new EventHandler(cbeExcelMaps_TextChanged);
                            this.cbeExcelMaps.SelectedIndexChanged += new EventHandler(cbeExcelMaps_SelectedIndexChanged);
                            break;
                        }
                        iExcelMap++;
                    }
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// Scale the designer controls.
        /// Original control layout and sizes are designed at 96 DPI.  If the user is not using 96 DPI then
        /// relocate the controls and resize the controls so that using the UI is just as easy as it was
        /// at 96 DPI. 
        /// </summary>
        private void applyDPIChanges()
        {
            string methodName = "applyDPIChanges()";

            try
            {
                if (com.elmeren.utilities.ccDPIUtil.ScalingRequired())
                {
                    // Runs only when scaling is required. The panel width is set first because
                    // every group box width is derived from it. Each group box height is adjusted
                    // before the next box is positioned from it.
                    this.Width = com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(Width);

                    //Change pnlExcel width (and any dependent widths) first as it has the maximum width
                    this.pnlExcel.Width = com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(this.pnlExcel.Width);
                    // The map box gets equal margins on both sides. For example, with a panel
                    // width of 700 and Left = 6, the width is 688.
                    this.gbxExcelMap.Width = this.pnlExcel.Width - (2 * gbxExcelMap.Left);

                    //Making changes starting the excel Map groupbox, top to bottom
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.lblMaps);
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.cbeExcelMaps);
                    com.elmeren.utilities.ccDPIUtil.adjustLeft(this.cbeExcelMaps, this.lblMaps, 5);
                    this.cbeExcelMaps.Width += 2;

                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.sbtnNewExcelMap);
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.sbtnDeleteExcelMap);
                    com.elmeren.utilities.ccDPIUtil.adjustLeft(this.sbtnNewExcelMap, this.cbeExcelMaps,
                        com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(30));
                    com.elmeren.utilities.ccDPIUtil.adjustLeft(this.sbtnDeleteExcelMap, this.sbtnNewExcelMap,
                        com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(20));
                    // The width is computed only after both buttons are placed, so the combo fills
                    // the gap between its label and the New button, less a scaled margin.
                    this.cbeExcelMaps.Width = sbtnNewExcelMap.Left - lblMaps.Left - lblMaps.Width -
                        com.elmeren.utilities.ccDPIUtil.getRelativeFontintValue(25);
                    // New is placed 10 px left of Delete, whatever adjustLeft did to it above.
                    this.sbtnNewExcelMap.Left = sbtnDeleteExcelMap.Left - sbtnNewExcelMap.Width - 10;

                    //Now Calculate the new Height
                    com.elmeren.utilities.ccDPIUtil.adjustHeight(this.gbxExcelMap);

                    //Excel Template Group Box
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.lblTemplateFile);
                    this.gbxExcelTemplate.Width = this.gbxExcelMap.Width;
                    // Positioned from gbxExcelMap, so this call must come after that box's
                    // adjustHeight.
                    com.elmeren.utilities.ccDPIUtil.adjustTop(this.gbxExcelTemplate, this.gbxExcelMap, 8);
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.sbtnBrowse);
                    // Browse shares a column with Delete, which keeps the right-hand edges of the
                    // boxes lined up.
                    this.sbtnBrowse.Left = this.sbtnDeleteExcelMap.Left - pnlExcel.Left;
                    com.elmeren.utilities.ccDPIUtil.adjustLeft(this.teTemplateFile, this.lblTemplateFile, 5);
                    this.teTemplateFile.Width = this.sbtnBrowse.Left - lblTemplateFile.Left - lblTemplateFile.Width - 20;
                    this.teTemplateFile.Width += 2;
                    //Now Calculate the new Height
                    com.elmeren.utilities.ccDPIUtil.adjustHeight(this.gbxExcelTemplate);

                    //Sheet Mapping Group Box next
                    this.gbxSheetMappings.Width = this.gbxExcelMap.Width;
                    com.elmeren.utilities.ccDPIUtil.adjustTop(this.gbxSheetMappings, this.gbxExcelTemplate, 8);
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.lblSheetName);
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.sbtnMappingDetails);
                    // Details is right-aligned with the right edge of Delete.
                    this.sbtnMappingDetails.Left = this.sbtnDeleteExcelMap.Right - this.sbtnMappingDetails.Width;

                    //Comment Sheet id
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.lblCommentSheetID);
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.teCommentSheetId);
                    com.elmeren.utilities.ccDPIUtil.adjustLeft(teCommentSheetId, lblCommentSheetID, 10);

                    //Folder/img Sheet id
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.lblReceiptSheetID);
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.teReceiptSheetId);
                    // The comment text box is the reference column for all three sheet boxes and
                    // their header, so it must be placed first.
                    this.lblSheetName.Left = this.teCommentSheetId.Left;
                    this.teReceiptSheetId.Left = this.teCommentSheetId.Left;

                    //image Sheet id
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.lblImageSheetID);
                    com.elmeren.utilities.ccDPIUtil.adjustWidthHeight(this.teImageSheetId);
                    this.teImageSheetId.Left = this.teCommentSheetId.Left;

                    // In all cases align the tops properly

                    this.lblSheetName.Top = 22;
                    // The height is adjusted after the header top is fixed, so the box wraps the
                    // rows placed from it.
                    com.elmeren.utilities.ccDPIUtil.adjustHeight(this.gbxSheetMappings);

                    // Align the tops relative to each other
                    com.elmeren.utilities.ccDPIUtil.adjustTop(this.teReceiptSheetId, this.lblSheetName, 3);
                    com.elmeren.utilities.ccDPIUtil.adjustTop(this.teImageSheetId, this.teReceiptSheetId, 3);
                    com.elmeren.utilities.ccDPIUtil.adjustTop(this.teCommentSheetId, this.teImageSheetId, 3);
                    // Each label sits 3 px below the top of its text box so their text lines up.
                    this.lblReceiptSheetID.Top = this.teReceiptSheetId.Top + 3;
                    this.lblImageSheetID.Top = this.teImageSheetId.Top + 3;
                    this.lblCommentSheetID.Top = this.teCommentSheetId.Top + 3;

                    //Field Mapping Group Box
                    this.gbxFieldMappings.Width = this.gbxExcelMap.Width;
                    com.elmeren.utilities.ccDPIUtil.adjustTop(this.gbxFieldMappings, this.gbxSheetMappings, 8);
                    com.elmeren.utilities.ccDPIUtil.adjustHeight(this.gbxFieldMappings);
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }
        #endregion

        #region Primary Methods
        /// <summary>
        /// Saves the settings that may have been changed for this UI component.
        /// </summary>
        public void save()
        {
            // Nothing is written unless the dirty flag is set. Every map is saved, deleted ones
            // included, followed by its mapping group. The names of live maps are collected so
            // that groups used only by deleted maps can be dropped afterwards.
            Hashtable names = new Hashtable();
            // Check to see if the UI component has indicated there is something to save.
            if (this.IsDirty)
            {
                // Save each Excel Map.
                for (int i = 0; i < aoExcelMaps.Count; i++)
                {
                    // Save the excel map.
                    ((com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i]).save();

                    string name = ((com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i]).GroupName;
                    // Get the mapping group.
                    com.elmeren.utilities.export.ccExportMappingGroup omappingGroup = (com.elmeren.utilities.export.ccExportMappingGroup)
                        htExportMappings[name];

                    // Save the export mapping group.
                    if (omappingGroup != null)
                    {
                        omappingGroup.save();
                    }

                    if ( !((com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i]).Deleted )
                    {
                        // Hashtable.Add throws on a repeated key, so the names of live maps must
                        // be unique by the time save runs.
                        names.Add(name, null);
                    }
                }

                for (int i = 0; i < aoExcelMaps.Count; i++)
                {
                    string name = ((com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i]).GroupName;
                    // A name is dropped only when no live map uses it. For example, with a deleted
                    // "A" and a live "A", the group "A" stays in both tables.
                    if ( !names.Contains(name) )
                    {
                        htExportMappings.Remove(((com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i]).GroupName);
                        com.elmeren.state.ccObjectManager.getExportMappingManager().MasterExportMappingTable.Remove(((com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i]).GroupName);
                    }
                }

                // Save each unused Export Mapping.
                for (int j = 0; j < aoUnusedExportMappings.Count; j++)
                {
                    com.elmeren.utilities.export.ccExportMapping oExportMapping = (com.elmeren.utilities.export.ccExportMapping)aoUnusedExportMappings[j];
                    oExportMapping.save();
                }

                aoUnusedExportMappings.Clear();

                // Clearing IsDirty raises no DirtyStateChanged, because the setter only raises on
                // true.
                this.IsDirty = false;
            }
        }

        /// <summary>
        /// Validates the changes that may have been made in the column mapping control.
        /// </summary>
        /// <returns>bool</returns>
        public bool processColumnMappingChanges()
        {
            // Assume that validation will succeed.
            bool bValidate = true;

            // The column mapping is not used in the business card module.
            // Select Files or Personalize when switching to a new module changes the
            //     tab focus to Personalize, but at that point we do not want to run this
            if ((com.elmeren.utilities.ProductConfiguration.DefaultModule != com.elmeren.utilities.ProductModule.BusinessCard)
                && !bInitializing
                && !bDeleting)
            {

                // Make sure that there is something to save.
                if (cbeExcelMaps.SelectedIndex > -1 && this.oExcelColumnMappingControl.MappingGroup != null)
                {
                    // If the name of the excel map is empty, remind user to enter the name.
                    if (cbeExcelMaps.SelectedItem.ToString().Trim() == string.Empty)
                    {
                        bValidate = false;
                        // The cast assumes this control is hosted inside a ccPersonalizeForm. In
                        // any other host, the cast throws.
                        ccPersonalizeForm oTheMainForm = (ccPersonalizeForm)this.TopLevelControl;
                        oTheMainForm.setTabFocus(com.elmeren.gui.forms.enumPersonalizeTabs.UserExportMappings);

                        cbeExcelMaps.Focus();
                        MessageBox.Show("Please enter the Excel Map name before continuing.", "Excel Map name required", MessageBoxButtons.OK);
                    }
                    //Check to verify that the sheet names that the user entered match the ones in the template, if so warn that the user will have to update them.

                    else if (!this.TemplateSheetMappings())
                    {
                        bValidate = false;
                        ccPersonalizeForm oTheMainForm = (ccPersonalizeForm)this.TopLevelControl;
                        oTheMainForm.setTabFocus(com.elmeren.gui.forms.enumPersonalizeTabs.UserExportMappings);

                        sbtnBrowse.Focus();
                    }
                    // Validate the column mapping.
                    else if (this.oExcelColumnMappingControl.ValidateColumnMappingChanges() == true)
                    {
                        // Remove the group name if it exists.
                        this.htExportMappings.Remove(oExcelColumnMappingControl.MappingGroup.GroupName);

                        // Add the mappings to the table.
                        this.htExportMappings.Add(oExcelColumnMappingControl.MappingGroup.GroupName, oExcelColumnMappingControl.MappingGroup);

                    }
                    else
                    {
                        ccGridDescriptor totalamount = state.ccObjectManager.getGridDescriptorManager(com.elmeren.utilities.enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("TotalAmount");
                        ccGridDescriptor expensecategory = state.ccObjectManager.getGridDescriptorManager(com.elmeren.utilities.enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("ExpenseCategoryId");
                        MessageBox.Show("The Receipt fields '" + totalamount.DisplayName + "' and '" + expensecategory.DisplayName + "' must be mapped before continuing. To do this, close this message, select each field (lower right) and click Edit.", "Required Fields Not Mapped", MessageBoxButtons.OK);
                        bValidate = false;
                        ccPersonalizeForm oTheMainForm = (ccPersonalizeForm)this.TopLevelControl;
                        oTheMainForm.setTabFocus(com.elmeren.gui.forms.enumPersonalizeTabs.UserExportMappings);
                        oExcelColumnMappingControl.Focus();
                        oExcelColumnMappingControl.ColumnMappingTypeIndex = 0;
                    }
                }
                else if (cbeExcelMaps.SelectedIndex > -1 && !bNewExcelMap)
                {
                    // Reached when a map is selected but the column control holds no mapping
                    // group. This is treated as the required fields being unmapped.
                    ccGridDescriptor totalamount = state.ccObjectManager.getGridDescriptorManager(com.elmeren.utilities.enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("TotalAmount");
                    ccGridDescriptor expensecategory = state.ccObjectManager.getGridDescriptorManager(com.elmeren.utilities.enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("ExpenseCategoryId");
                    MessageBox.Show(Application.ProductName + " requires that the Receipt fields '" + totalamount.DisplayName + "' and '" + expensecategory.DisplayName + "' be mapped before continuing.  Please correct this or delete the Excel Map before continuing.", "Required Fields Not Mapped", MessageBoxButtons.OK);
                    bValidate = false;
                    ccPersonalizeForm oTheMainForm = (ccPersonalizeForm)this.TopLevelControl;
                    oTheMainForm.setTabFocus(com.elmeren.gui.forms.enumPersonalizeTabs.UserExportMappings);
                    oExcelColumnMappingControl.Focus();
                    oExcelColumnMappingControl.ColumnMappingTypeIndex = 0;
                }
            }
            return bValidate;
        }

        /// <summary>
        /// Ensure the template sheet names support the sheets the user specified
        /// otherwise ask them if they would like to correct that
        /// </summary>
        private bool TemplateSheetMappings()
        {
            // New maps skip this check entirely, so no Excel instance is started for them.
            if (bNewExcelMap)
            {
                return true;
            }
            if ("" == this.teTemplateFile.Text || String.Empty == this.teTemplateFile.Text)
            {
                MessageBox.Show("An Excel template file has not been associated with the selected Excel Map. If you have a template file created, assign it using the Browse button (in step 2). If you do not have a template file, click on Personalize form help icon to learn how to quickly create one.", "Excel Template Required", MessageBoxButtons.OK, MessageBoxIcon.None);
                return false;
            }

            // This method runs on every map switch, so a template that was moved after selection
            // blocks leaving the map until it is browsed again or the map is deleted.
            if (!File.Exists(teTemplateFile.Text))
            {
                MessageBox.Show(teTemplateFile.Text + " does not exist! Please locate this template file through the Browse button or Delete the template.", "Excel Template not present", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            Excel.ApplicationClass excelApp;
            Excel.Workbooks xlWBs;
            Excel.Workbook tempWB;
            try
            {
                // Any COMException here makes the check pass, so the map is accepted unvalidated
                // when Excel cannot be started or the file cannot be opened. For the one error
                // code tested below, no message is shown. Other exception types are not caught in
                // this method.
                excelApp = new Excel.ApplicationClass();
                excelApp.Visible = false;
                xlWBs = excelApp.Workbooks;
                tempWB = xlWBs.Open(teTemplateFile.Text, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                if (e.ErrorCode != -2147221164) //This error code means COM class factory... are you sure you have Excel... installed?
                {
                    MessageBox.Show(@"There was a problem connecting to Microsoft Excel to validate the template file. If the problem persists, please contact customer support.",
                        "Problem Connecting To Microsoft Excel", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                return true;
            }

            List<string> userOrigWorkSheetNames = new List<string>();
            // The Worksheets collection is 1-based, so j runs from 1 to Count inclusive.
            for (int j = 1; j <= tempWB.Worksheets.Count; j++)
            {
                Excel.Worksheet oWorkSheet = (Excel.Worksheet)tempWB.Worksheets[j];
                userOrigWorkSheetNames.Add(oWorkSheet.Name);
            }
            // Close without saving, then close the Workbooks collection, then quit. The forced
            // collection afterwards releases the COM references so the hidden Excel instance can
            // exit.
            tempWB.Close(false, Type.Missing, Type.Missing);
            xlWBs.Close();
            excelApp.Quit();
            //force the workbook to be released then force the GC
            com.elmeren.utilities.ccGeneralUtil.CollectMemory();

            List<string> oNotFoundSheets = new List<string>();
            // List.Remove compares with the default string equality, which is exact and
            // case-sensitive, and removes one occurrence. A name entered in two boxes therefore
            // needs two sheets of that name. For example, template sheets {Sheet1, Sheet2, Data}
            // with names Sheet1/Sheet2/Sheet3 leave Sheet3 not found, and the method returns
            // false.
            if (!userOrigWorkSheetNames.Remove(teReceiptSheetId.Text))
                oNotFoundSheets.Add(teReceiptSheetId.Text);
            if (!userOrigWorkSheetNames.Remove(teImageSheetId.Text))
                oNotFoundSheets.Add(teImageSheetId.Text);
            if (!userOrigWorkSheetNames.Remove(teCommentSheetId.Text))
                oNotFoundSheets.Add(teCommentSheetId.Text);

            // Only the count matters. The missing names themselves are not shown to the user.
            if (oNotFoundSheets.Count == 0) return true;

            string sMessage = "The sheet names in the template file you selected do not match the names provided in Step 3. " +
                "In order to continue, please edit the names in Step 3 so that they match.";
            MessageBox.Show(sMessage, "Update Sheet Names", MessageBoxButtons.OK, MessageBoxIcon.None);
            return false;
        }
        #endregion Primary Methods

        #region Event Handlers

        #region Excel Map Handlers

        /// <summary>
        /// HANDLES THE SELECTED PAGE CHANGED EVENT FOR THE EXCEL MAP WORK BOOK.
        /// </summary>
        private void cbeExcelMaps_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cbeExcelMaps_SelectedIndexChanged(object, System.EventArgs)";

            try
            {
                if (this.cbeExcelMaps.SelectedIndex > -1)
                {
                    // Validate any changes and give the user a chance to enter missing or incorrect data.
                    if (processColumnMappingChanges())
                    {
                        // Clear the combo box text to make sure that the focus leaves the control
                        // and the correct suffix is shown
                        this.cbeExcelMaps.Reset();

                        // Same thing as using getCurrentlySelectedExcelMap() but we don't want to repeat the loop.
                        com.elmeren.utilities.export.ccExcelMap oExcelMap = null;
                        int iCount = 0;
                        for (int i = 0; i < aoExcelMaps.Count; i++)
                        {
                            if (((com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i]).Deleted == false)
                            {
                                if (iCount == cbeExcelMaps.SelectedIndex)
                                {
                                    oExcelMap = aoExcelMaps[i] as com.elmeren.utilities.export.ccExcelMap;
                                    break;
                                }
                                iCount++;
                            }
                        }

                        if (oExcelMap != null)
                        {
                            //in case we have the old absolute path for the sample template
                            //that came with 4.9.5.3, it will be updated to relative path to templates folder (as though the previous user
                            //selected a sample template from the templates folder)
                            if (oExcelMap.TemplateName.Equals(@"C:\Program Files\MiraTro Professional\exec\bin\templates\Sample Excel Template.xlt"))
                            {
                                // An old absolute path to the sample template is rewritten
                                // relative to the current templates folder. Any other path is left
                                // as it is.
                                oExcelMap.TemplateName = oExcelMap.TemplateName.Replace(@"C:\Program Files\MiraTro Professional\exec\bin\templates\", "");
                                oExcelMap.TemplateName = System.IO.Path.Combine(MiraTro.Components.Branding.ccNameFactory.TEMPLATES_FOLDER, oExcelMap.TemplateName);
                                this.getCurrentlySelectedExcelMap().TemplateName = oExcelMap.TemplateName;
                            }
                            // Set the values for the controls from the Excel Map that was selected.
                            this.teTemplateFile.Text = oExcelMap.TemplateName;
                            this.teReceiptSheetId.Text = oExcelMap.ElRecSheetId;
                            this.teImageSheetId.Text = oExcelMap.ImageSheetId;
                            this.teCommentSheetId.Text = oExcelMap.CommentSheetId;

                            // Test to see if some export mappings have been created, if not then create them.
                            if ((htExportMappings[oExcelMap.GroupName] as com.elmeren.utilities.export.ccExportMappingGroup) == null)
                            {
                                htExportMappings.Add(oExcelMap.GroupName, new com.elmeren.utilities.export.ccExcelExportMappingGroup(oExcelMap.GroupName));
                            }

                            // Set the column mapping controls new mapping group.
                            this.oExcelColumnMappingControl.MappingGroup =
                                htExportMappings[oExcelMap.GroupName] as com.elmeren.utilities.export.ccExportMappingGroup;
                            //set the starting row
                            com.elmeren.utilities.export.ccExcelMap oMap = getCurrentlySelectedExcelMap();
                            this.oExcelColumnMappingControl.StartingRow = oMap.StartingRow;
                            this.toggleEnabledStates(true);
                        }
                        // Set the new index of the currently selected excel map.
                        this.iCurrentExcelMapIndex = cbeExcelMaps.SelectedIndex;
                    }
                    else
                    {
                        // Turn off the selected index changed event tempoarily so that this event is not setup
                        //  in a recursive fashion.
                        this.cbeExcelMaps.SelectedIndexChanged -= new EventHandler(cbeExcelMaps_SelectedIndexChanged);
                        // Both handlers are detached because restoring the index would otherwise
                        // run this handler again and could also reach the rename path in
                        // cbeExcelMaps_TextChanged.
                        this.cbeExcelMaps.TextChanged -= new EventHandler(this.cbeExcelMaps_TextChanged);

                        // Return to the previously selected Excel Map.
                        this.cbeExcelMaps.SelectedIndex = this.iCurrentExcelMapIndex;

                        this.cbeExcelMaps.TextChanged += new EventHandler(this.cbeExcelMaps_TextChanged);
                        this.cbeExcelMaps.SelectedIndexChanged += new EventHandler(cbeExcelMaps_SelectedIndexChanged);
                    }
                }
                else
                {
                    //We're here because the user selected nothing (pressed escape) we need to clear out the input fields
                    if (cbeExcelMaps.SelectedText != String.Empty || cbeExcelMaps.Properties.Items.Count == 0)
                    {
                        this.teTemplateFile.Text = "";
                        this.teReceiptSheetId.Text = "Sheet1";
                        this.teImageSheetId.Text = "Sheet2";
                        this.teCommentSheetId.Text = "Sheet3";
                        this.toggleEnabledStates(false);
                    }
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// HANDLES THE BROWSE BUTTON'S CLICK EVENT FOR THE TEMPLATE FILE.
        /// </summary>
        private void sbtnBrowse_Click(object sender, System.EventArgs e)
        {
            string methodName = "sbtnBrowse_Click(object, System.EventArgs)";

            try
            {
                // Set the file dialog so that the first filter is showing.
                DialogResult dr = this.ofdTemplateFile.ShowDialog(this.ParentForm);
                if (dr.Equals(DialogResult.OK) == true)
                {
                    // The extension test ignores case. Any other extension shows a message and
                    // reopens the dialog, repeating until a valid file is chosen or the dialog is
                    // cancelled.
                    if (ofdTemplateFile.FileName.ToLower().EndsWith(".xls") == true ||
                        ofdTemplateFile.FileName.ToLower().EndsWith(".xlt") == true ||
                        ofdTemplateFile.FileName.ToLower().EndsWith(".xlsx") == true ||
                        ofdTemplateFile.FileName.ToLower().EndsWith(".xltx") == true)
                    {

                        // Set the text value.
                        this.teTemplateFile.Text = ofdTemplateFile.FileName;
                    }
                    else
                    {
                        MessageBox.Show("Please select a valid Excel spreadsheet or template file.", "Please Select Different File");
                        this.sbtnBrowse_Click(this, null);
                    }
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// HANDLES THE FOLDER SHEET ID VALIDATING EVENT.
        /// </summary>
        private void teReceiptSheetId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string methodName = "teReceiptsSheetID_Validating(object, System.ComponentModel.CancelEventArgs)";

            try
            {
                // The check uses trimmed, case-sensitive comparison. It only warns and refocuses;
                // e.Cancel stays false, so leaving the box is not blocked.
                if (this.teReceiptSheetId.Text.Trim().Equals(string.Empty)
                    || this.teReceiptSheetId.Text.Trim().Equals(this.teImageSheetId.Text.Trim())
                    || this.teReceiptSheetId.Text.Trim().Equals(this.teCommentSheetId.Text.Trim()))
                {
                    MessageBox.Show("Please enter a unique sheet name for the receipts.", "Error");
                    this.teReceiptSheetId.Focus();
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// HANDLES THE FOLDER SHEET TEXT CHANGED EVENT. 
        /// </summary>
        private void teReceiptSheetId_TextChanged(object sender, EventArgs e)
        {
            string methodName = "teReceiptSheetId_TextChanged(object, System.EventArgs)";

            try
            {
                // Get the selected excel map.
                com.elmeren.utilities.export.ccExcelMap oExcelMap = this.getCurrentlySelectedExcelMap();

                // If we got the Excel Map and the value actually changed then set dirty bit if the map is dirty.
                if (oExcelMap != null && !oExcelMap.ElRecSheetId.Equals(teReceiptSheetId.Text.Trim()))
                {
                    // The value is stored trimmed. Comparing against trimmed text keeps
                    // whitespace-only edits from touching the map. The box's MaxLength of 31
                    // matches the Excel limit on sheet-name length.
                    oExcelMap.ElRecSheetId = teReceiptSheetId.Text.Trim();
                    updateDirtyBitIfMapIsDirty(oExcelMap);
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// HANDLES THE IMAGE SHEET ID VALIDATING EVENT.
        /// </summary>
        private void teImageSheetId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string methodName = "teImageSheetId_Validating(object, System.ComponentModel.CancelEventArgs)";

            try
            {
                if (this.teImageSheetId.Text.Trim().Equals(string.Empty)
                    || this.teImageSheetId.Text.Trim().Equals(this.teReceiptSheetId.Text.Trim())
                    || this.teImageSheetId.Text.Trim().Equals(this.teCommentSheetId.Text.Trim()))
                {
                    MessageBox.Show("Please enter a unique sheet name for the images.", "Error");
                    this.teImageSheetId.Focus();
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// HANDLES THE IMAGE SHEET TEXT CHANGED EVENT.
        /// </summary>
        private void teImageSheetId_TextChanged(object sender, EventArgs e)
        {
            string methodName = "teImageSheetId_TextChanged(object, System.EventArgs)";

            try
            {
                // Get the selected excel map.
                com.elmeren.utilities.export.ccExcelMap oExcelMap = this.getCurrentlySelectedExcelMap();

                // If we got the Excel Map and the value actually changed then set dirty bit if the map is dirty.
                if (oExcelMap != null && !oExcelMap.ImageSheetId.Equals(teImageSheetId.Text.Trim()))
                {
                    // Stored trimmed, following the same rule as the receipt sheet name.
                    oExcelMap.ImageSheetId = teImageSheetId.Text.Trim();
                    updateDirtyBitIfMapIsDirty(oExcelMap);
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        private void teCommentSheetId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string methodName = "teCommentSheetId_Validating(object, System.ComponentModel.CancelEventArgs)";

            try
            {
                if (this.teCommentSheetId.Text.Trim().Equals(string.Empty)
                    || this.teCommentSheetId.Text.Trim().Equals(this.teReceiptSheetId.Text.Trim())
                    || this.teCommentSheetId.Text.Trim().Equals(this.teImageSheetId.Text.Trim()))
                {
                    MessageBox.Show("Please enter a unique sheet name for the comments.", "Error");
                    this.teCommentSheetId.Focus();
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        private void teCommentSheetId_TextChanged(object sender, EventArgs e)
        {
            string methodName = "teCommentSheetId_TextChanged(object, System.EventArgs)";

            try
            {
                // Get the selected excel map.
                com.elmeren.utilities.export.ccExcelMap oExcelMap = this.getCurrentlySelectedExcelMap();

                if (oExcelMap != null && !teCommentSheetId.Text.Trim().Equals(oExcelMap.CommentSheetId))
                {
                    // Stored trimmed, following the same rule as the other sheet names.
                    oExcelMap.CommentSheetId = teCommentSheetId.Text.Trim();
                    updateDirtyBitIfMapIsDirty(oExcelMap);
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// HANDLES THE TEXT CHANGED EVENT FOR THE TEMPLATE FILE. 
        /// </summary>
        private void teTemplateFile_TextChanged(object sender, EventArgs e)
        {
            string methodName = "teTemplateFile_TextChanged(object, System.EventArgs)";

            try
            {
                // Get the selected excel map.
                com.elmeren.utilities.export.ccExcelMap oExcelMap = this.getCurrentlySelectedExcelMap();

                // If we got the Excel Map and the value actually changed then set dirty bit if the map is dirty.
                if (oExcelMap != null && !oExcelMap.TemplateName.Equals(teTemplateFile.Text))
                {
                    // The path is stored exactly as shown, untrimmed, and compared exactly.
                    oExcelMap.TemplateName = teTemplateFile.Text;
                    updateDirtyBitIfMapIsDirty(oExcelMap);
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }
        #endregion Excel Map Handlers

        #region Delete Export Mappings Handlers
        /// <summary>
        /// HANDLES THE DELETE EXCEL MAP BUTTON'S CLICK EVENT. 
        /// </summary>
        private void sbtnDeleteExcelMap_Click(object sender, EventArgs e)
        {
            string methodName = "sbtnDeleteExcelMap_Click(object, System.EventArgs)";

            try
            {
                this.deleteExcelMap();
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }
        #endregion Delete Export Mappings Handler

        #region New Excel Map Handler
        /// <summary>
        /// HANDLES THE NEW EXCEL MAP BUTTON'S CLICK EVENT.
        /// </summary>
        private void sbtnNewExcelMap_Click(object sender, EventArgs e)
        {
            string methodName = "sbtnNewExcelMap_Click(object, System.EventArgs)";

            try
            {
                // Validate any changes and give the user a chance to enter missing or incorrect data.
                if (processColumnMappingChanges())
                {
                    string sExcelMapGroupName = string.Empty;

                    // Create the new excel map dialog.
                    com.elmeren.gui.popupmessages.ccNewExcelMapDialog oNewExcelMapDialog = new com.elmeren.gui.popupmessages.ccNewExcelMapDialog(aoExcelMaps, sExcelMapGroupName);

                    // Bring up the dialog and wait for the user to respond.
                    DialogResult dr = oNewExcelMapDialog.ShowDialog(this.ParentForm);
                    if (dr.Equals(DialogResult.OK) == true)
                    {
                        com.elmeren.utilities.ccID id = new com.elmeren.utilities.ccID(com.elmeren.utilities.enumObjectTypes.ExcelMap);
                        com.elmeren.utilities.export.ccExcelMap oExcelMap = new com.elmeren.utilities.export.ccExcelMap(id, oNewExcelMapDialog.getNewExcelMapGroupName());

                        // Set the dirty bit if needed.
                        updateDirtyBitIfMapIsDirty(oExcelMap);

                        //lets see if the name already existed
                        if (this.htExportMappings.ContainsKey(oExcelMap.GroupName))
                        {
                            com.elmeren.utilities.export.ccExcelMap oMyExcelMap = null;
                            for (int i = 0; i < aoExcelMaps.Count; i++)
                            {
                                oMyExcelMap = (com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i];
                                if (oMyExcelMap.GroupName.Equals(oExcelMap.GroupName))
                                {
                                    break;
                                }
                            }
                            if (oMyExcelMap == null)
                            {
                                //force create the mapping group... (don't need to save it until it has data though)
                                this.htExportMappings.Add(oExcelMap.GroupName, new com.elmeren.utilities.export.ccExcelExportMappingGroup(oExcelMap.GroupName));
                            }
                            //if its not deleted - that means.. it exists, so cant use this name
                            else if (!oMyExcelMap.Deleted)
                            {
                                //dont allow duplicates..
                                com.elmeren.utilities.acUserMessages.showUserMessage(com.elmeren.utilities.enumMessageNames.UsageError_ItemAlreadyExists, "An ExcelMap with that name");
                                // Returning here leaves aoExcelMaps and the combo unchanged.
                                return;
                            }
                            //else - we should be able to repair the mapping group
                        }
                        //else it shouldnt be there at all anyway, should be a new mapping group, take
                        //care of that when we select or its mappings get asked for

                        aoExcelMaps.Add(oExcelMap);

                        // Sort aoExcelMaps by its group name.
                        aoExcelMaps.Sort(new com.elmeren.utilities.export.ccExcelMap.ccExcelMapSorter(com.elmeren.utilities.export.ccExcelMap.enumSortTypes.BY_GROUPNAME, true));

                        // Fill the Excel Map Combo Box with the Excel Map names.
                        fillExcelMapComboBox();

                        int iIndex = 0;
                        for (int i = 0; i < aoExcelMaps.Count; i++)
                        {
                            com.elmeren.utilities.export.ccExcelMap oEM = (com.elmeren.utilities.export.ccExcelMap)aoExcelMaps[i];
                            if (oEM.Deleted == false)
                            {
                                if (oEM.ID.Equals(oExcelMap.ID))
                                {
                                    //Cause the selected index changed method to get a look-in.
                                    bNewExcelMap = true;
                                    // The previous map was already validated at the top of this
                                    // handler. Setting bNewExcelMap only around this assignment
                                    // keeps the SelectedIndexChanged that follows from opening
                                    // Excel and checking the template a second time.
                                    cbeExcelMaps.SelectedIndex = iIndex;
                                    bNewExcelMap = false;
                                    break;
                                }
                                iIndex++;
                            }
                        }

                        this.sbtnDeleteExcelMap.Enabled = true;
                    }
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }
        #endregion New Excel Map Handler

        #region Mapping Details Handler
        /// <summary>
        /// HANDLES THE MAPPING DETAILS BUTTON'S CLICK EVENT. 
        /// </summary>
        private void sbtnMappingDetails_Click(object sender, EventArgs e)
        {
            string methodName = "sbtnMappingDetails_Click(object, System.EventArgs)";

            try
            {
                // Setup defaults.
                int iStartingRow = 2;
                bool bIncludeColumnHeaders = false;
                com.elmeren.utilities.export.ccExcelMap.enumImageSize oImageSize = com.elmeren.utilities.export.ccExcelMap.enumImageSize.Small;
                int iImagesPerRow = 2;

                // Get the selected Excel Map.
                com.elmeren.utilities.export.ccExcelMap oExcelMap = this.getCurrentlySelectedExcelMap();

                if (oExcelMap != null)
                {
                    // Get the current values from the Excel map.
                    iStartingRow = oExcelMap.StartingRow;
                    // A stored starting row of 1 is shown as 2. If the dialog is then accepted, 2
                    // is what gets stored.
                    if (iStartingRow == 1)
                        iStartingRow = 2;
                    bIncludeColumnHeaders = oExcelMap.IncludeColumnHeaders;
                    oImageSize = oExcelMap.ImageSize;
                    iImagesPerRow = oExcelMap.ImagesPerRow;
                }

                // Create the new excel map dialog.
                com.elmeren.gui.popupmessages.export.ccMapDetailsDialog oMapDetailsDialog = new com.elmeren.gui.popupmessages.export.ccMapDetailsDialog(
                    iStartingRow, bIncludeColumnHeaders, oImageSize, iImagesPerRow);

                // Bring up the dialog and wait for the user to respond.
                DialogResult dr = oMapDetailsDialog.ShowDialog(this);
                // Every result other than Cancel is taken as acceptance.
                if (dr.Equals(DialogResult.Cancel) == false)
                {
                    if (oExcelMap != null)
                    {
                        // Int32.Parse throws on non-numeric text. The exception is caught below,
                        // but fields assigned before the throw keep their new values and the dirty
                        // flag is not set.
                        oExcelMap.StartingRow = Int32.Parse(oMapDetailsDialog.getStartingRow());
                        oExcelMap.IncludeColumnHeaders = oMapDetailsDialog.getIncludeColumnHeaders();
                        oExcelMap.ImageSize = (com.elmeren.utilities.export.ccExcelMap.enumImageSize)(oMapDetailsDialog.getImageSize());
                        oExcelMap.ImagesPerRow = Int32.Parse(oMapDetailsDialog.getImagesPerRow());
                        this.oExcelColumnMappingControl.StartingRow = oExcelMap.StartingRow;
                        // The dirty flag is set directly, without asking the map, and even when no
                        // value changed.
                        IsDirty = true;
                    }
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }
        #endregion Mapping Details Handler

        /// <summary>
        /// Handles the TextEdit events of the combobox.
        /// </summary>
        private void cbeExcelMaps_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Blank names are refused before they reach the combo's text, so the rename path never
            // receives an empty or whitespace-only name. A null new value is allowed through.
            if (!bInitializing && (e.NewValue != null) && e.NewValue.ToString().Trim().Length == 0)
            {
                e.Cancel = true;
                MessageBox.Show("The excel map name cannot be blank. Please enter an excel map name.", "Enter Excel Map Name");
            }
        }

        /// <summary>
        /// Handles the Excel Map being renamed.
        /// </summary>
        private void cbeExcelMaps_TextChanged(object sender, EventArgs e)
        {
            string methodName = "cbeExcelMaps_TextChanged(object, System.EventArgs)";

            try
            {
                // SelectedIndex is -1 here only when the user has typed into the combo. Choosing
                // an item sets a real index, so this branch handles renames and nothing else. Each
                // keystroke that reaches this point renames the map once.
                if (!bInitializing && cbeExcelMaps.SelectedIndex == -1)
                {
                    // If the index is -1 then the text was changed, not the selction index.
                    //  We did not want to do anything if they changed the selection...

                    // If we got here then the user has changed a selected Excel Map's name.
                    //  So change the selected Excel Map's name.
                    string sNewExcelMapGroupName = this.cbeExcelMaps.Text;

                    // Turn off the selected index changed event tempoarily so that this event
                    //  is not setup in a recursive fashion.
                    this.cbeExcelMaps.SelectedIndexChanged -= new EventHandler(cbeExcelMaps_SelectedIndexChanged);
                    cbeExcelMaps.TextChanged -= new EventHandler(cbeExcelMaps_TextChanged);

                    // Return to the previously selected Excel Map.
                    cbeExcelMaps.SelectedIndex = iCurrentExcelMapIndex;
                    cbeExcelMaps.TextChanged += new EventHandler(cbeExcelMaps_TextChanged);
                    this.cbeExcelMaps.SelectedIndexChanged += new EventHandler(cbeExcelMaps_SelectedIndexChanged);

                    updateExcelMap(sNewExcelMapGroupName);
                }
            }
            catch (Exception exc)
            {
                MiraTro.Components.Logging.ccErrorLogger.logError(sCLASS_NAME, methodName, exc);
            }
        }
        #endregion Event Handlers

        #region Layout Handlers
        /// <summary>
        /// HANDLES THE RESIZE EVENT FOR THE FORM.
        /// </summary>
        private void this_Resize(object sender, System.EventArgs e)
        {
            // This runs on gbxFieldMappings.Resize. The result does not depend on the box's own
            // height, so the Resize raised by this assignment sets the same value again and stops.
            // For example, 418 − 5 − 232 = 181.
            this.gbxFieldMappings.Height = this.Height
                - 5 /*5 = an empirical margin; without it the excel mapping control
                     * is left too big*/
                - this.gbxFieldMappings.Top;
        }
        #endregion

        private void oExcelColumnMappingControl_DirtyStateChanged(object sender, DirtyStateChangedEventArgs e)
        {
            // Every change reported by the column control sets the dirty flag, with no check of
            // bInitializing.
            this.IsDirty = true;
        }

        #region NeatExport

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.ofdTemplateFile = new System.Windows.Forms.OpenFileDialog();
            this.pnlExcel = new System.Windows.Forms.Panel();
            this.gbxFieldMappings = new System.Windows.Forms.GroupBox();
            this.oExcelColumnMappingControl = new com.elmeren.gui.controls.export.ccColumnMappingControl();
            this.gbxSheetMappings = new System.Windows.Forms.GroupBox();
            this.sbtnMappingDetails = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.lblSheetName = new System.Windows.Forms.Label();
            this.teCommentSheetId = new DevExpress.XtraEditors.TextEdit();
            this.teImageSheetId = new DevExpress.XtraEditors.TextEdit();
            this.teReceiptSheetId = new DevExpress.XtraEditors.TextEdit();
            this.lblReceiptSheetID = new System.Windows.Forms.Label();
            this.lblCommentSheetID = new System.Windows.Forms.Label();
            this.lblImageSheetID = new System.Windows.Forms.Label();
            this.gbxExcelTemplate = new System.Windows.Forms.GroupBox();
            this.teTemplateFile = new DevExpress.XtraEditors.TextEdit();
            this.lblTemplateFile = new System.Windows.Forms.Label();
            this.sbtnBrowse = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.gbxExcelMap = new System.Windows.Forms.GroupBox();
            this.cbeExcelMaps = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sbtnDeleteExcelMap = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.lblMaps = new System.Windows.Forms.Label();
            this.sbtnNewExcelMap = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.pnlExcel.SuspendLayout();
            this.gbxFieldMappings.SuspendLayout();
            this.gbxSheetMappings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teCommentSheetId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teImageSheetId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReceiptSheetId.Properties)).BeginInit();
            this.gbxExcelTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teTemplateFile.Properties)).BeginInit();
            this.gbxExcelMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeExcelMaps.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ofdTemplateFile
            // 
            // 
            // pnlExcel
            // 
            this.pnlExcel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlExcel.Controls.Add(this.gbxFieldMappings);
            this.pnlExcel.Controls.Add(this.gbxSheetMappings);
            this.pnlExcel.Controls.Add(this.gbxExcelTemplate);
            this.pnlExcel.Controls.Add(this.gbxExcelMap);
            this.pnlExcel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExcel.Location = new System.Drawing.Point(0, 0);
            this.pnlExcel.Name = "pnlExcel";
            this.pnlExcel.Size = new System.Drawing.Size(556, 418);
            this.pnlExcel.TabIndex = 1;
            // 
            // gbxFieldMappings
            // 
            this.gbxFieldMappings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxFieldMappings.Controls.Add(this.oExcelColumnMappingControl);
            this.gbxFieldMappings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.gbxFieldMappings.Location = new System.Drawing.Point(6, 232);
            this.gbxFieldMappings.Name = "gbxFieldMappings";
            this.gbxFieldMappings.Size = new System.Drawing.Size(546, 180);
            this.gbxFieldMappings.TabIndex = 42;
            this.gbxFieldMappings.TabStop = false;
            this.gbxFieldMappings.Text = "Step 4: Select {PRODNAME} To Excel Field/Column Mappings";
            this.gbxFieldMappings.Resize += new System.EventHandler(this.this_Resize);
            // 
            // oExcelColumnMappingControl
            // 
            this.oExcelColumnMappingControl.ColumnMappingType = com.elmeren.utilities.DocumentType.iRECEIPT;
            this.oExcelColumnMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oExcelColumnMappingControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.oExcelColumnMappingControl.Location = new System.Drawing.Point(3, 16);
            this.oExcelColumnMappingControl.Margin = new System.Windows.Forms.Padding(2);
            this.oExcelColumnMappingControl.MinimumSize = new System.Drawing.Size(380, 160);
            this.oExcelColumnMappingControl.Name = "oExcelColumnMappingControl";
            this.oExcelColumnMappingControl.Size = new System.Drawing.Size(540, 161);
            this.oExcelColumnMappingControl.TabIndex = 13;
            this.oExcelColumnMappingControl.DirtyStateChanged += new com.elmeren.utilities.events.DirtyStateChangedHandler(this.oExcelColumnMappingControl_DirtyStateChanged);
            // 
            // gbxSheetMappings
            // 
            this.gbxSheetMappings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSheetMappings.Controls.Add(this.sbtnMappingDetails);
            this.gbxSheetMappings.Controls.Add(this.lblSheetName);
            this.gbxSheetMappings.Controls.Add(this.teCommentSheetId);
            this.gbxSheetMappings.Controls.Add(this.teImageSheetId);
            this.gbxSheetMappings.Controls.Add(this.teReceiptSheetId);
            this.gbxSheetMappings.Controls.Add(this.lblReceiptSheetID);
            this.gbxSheetMappings.Controls.Add(this.lblCommentSheetID);
            this.gbxSheetMappings.Controls.Add(this.lblImageSheetID);
            this.gbxSheetMappings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.gbxSheetMappings.Location = new System.Drawing.Point(6, 112);
            this.gbxSheetMappings.Name = "gbxSheetMappings";
            this.gbxSheetMappings.Size = new System.Drawing.Size(545, 114);
            this.gbxSheetMappings.TabIndex = 5;
            this.gbxSheetMappings.TabStop = false;
            this.gbxSheetMappings.Text = "Step 3: Setup {PRODNAME} To Excel Sheet Mappings";
            // 
            // sbtnMappingDetails
            // 
            this.sbtnMappingDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sbtnMappingDetails.Location = new System.Drawing.Point(465, 46);
            this.sbtnMappingDetails.Name = "sbtnMappingDetails";
            this.sbtnMappingDetails.Size = new System.Drawing.Size(75, 21);
            this.sbtnMappingDetails.TabIndex = 21;
            this.sbtnMappingDetails.Text = "Details...";
            this.sbtnMappingDetails.Click += new System.EventHandler(this.sbtnMappingDetails_Click);
            // 
            // lblSheetName
            // 
            this.lblSheetName.AutoSize = true;
            this.lblSheetName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSheetName.Location = new System.Drawing.Point(347, 15);
            this.lblSheetName.Name = "lblSheetName";
            this.lblSheetName.Size = new System.Drawing.Size(95, 13);
            this.lblSheetName.TabIndex = 20;
            this.lblSheetName.Text = "Excel Sheet Name";
            // 
            // teCommentSheetId
            // 
            this.teCommentSheetId.EditValue = "Sheet3";
            this.teCommentSheetId.Location = new System.Drawing.Point(349, 82);
            this.teCommentSheetId.Name = "teCommentSheetId";
            this.teCommentSheetId.Properties.MaxLength = 31;
            this.teCommentSheetId.Size = new System.Drawing.Size(105, 20);
            this.teCommentSheetId.TabIndex = 12;
            this.teCommentSheetId.TextChanged += new System.EventHandler(this.teCommentSheetId_TextChanged);
            this.teCommentSheetId.Validating += new System.ComponentModel.CancelEventHandler(this.teCommentSheetId_Validating);
            // 
            // teImageSheetId
            // 
            this.teImageSheetId.EditValue = "Sheet2";
            this.teImageSheetId.Location = new System.Drawing.Point(349, 59);
            this.teImageSheetId.Name = "teImageSheetId";
            this.teImageSheetId.Properties.MaxLength = 31;
            this.teImageSheetId.Size = new System.Drawing.Size(105, 20);
            this.teImageSheetId.TabIndex = 9;
            this.teImageSheetId.TextChanged += new System.EventHandler(this.teImageSheetId_TextChanged);
            this.teImageSheetId.Validating += new System.ComponentModel.CancelEventHandler(this.teImageSheetId_Validating);
            // 
            // teReceiptSheetId
            // 
            this.teReceiptSheetId.EditValue = "Sheet1";
            this.teReceiptSheetId.Location = new System.Drawing.Point(349, 36);
            this.teReceiptSheetId.Name = "teReceiptSheetId";
            this.teReceiptSheetId.Properties.MaxLength = 31;
            this.teReceiptSheetId.Size = new System.Drawing.Size(105, 20);
            this.teReceiptSheetId.TabIndex = 5;
            this.teReceiptSheetId.TextChanged += new System.EventHandler(this.teReceiptSheetId_TextChanged);
            this.teReceiptSheetId.Validating += new System.ComponentModel.CancelEventHandler(this.teReceiptSheetId_Validating);
            // 
            // lblReceiptSheetID
            // 
            this.lblReceiptSheetID.AutoSize = true;
            this.lblReceiptSheetID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblReceiptSheetID.Location = new System.Drawing.Point(6, 43);
            this.lblReceiptSheetID.Name = "lblReceiptSheetID";
            this.lblReceiptSheetID.Size = new System.Drawing.Size(0, 13);
            this.lblReceiptSheetID.TabIndex = 14;
            // 
            // lblCommentSheetID
            // 
            this.lblCommentSheetID.AutoSize = true;
            this.lblCommentSheetID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCommentSheetID.Location = new System.Drawing.Point(6, 86);
            this.lblCommentSheetID.Name = "lblCommentSheetID";
            this.lblCommentSheetID.Size = new System.Drawing.Size(0, 13);
            this.lblCommentSheetID.TabIndex = 19;
            // 
            // lblImageSheetID
            // 
            this.lblImageSheetID.AutoSize = true;
            this.lblImageSheetID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblImageSheetID.Location = new System.Drawing.Point(6, 64);
            this.lblImageSheetID.Name = "lblImageSheetID";
            this.lblImageSheetID.Size = new System.Drawing.Size(0, 13);
            this.lblImageSheetID.TabIndex = 19;
            // 
            // gbxExcelTemplate
            // 
            this.gbxExcelTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxExcelTemplate.Controls.Add(this.teTemplateFile);
            this.gbxExcelTemplate.Controls.Add(this.lblTemplateFile);
            this.gbxExcelTemplate.Controls.Add(this.sbtnBrowse);
            this.gbxExcelTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.gbxExcelTemplate.Location = new System.Drawing.Point(6, 57);
            this.gbxExcelTemplate.Name = "gbxExcelTemplate";
            this.gbxExcelTemplate.Size = new System.Drawing.Size(546, 49);
            this.gbxExcelTemplate.TabIndex = 41;
            this.gbxExcelTemplate.TabStop = false;
            this.gbxExcelTemplate.Text = "Step 2: Select an Excel Template File";
            // 
            // teTemplateFile
            // 
            this.teTemplateFile.EditValue = "";
            this.teTemplateFile.Location = new System.Drawing.Point(140, 19);
            this.teTemplateFile.Name = "teTemplateFile";
            this.teTemplateFile.Properties.ReadOnly = true;
            this.teTemplateFile.Size = new System.Drawing.Size(319, 20);
            this.teTemplateFile.TabIndex = 0;
            this.teTemplateFile.TextChanged += new System.EventHandler(this.teTemplateFile_TextChanged);
            // 
            // lblTemplateFile
            // 
            this.lblTemplateFile.AutoSize = true;
            this.lblTemplateFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTemplateFile.Location = new System.Drawing.Point(6, 23);
            this.lblTemplateFile.Name = "lblTemplateFile";
            this.lblTemplateFile.Size = new System.Drawing.Size(102, 13);
            this.lblTemplateFile.TabIndex = 0;
            this.lblTemplateFile.Text = "Excel Template File:";
            this.lblTemplateFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sbtnBrowse
            // 
            this.sbtnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sbtnBrowse.Location = new System.Drawing.Point(465, 18);
            this.sbtnBrowse.Name = "sbtnBrowse";
            this.sbtnBrowse.Size = new System.Drawing.Size(75, 21);
            this.sbtnBrowse.TabIndex = 4;
            this.sbtnBrowse.Text = "Browse...";
            this.sbtnBrowse.Click += new System.EventHandler(this.sbtnBrowse_Click);
            // 
            // gbxExcelMap
            // 
            this.gbxExcelMap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxExcelMap.Controls.Add(this.cbeExcelMaps);
            this.gbxExcelMap.Controls.Add(this.sbtnDeleteExcelMap);
            this.gbxExcelMap.Controls.Add(this.lblMaps);
            this.gbxExcelMap.Controls.Add(this.sbtnNewExcelMap);
            this.gbxExcelMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.gbxExcelMap.Location = new System.Drawing.Point(6, 3);
            this.gbxExcelMap.Name = "gbxExcelMap";
            this.gbxExcelMap.Size = new System.Drawing.Size(546, 48);
            this.gbxExcelMap.TabIndex = 2;
            this.gbxExcelMap.TabStop = false;
            this.gbxExcelMap.Text = "Step 1: Select an Excel Map";
            // 
            // cbeExcelMaps
            // 
            this.cbeExcelMaps.CausesValidation = false;
            this.cbeExcelMaps.EditValue = "";
            this.cbeExcelMaps.Location = new System.Drawing.Point(90, 20);
            this.cbeExcelMaps.Name = "cbeExcelMaps";
            this.cbeExcelMaps.Properties.AutoComplete = false;
            this.cbeExcelMaps.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeExcelMaps.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cbeExcelMaps.Size = new System.Drawing.Size(262, 20);
            this.cbeExcelMaps.TabIndex = 1;
            this.cbeExcelMaps.SelectedIndexChanged += new System.EventHandler(this.cbeExcelMaps_SelectedIndexChanged);
            this.cbeExcelMaps.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cbeExcelMaps_EditValueChanging);
            this.cbeExcelMaps.TextChanged += new System.EventHandler(this.cbeExcelMaps_TextChanged);
            // 
            // sbtnDeleteExcelMap
            // 
            this.sbtnDeleteExcelMap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sbtnDeleteExcelMap.Location = new System.Drawing.Point(463, 20);
            this.sbtnDeleteExcelMap.Name = "sbtnDeleteExcelMap";
            this.sbtnDeleteExcelMap.Size = new System.Drawing.Size(77, 20);
            this.sbtnDeleteExcelMap.TabIndex = 3;
            this.sbtnDeleteExcelMap.Text = "Delete";
            this.sbtnDeleteExcelMap.Click += new System.EventHandler(this.sbtnDeleteExcelMap_Click);
            // 
            // lblMaps
            // 
            this.lblMaps.AutoSize = true;
            this.lblMaps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMaps.Location = new System.Drawing.Point(6, 22);
            this.lblMaps.Name = "lblMaps";
            this.lblMaps.Size = new System.Drawing.Size(60, 13);
            this.lblMaps.TabIndex = 4;
            this.lblMaps.Text = "Excel Map:";
            this.lblMaps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sbtnNewExcelMap
            // 
            this.sbtnNewExcelMap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sbtnNewExcelMap.Location = new System.Drawing.Point(373, 20);
            this.sbtnNewExcelMap.Name = "sbtnNewExcelMap";
            this.sbtnNewExcelMap.Size = new System.Drawing.Size(77, 20);
            this.sbtnNewExcelMap.TabIndex = 2;
            this.sbtnNewExcelMap.Text = "New...";
            this.sbtnNewExcelMap.Click += new System.EventHandler(this.sbtnNewExcelMap_Click);
            // 
            // ccExportMappingControl
            // 
            this.Controls.Add(this.pnlExcel);
            this.Name = sCLASS_NAME;
            this.Size = new System.Drawing.Size(556, 418);
            this.pnlExcel.ResumeLayout(false);
            this.gbxFieldMappings.ResumeLayout(false);
            this.gbxSheetMappings.ResumeLayout(false);
            this.gbxSheetMappings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teCommentSheetId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teImageSheetId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReceiptSheetId.Properties)).EndInit();
            this.gbxExcelTemplate.ResumeLayout(false);
            this.gbxExcelTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teTemplateFile.Properties)).EndInit();
            this.gbxExcelMap.ResumeLayout(false);
            this.gbxExcelMap.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeExcelMaps.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
