using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using com.elmeren.containers;
using com.elmeren.database.utilities;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Database;

namespace com.elmeren.io.datasource
{
    /// <summary>
    /// Base of the data stores. A store works for one object (its ID is set by the object) and
    /// reads the object's rows from the data cache of the given type when they are there, else
    /// from the database. Rows are object[] in the column order the object reads and writes;
    /// IDs travel as ccID and are handed to the database as GUIDs or ints.
    /// </summary>
    internal abstract class acCoreDynamicDataStore : inDataStore
    {
        private ccID _oID;
        protected ArrayList _alData;

        #region inDataStore

        /// <summary>
        /// The cached rows of the ID, or the rows read from the database.
        /// </summary>
        public virtual ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache)
        {
            if (oID != null && ObjectTypeDataCache != enumObjectTypes.SYSTEM)
            {
                IDataCache oCache = ccObjectManager.getDataCache(ObjectTypeDataCache);
                if (oCache.isObjectExists(oID))
                {
                    return oCache.getData(oID);
                }
            }
            return LoadFromDatabase(oID);
        }

        public virtual void save(ArrayList oDataArray, ccID oID)
        {
            throw new NotSupportedException(GetType().Name + " can not save.");
        }

        public virtual void delete(bool bHardDelete, ccID oID)
        {
            throw new NotSupportedException(GetType().Name + " can not delete.");
        }

        public virtual void restore(ccID oID)
        {
            throw new NotSupportedException(GetType().Name + " can not restore.");
        }

        public void setData(ArrayList oInputDataList)
        {
            _alData = oInputDataList;
        }

        public void setID(ccID oID)
        {
            _oID = oID;
        }

        public ccID getID()
        {
            return _oID;
        }

        #endregion

        /// <summary>
        /// The rows of the ID in the database.
        /// </summary>
        protected abstract ArrayList LoadFromDatabase(ccID oID);

        /// <summary>
        /// The first row the statement gives, or null when it gives none.
        /// </summary>
        public object[] loadDataDynamically(string sSql)
        {
            List<object[]> oRows = ReadRows(sSql);
            return oRows.Count > 0 ? oRows[0] : null;
        }

        #region Helpers

        /// <summary>
        /// The value as the database takes it: a ccID as its int or GUID, null as DBNull, a
        /// dummy date or decimal as DBNull.
        /// </summary>
        internal static object DbValue(object oValue)
        {
            ccID oID = oValue as ccID;
            if (oID != null)
            {
                if (oID.ToString().Length == 0)
                    return DBNull.Value;
                return oID.IsInt() ? (object)oID.ToInt() : oID.ToGuid();
            }
            return ccSanitize.sanitizeSQL(oValue);
        }

        /// <summary>
        /// Runs a statement or a DBPSP procedure with the named values.
        /// </summary>
        internal static NeatCommand NewCommand(string sCommandText, params object[] aoNamesAndValues)
        {
            NeatCommand oCommand = new NeatCommand(sCommandText, DBConnection.GetConnection());
            for (int i = 0; i + 1 < aoNamesAndValues.Length; i += 2)
            {
                object oValue = DbValue(aoNamesAndValues[i + 1]);
                oCommand.Parameters.Add(new Parameter((string)aoNamesAndValues[i], SqlTypeOf(oValue), oValue));
            }
            return oCommand;
        }

        internal static void Execute(string sCommandText, params object[] aoNamesAndValues)
        {
            NewCommand(sCommandText, aoNamesAndValues).ExecuteNonQuery();
        }

        internal static List<object[]> ReadRows(string sCommandText, params object[] aoNamesAndValues)
        {
            List<object[]> oRows = new List<object[]>();
            using (IDataReader oReader = NewCommand(sCommandText, aoNamesAndValues).ExecuteReader())
            {
                while (oReader.Read())
                {
                    object[] aoRow = new object[oReader.FieldCount];
                    oReader.GetValues(aoRow);
                    oRows.Add(aoRow);
                }
            }
            return oRows;
        }

        /// <summary>
        /// The first column of every row, as IDs.
        /// </summary>
        internal static ArrayList ReadIDs(string sCommandText, params object[] aoNamesAndValues)
        {
            ArrayList alIDs = new ArrayList();
            foreach (object[] aoRow in ReadRows(sCommandText, aoNamesAndValues))
            {
                alIDs.Add(new ccID(aoRow[0].ToString()));
            }
            return alIDs;
        }

        /// <summary>
        /// Runs a procedure with the values of a row, each slot under the name given for it (a null
        /// name skips the slot), plus the extra named values.
        /// </summary>
        internal static void SaveRow(string sProcedure, string[] asNames, object[] aoRow, params object[] aoExtra)
        {
            List<object> oArguments = new List<object>();
            for (int i = 0; i < asNames.Length && i < aoRow.Length; i++)
            {
                if (asNames[i] != null)
                {
                    oArguments.Add(asNames[i]);
                    oArguments.Add(aoRow[i]);
                }
            }
            oArguments.AddRange(aoExtra);
            Execute(sProcedure, oArguments.ToArray());
        }

        private static SqlDbType SqlTypeOf(object oValue)
        {
            if (oValue is Guid) return SqlDbType.UniqueIdentifier;
            if (oValue is bool) return SqlDbType.Bit;
            if (oValue is int) return SqlDbType.Int;
            if (oValue is short) return SqlDbType.SmallInt;
            if (oValue is byte) return SqlDbType.TinyInt;
            if (oValue is decimal) return SqlDbType.Decimal;
            if (oValue is DateTime) return SqlDbType.DateTime;
            if (oValue is byte[]) return SqlDbType.Image;
            return SqlDbType.NVarChar;
        }

        #endregion
    }
}
