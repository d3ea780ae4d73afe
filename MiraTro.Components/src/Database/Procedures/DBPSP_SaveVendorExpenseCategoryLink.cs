/*
 * Maintains the expense category linked to a vendor name for one user. A vendor id of 0 is ignored
 * and a category id of 0 deletes that user's link. Any other pair is inserted as a new link or
 * updates the category of the existing one, and the sum of the write results is returned.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveVendorExpenseCategoryLink: IStoredProcedureReplacementNonQuery
    {
        #region IStoredProcedureReplacement Members

        public int Execute(ParameterCollection parameters)
        {
            int? VENDORNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@VendorNameId"]);
            int? EXPENSECATEGORYID = DatabaseCalls.GetParameterValue<int?>(parameters["@ExpenseCategoryId"]);
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);

            return Execute(VENDORNAMEID, EXPENSECATEGORYID, USERID);
        }

        #endregion

        public int Execute(int? VENDORNAMEID, int? EXPENSECATEGORYID, Guid? USERID)
        {
            int returncode = 0;
            int? count = 0;
            

            // The comparisons on the nullable ids are lifted, so a null VENDORNAMEID or
            // EXPENSECATEGORYID is not equal to 0 and falls through to the lookup and write.
            if (VENDORNAMEID == 0)
            {
                return returncode;
            }
            else if (EXPENSECATEGORYID == 0)
            {
                // Removes the vendor's link for this user only, so other users' links to the same
                // vendor stay.
                returncode += DatabaseCalls.ExecuteNonQuery("DELETE VENDOREXPENSECATEGORYLINK WHERE VENDORNAMEID = @VENDORNAMEID AND USERID = @USERID", new Parameter[]{Parameter.New("@VENDORNAMEID",VENDORNAMEID),Parameter.New("@USERID", USERID)});
                return returncode;
            }
            count = 0;
            count = 0;
            // The query returns the stored VENDORNAMEID, which cannot be 0 here because 0 was
            // rejected above. For example, vendor 42 already linked returns 42 and leads to the
            // update, while a zero result leads to the insert.
            count = (int?)DatabaseCalls.ExecuteScalar("SELECT COALESCE(VENDORNAMEID, 0) FROM VENDOREXPENSECATEGORYLINK WHERE VENDORNAMEID = @VENDORNAMEID AND USERID = @USERID", new Parameter[] { Parameter.New("@VENDORNAMEID", VENDORNAMEID), Parameter.New("@USERID", USERID) }, count);
            if (count == 0)
            {
                returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [VENDOREXPENSECATEGORYLINK] ( [VENDORNAMEID], [EXPENSECATEGORYID], [USERID]) VALUES ( @VENDORNAMEID, @EXPENSECATEGORYID, @USERID)", new Parameter[]{Parameter.New("@VENDORNAMEID",VENDORNAMEID),Parameter.New("@EXPENSECATEGORYID",EXPENSECATEGORYID),Parameter.New("@USERID",USERID)});
            }
            else
            {
                returncode += DatabaseCalls.ExecuteNonQuery("UPDATE VENDOREXPENSECATEGORYLINK SET EXPENSECATEGORYID = @EXPENSECATEGORYID WHERE VENDORNAMEID = @VENDORNAMEID AND USERID = @USERID", new Parameter[] { Parameter.New("@EXPENSECATEGORYID", EXPENSECATEGORYID), Parameter.New("@VENDORNAMEID", VENDORNAMEID),Parameter.New("@USERID", USERID) });
            }
            return returncode;
        }
    }
}
