/*
 * Removes the link between a vendor name and an expense category for one user. These rows are
 * keyed by two int ids and a user Guid rather than by a single id.
 */
using PeltaBex.SynoNix.SDK.Interop;
using System;

namespace MiraTro.Components.Database.Procedures{
    class DBPSP_PhysicalDeleteVendorExpenseCategoryLink : IStoredProcedureReplacementNonQuery {
        public int Execute(ParameterCollection parameters) {
            int? vendorNameId = DatabaseCalls.GetParameterValue<int?>(parameters["@VendorNameId"]);
            int? expenseCategoryId = DatabaseCalls.GetParameterValue<int?>(parameters["@ExpenseCategoryId"]);
            Guid? userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(vendorNameId, expenseCategoryId, userId);
        }

        public int Execute(int? VENDORNAMEID, int? EXPENSECATEGORYID, Guid? USERID) {
            int retval = 0;
            // All three columns must match, so the same vendor and category linked for a different
            // user is left in place.
            retval += DatabaseCalls.ExecuteNonQuery("DELETE [VENDOREXPENSECATEGORYLINK] WHERE ( [VENDORNAMEID] = @VENDORNAMEID AND EXPENSECATEGORYID = @EXPENSECATEGORYID AND USERID = @USERID)", new Parameter[] {
                Parameter.New("@VENDORNAMEID", VENDORNAMEID),
                Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID),
                Parameter.New("@USERID", USERID) });
            return retval;
        }
    }
}
