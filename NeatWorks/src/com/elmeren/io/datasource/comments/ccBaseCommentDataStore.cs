/*
 * Base for comment stores, each of which calls named stored procedures for get, save and delete. A
 * subclass calls SetBaseInformation to supply the three procedure names and its parameter array
 * size. It then implements Get, Save and Delete by building ParameterInfo lists for GetData,
 * SaveData and DeleteData. Each helper adds every entry as an "@"-prefixed parameter whose value
 * passes through ccSanitize.sanitizeSQL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using com.elmeren.database.utilities;
using MiraTro.Components.Database;
using MiraTro.Components.Logging;

namespace com.elmeren.io.datasource.comments
{
    abstract class ccBaseCommentDataStore : ICommentDataStore
    {
        protected string _sGetProcInfo;
        protected string _sSaveProcInfo;
        protected string _sDeleteProcInfo;
        /// <summary>
        /// Defaults to 1, so GetBlankDataArray gives a one-slot array until SetBaseInformation sets
        /// another size.
        /// </summary>
        private int _iObjectArraySize = 1;

        protected ccBaseCommentDataStore() { }

        public abstract ArrayList Get(object[] oParamData);
        public abstract void Save(object[] oParamData);
        public abstract void Delete(object[] oParamData, bool bHardDelete);

        public object[] GetBlankDataArray()
        {
            return new object[_iObjectArraySize];
        }

        /// <summary>
        /// Must run before any of the data helpers, since they read the procedure names stored
        /// here.
        /// </summary>
        protected void SetBaseInformation(string sGetProcName, string sSaveProcName, string sDeleteProcName, int iObjectArraySize)
        {
            _sGetProcInfo = sGetProcName;
            _sSaveProcInfo = sSaveProcName;
            _sDeleteProcInfo = sDeleteProcName;
            _iObjectArraySize = iObjectArraySize;
        }

        /// <summary>
        /// Reads only the first row. It returns an ArrayList holding a single object[] of that
        /// row's column values, or null when the procedure returns no rows; any further rows are
        /// ignored.
        /// </summary>
        protected virtual ArrayList GetData(List<ParameterInfo> lstParameters)
        {
            NeatCommand sqlCommand = new NeatCommand(_sGetProcInfo, DBConnection.GetConnection());
            foreach (ParameterInfo param in lstParameters)
            {
                // Names are given without the prefix, so a ParameterInfo named "Id" becomes the
                // parameter "@Id".
                sqlCommand.Parameters.Add("@" + param.Name, param.Type).Value = ccSanitize.sanitizeSQL(param.Value);
            }
            using (IDataReader dataReader = sqlCommand.ExecuteReader())
            {
                if (dataReader.Read())
                {
                    var data = new object[dataReader.FieldCount];
                    dataReader.GetValues(data);
                    return new ArrayList { data };
                }
                return null;
            }
        }

        /// <summary>
        /// Runs the save procedure with the given parameters; no result is read back.
        /// </summary>
        protected virtual void SaveData(List<ParameterInfo> lstParameters)
        {
            NeatCommand sqlCommand = new NeatCommand(_sSaveProcInfo, DBConnection.GetConnection());
            foreach (ParameterInfo param in lstParameters)
            {
                sqlCommand.Parameters.Add("@" + param.Name, param.Type).Value = ccSanitize.sanitizeSQL(param.Value);
            }
            sqlCommand.ExecuteNonQuery();
        }

        protected virtual void DeleteData(List<ParameterInfo> lstParameters)
        {
            NeatCommand sqlCommand = new NeatCommand(_sDeleteProcInfo, DBConnection.GetConnection());
            foreach (ParameterInfo param in lstParameters)
            {
                sqlCommand.Parameters.Add("@" + param.Name, param.Type).Value = ccSanitize.sanitizeSQL(param.Value);
            }
            sqlCommand.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// A value type, so copies are independent: setting a property on a copy taken from a list does
    /// not change the entry in that list.
    /// </summary>
    public struct ParameterInfo
    {
        private string _name;
        private SqlDbType _sqlType;
        private object _paramValue;
        public ParameterInfo(string name, SqlDbType sqlType, object paramValue)
        {
            _name = name;
            _sqlType = sqlType;
            _paramValue = paramValue;
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public SqlDbType Type
        {
            get { return _sqlType; }
            set { _sqlType = value; }
        }

        public object Value
        {
            get { return _paramValue; }
            set { _paramValue = value; }
        }
    }
}
