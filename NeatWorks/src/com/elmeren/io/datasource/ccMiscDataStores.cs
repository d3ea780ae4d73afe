using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Database;

namespace com.elmeren.io.datasource
{
    /// <summary>
    /// For objects that read and write their table themselves: loads nothing, writes nothing.
    /// </summary>
    internal class ccEmptyDataStore : acCoreDynamicDataStore
    {
        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            return new ArrayList();
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
        }

        public override void restore(ccID oID)
        {
        }
    }

    /// <summary>
    /// The form tips. The manager's store gives a row per tip: FormID, FormName,
    /// FormDescription, FormMessage, Display (null when the user in the input data never chose);
    /// a tip's store writes { FormID, UserID, Display }.
    /// </summary>
    internal class ccFormTipDataStore : acCoreDynamicDataStore
    {
        private readonly bool _bIsManager;

        public ccFormTipDataStore(bool bIsManager)
        {
            _bIsManager = bIsManager;
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            object oUserID = _alData != null && _alData.Count > 0 ? _alData[0] : ccObjectManager.getCurrentUserID();
            string sWhere = _bIsManager ? "" : " WHERE FORMTIPS_SYSTEM.FORMID = @FORM";
            return new ArrayList(ReadRows(
                "SELECT FORMTIPS_SYSTEM.FORMID, FORMTIPS_SYSTEM.FORMNAME, FORMTIPS_SYSTEM.FORMDESCRIPTION, FORMTIPS_SYSTEM.FORMMESSAGE, FORMTIPSUSERSETTINGS.DISPLAY " +
                "FROM FORMTIPS_SYSTEM LEFT OUTER JOIN FORMTIPSUSERSETTINGS ON FORMTIPS_SYSTEM.FORMID = FORMTIPSUSERSETTINGS.FORMID AND FORMTIPSUSERSETTINGS.USERID = @USER" + sWhere,
                "@USER", oUserID, "@FORM", oID));
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            object[] aoRow = (object[])oDataArray[0];
            Execute("DBPSP_SaveFormTipsUserSettings", "@FormId", aoRow[0], "@UserId", aoRow[1], "@display", Convert.ToBoolean(aoRow[2]));
        }
    }

    /// <summary>
    /// Links of vendors to their usual expense category: the rows { VendorNameID,
    /// ExpenseCategoryID, UserID } of the user in the input data; a link writes or removes its
    /// row (links have no soft delete).
    /// </summary>
    internal class ccVendorExpenseCategoryLinkDataStore : acCoreDynamicDataStore
    {
        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            object oUserID = _alData != null && _alData.Count > 0 ? _alData[0] : ccObjectManager.getCurrentUserID();
            return new ArrayList(ReadRows("DBPSP_GetVendorExpenseCategoryLinks", "@UserId", oUserID));
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            object[] aoRow = (object[])oDataArray[0];
            Execute("DBPSP_SaveVendorExpenseCategoryLink", "@VendorNameId", aoRow[0], "@ExpenseCategoryId", aoRow[1], "@UserId", aoRow[2]);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            object[] aoRow = (object[])_alData[0];
            Execute("DBPSP_PhysicalDeleteVendorExpenseCategoryLink", "@VendorNameId", aoRow[0], "@ExpenseCategoryId", aoRow[1], "@UserId", aoRow[2]);
        }
    }

    /// <summary>
    /// Excel export layouts: the manager's store gives the IDs of all maps, a map's store its
    /// EXCELMAP row.
    /// </summary>
    internal class ccExcelMapDataStore : acCoreDynamicDataStore
    {
        private static readonly string[] asSAVE_NAMES =
            {
                "@ExcelMapID", "@GroupName", "@TemplateName", "@ElRecSheetID", "@ImageSheetID", "@CommentSheetID",
                "@IncludeColumnHeaders", "@StartingRow", "@ImageSize", "@ImagesPerRow", "@IncludeRowNumbers"
            };

        private readonly bool _bIsManager;

        public ccExcelMapDataStore(bool bIsManager)
        {
            _bIsManager = bIsManager;
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            if (_bIsManager)
                return ReadIDs("DBPSP_GetExcelMaps");

            ArrayList alData = new ArrayList();
            foreach (object[] aoRow in ReadRows("DBPSP_GetExcelMap", "@ExcelMapId", oID))
            {
                for (int i = 1; i <= 5; i++)
                    aoRow[i] = aoRow[i] == DBNull.Value ? null : Convert.ToString(aoRow[i]);
                aoRow[6] = aoRow[6] != DBNull.Value && Convert.ToBoolean(aoRow[6]);
                aoRow[7] = aoRow[7] == DBNull.Value ? 0 : Convert.ToInt32(aoRow[7]);
                aoRow[8] = aoRow[8] == DBNull.Value ? (byte)0 : Convert.ToByte(aoRow[8]);
                aoRow[9] = aoRow[9] == DBNull.Value ? 0 : Convert.ToInt32(aoRow[9]);
                aoRow[10] = aoRow[10] != DBNull.Value && Convert.ToBoolean(aoRow[10]);
                alData.Add(aoRow);
            }
            return alData;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            SaveRow("DBPSP_SaveExcelMap", asSAVE_NAMES, (object[])oDataArray[0]);
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            Execute("DBPSP_PhysicalDeleteExcelMap", "@ExcelMapID", oID);
        }
    }

    /// <summary>
    /// The record of one export of a document: { HistoryId, DocumentId, DocumentTypeId,
    /// ExportTypeId, ExportDate, Note }, kept for the current user.
    /// </summary>
    internal class ccExportDocumentHistoryDataStore : acCoreDynamicDataStore
    {
        private static readonly string[] asSAVE_NAMES =
            { "@HistoryId", "@DocumentId", "@DocumentTypeId", "@ExportTypeId", "@ExportDate", "@Note" };

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            return new ArrayList(ReadRows("SELECT HISTORYID, DOCUMENTID, DOCUMENTTYPEID, EXPORTTYPEID, EXPORTDATE, NOTE FROM EXPORTDOCUMENTHISTORY WHERE HISTORYID = @ID",
                                          "@ID", oID));
        }

        /// <summary>
        /// Rows are found by their ID, never in the documents' caches.
        /// </summary>
        public override ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache)
        {
            return LoadFromDatabase(oID);
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            object[] aoRow = (object[])oDataArray[0];
            object[] aoValues = { aoRow[0], aoRow[1], Convert.ToByte(aoRow[2]), Convert.ToByte(aoRow[3]), aoRow[4], aoRow[5] };
            SaveRow("DBPSP_SaveExportDocumentHistory", asSAVE_NAMES, aoValues, "@UserId", ccObjectManager.getCurrentUserID());
        }

        public override void delete(bool bHardDelete, ccID oID)
        {
            Execute("DBPSP_DeleteExportDocumentHistory", "@HistoryId", oID);
        }
    }

    /// <summary>
    /// The pages of a document: for the input data { document ID, image database } a row
    /// { ImageId } per page, in page order.
    /// </summary>
    internal class ccDocumentImageManagerDataStore : acCoreDynamicDataStore
    {
        public override ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache)
        {
            return LoadFromDatabase(oID);
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            object oDocID = _alData[0];
            List<KeyValuePair<int, object[]>> oPages = new List<KeyValuePair<int, object[]>>();
            foreach (object[] aoLink in ReadRows("SELECT IMAGEID, DATABASENAME FROM DOCIMAGELINK WHERE DOCID = @DOC", "@DOC", oDocID))
            {
                int iPosition = ccImageDataStore.ReadImageRow(aoLink[0], Convert.ToString(aoLink[1]), oPages.Count) is object[] aoImage
                    ? Convert.ToInt32(aoImage[1])
                    : int.MaxValue;
                oPages.Add(new KeyValuePair<int, object[]>(iPosition, new object[] { new ccID(aoLink[0].ToString()) }));
            }
            // A stable sort: pages with equal positions keep the order they were linked in.
            ArrayList alRows = new ArrayList();
            int iIndex = 0;
            List<KeyValuePair<int, KeyValuePair<int, object[]>>> oSorted = new List<KeyValuePair<int, KeyValuePair<int, object[]>>>();
            foreach (KeyValuePair<int, object[]> oPage in oPages)
                oSorted.Add(new KeyValuePair<int, KeyValuePair<int, object[]>>(iIndex++, oPage));
            oSorted.Sort((a, b) => a.Value.Key != b.Value.Key ? a.Value.Key.CompareTo(b.Value.Key) : a.Key.CompareTo(b.Key));
            foreach (KeyValuePair<int, KeyValuePair<int, object[]>> oPage in oSorted)
                alRows.Add(oPage.Value.Value);
            return alRows;
        }
    }

    /// <summary>
    /// One page image: the row { ImageId, ImagePosition, DateCreated, DateModified, DocId,
    /// DatabaseName } (the link in the main database, the page in its image database); the
    /// bytes are read by the image itself. Writes { ..., ImageBytes, OcrText } in slots 6 and 7.
    /// </summary>
    internal class ccImageDataStore : acCoreDynamicDataStore
    {
        public override ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache)
        {
            return LoadFromDatabase(oID);
        }

        protected override ArrayList LoadFromDatabase(ccID oID)
        {
            ArrayList alData = new ArrayList();
            List<object[]> oLinks = ReadRows("SELECT DOCID, DATABASENAME FROM DOCIMAGELINK WHERE IMAGEID = @ID", "@ID", oID);
            if (oLinks.Count == 0)
                return alData;
            object[] aoImage = ReadImageRow(DbValue(oID), Convert.ToString(oLinks[0][1]), 0);
            if (aoImage == null)
                return alData;
            alData.Add(new object[]
                {
                    new ccID(aoImage[0].ToString()), Convert.ToInt32(aoImage[1]), ToDate(aoImage[2]), ToDate(aoImage[3]),
                    new ccID(oLinks[0][0].ToString()), Convert.ToString(oLinks[0][1])
                });
            return alData;
        }

        /// <summary>
        /// { IMAGEID, IMAGEPOSITION, DATECREATED, DATEMODIFIED } of the image in its database, or
        /// null when it is not there.
        /// </summary>
        internal static object[] ReadImageRow(object oImageID, string sDatabaseName, int iDefaultPosition)
        {
            object oID = oImageID is ccID ? DbValue(oImageID) : (oImageID is Guid ? oImageID : (object)new Guid(oImageID.ToString()));
            using (IDataReader oReader = DatabaseCalls.ExecuteReader(
                       "SELECT IMAGEID, IMAGEPOSITION, DATECREATED, DATEMODIFIED FROM IMAGES WHERE IMAGEID = @IMAGEID",
                       new[] { Parameter.New("@IMAGEID", oID) }, DatabaseNames.ValidateDatabaseName(sDatabaseName)))
            {
                if (!oReader.Read())
                    return null;
                object[] aoRow = new object[4];
                oReader.GetValues(aoRow);
                if (aoRow[1] == DBNull.Value)
                    aoRow[1] = iDefaultPosition;
                return aoRow;
            }
        }

        private static DateTime ToDate(object oValue)
        {
            return oValue == DBNull.Value ? DateTime.Now : Convert.ToDateTime(oValue);
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            object[] aoRow = (object[])oDataArray[0];
            Execute("DBPSP_SaveImage", "@DocId", aoRow[4], "@ImageId", aoRow[0], "@ImagePosition", aoRow[1],
                    "@ImageBytes", aoRow[6], "@OcrText", aoRow[7], "@DatabaseName", aoRow[5]);
        }

        /// <summary>
        /// Pages go with their document: a soft delete leaves them, a hard delete removes them.
        /// </summary>
        public override void delete(bool bHardDelete, ccID oID)
        {
            if (bHardDelete)
                Execute("DBPSP_DeleteImage", "@ImageId", oID);
        }

        public override void restore(ccID oID)
        {
        }
    }
}
