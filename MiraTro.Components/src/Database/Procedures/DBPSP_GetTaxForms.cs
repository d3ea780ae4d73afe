/*
 * Returns the id, name and description of every TAXFORM row as an open IDataReader. The
 * ParameterCollection overload delegates to the parameterless Execute.
 */
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
    //---------------------------------------------------------------
    // Read 
    //    SELECT 
    //        TAXFORMID, 
    //        TAXFORMNAME, 
    //        TAXFORMDESCRIPTION 
    //    FROM 
    //        TAXFORM 
    //    ORDER BY 
    //        TAXFORMID ASC

    internal class DBPSP_GetTaxForms : IStoredProcedureReplacementReader
    {
        public IDataReader Execute( ParameterCollection parameters)
        {
            return Execute();
        }

        public IDataReader Execute()
        {
            // No row is filtered out, and ASC sorts by TAXFORMID from lowest to highest, for
            // example 1, 2, 10.
            return DatabaseCalls.ExecuteReader("SELECT TAXFORMID, TAXFORMNAME, TAXFORMDESCRIPTION FROM TAXFORM ORDER BY TAXFORMID ASC");
        }
    }
}
