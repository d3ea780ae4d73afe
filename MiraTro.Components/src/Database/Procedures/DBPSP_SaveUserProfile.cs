/*
 * Inserts or updates one USERPROFILE row keyed by its profile GUID, taking values either from a
 * named parameter collection or as typed arguments. The collection overload reads each named
 * parameter, converts it to the column's type and forwards everything to the typed overload, which
 * does the work. When the profile id is not yet present and the USERID has no USERACCESS row, it
 * first derives an unused login name and creates the access row through DBPSP_SaveUserAccess, then
 * inserts the profile. The result is the sum of the integers returned by every write it performs.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveUserProfile: IStoredProcedureReplacementNonQuery
    {
        #region IStoredProcedureReplacement Members

        public int Execute(ParameterCollection parameters)
        {
            Guid? USERPROFILEID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserProfileId"]);
            Guid? USERID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@UserId"]);
            string FIRSTNAME = DatabaseCalls.GetParameterValue<string>(parameters["@FirstName"], 25);
            string LASTNAME = DatabaseCalls.GetParameterValue<string>(parameters["@LastName"], 25);
            string PHONE1 = DatabaseCalls.GetParameterValue<string>(parameters["@Phone1"], 20);
            string PHONE2 = DatabaseCalls.GetParameterValue<string>(parameters["@Phone2"], 20);
            string CELLPHONE = DatabaseCalls.GetParameterValue<string>(parameters["@CellPhone"], 20);
            string FAX = DatabaseCalls.GetParameterValue<string>(parameters["@FAX"], 20);
            string EMAIL = DatabaseCalls.GetParameterValue<string>(parameters["@Email"], 50);
            string STREET = DatabaseCalls.GetParameterValue<string>(parameters["@Street"], 100);
            string POBOX = DatabaseCalls.GetParameterValue<string>(parameters["@POBox"], 15);
            string CITY = DatabaseCalls.GetParameterValue<string>(parameters["@City"], 25);
            int? STATEID = DatabaseCalls.GetParameterValue<int?>(parameters["@StateId"]);
            int? COUNTRYID = DatabaseCalls.GetParameterValue<int?>(parameters["@CountryId"]);
            string POSTALCODE = DatabaseCalls.GetParameterValue<string>(parameters["@PostalCode"], 20);
            string WEB = DatabaseCalls.GetParameterValue<string>(parameters["@Web"], 50);
            string COMPANYNAME = DatabaseCalls.GetParameterValue<string>(parameters["@CompanyName"], 40);
            string TITLE = DatabaseCalls.GetParameterValue<string>(parameters["@Title"], 100);
            string GROUPID = DatabaseCalls.GetParameterValue<string>(parameters["@GroupId"], 25);
            int? LOCATIONNAMEID = DatabaseCalls.GetParameterValue<int?>(parameters["@LocationNameId"]);
            string EMPLOYEEID = DatabaseCalls.GetParameterValue<string>(parameters["@EmployeeId"], 25);
            string SSN = DatabaseCalls.GetParameterValue<string>(parameters["@SSN"], 11);
            byte? MAINPROFILE = DatabaseCalls.GetParameterValue<byte?>(parameters["@MainProfile"]);

            return Execute(USERPROFILEID, USERID, FIRSTNAME, LASTNAME, PHONE1, PHONE2, CELLPHONE, FAX, EMAIL, STREET, POBOX, CITY, STATEID, COUNTRYID, POSTALCODE, WEB, COMPANYNAME, TITLE, GROUPID, LOCATIONNAMEID, EMPLOYEEID, SSN, MAINPROFILE);
        }

        #endregion

        /// <summary>
        /// Chooses between insert and update only on whether USERPROFILEID already exists. No other
        /// column is checked, so a second profile for the same USERID is inserted if its profile id
        /// is new.
        /// </summary>
        public int Execute(Guid? USERPROFILEID,Guid? USERID,string FIRSTNAME,string LASTNAME,string PHONE1,string PHONE2,string CELLPHONE,string FAX,string EMAIL,string STREET,string POBOX,string CITY,int? STATEID,int? COUNTRYID,string POSTALCODE,string WEB,string COMPANYNAME,string TITLE,string GROUPID,int? LOCATIONNAMEID,string EMPLOYEEID,string SSN,byte? MAINPROFILE)
        {
            // Accumulates the return values of the nested access save and of the profile write, so
            // a new user with a new profile adds both.
            int returncode = 0;
            int count = 0;

            count = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM USERPROFILE WHERE USERPROFILEID = @USERPROFILEID", new Parameter[]{Parameter.New("@USERPROFILEID",USERPROFILEID)}, count);
            if (count == 0)
            {
                int count2 = 0;
                // Only a USERID without any USERACCESS row gets an access row created here. An
                // existing access row is left as it is, along with its login name.
                count2 = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM USERACCESS WHERE USERID = @USERID", new Parameter[] { Parameter.New("@USERID", USERID) }, count2);
                if (count2 == 0)
                {
                    // count3 starts at 1 so the loop body runs at least once and checks the first
                    // candidate name.
                    int count3 = 1;
                    int? append = 1;
                    // The first candidate joins the converted first character of FIRSTNAME with
                    // LASTNAME, with no number appended.
                    string mayIUse = DatabaseCalls.CONVERT(1, DatabaseCalls.LEFT(FIRSTNAME, 1)) + LASTNAME;
                    // Repeats until a candidate matches no LOGINNAME. If the first candidate is
                    // taken, the next is the first character plus LASTNAME plus 1; if that is also
                    // taken, plus 2, and so on, because append rises by one after each collision.
                    while (count3 > 0)
                    {
                        count3 = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM USERACCESS WHERE LOGINNAME = @LOGINNAME", new Parameter[] { Parameter.New("@LOGINNAME",mayIUse)}, count3);
                        if (count3 > 0)
                        {
                            mayIUse = DatabaseCalls.LEFT(FIRSTNAME, 1) + LASTNAME + append;
                            append++;
                        }
                    }
                    // The new access row is saved with ACCESSLEVEL 0, and the value passed back
                    // through ref is not read afterwards.
                    byte? ACCESSLEVEL = 0;
                    DBPSP_SaveUserAccess dbuser = new DBPSP_SaveUserAccess();
                    returncode += dbuser.Execute(USERID, mayIUse, ref ACCESSLEVEL);
                }

                // The insert writes every column, including USERPROFILEID. DateModified is not
                // listed, so it takes whatever the table gives it.
                returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [USERPROFILE] ( [USERPROFILEID], [USERID], [FIRSTNAME], [LASTNAME], [PHONE1], [PHONE2], [CELLPHONE], [FAX], [EMAIL], [STREET], [POBOX], [CITY], [STATEID], [COUNTRYID], [POSTALCODE], [WEB], [COMPANYNAME], [TITLE], [GROUPID], [LOCATIONNAMEID], [EMPLOYEEID], [SSN], [MAINPROFILE]) VALUES ( @USERPROFILEID, @USERID, @FIRSTNAME, @LASTNAME, @PHONE1, @PHONE2, @CELLPHONE, @FAX, @EMAIL, @STREET, @POBOX, @CITY, @STATEID, @COUNTRYID, @POSTALCODE, @WEB, @COMPANYNAME, @TITLE, @GROUPID, @LOCATIONNAMEID, @EMPLOYEEID, @SSN, @MAINPROFILE)", new Parameter[]{Parameter.New("@USERPROFILEID",USERPROFILEID),Parameter.New("@USERID",USERID),Parameter.New("@FIRSTNAME",FIRSTNAME),Parameter.New("@LASTNAME",LASTNAME),Parameter.New("@PHONE1",PHONE1),Parameter.New("@PHONE2",PHONE2),Parameter.New("@CELLPHONE",CELLPHONE),Parameter.New("@FAX",FAX),Parameter.New("@EMAIL",EMAIL),Parameter.New("@STREET",STREET),Parameter.New("@POBOX",POBOX),Parameter.New("@CITY",CITY),Parameter.New("@STATEID",STATEID),Parameter.New("@COUNTRYID",COUNTRYID),Parameter.New("@POSTALCODE",POSTALCODE),Parameter.New("@WEB",WEB),Parameter.New("@COMPANYNAME",COMPANYNAME),Parameter.New("@TITLE",TITLE),Parameter.New("@GROUPID",GROUPID),Parameter.New("@LOCATIONNAMEID",LOCATIONNAMEID),Parameter.New("@EMPLOYEEID",EMPLOYEEID),Parameter.New("@SSN",SSN),Parameter.New("@MAINPROFILE",MAINPROFILE)});
            }
            else
            {
                // The update stamps DateModified with the server time and sets every column except
                // the key from the arguments passed, including USERID. The stored row is replaced
                // column by column rather than merged.
                returncode += DatabaseCalls.ExecuteNonQuery("UPDATE [USERPROFILE] SET DateModified = getdate(), [USERID] = @USERID, [FIRSTNAME] = @FIRSTNAME, [LASTNAME] = @LASTNAME, [PHONE1] = @PHONE1, [PHONE2] = @PHONE2, [CELLPHONE] = @CELLPHONE, [FAX] = @FAX, [EMAIL] = @EMAIL, [STREET] = @STREET, [POBOX] = @POBOX, [CITY] = @CITY, [STATEID] = @STATEID, [COUNTRYID] = @COUNTRYID, [POSTALCODE] = @POSTALCODE, [WEB] = @WEB, [COMPANYNAME] = @COMPANYNAME, [TITLE] = @TITLE, [GROUPID] = @GROUPID, [LOCATIONNAMEID] = @LOCATIONNAMEID, [EMPLOYEEID] = @EMPLOYEEID, [SSN] = @SSN, [MAINPROFILE] = @MAINPROFILE WHERE ( [USERPROFILEID] = @USERPROFILEID)", new Parameter[]{Parameter.New("@USERID",USERID),Parameter.New("@FIRSTNAME",FIRSTNAME),Parameter.New("@LASTNAME",LASTNAME),Parameter.New("@PHONE1",PHONE1),Parameter.New("@PHONE2",PHONE2),Parameter.New("@CELLPHONE",CELLPHONE),Parameter.New("@FAX",FAX),Parameter.New("@EMAIL",EMAIL),Parameter.New("@STREET",STREET),Parameter.New("@POBOX",POBOX),Parameter.New("@CITY",CITY),Parameter.New("@STATEID",STATEID),Parameter.New("@COUNTRYID",COUNTRYID),Parameter.New("@POSTALCODE",POSTALCODE),Parameter.New("@WEB",WEB),Parameter.New("@COMPANYNAME",COMPANYNAME),Parameter.New("@TITLE",TITLE),Parameter.New("@GROUPID",GROUPID),Parameter.New("@LOCATIONNAMEID",LOCATIONNAMEID),Parameter.New("@EMPLOYEEID",EMPLOYEEID),Parameter.New("@SSN",SSN),Parameter.New("@MAINPROFILE",MAINPROFILE),Parameter.New("@USERPROFILEID",USERPROFILEID)});
            }
            return returncode;
        }
    }
}
