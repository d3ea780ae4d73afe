using System;
using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetVendorExpenseCategoryLinks] procedure.
    /// </summary>
    internal class DBPSP_GetVendorExpenseCategoryLinks : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetVendorExpenseCategoryLinks] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            IDataReader output;
            // "@UserId" is the only value read from the collection.
            Guid? @userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            output = Execute(@userId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetVendorExpenseCategoryLinks].
        /// </summary>
        public IDataReader Execute(Guid? @USERID) {
            // Returns every vendor-to-category link owned by one user, across all vendors, with no
            // ORDER BY.
            const string query = "SELECT VENDORNAMEID, EXPENSECATEGORYID, USERID FROM VENDOREXPENSECATEGORYLINK WHERE USERID = @USERID";
            IDataReader output = DatabaseCalls.ExecuteReader(query, Parameter.New("@USERID", @USERID));
            return output;      // <-- Breakpoint here
        }
    }
}
