using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetVendorNames] procedure.
    /// </summary>
    internal class DBPSP_GetVendorNames : IStoredProcedureReplacementReader {
        /// <summary>
        /// DISTINCT applies after RTRIM, so names differing only by trailing spaces collapse into
        /// one row per id. Id 0 is left out.
        /// </summary>
        private const string query = "SELECT DISTINCT VendorNameId, RTRIM(VendorName) AS VendorName FROM VendorNameLookup WHERE (VendorNameId <> 0) ORDER BY VendorName";
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetVendorNames] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            // The parameter collection is ignored.
            return DatabaseCalls.ExecuteReader(query);
        }
    }
}
