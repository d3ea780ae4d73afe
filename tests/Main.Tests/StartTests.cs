/*
 * Checks the start-up steps before the licence: the font check, the program's string and bitmap
 * resources, and the licence helper and licence manager working on a licence file in a new
 * temporary folder. The assembly attribute turns off test parallelization for every test class
 * here, so the tests that share the window and database run one at a time.
 */
using System;
using System.IO;
using System.Reflection;
using com.elmeren.utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Main.Tests
{
    /// <summary>
    /// The start up to the licence check: fonts, resources, and the local licence check that
    /// refuses every serial number.
    /// </summary>
    public class StartTests
    {
        private static string TempLicenseFile()
        {
            // Each call names a new folder, so no test sees another test's licence file.
            return Path.Combine(Path.GetTempPath(), "MainTests", Guid.NewGuid().ToString("N"), "NeatWorks.License.4");
        }

        [Fact]
        public void FontCheckPassesOnTheInstalledFonts()
        {
            // An empty string means the font check reported no problem.
            Assert.Equal("", FontChecker.CheckFontSet(true));
        }

        [Fact]
        public void EveryResourceOfTheProgramLoads()
        {
            // Only properties of type string or Bitmap are checked, whether they are public or
            // not.
            foreach (PropertyInfo property in typeof(global::Properties.Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (property.PropertyType == typeof(string) || property.PropertyType == typeof(System.Drawing.Bitmap))
                {
                    Assert.True(property.GetValue(null, null) != null, property.Name + " is missing");
                }
            }
            Assert.Equal("Access is denied", global::Properties.Resources.AccessDenied);
        }

        [Fact]
        public void NoSerialNumberPassesTheLocalCheck()
        {
            ccXheoLicenseHelper helper = new ccXheoLicenseHelper(TempLicenseFile());

            Assert.False(helper.LicenseIsValid());
            Assert.False(helper.SerialNumberIsValid(""));
            Assert.False(helper.SerialNumberIsValid("ABC-123"));
            Assert.False(helper.SerialNumberIsValid("ABCDEFGH-12345-ABCDE-FGHIJ"));
        }

        [Fact]
        public void EnteredDataIsStoredButDoesNotMakeTheLicenceValid()
        {
            string licenseFile = TempLicenseFile();
            // Saving writes the entered data to the file, which a new helper then reads back.
            new ccXheoLicenseHelper(licenseFile).SaveEnteredData("Pat Doe", "pat@example.org", "ABCDEFGH-12345-ABCDE-FGHIJ");

            ccXheoLicenseHelper reread = new ccXheoLicenseHelper(licenseFile);
            Assert.Equal("Pat Doe", reread.UserFullName);
            Assert.Equal("ABCDEFGH-12345-ABCDE-FGHIJ", reread.SerialNumber);
            Assert.False(reread.LicenseIsValid());

            reread.RemoveEnteredSerialNumber();
            // The removal is stored in the file, since a new helper reads the serial number as
            // empty.
            Assert.Equal("", new ccXheoLicenseHelper(licenseFile).SerialNumber);
        }

        [Fact]
        public void LicenceManagerReportsNoLicenceEntered()
        {
            // Only the helper is given; the manager's other four arguments are null.
            ccNRLicenseManager manager = new ccNRLicenseManager(new ccXheoLicenseHelper(TempLicenseFile()), null, null, null, null);
            Assert.Equal(LicenseState.NotEntered, manager.GetLicenseState());
            GC.SuppressFinalize(manager);
        }
    }
}
