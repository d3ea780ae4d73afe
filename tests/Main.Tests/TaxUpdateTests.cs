/*
 * Tests the start-up tax-data update through TaxInfoUpdateController. The first test serves the
 * info file and the data file from an HttpListener on a free loopback port and checks the forms
 * that reach the tax tables of a new database. The second test names newer data at a port where
 * nothing listens and checks that the tax file already on disk survives. OnlineWebAccess passes
 * calls to the real web access but reports that the internet is there. Both tests change shared
 * settings (the database folder, the config's TaxUpdateFileUri and the tax info file) and put them
 * back in finally.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MiraTro.Components.Branding;
using MiraTro.Components.Config;
using MiraTro.Components.Database;
using PeltaBex.SynoNix.TaxUpdate;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// The tax-data update of the start (Program.CheckForTaxDataUpdates): the info file named by
    /// the config's TaxUpdateFileUri, then the tax data it points to, from a server on this machine.
    /// </summary>
    public class TaxUpdateTests
    {
        /// <summary>
        /// The program's own web access, except that it is told the network is there: the
        /// program decides that by pinging a host on the internet, which a test must not need.
        /// </summary>
        private class OnlineWebAccess : ITaxDataWebAccess
        {
            /// <summary>
            /// The wrapped web access, which does the real downloading and parsing.
            /// </summary>
            private readonly ITaxDataWebAccess _webAccess;

            public OnlineWebAccess(ITaxDataWebAccess webAccess)
            {
                _webAccess = webAccess;
            }

            public TaxDataFileInfo GetLatestTaxDataInfoFile()
            {
                return _webAccess.GetLatestTaxDataInfoFile();
            }

            public TaxDataSet Read(TaxDataFileInfo taxDataFileInfo)
            {
                return _webAccess.Read(taxDataFileInfo);
            }

            public bool DoesInternetAccessExist()
            {
                // Always true, so no network check runs.
                return true;
            }
        }

        private const string sTAX_DATA =
            "<NeatWorksTaxData><Version>2.1.0</Version><TaxForms>" +
            "<TaxForm Id=\"0\"><Name>No Form</Name><Description>Not reported on a tax form</Description><InstructionLinks/><Categories>" +
            "<Category Id=\"-2367\"><Name>None</Name><TxfId>0</TxfId><TxfFormatId>0</TxfFormatId><ExportSign>1</ExportSign><SpecificYearlyInfo><YearInfo Year=\"2010\"><Line></Line><Tip></Tip></YearInfo></SpecificYearlyInfo></Category>" +
            "</Categories></TaxForm>" +
            "<TaxForm Id=\"3\"><Name>Schedule C</Name><Description>Profit or Loss From Business</Description><InstructionLinks><Instructions Year=\"2010\"><Uri>http://127.0.0.1/i1040sc.pdf</Uri></Instructions></InstructionLinks><Categories>" +
            "<Category Id=\"-2401\"><Name>Advertising</Name><TxfId>304</TxfId><TxfFormatId>1</TxfFormatId><ExportSign>-1</ExportSign><SpecificYearlyInfo><YearInfo Year=\"2010\"><Line>8</Line><Tip>Advertising for the business.</Tip></YearInfo></SpecificYearlyInfo></Category>" +
            "</Categories></TaxForm></TaxForms></NeatWorksTaxData>";

        /// <summary>
        /// Answers the two files the update fetches, then stops.
        /// </summary>
        private static HttpListener ServeTaxFiles(string sPrefix)
        {
            HttpListener oListener = new HttpListener();
            oListener.Prefixes.Add(sPrefix);
            oListener.Start();
            new Thread(() =>
            {
                // Exactly two requests are answered, the info file and then the data file. After
                // that the thread ends, and the listener stays open until the test closes it.
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext oContext = oListener.GetContext();
                    // A path ending in Info.xml gets the info document, whose Uri points at the
                    // data file under the same prefix. Any other path gets sTAX_DATA.
                    string sBody = oContext.Request.Url.AbsolutePath.EndsWith("Info.xml")
                        ? "<NeatWorksTaxDataFileInfo><Version>2.1.0</Version><Uri>" + sPrefix + "NeatWorksTaxData.xml</Uri></NeatWorksTaxDataFileInfo>"
                        : sTAX_DATA;
                    byte[] abBody = Encoding.UTF8.GetBytes(sBody);
                    oContext.Response.OutputStream.Write(abBody, 0, abBody.Length);
                    oContext.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return oListener;
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read and then released for the
            // caller to use.
            TcpListener oProbe = new TcpListener(IPAddress.Loopback, 0);
            oProbe.Start();
            int iPort = ((IPEndPoint)oProbe.LocalEndpoint).Port;
            oProbe.Stop();
            return iPort;
        }

        [Fact]
        public void NewerTaxDataIsFetchedAndItsFormsAndSchedulesAreInTheTaxTables()
        {
            string sOldDataFolder = ccNameFactory.DEFAULT_DB_DATA_FOLDER;
            // Connections are closed before and after switching the data folder, so none stays
            // open on the other database.
            DBConnection.CloseConnections();
            // A new GUID folder gives the update its own new database, created on the next line.
            ccNameFactory.DEFAULT_DB_DATA_FOLDER = Path.Combine(Path.GetTempPath(), "MainTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            DatabaseCreator.CreateMissingDatabaseFiles();

            string sPrefix = "http://127.0.0.1:" + FreePort() + "/";
            string sOldUri = ConfigFileManager.getValue("TaxUpdateFileUri");
            // The current tax info file is saved and deleted so the test starts without one;
            // finally puts it back.
            string sOldTaxInfo = File.Exists(ccNameFactory.TAX_INFO_FILE) ? File.ReadAllText(ccNameFactory.TAX_INFO_FILE) : null;
            File.Delete(ccNameFactory.TAX_INFO_FILE);
            ConfigFileManager.setValue("TaxUpdateFileUri", sPrefix + "NeatWorksTaxDataFileInfo.xml");
            HttpListener oServer = ServeTaxFiles(sPrefix);
            try
            {
                TaxDataSetXmlParser oSetParser = new TaxDataSetXmlParser();
                ITaxDataWebAccess oWebAccess = new OnlineWebAccess(new TaxDataWebAccess(new TaxDataInfoXmlParser(), oSetParser));
                new TaxInfoUpdateController(oWebAccess, new TaxDataDiskAccess(oSetParser), new TaxDataDbAccess()).UpdateTaxData();

                // The result is read back from the database the update wrote.
                TaxDataSet oInDatabase = new TaxDataDbAccess().Read();
                Assert.Equal(new Version(2, 1, 0), oInDatabase.Version);
                // The form keys come back as 0 and then 3, in the order of the served XML.
                Assert.Equal(new[] { 0, 3 }, new System.Collections.Generic.List<int>(oInDatabase.Forms.Keys).ToArray());
                TaxForm oScheduleC = oInDatabase.Forms[3];
                Assert.Equal("Schedule C", oScheduleC.Name);
                // Instructions and YearSpecificInfo are keyed by year, here 2010.
                Assert.Equal("http://127.0.0.1/i1040sc.pdf", oScheduleC.Instructions[2010].Uri);
                Assert.Equal("Advertising", oScheduleC.Categories[-2401].Name);
                Assert.Equal("8", oScheduleC.Categories[-2401].YearSpecificInfo[2010].LineInfo);
            }
            finally
            {
                oServer.Close();
                DBConnection.CloseConnections();
                ccNameFactory.DEFAULT_DB_DATA_FOLDER = sOldDataFolder;
                ConfigFileManager.setValue("TaxUpdateFileUri", sOldUri);
                File.Delete(ccNameFactory.TAX_INFO_FILE);
                if (sOldTaxInfo != null)
                {
                    File.WriteAllText(ccNameFactory.TAX_INFO_FILE, sOldTaxInfo);
                }
            }
        }

        /// <summary>
        /// An info file naming newer data at a place where nothing answers, so the program's own
        /// web access fails to download it.
        /// </summary>
        private class NewerInfoWebAccess : OnlineWebAccess, ITaxDataWebAccess
        {
            private readonly string _sDataUri;

            public NewerInfoWebAccess(ITaxDataWebAccess webAccess, string sDataUri) : base(webAccess)
            {
                _sDataUri = sDataUri;
            }

            /// <summary>
            /// Because the class lists the interface again, this explicit method replaces the base
            /// class's GetLatestTaxDataInfoFile for calls made through the interface. The other
            /// members still come from OnlineWebAccess.
            /// </summary>
            TaxDataFileInfo ITaxDataWebAccess.GetLatestTaxDataInfoFile()
            {
                return new TaxDataFileInfo { Version = new Version(2, 2, 0), Uri = _sDataUri };
            }
        }

        /// <summary>
        /// Reports 2.1.0 as the version in use, which is below the 2.2.0 offered, and ignores
        /// writes.
        /// </summary>
        private class DatabaseAtVersion : ITaxDataDbAccess
        {
            public void Write(TaxDataSet taxData) { }
            public TaxDataSet Read() { return new TaxDataSet(); }
            public Version GetCurrentVersionInUse() { return new Version(2, 1, 0); }
        }

        [Fact]
        public void AFailedTaxDataDownloadLeavesTheTaxDataFileOnDisk()
        {
            string sOldTaxInfo = File.Exists(ccNameFactory.TAX_INFO_FILE) ? File.ReadAllText(ccNameFactory.TAX_INFO_FILE) : null;
            Directory.CreateDirectory(ccNameFactory.TAX_INFO_FOLDER);
            // The 2.1.0 tax XML is put on disk as the current tax file.
            File.WriteAllText(ccNameFactory.TAX_INFO_FILE, sTAX_DATA);
            try
            {
                TaxDataSetXmlParser oSetParser = new TaxDataSetXmlParser();
                // The data URI names a free port where nothing listens, so the download fails.
                ITaxDataWebAccess oWebAccess = new NewerInfoWebAccess(new TaxDataWebAccess(new TaxDataInfoXmlParser(), oSetParser),
                    "http://127.0.0.1:" + FreePort() + "/NeatWorksTaxData.xml");
                new TaxInfoUpdateController(oWebAccess, new TaxDataDiskAccess(oSetParser), new DatabaseAtVersion()).UpdateTaxData();

                // The file on disk still reads as 2.1.0, so the failed 2.2.0 download neither
                // replaced nor removed it.
                Assert.Equal(new Version(2, 1, 0), new TaxDataDiskAccess(oSetParser).Read().Version);
            }
            finally
            {
                File.Delete(ccNameFactory.TAX_INFO_FILE);
                if (sOldTaxInfo != null)
                {
                    File.WriteAllText(ccNameFactory.TAX_INFO_FILE, sOldTaxInfo);
                }
            }
        }
    }
}
