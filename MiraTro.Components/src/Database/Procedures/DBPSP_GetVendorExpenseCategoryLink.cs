using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetVendorExpenseCategoryLink] procedure.
    /// </summary>
    internal class DBPSP_GetVendorExpenseCategoryLink : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetVendorExpenseCategoryLink] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            IDataReader output;
            // The key is "@VendorNameId", read as an int, unlike the Guid user ids elsewhere.
            int? @vendorNameId = DatabaseCalls.GetParameterValue<int?>(parameters["@VendorNameId"]);
            output = Execute(@vendorNameId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetVendorExpenseCategoryLink].
        /// </summary>
        public IDataReader Execute(int? @VENDORNAMEID) {
            // Returns every category link for one vendor, across all users.
            // DBPSP_GetVendorExpenseCategoryLinks filters by user instead.
            const string query = "SELECT VENDORNAMEID, EXPENSECATEGORYID, USERID FROM VENDOREXPENSECATEGORYLINK WHERE VENDORNAMEID = @VENDORNAMEID";
            IDataReader output = DatabaseCalls.ExecuteReader(query, Parameter.New("@VENDORNAMEID", @VENDORNAMEID));
            return output;      // <-- Breakpoint here
        }
    }
}
