/*
 * Reads lookup table and name id pairs from the deleted-item access link table for one user, with
 * a parameter-collection entry point that delegates to a Guid overload.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    /// <summary>
    /// Returns the deleted list items that the passed-in user has access to.
    /// </summary>
    internal class DBPSP_GetDeletedListItems : IStoredProcedureReplacementReader
    {
        public IDataReader Execute(ParameterCollection parameters)
        {
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            return Execute(USERID);
        }

        public IDataReader Execute(Guid? USERID)
        {
            // DISTINCT collapses duplicate link rows, so each pair appears once.
            string cmd = "select distinct LookupTableId, lookupnameid " +
                "from LookupTableDeletedUserAccessLink " +
                "where UserId = @UserId";
            return DatabaseCalls.ExecuteReader(cmd, Parameter.New("@UserID", USERID));
        }
    }
}
