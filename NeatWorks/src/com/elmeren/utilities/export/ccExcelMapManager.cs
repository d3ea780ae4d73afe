/*
 * Keeps an in-memory table of every stored Excel map, keyed by ID. The constructor loads all map
 * IDs from the data store and builds each map from its own row. The save methods write maps inside
 * one transaction and then refresh the table, and the getters read only from the table.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using com.elmeren.state;
using com.elmeren.documents;
using com.elmeren.utilities;
using com.elmeren.gui.forms;

using MiraTro.Components.Database;

namespace com.elmeren.utilities.export {
class ccExcelMapManager : acNRBase {

    /// <summary>
    /// Filled only by load and by save(ArrayList).
    /// </summary>
    private Hashtable oExcelMapTable = new Hashtable();

    #region Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    public ccExcelMapManager()
        : base(new ccID(enumObjectTypes.ExcelMapManager), enumObjectTypes.ExcelMapManager) {
        // Fills oExcelMapTable at once, so every new manager reads all maps from the data store.
        load(ObjectType);       
    }
    #endregion  
    /// <summary>
    /// Saves all ExcelMaps
    /// </summary>
    public override void save() {
        try {
            // Saves every map currently held in the table.
            save(new ArrayList(oExcelMapTable.Values));
        }
        catch (Exception) {
            DBConnection.RollBackCurrentTransaction();
            throw;
        }
    }

    /// <summary>
    /// Saves the specified array list of Excel maps
    /// </summary>
    /// <param name="oList"></param>
    public void save(ArrayList oList) {
        try {
            // Each dirty map's own save opens and commits its own transaction while this outer one
            // is open.
            DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));
            // Save all of the Excel Maps
            for (int nN = 0; nN < oList.Count; nN++) {
                ccExcelMap oMap = oList[nN] as ccExcelMap;
                oMap.save();
                
            }
            DBConnection.CommitCurrentTransaction();
            for (int nN = 0; nN < oList.Count; nN++) {
                ccExcelMap oMap = oList[nN] as ccExcelMap;
                // Remove comes before Add because Hashtable.Add throws on an existing key; this
                // also adds saved maps that were not yet in the table.
                oExcelMapTable.Remove(oMap.ID);
                oExcelMapTable.Add(oMap.ID, oMap);
            }
        }
        catch (Exception) {
            DBConnection.RollBackCurrentTransaction();
            throw;
        }
    }

    /// <summary>
    /// load
    /// </summary>
    /// <returns>an ArrayList of Excel map IDs</returns> 
    protected override ArrayList load(enumObjectTypes eObjectType) {
        // The argument is ignored; the base load with SYSTEM returns the map IDs, and each ID
        // constructs a map that reads its own row.
        ArrayList oList = base.load(enumObjectTypes.SYSTEM);

        for (int i = 0, iN = oList.Count; i < iN; ++i) {
            ccID oID = (ccID)oList[i];
            ccExcelMap oMap = new ccExcelMap(oID);
            oExcelMapTable.Add(oID, oMap);
        }
        return oList;
    }

    /// <summary>
    /// Returns the Excel map associated with the supplied ID
    /// </summary>
    /// <param name="oID">The Excel map ID to return</param>
    /// <returns>An Excel map</returns>
    public ccExcelMap getExcelMap(ccID oID) {
        return oExcelMapTable[oID] as ccExcelMap;
    }

    /// <summary>
    /// Returns excel maps
    /// </summary>
    /// <returns></returns>
    public ArrayList getExcelMaps() {
        // Returns a new list, so adding to or removing from it leaves the table unchanged, though
        // the map objects themselves are shared.
        return new ArrayList(oExcelMapTable.Values);
    }

}
}
