using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetUserProfilesAll] procedure.
    /// </summary>
    internal class DBPSP_GetUserProfilesAll : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserProfilesAll] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            // The collection is ignored; the query has no inputs.
            IDataReader output;
            output = Execute();
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserProfilesAll].
        /// </summary>
        public IDataReader Execute() {
            // Returns every profile, main or not, sorted by last then first name. A user with
            // several profiles appears once per profile. The column list matches
            // DBPSP_GetUserProfile so the same reader code fits both.
            const string query = "SELECT USERPROFILEID, USERID, FIRSTNAME, LASTNAME, PHONE1, PHONE2, CELLPHONE, FAX, EMAIL, STREET, POBOX, CITY, STATEID, COUNTRYID, POSTALCODE, WEB, COMPANYNAME, TITLE, GROUPID, LOCATIONNAMEID, EMPLOYEEID, SSN, MAINPROFILE, DATECREATED, DATEMODIFIED FROM USERPROFILE ORDER BY LASTNAME, FIRSTNAME";
            IDataReader output = DatabaseCalls.ExecuteReader(query, null);
            return output;      // <-- Breakpoint here
        }
    }
}
