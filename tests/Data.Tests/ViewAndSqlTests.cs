/*
 * Checks the database views and the T-SQL forms the program sends, against a fresh database. The
 * view test inserts one linked set of rows (an address, a contact, an expense report, a receipt, a
 * line item and a vendor comment) and reads the text and totals the views build from them. The SQL
 * test calls a procedure replacement that returns an id, then runs statements that use upper case,
 * +, TOP, ISNULL and DELETE without FROM.
 */
using System;
using System.Data;
using MiraTro.Components.Database;
using Xunit;

namespace Data.Tests
{
    public class ViewAndSqlTests
    {
        private static readonly Guid SystemUser = new Guid("00000000-0000-0000-0000-000000000001");

        [Fact]
        public void TheFourViewQueriesReturnRows()
        {
            TestDatabase.Fresh();
            Guid contact = Guid.NewGuid(), address = Guid.NewGuid(), report = Guid.NewGuid(), receipt = Guid.NewGuid(), item = Guid.NewGuid();
            // Street2 is empty and CityId is 0, and neither shows in the expected FullAddress
            // below.
            TestDatabase.Execute("INSERT INTO ContactAddress (ContactAddressId, Street1, Street2, CityId, StateId, Zip, CountryId) VALUES (@Id, '12 Main St', '', 0, 31, '08608', -865)", new Parameter("@Id", address));
            TestDatabase.Execute("INSERT INTO Contact (ContactId, PrefixId, FirstName, MiddleName, LastName, SuffixId, Company, AddressId, UserId, Deleted) VALUES (@Id, 1, 'Ann', '', 'Lee', 1, 'Acme', @Address, @User, 0)",
                new Parameter("@Id", contact), new Parameter("@Address", address), new Parameter("@User", SystemUser));
            TestDatabase.Execute("INSERT INTO FinancialContainer (FinancialContainerId, UserId, ERName, Deleted) VALUES (@Id, @User, 'Trip', 0)", new Parameter("@Id", report), new Parameter("@User", SystemUser));
            TestDatabase.Execute("INSERT INTO FinancialDoc (FinancialDocId, FinancialContainerId, UserId, Deleted, DocDate) VALUES (@Id, @Report, @User, 0, @Date)",
                new Parameter("@Id", receipt), new Parameter("@Report", report), new Parameter("@User", SystemUser), new Parameter("@Date", new DateTime(2024, 3, 7)));
            // One line item of 12.5 with Personal and Taxable set to 1, so the report totals below
            // come from this row alone.
            TestDatabase.Execute("INSERT INTO FinancialDocLineItem (LineItemId, FinancialDocId, TotalAmount, SalesTax, GST, PST, Personal, Reimbursable, Billable, PaidByCo, Taxable, Deleted) VALUES (@Id, @Receipt, 12.5, 1, 0, 0, 1, 0, 0, 0, 1, 0)",
                new Parameter("@Id", item), new Parameter("@Receipt", receipt));
            TestDatabase.Execute("INSERT INTO VendorComment (VendorCommentId, LineItemId, PoBox, Street, City, StateId, PostalCode, CountryId) VALUES (@Id, @Item, '', '5 Elm Rd', 'Camden', 31, '08101', -865)",
                new Parameter("@Id", Guid.NewGuid()), new Parameter("@Item", item));

            DataTable contacts = TestDatabase.Table("SELECT FullName, FullAddress FROM CompleteContactView WHERE ContactId = @Id", new Parameter("@Id", contact));
            // Upper-case column names still find the columns, because DataRow name lookup falls
            // back to a case-insensitive match; the prefix and suffix text come from PrefixId and
            // SuffixId.
            Assert.Equal("Dr. Ann Lee, Jr.", contacts.Rows[0]["FULLNAME"]);
            Assert.Equal("12 Main St, New Jersey 08608 United States", contacts.Rows[0]["FULLADDRESS"]);

            DataTable totals = TestDatabase.Table("SELECT TotalAmount, TotalPersonal, TotalTaxable FROM ExpenseReportTotalsView WHERE FinancialContainerId = @Id", new Parameter("@Id", report));
            Assert.Equal(12.5m, Convert.ToDecimal(totals.Rows[0]["TOTALAMOUNT"]));
            // TotalPersonal equals TotalAmount because the only line item is marked Personal.
            Assert.Equal(12.5m, Convert.ToDecimal(totals.Rows[0]["TOTALPERSONAL"]));

            DataTable tax = TestDatabase.Table("SELECT VendorAddress, TotalAmount FROM FinancialDocTaxView WHERE LineItemId = @Id", new Parameter("@Id", item));
            // The vendor address is built from the VendorComment row, with the empty PoBox left
            // out.
            Assert.Equal("5 Elm Rd, Camden, New Jersey 08101 United States", tax.Rows[0]["VENDORADDRESS"]);

            DataTable tips = TestDatabase.Table("SELECT FormName FROM UserFormTipsView");
            // The 16 tip rows come with a fresh database; none of the rows inserted above are
            // tips.
            Assert.Equal(16, tips.Rows.Count);
        }

        [Fact]
        public void TSqlFormsTheCodeSendsWorkAsTheCodeMeansThem()
        {
            TestDatabase.Fresh();

            // A city saved by its procedure replacement: the id comes from the user list counter,
            // which "@CITYID + 1" moves on by one (numbers add, only text joins).
            var save = new NeatCommand("DBPSP_SaveCityLookup", DBConnection.GetConnection());
            // CityId 0 asks for a new id, and the procedure writes the chosen id back into the
            // same parameter.
            save.Parameters.Add("@CityId", SqlDbType.Int).Value = 0;
            save.Parameters.Add("@City", SqlDbType.VarChar).Value = "Trenton";
            save.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = SystemUser;
            save.ExecuteNonQuery();
            // The new city gets 1000 and the counter reads 1001 afterwards, one higher.
            Assert.Equal(1000, save.Parameters["@CityId"].Value);
            Assert.Equal(1001, TestDatabase.Scalar("SELECT UserListId FROM LookupTableIdGenerator"));

            // Upper-cased statements (views) still find mixed-case text; + joins text columns.
            Assert.Equal("TRENTON!", DatabaseCalls.ExecuteScalar("SELECT UPPER(CITY) + '!' FROM CITYLOOKUP WHERE CITY = 'TRENTON'", null, null));
            // TOP n, ISNULL and DELETE without FROM.
            Assert.Equal(1, TestDatabase.Table("SELECT TOP 1 StateId FROM StateLookup_SYSTEM ORDER BY StateId DESC").Rows.Count);
            // No row has CityId 7, so MAX gives NULL and ISNULL turns it into 'none'.
            Assert.Equal("none", DatabaseCalls.ExecuteScalar("SELECT ISNULL(MAX(City), 'none') FROM CityLookup WHERE CityId = 7", null, null));
            // Removes the city saved above with id 1000, so exactly one row is affected.
            Assert.Equal(1, DatabaseCalls.ExecuteNonQuery("DELETE CITYLOOKUP WHERE CITYID = @Id", new Parameter("@Id", 1000)));
        }
    }
}
