/*
 * Reads every listed column of the USERPROFILE row whose USERPROFILEID matches, returned through a
 * data reader. The collection overload takes the id under "@UserProfileId" and delegates to the
 * typed overload, which binds it as @USERPROFILEID.
 */
using System;
using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetUserProfile] procedure.
    /// </summary>
    internal class DBPSP_GetUserProfile : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserProfile] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            IDataReader output;
            Guid? @userProfileId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserProfileId"]);
            output = Execute(@userProfileId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserProfile].
        /// </summary>
        public IDataReader Execute(Guid? @USERPROFILEID) {
            // The filter is on the profile id rather than the user id, and MAINPROFILE is only
            // returned, not tested, so a user's non-main profiles can be fetched as well; callers
            // reading by position get columns in this order.
            const string query = "SELECT USERPROFILEID, USERID, FIRSTNAME, LASTNAME, PHONE1, PHONE2, CELLPHONE, FAX, EMAIL, STREET, POBOX, CITY, STATEID, COUNTRYID, POSTALCODE, WEB, COMPANYNAME, TITLE, GROUPID, LOCATIONNAMEID, EMPLOYEEID, SSN, MAINPROFILE, DATECREATED, DATEMODIFIED FROM USERPROFILE WHERE USERPROFILEID = @USERPROFILEID";
            IDataReader output = DatabaseCalls.ExecuteReader(query, Parameter.New("@USERPROFILEID", @USERPROFILEID));
            return output;      // <-- Breakpoint here
        }
    }
}
