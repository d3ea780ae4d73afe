using System;
using System.Collections;
using System.Collections.Generic;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.io.datasource
{
    /// <summary>
    /// The columns of a grid. A grid descriptor manager's store gives the IDs of the grid
    /// descriptors of its kind (DESCRIPTORTYPEID is the manager's object type) for a user and
    /// profile, the user's own layout if there is one, else the system user's. A grid
    /// descriptor's store gives its row: the column's GRIDDESCRIPTOR settings joined to its
    /// DESCRIPTOR, table and database type.
    /// </summary>
    internal class ccGridDescriptorDataStore : acCoreDynamicDataStore
    {
        private const string sSELECT_DESCRIPTORS =
            "SELECT GRIDDESCRIPTOR.GRIDDESCRIPTORID, GRIDDESCRIPTOR.DESCRIPTORID, DESCRIPTOR.FIELDNAME, TABLENAMELOOKUP_SYSTEM.TABLENAME, " +
            "DBDATATYPELOOKUP_SYSTEM.DBDATATYPENAME, DESCRIPTOR.READONLY, DESCRIPTOR.FIELDLENGTH, DESCRIPTOR.CONTROLTYPEID, DESCRIPTOR.DATATYPEID, " +
            "DESCRIPTOR.ISSYSTEM, GRIDDESCRIPTOR.DESCRIPTORTYPEID, GRIDDESCRIPTOR.USERID, GRIDDESCRIPTOR.GROUPID, GRIDDESCRIPTOR.COLUMNWIDTH, " +
            "GRIDDESCRIPTOR.COLUMNORDER, GRIDDESCRIPTOR.ISVISIBLE, DESCRIPTOR.ISPRINTABLE, DESCRIPTOR.ISLIST, DESCRIPTOR.DESCRIPTORNAMEID " +
            "FROM GRIDDESCRIPTOR INNER JOIN DESCRIPTOR ON GRIDDESCRIPTOR.DESCRIPTORID = DESCRIPTOR.DESCRIPTORID " +
            "LEFT OUTER JOIN TABLENAMELOOKUP_SYSTEM ON DESCRIPTOR.TABLENAMEID = TABLENAMELOOKUP_SYSTEM.TABLENAMEID " +
            "LEFT OUTER JOIN DBDATATYPELOOKUP_SYSTEM ON DESCRIPTOR.DBDATATYPEID = DBDATATYPELOOKUP_SYSTEM.DBDATATYPEID " +
            "WHERE GRIDDESCRIPTOR.GRIDDESCRIPTORID = @ID";

        private static readonly string[] asSAVE_NAMES =
            {
                "@GridDescriptorId", "@DescriptorId", null, null, null, null, null, null, null, null, "@DescriptorTypeId",
                "@UserId", "@GroupId", "@ColumnWidth", "@ColumnOrder", "@IsVisible"
            };

        private readonly bool _bIsManager;

        public ccGridDescriptorDataStore(bool bIsManager)
        {
            _bIsManager = bIsManager;
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            if (!_bIsManager)
            {
                List<object[]> oRows = ReadRows(sSELECT_DESCRIPTORS, "@ID", oID);
                // Values the code casts directly are given in the types it reads them as.
                object[] aoRow = oRows[0];
                aoRow[1] = Convert.ToInt16(aoRow[1]);
                aoRow[6] = Convert.ToInt16(aoRow[6]);
                aoRow[7] = Convert.ToByte(aoRow[7]);
                aoRow[8] = Convert.ToByte(aoRow[8]);
                aoRow[10] = Convert.ToByte(aoRow[10]);
                aoRow[13] = Convert.ToInt16(aoRow[13]);
                aoRow[14] = Convert.ToInt16(aoRow[14]);
                aoRow[3] = Convert.ToString(aoRow[3]);
                aoRow[4] = Convert.ToString(aoRow[4]);
                if (aoRow[12] == DBNull.Value)
                    aoRow[12] = null;
                return new ArrayList { aoRow };
            }

            // Set by the manager: profile, manager type, user.
            object oProfileID = _alData[0];
            int iDescriptorType = (int)(enumObjectTypes)_alData[1];
            ccID oUserID = (ccID)_alData[2] ?? ccObjectManager.getSystemUserID();
            string sGroup = oProfileID == null ? "GROUPID IS NULL" : "GROUPID = @GROUP";
            foreach (ccID oOwner in new[] { oUserID, ccObjectManager.getSystemUserID() })
            {
                ArrayList alIDs = ReadIDs("SELECT GRIDDESCRIPTORID FROM GRIDDESCRIPTOR WHERE DESCRIPTORTYPEID = @TYPE AND USERID = @USER AND " + sGroup +
                                          " ORDER BY COLUMNORDER", "@TYPE", iDescriptorType, "@USER", oOwner, "@GROUP", oProfileID);
                if (alIDs.Count > 0)
                    return alIDs;
            }
            // A profile without columns of its own takes the system user's template columns.
            if (oProfileID != null)
            {
                return ReadIDs("SELECT GRIDDESCRIPTORID FROM GRIDDESCRIPTOR WHERE DESCRIPTORTYPEID = @TYPE AND USERID = @USER AND GROUPID IS NULL ORDER BY COLUMNORDER",
                               "@TYPE", iDescriptorType, "@USER", ccObjectManager.getSystemUserID());
            }
            return new ArrayList();
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            SaveRow("DBPSP_SaveGridDescriptor", asSAVE_NAMES, (object[])oDataArray[0]);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            Execute("DELETE FROM GRIDDESCRIPTOR WHERE GRIDDESCRIPTORID = @ID", "@ID", oID);
        }
    }

    /// <summary>
    /// The names of the descriptors: the manager's store gives their IDs, a name's store its row
    /// (ID, default name, custom name, use default, editable).
    /// </summary>
    internal class ccDescriptorNameDataStore : acCoreDynamicDataStore
    {
        private readonly bool _bIsManager;

        public ccDescriptorNameDataStore(bool bIsManager)
        {
            _bIsManager = bIsManager;
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            if (_bIsManager)
                return ReadIDs("DBPSP_GetDescriptorNames");
            return new ArrayList(ReadRows("DBPSP_GetDescriptorName", "@DescriptorNameId", oID));
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            object[] aoRow = (object[])oDataArray[0];
            Execute("DBPSP_SaveDescriptorName", "@DescriptorNameId", aoRow[0], "@DefaultName", aoRow[1],
                    "@CustomName", aoRow[2], "@UseDefault", aoRow[3], "@IsEditable", aoRow[4]);
        }
    }
}
