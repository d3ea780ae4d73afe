/*
 * Inserts or updates one VENDORCOMMENT row keyed by VENDORCOMMENTID, holding address, phone and
 * free-text fields tied to a line item. The collection overload reads eleven named parameters,
 * converting each to its column type, then calls the typed overload. That overload checks whether
 * the comment id exists and either inserts a full row or updates the detail columns. It returns
 * what that write returns.
 */
using System;
using System.Data.SqlServerCe;

namespace MiraTro.Components.Database.Procedures
{
    internal class DBPSP_SaveVendorComment: IStoredProcedureReplacementNonQuery
    {
        #region IStoredProcedureReplacement Members

        public int Execute(ParameterCollection parameters)
        {
            // Parameter names keep their own casing, for example "@PoBox" and "@FAXPhone". Strings
            // carry a length argument, 255 for the free-text "@Other" and 15 for the postal code.
            Guid? VENDORCOMMENTID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@VendorCommentId"]);
            Guid? LINEITEMID = DatabaseCalls.GetParameterValue<Guid?>(parameters["@LineItemId"]);
            string POBOX = DatabaseCalls.GetParameterValue<string>(parameters["@PoBox"], 15);
            string STREET = DatabaseCalls.GetParameterValue<string>(parameters["@Street"], 100);
            string CITY = DatabaseCalls.GetParameterValue<string>(parameters["@City"], 25);
            int? STATEID = DatabaseCalls.GetParameterValue<int?>(parameters["@StateId"]);
            int? COUNTRYID = DatabaseCalls.GetParameterValue<int?>(parameters["@CountryId"]);
            string POSTALCODE = DatabaseCalls.GetParameterValue<string>(parameters["@PostalCode"], 15);
            string FAXPHONE = DatabaseCalls.GetParameterValue<string>(parameters["@FAXPhone"], 20);
            string WORKPHONE = DatabaseCalls.GetParameterValue<string>(parameters["@WorkPhone"], 20);
            string OTHER = DatabaseCalls.GetParameterValue<string>(parameters["@Other"], 255);

            return Execute(VENDORCOMMENTID, LINEITEMID, POBOX, STREET, CITY, STATEID, COUNTRYID, POSTALCODE, FAXPHONE, WORKPHONE, OTHER);
        }

        #endregion

        public int Execute(Guid? VENDORCOMMENTID,Guid? LINEITEMID,string POBOX,string STREET,string CITY,int? STATEID,int? COUNTRYID,string POSTALCODE,string FAXPHONE,string WORKPHONE,string OTHER)
        {
            // Holds the return value of the one write performed.
            int returncode = 0;
            int count = 0;

            // Only VENDORCOMMENTID decides between insert and update, and LINEITEMID plays no part
            // in the check.
            count = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM VENDORCOMMENT WHERE VENDORCOMMENTID = @VENDORCOMMENTID", new Parameter[]{Parameter.New("@VENDORCOMMENTID",VENDORCOMMENTID)}, count);
            if (count == 0)
            {
                // A new comment records LINEITEMID along with every other field.
                returncode += DatabaseCalls.ExecuteNonQuery("INSERT INTO [VENDORCOMMENT] ( [VENDORCOMMENTID], [LINEITEMID], [POBOX], [STREET], [CITY], [STATEID], [COUNTRYID], [POSTALCODE], [FAXPHONE], [WORKPHONE], [OTHER]) VALUES ( @VENDORCOMMENTID, @LINEITEMID, @POBOX, @STREET, @CITY, @STATEID, @COUNTRYID, @POSTALCODE, @FAXPHONE, @WORKPHONE, @OTHER)", new Parameter[]{Parameter.New("@VENDORCOMMENTID",VENDORCOMMENTID),Parameter.New("@LINEITEMID",LINEITEMID),Parameter.New("@POBOX",POBOX),Parameter.New("@STREET",STREET),Parameter.New("@CITY",CITY),Parameter.New("@STATEID",STATEID),Parameter.New("@COUNTRYID",COUNTRYID),Parameter.New("@POSTALCODE",POSTALCODE),Parameter.New("@FAXPHONE",FAXPHONE),Parameter.New("@WORKPHONE",WORKPHONE),Parameter.New("@OTHER",OTHER)});
            }
            else
            {
                // The update leaves LINEITEMID untouched, so a comment stays attached to the line
                // item it was created with even if a different LINEITEMID is passed later. All
                // other detail columns are replaced by the arguments.
                returncode += DatabaseCalls.ExecuteNonQuery("UPDATE [VENDORCOMMENT] SET [POBOX] = @POBOX, [STREET] = @STREET, [CITY] = @CITY, [STATEID] = @STATEID, [COUNTRYID] = @COUNTRYID, [POSTALCODE] = @POSTALCODE, [FAXPHONE] = @FAXPHONE, [WORKPHONE] = @WORKPHONE, [OTHER] = @OTHER WHERE ( [VENDORCOMMENTID] = @VENDORCOMMENTID)", new Parameter[]{Parameter.New("@POBOX",POBOX),Parameter.New("@STREET",STREET),Parameter.New("@CITY",CITY),Parameter.New("@STATEID",STATEID),Parameter.New("@COUNTRYID",COUNTRYID),Parameter.New("@POSTALCODE",POSTALCODE),Parameter.New("@FAXPHONE",FAXPHONE),Parameter.New("@WORKPHONE",WORKPHONE),Parameter.New("@OTHER",OTHER),Parameter.New("@VENDORCOMMENTID",VENDORCOMMENTID)});
            }
            return returncode;
        }
    }
}
