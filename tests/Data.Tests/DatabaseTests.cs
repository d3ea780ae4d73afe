/*
 * Exercises the file-based database end to end. Each test calls TestDatabase.Fresh for a new set
 * of files, then works through NeatCommand, NeatDataAdapter and DBConnection. The tests cover
 * creating and validating the eleven .nwdb files, procedure replacements called by name with typed
 * parameters, nested transactions seen from a second thread, maintenance calls that rewrite the
 * files, and procedures that must find existing rows. Results are mostly checked with plain SQL
 * through TestDatabase, so they do not depend on the procedure that wrote them.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using MiraTro.Components.Database;
using MiraTro.Components.Database.UDFs;
using MiraTro.Components.IO;
using Xunit;

namespace Data.Tests
{
    public class DatabaseTests
    {
        private static readonly Guid SystemUser = new Guid("00000000-0000-0000-0000-000000000001");

        private static bool IsValid()
        {
            // Builds a validator over the default database location, which Fresh has pointed at
            // the test folder, so the result reflects this test's own files.
            return new DatabaseValidator(new CompactDatabaseLocation(), new FileUtilities(), new DatabaseConnection()).IsValid();
        }

        [Fact]
        public void NewDatabaseIsCreatedValidAndReadBack()
        {
            string folder = TestDatabase.Fresh();
            // A fresh folder holds exactly 11 .nwdb files; the maintenance test below checks the
            // same count afterwards.
            Assert.Equal(11, Directory.GetFiles(folder, "*.nwdb").Length);
            Assert.True(IsValid());

            // A descriptor name saved by its procedure replacement, read back by plain SQL.
            var save = new NeatCommand("DBPSP_SaveDescriptorName", DBConnection.GetConnection());
            save.Parameters.Add("@DescriptorNameId", SqlDbType.SmallInt).Value = (short)3;
            save.Parameters.Add("@CustomName", SqlDbType.VarChar).Value = "Grand Total of the receipt";
            save.Parameters.Add("@UseDefault", SqlDbType.TinyInt).Value = (byte)0;
            // ExecuteNonQuery returns the affected row count: 1 for the one saved name.
            Assert.Equal(1, save.ExecuteNonQuery());
            // The 26-character text comes back as 25 characters, with the final 't' cut off, so
            // the save keeps no more than 25 characters of CustomName.
            Assert.Equal("Grand Total of the receip",
                TestDatabase.Scalar("SELECT CustomName FROM DescriptorName WHERE DescriptorNameId = @Id", new Parameter("@Id", (short)3)));

            // A lookup list through a procedure replacement: the seeded states without the "none" entry, sorted.
            var getStates = new NeatCommand("DBPSP_GetStates", DBConnection.GetConnection());
            getStates.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = SystemUser;
            var states = new DataTable();
            new NeatDataAdapter(getStates).Fill(states);
            // 64 states remain once the none entry is left out; index 0 and index 63 are the first
            // and last in sort order.
            Assert.Equal(64, states.Rows.Count);
            Assert.Equal("Alabama", states.Rows[0]["STATE"]);
            Assert.Equal("Yukon", states.Rows[63]["STATE"]);
        }

        [Fact]
        public void ValidatorRefusesMissingAndReadOnlyFiles()
        {
            string folder = TestDatabase.Fresh();
            // A single read-only file is enough for the validator to refuse an otherwise complete
            // database.
            File.SetAttributes(folder + "imagedb4.nwdb", FileAttributes.ReadOnly);
            Assert.False(IsValid());

            File.SetAttributes(folder + "imagedb4.nwdb", FileAttributes.Normal);
            // Connections are closed before the delete so that no open connection holds the file.
            DBConnection.CloseConnections();
            File.Delete(folder + "imagedb9.nwdb");
            Assert.False(IsValid());

            // The start makes the missing file again, and the database is whole.
            DatabaseCreator.CreateMissingDatabaseFiles();
            Assert.True(IsValid());
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRowsAndNestedOneCommitsOnce()
        {
            TestDatabase.Fresh();
            const string insert = "INSERT INTO CityLookup (CityId, City) VALUES (@Id, @City)";
            // Only rows with CityId above zero are counted; the counts below read 0 or 1 for the
            // rows this test inserts.
            const string count = "SELECT COUNT(*) FROM CityLookup WHERE CityId > 0";

            bool rolledBack = false;
            // The delegate given to StartTransaction runs when the transaction is rolled back, and
            // rolledBack records that it ran.
            DBConnection.StartTransaction(() => rolledBack = true);
            TestDatabase.Execute(insert, new Parameter("@Id", 1), new Parameter("@City", "Trenton"));
            Assert.True(DBConnection.RollBackCurrentTransaction());
            Assert.True(rolledBack);
            Assert.Equal(0, TestDatabase.Scalar(count));

            // Two starts with no commit between them make a nested transaction: the first commit
            // ends only the inner level, and the second makes the row visible.
            DBConnection.StartTransaction(() => { });
            DBConnection.StartTransaction(() => { });
            TestDatabase.Execute(insert, new Parameter("@Id", 2), new Parameter("@City", "Camden"));
            DBConnection.CommitCurrentTransaction();
            // Another thread has its own connection and sees only committed rows.
            Assert.Equal(0, OnAnotherThread(() => TestDatabase.Scalar(count)));
            DBConnection.CommitCurrentTransaction();
            Assert.Equal(1, OnAnotherThread(() => TestDatabase.Scalar(count)));
            // Once both levels are committed, no transaction is left current.
            Assert.Null(DBConnection.GetCurrentTransaction());
        }

        private static object OnAnotherThread(Func<object> read)
        {
            object result = null;
            // Join waits for the thread to end, so result holds the read's value when it is
            // returned.
            var thread = new Thread(() => result = read());
            thread.Start();
            thread.Join();
            return result;
        }

        [Fact]
        public void ShrinkCompactAndRepairKeepTheDataOfAllFiles()
        {
            string folder = TestDatabase.Fresh();
            TestDatabase.Execute("INSERT INTO CityLookup (CityId, City) VALUES (@Id, @City)", new Parameter("@Id", 5), new Parameter("@City", "Newark"));
            // The image row goes to the imagedb7 file through its own named connection, so the
            // maintenance below is checked on more than the default file.
            var image = new NeatCommand("INSERT INTO Images (ImageId, ImagePosition, ImageBytes) VALUES (@Id, 0, @Bytes)", DBConnection.GetConnection("imagedb7"));
            image.Parameters.Add(new Parameter("@Id", Guid.NewGuid()));
            image.Parameters.Add(new Parameter("@Bytes", new byte[5000]));
            Assert.Equal(1, image.ExecuteNonQuery());

            // Shrink, Compact and Repair run one after another over the same files.
            DatabaseCalls.Shrink();
            DatabaseCalls.Compact();
            DatabaseCalls.Repair();

            Assert.Equal("Newark", TestDatabase.Scalar("SELECT City FROM CityLookup WHERE CityId = 5"));
            var read = new NeatCommand("SELECT COUNT(*) FROM Images", DBConnection.GetConnection("imagedb7"));
            Assert.Equal(1, read.ExecuteScalar());
            // GetFiles with no pattern counts every file, so 11 also means no extra files are left
            // behind by the maintenance calls.
            Assert.Equal(11, Directory.GetFiles(folder).Length);
            Assert.True(IsValid());
        }

        [Fact]
        public void ProcedureReplacementsFindTheTaxYearAndTheRowsTheyAreGiven()
        {
            TestDatabase.Fresh();
            // A schedule with years 2010 and 2013: a 2012 range takes the next later year.
            TestDatabase.Execute("INSERT INTO TaxScheduleYearlyInfo (TaxScheduleId, TaxYear, Line, QuickTip) VALUES (990001, 2010, '', '')");
            TestDatabase.Execute("INSERT INTO TaxScheduleYearlyInfo (TaxScheduleId, TaxYear, Line, QuickTip) VALUES (990001, 2013, '', '')");
            // The UDF text gives the year and then the schedule id, separated by <NwSqlParam>;
            // 2012 has no row of its own, and 2013 is the nearest later year.
            Assert.Equal(2013, BuildTaxCategoryYear.ParseUDFAndBuildTaxCategoryYear("DBPUDF_TaxCategoryYear(<NwSqlParam>2012<NwSqlParam>990001)"));

            // One line item of a document is flagged by its own id.
            Guid doc = Guid.NewGuid(), item = Guid.NewGuid();
            // Only the LineItemId is passed to the procedure below; the FinancialDocId just makes
            // the item belong to a document.
            TestDatabase.Execute("INSERT INTO FinancialDocLineItem (LineItemId, FinancialDocId, Deleted) VALUES (@Item, @Doc, 0)", new Parameter("@Item", item), new Parameter("@Doc", doc));
            var flag = new NeatCommand("DBPSP_LogicalDeleteFinancialDocLineItem", DBConnection.GetConnection());
            flag.Parameters.Add("@LineItemId", SqlDbType.UniqueIdentifier).Value = item;
            flag.Parameters.Add("@Deleted", SqlDbType.Bit).Value = true;
            // One row is changed, and Deleted then reads back as 1.
            Assert.Equal(1, flag.ExecuteNonQuery());
            Assert.Equal(1, Convert.ToInt32(TestDatabase.Scalar("SELECT Deleted FROM FinancialDocLineItem WHERE LineItemId = @Item", new Parameter("@Item", item))));

            // A document or folder that is already gone is not deleted again, without an error.
            foreach (string table in new[] { "DigitalDoc", "DigitalDocContainer", "FinancialDoc", "FinancialContainer" })
            {
                // The procedure name and the id parameter name are built from the table name, for
                // example DBPSP_PhysicalDeleteFinancialDoc with @FinancialDocId.
                var delete = new NeatCommand("DBPSP_PhysicalDelete" + table, DBConnection.GetConnection());
                delete.Parameters.Add("@" + table + "Id", SqlDbType.UniqueIdentifier).Value = Guid.NewGuid();
                delete.Parameters.Add("@OverRide", SqlDbType.Bit).Value = false;
                // A new Guid matches no row, so 0 rows are affected and no exception is thrown.
                Assert.Equal(0, delete.ExecuteNonQuery());
            }
        }

        [Fact]
        public void GridLayoutsAreSavedAndResetForTheirOwnUserOnly()
        {
            TestDatabase.Fresh();
            Guid user = Guid.NewGuid(), group = Guid.NewGuid();
            const string read = "SELECT ColumnOrder FROM GridDescriptor WHERE UserId = @User AND DescriptorId = 29 AND DescriptorTypeId = 6";
            // The user's row starts with ColumnOrder 9, so reading back 3 shows that the save
            // changed this row.
            TestDatabase.Execute("INSERT INTO GridDescriptor (GridDescriptorId, DescriptorId, DescriptorTypeId, UserId, GroupId, ColumnWidth, ColumnOrder, IsVisible) VALUES (@Id, 29, 6, @User, @Group, 50, 9, 0)",
                new Parameter("@Id", Guid.NewGuid()), new Parameter("@User", user), new Parameter("@Group", group));

            // Saved without its id, the user's Format column is found by descriptor, type, user and group.
            var save = new NeatCommand("DBPSP_SaveGridDescriptor", DBConnection.GetConnection());
            // DBNull for the id leaves the procedure to find the row by its other keys.
            save.Parameters.Add("@GridDescriptorId", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
            save.Parameters.Add("@DescriptorId", SqlDbType.SmallInt).Value = (short)29;
            save.Parameters.Add("@DescriptorTypeId", SqlDbType.TinyInt).Value = (byte)6;
            save.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = user;
            save.Parameters.Add("@GroupId", SqlDbType.UniqueIdentifier).Value = group;
            save.Parameters.Add("@ColumnWidth", SqlDbType.SmallInt).Value = (short)80;
            save.Parameters.Add("@ColumnOrder", SqlDbType.SmallInt).Value = (short)3;
            save.Parameters.Add("@IsVisible", SqlDbType.TinyInt).Value = (byte)0;
            Assert.Equal(1, save.ExecuteNonQuery());
            Assert.Equal(3, Convert.ToInt32(TestDatabase.Scalar(read, new Parameter("@User", user))));

            // Resetting the default layout leaves that user's columns as they are.
            var reset = new NeatCommand("DBPSP_InitializeColumnOrder", DBConnection.GetConnection());
            reset.Parameters.Add("@Country", SqlDbType.Int).Value = 1;
            // The reset runs after the save, so any change to this user's order would show up in
            // the read below.
            reset.ExecuteNonQuery();
            Assert.Equal(3, Convert.ToInt32(TestDatabase.Scalar(read, new Parameter("@User", user))));
        }
    }
}
