using System;
using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetVendorCommentByLineItemId] procedure.
    /// </summary>
    internal class DBPSP_GetVendorCommentByLineItemId : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetVendorCommentByLineItemId] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            IDataReader output;
            // The key is "@LineItemId", a Guid; other entries are ignored.
            Guid? @lineItemId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);
            output = Execute(@lineItemId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetVendorCommentByLineItemId].
        /// </summary>
        public IDataReader Execute(Guid? @LINEITEMID) {
            // Returns the vendor comment rows for one line item with no ORDER BY. If a line item
            // has several comments, their order is not fixed.
            const string query = "SELECT VENDORCOMMENTID, LINEITEMID, POBOX, STREET, CITY, STATEID, COUNTRYID, POSTALCODE, FAXPHONE, WORKPHONE, OTHER FROM VENDORCOMMENT WHERE LINEITEMID = @LINEITEMID";
            IDataReader output = DatabaseCalls.ExecuteReader(query, Parameter.New("@LINEITEMID", @LINEITEMID));
            return output;      // <-- Breakpoint here
        }
    }
}
