using System;
using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetDeletedSystemVendorNameIDs] procedure: the system vendor
    /// names a user has deleted from his own list.
    /// </summary>
    internal class DBPSP_GetDeletedSystemVendorNameIDs : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetDeletedSystemVendorNameIDs] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            Guid? @userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(@userId);
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetDeletedSystemVendorNameIDs]; one row per deleted vendor name id.
        /// </summary>
        public IDataReader Execute(Guid? @USERID) {
            const string query = "SELECT SYSTEMVENDORDELETEDUSERACCESSLINK.VENDORNAMEID FROM SYSTEMVENDORDELETEDUSERACCESSLINK WHERE SYSTEMVENDORDELETEDUSERACCESSLINK.USERID = @USERID ORDER BY SYSTEMVENDORDELETEDUSERACCESSLINK.VENDORNAMEID";
            return DatabaseCalls.ExecuteReader(query, Parameter.New("@USERID", @USERID));
        }
    }
}
