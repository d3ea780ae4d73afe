/*
 * Tests the NR archive round trip and the serializable types it carries. The first test files two
 * receipts into a folder and archives it, answering the export dialog through ExportsFixture. It
 * checks that the folder leaves the database, then imports the file into a new database and finds
 * the folder, its documents and the vendor again. Other tests round-trip a user profile and a
 * multi-value table through BinaryFormatter, and call the private export-mapping merge by
 * reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using com.elmeren.containers;
using com.elmeren.io;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using com.elmeren.utilities.import;
using MiraTro.Components.Database;
using Xunit;

namespace Exports.Tests
{
    /// <summary>
    /// The suite's own file: folders archived (and exported) to an NR file and imported into
    /// another database.
    /// </summary>
    public class ArchiveTests
    {
        private static int Count(string sql, ccID id)
        {
            // Binds @ID to the GUID of the given ccID and converts the scalar result to int.
            NeatCommand command = new NeatCommand(sql, DBConnection.GetConnection());
            command.Parameters.Add(Parameter.New("@ID", id.ToGuid()));
            return Convert.ToInt32(command.ExecuteScalar());
        }

        [Fact]
        public void ArchivedFolderLeavesTheDatabaseAndImportsIntoAnEmptyOne()
        {
            acContainer folder = ExportsFixture.FileReceipts("Harbor Hotel", "Lodging", 210m, new DateTime(2024, 4, 2), "Harbor Hotel", "Meals", 31.5m, new DateTime(2024, 4, 3));
            string archive = Path.Combine(ExportsFixture.TempFolder("nr"), "April.nrx");
            // Clicks Continue on the export dialog and hands the chosen archive path to the
            // fixture before the call that prompts for it.
            ExportsFixture.Dialogs.On("ccNRExportDialog", form => DialogDriver.Click(form, "Continue"));
            ExportsFixture.Dialogs.Expect(archive);

            string written = NativeFileFormatManager.ArchiveDocuments(enumObjectTypes.ExpenseReport, new List<ccID> { folder.ID });

            // The path returned swaps the chosen extension for .zip: "April.nrx" gives
            // "April.zip".
            Assert.Equal(Path.ChangeExtension(archive, ".zip"), written);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM FINANCIALCONTAINER WHERE FINANCIALCONTAINERID = @ID", folder.ID));
            // the e-mail export writes the same file, to a temporary folder and without asking
            string forMail = NativeFileFormatManager.ExportDocuments(enumObjectTypes.ExpenseReport, new List<ccID>(), false);
            Assert.True(File.Exists(forMail));

            ExportsFixture.UseNewDatabase();
            // The new database does not know the vendor yet, so finding it after the import shows
            // the import added it.
            Assert.Null(ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetIDByValue("Harbor Hotel"));
            new ImportManager().ImportNRFile(written);

            // The folder keeps its ID through the import, with both receipts under it.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM FINANCIALCONTAINER WHERE FINANCIALCONTAINERID = @ID", folder.ID));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM FINANCIALDOC WHERE FINANCIALCONTAINERID = @ID", folder.ID));
            Assert.NotNull(ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).GetIDByValue("Harbor Hotel"));
        }

        [Fact]
        public void ArchivedUserProfileKeepsItsCity()
        {
            ExportsFixture.Start();
            ccUserProfile profile = ccObjectManager.getUserManager().GetDefaultUserProfile();
            profile.City = "Springfield";
            MemoryStream stream = new MemoryStream();
            // The City set before serializing must survive the round trip.
            new BinaryFormatter().Serialize(stream, profile);
            stream.Position = 0;

            ccUserProfile copy = (ccUserProfile)new BinaryFormatter().Deserialize(stream);

            Assert.Equal("Springfield", copy.City);
        }

        [Fact]
        public void MultiValueTableReadsBackItsValues()
        {
            ccMultiValueHashTable table = new ccMultiValueHashTable();
            // Two values under one key are kept, in order, in an ArrayList.
            table.Add("33", "Meals");
            table.Add("33", "Fuel");
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, table);
            stream.Position = 0;

            ccMultiValueHashTable copy = (ccMultiValueHashTable)new BinaryFormatter().Deserialize(stream);

            Assert.Equal(new[] { "Meals", "Fuel" }, ((ArrayList)copy["33"]).Cast<string>());
        }

        [Fact]
        public void ImportedExportMappingsReplaceTheMasterOnesOfTheirId()
        {
            ExportsFixture.Start();
            ccExportMapping first = new ccExportMapping(new ccID(Guid.NewGuid().ToString()), "G", "Meals", ccExportMapping.enumMappingTypes.QIF, new ccID(1), new ccID(2), DocumentType.iRECEIPT, true);
            ccExportMapping second = new ccExportMapping(new ccID(Guid.NewGuid().ToString()), "G", "Fuel", ccExportMapping.enumMappingTypes.QIF, new ccID(1), new ccID(3), DocumentType.iRECEIPT, true);
            // Has the same ID as first but a different category, so it should take first's place.
            ccExportMapping imported = new ccExportMapping(first.ID, "G", "Travel", ccExportMapping.enumMappingTypes.QIF, new ccID(1), new ccID(2), DocumentType.iRECEIPT, true);
            ccMultiValueHashTable master = new ccMultiValueHashTable();
            master.Add("1", first);
            master.Add("1", second);
            ccMultiValueHashTable archive = new ccMultiValueHashTable();
            archive.Add("1", imported);

            ccMultiValueHashTable merged = (ccMultiValueHashTable)typeof(ccExportMappingGroup)
                .GetMethod("ReplaceDocumentMappings", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new ccExportMappingGroup("G"), new object[] { master, archive });

            // The expected result is imported in first's place with second after it, and second is
            // marked Deleted.
            Assert.Equal(new[] { imported, second }, ((ArrayList)merged["1"]).Cast<ccExportMapping>());
            Assert.True(second.Deleted);
        }
    }
}
