/*
 * Lets the user pick one Excel map by its group name, or open the Personalize form's export-maps
 * tab and then reload the list. aoExcelMaps and the combo items are filled in the same sorted
 * order, so a combo index is also an index into aoExcelMaps. refreshExcelMapList rebuilds both
 * together and tries to keep the previous choice.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities.export;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls.export
{
  /// <summary>
  /// Control that lets the user pick the Excel Map an export uses, or open the Personalize form's
  /// Export Maps tab to create or change maps.
  /// </summary>
  internal class ccExcelMapSelectionControl : UserControl
  {
    /// <summary>
    /// Used both as the class name in error logs and as the control's Name.
    /// </summary>
    private const string sCLASS_NAME = "ccExcelMapSelectionControl";

    private DevExpress.XtraEditors.ComboBoxEdit cbeExcelMaps;
    private MiraTro.Components.Controls.Buttons.StandardButton sbtnManageMaps;
    private ArrayList aoExcelMaps = new ArrayList();

    public ccExcelMapSelectionControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The chosen map; null when there is none.
    /// </summary>
    public ccExcelMap SelectedExcelMap
    {
      get
      {
        // Relies on the combo items and aoExcelMaps sharing one order; index -1 yields null.
        return cbeExcelMaps.SelectedIndex < 0 ? null : aoExcelMaps[cbeExcelMaps.SelectedIndex] as ccExcelMap;
      }
      set
      {
        // A name that is not in the list gives -1, which clears the selection.
        cbeExcelMaps.SelectedIndex = (value == null) ? -1 : IndexOfMap(value.GroupName);
      }
    }

    /// <summary>
    /// Reloads the maps (the user may have changed them in the Personalize form), keeping the
    /// chosen one when it still exists.
    /// </summary>
    public void refreshExcelMapList()
    {
      try
      {
        // The name is read before aoExcelMaps is replaced, because the getter indexes into the old
        // list.
        string sSelectedName = SelectedExcelMap == null ? null : SelectedExcelMap.GroupName;

        aoExcelMaps = new ccExcelMapManager().getExcelMaps();
        aoExcelMaps.Sort(new ccExcelMap.ccExcelMapSorter(ccExcelMap.enumSortTypes.BY_GROUPNAME, true));

        cbeExcelMaps.Properties.Items.Clear();
        foreach (ccExcelMap oMap in aoExcelMaps)
        {
          cbeExcelMaps.Properties.Items.Add(oMap.GroupName);
        }

        int iIndex = sSelectedName == null ? -1 : IndexOfMap(sSelectedName);
        // If the old choice is gone, the first map is selected; an empty list leaves the index at
        // -1.
        if (iIndex < 0 && aoExcelMaps.Count > 0)
        {
          iIndex = 0;
        }
        cbeExcelMaps.SelectedIndex = iIndex;
      }
      catch (Exception ex)
      {
        // Exceptions are logged and not rethrown.
        ccErrorLogger.logError(sCLASS_NAME, "refreshExcelMapList()", ex);
      }
    }

    private int IndexOfMap(string sGroupName)
    {
      for (int i = 0; i < aoExcelMaps.Count; i++)
      {
        // Uses an exact, case-sensitive comparison, and the first match wins if names repeat.
        if (((ccExcelMap)aoExcelMaps[i]).GroupName.Equals(sGroupName))
        {
          return i;
        }
      }
      return -1;
    }

    private void sbtnManageMaps_Click(object sender, EventArgs e)
    {
      ccObjectManager.getMDI().OpenPersonalizeForm(enumPersonalizeTabs.UserExportMappings);
      // Reloads as soon as the call returns, picking up maps that were created, renamed or
      // removed.
      refreshExcelMapList();
    }

    #region Windows Form stuff
    private void InitializeComponent()
    {
      this.cbeExcelMaps = new DevExpress.XtraEditors.ComboBoxEdit();
      this.sbtnManageMaps = new MiraTro.Components.Controls.Buttons.StandardButton();
      this.SuspendLayout();
      // 
      // cbeExcelMaps
      // 
      this.cbeExcelMaps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cbeExcelMaps.EditValue = "";
      this.cbeExcelMaps.Location = new System.Drawing.Point(10, 10);
      this.cbeExcelMaps.Name = "cbeExcelMaps";
      this.cbeExcelMaps.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.cbeExcelMaps.Size = new System.Drawing.Size(308, 20);
      this.cbeExcelMaps.TabIndex = 0;
      // 
      // sbtnManageMaps
      // 
      this.sbtnManageMaps.Location = new System.Drawing.Point(10, 40);
      this.sbtnManageMaps.Name = "sbtnManageMaps";
      this.sbtnManageMaps.Size = new System.Drawing.Size(160, 24);
      this.sbtnManageMaps.TabIndex = 1;
      this.sbtnManageMaps.Text = "Create or &Manage Maps";
      this.sbtnManageMaps.Click += new System.EventHandler(this.sbtnManageMaps_Click);
      // 
      // ccExcelMapSelectionControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.cbeExcelMaps);
      this.Controls.Add(this.sbtnManageMaps);
      this.Name = sCLASS_NAME;
      this.Size = new System.Drawing.Size(328, 76);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
