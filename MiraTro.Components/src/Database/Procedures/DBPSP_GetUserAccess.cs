/*
 * Returns the login name, creation date and main-profile first and last name of one user through a
 * data reader. The parameter-collection overload reads the user id under the key "@UserId" and
 * passes it to the typed overload, which runs one joined SELECT with that id bound as @USERID.
 */
using System;
using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    
    /// <summary>
    /// Represents the [dbo].[DBPSP_GetUserAccess] procedure.
    /// </summary>
    internal class DBPSP_GetUserAccess : IStoredProcedureReplacementReader {
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserAccess] with values taken from a parameter collection.
        /// </summary>
        public IDataReader Execute(ParameterCollection parameters) {
            IDataReader output;
            Guid? @userId = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            output = Execute(@userId);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_GetUserAccess].
        /// </summary>
        public IDataReader Execute(Guid? @USERID) {
            // USERACCESS and USERPROFILE are joined on USERID and limited to the MAINPROFILE = 1
            // profile, and one fixed user id is always excluded, so asking for that id gives an
            // empty reader.
            const string query = "SELECT USERACCESS.USERID, USERACCESS.LOGINNAME, USERACCESS.DATECREATED, USERPROFILE.FIRSTNAME, USERPROFILE.LASTNAME FROM USERACCESS, USERPROFILE WHERE USERACCESS.USERID <> \'{00000000-0000-0000-0000-000000000001}\' AND USERACCESS.USERID = @USERID AND USERPROFILE.USERID = USERACCESS.USERID AND USERPROFILE.MAINPROFILE = 1";
            IDataReader output = DatabaseCalls.ExecuteReader(query, Parameter.New("@USERID", @USERID));
            return output;      // <-- Breakpoint here
        }
    }
}
