using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetVendorName] procedure.
    /// </summary>
    internal class DBPSP_GetVendorName : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetVendorName] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            IDataReader output;
            // The key is "@VendorNameId", read as an int.
            int? @vendorNameId = DatabaseCalls.GetParameterValue<int?>(parameters["@VendorNameId"]);
            output = Execute(@vendorNameId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetVendorName].
        /// </summary>
        public IDataReader Execute(int? @VENDORNAMEID) {
            // Filters on one VENDORNAMEID; the ORDER BY only matters when several rows share that
            // id.
            const string query = "SELECT VENDORNAMEID, VENDORNAME FROM VENDORNAMELOOKUP WHERE VENDORNAMEID = @VENDORNAMEID ORDER BY VENDORNAME";
            IDataReader output = DatabaseCalls.ExecuteReader(query, Parameter.New("@VENDORNAMEID", @VENDORNAMEID));
            return output;      // <-- Breakpoint here
        }
    }
}
