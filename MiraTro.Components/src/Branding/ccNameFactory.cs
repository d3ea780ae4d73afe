/*
 * Computes once, in a static constructor, every fixed file and folder path the program uses, split
 * between the folder holding the executing assembly and a shared folder under the common
 * application data directory. Later paths are built from earlier ones, so the order of assignments
 * in the constructor matters. The same constructor creates some of the data folders on disk, so
 * the first use of any member can do file-system work and fail. Alongside the paths it holds web
 * addresses, product strings, scanner-specific lookups of calibration and shading files, and a
 * brand colour.
 */
using System;
using System.IO;
using NEAT=PeltaBex.SynoNix.SDK.Interop;
using System.Drawing;
namespace MiraTro.Components.Branding
{
	/// <summary>
	/// Summary description for ccNameFactory.
	/// </summary>
	public static class ccNameFactory
	{
        #region Fields
        /// <summary>
        /// Web addresses kept as compile-time constants; other assemblies that read them embed the
        /// values when they are built, so changing one here means rebuilding those assemblies too.
        /// </summary>
        public const string
		    MAIN_URL = "http://www.vendor.example",
            SHORT_MAIN_URL = "www.vendor.example",
            FORUMS_URL = "http://www.vendor.example/forum/forums/",
            CUSTOMER_SUPPORT_URL = "http://www.vendor.example/support",
            DOWNLOADS_URL = "http://www.vendor.example/customer-support/downloads/",
			IRS_SUPPORT_URL = "http://www.vendor.example/products/receipts/personal-taxes/",
			OVERVIEW_VIDEO_URL = "http://www.vendor.example/neatworks-tour",
			TUTORIALS_URL = "http://www.vendor.example/tutorials",
			NEATWORKS_HELP_URL = "http://www.vendor.example/neatworks-4_7_7-help";
		
        public const string TITLE_BAR_TEXT = "NeatWorks";
		public const string ACTIVATION_PRODUCT_NAME = "NeatWorks"; 
		public const string SUPPORT_EMAIL = "support@vendor.example";
        public const string QUICKSCAN_PRODUCT_NAME = "Neat Quick Scan";
		public const string PRODUCT_NAME_FOR_USE_IN_ASSEMBLY_INFO = "NeatWorks";
        public const string REGISTRATION_URL = "http://www.vendor.example/customer_registration/NeatWorksRegistration.aspx";
		public const string HELP_FILE_NAME = @"NeatWorks Help.chm";
        private const string PDF_FILE_NAME = @"NeatWorks Help.pdf";
		private const string WEBUPDATE_URL = "http://update.vendor.example/NeatWorks/updateNeatWorks-";
		public const string ACTIVATION_URL = "https://licensing.vendor.example/Activation/ActivationServer.asmx";

		/// <summary>
		/// Initialised inline, which runs before the static constructor body, unlike the fields
		/// below that the constructor assigns.
		/// </summary>
		public readonly static string APP_EXECUTABLE = "NeatWorks.exe";
		/// <summary>
		/// Folder fields are given a trailing backslash so a file name can be appended with plain
		/// concatenation. This one is the exception: it comes from Path.GetDirectoryName and has
		/// none.
		/// </summary>
		public readonly static string PROGRAM_FILES_FOLDER;
        public readonly static string BATCH_QUEUE_FOLDER;
        public readonly static string CONFIG_FILE_FOLDER;
		public readonly static string CONFIG_FILE;
        public readonly static string BIN_FOLDER;
        public readonly static string HELP_FOLDER;
        public readonly static string HELP_FILE;
        public readonly static string PDF_HELP_FILE;
        public readonly static string QUICK_START_FILE;
        public readonly static string VERSION_HIGHLIGHTS_FILE;
        public readonly static string TEMPLATES_FOLDER;
        public readonly static string USERRULES_FILE;
        public readonly static string VENDOR_LIST_XML_FILE;
        public readonly static string PAYMENTTYPE_LIST_XML_FILE;
        public readonly static string EXPENSECATEGORY_LIST_XML_FILE;

		public readonly static string PROGRAM_DATA_FOLDER;
		public readonly static string PROGRAM_TEMP_FOLDER;
		public readonly static string LOGS_FOLDER;
		public readonly static string LUCENE_INDEX_FOLDER;
		public readonly static string LICENSE_FILE;
		public readonly static string IMAGES_FOLDER;

        public readonly static string QUICKSCAN_FOLDER;
        public readonly static string QUICKSCAN_EXECUTABLE;
        public readonly static string QUICKSCAN_PROCESS_NAME;
        public readonly static string QUICKSCANBROKER_FOLDER;

        public readonly static string PRINT_EXPORT_IMAGE_FOLDER;
        public readonly static string PDF_EXPORT_FOLDER;
        public readonly static string LUCENE_INDEX_RESTORE_FOLDER;
        public readonly static string BATCH_QUEUE_RESTORE_FOLDER;
        public readonly static string QUICKSCAN_RESTORE_FOLDER;
        public readonly static string TEMP_SQL_RESTORE_FOLDER;
        public readonly static string TEMP_SQL_UPDATE_FOLDER;

        public readonly static string DB_BACKUP_FOLDER;
        public readonly static string DB_BACKUP_INDEX_FOLDER;
        public readonly static string DB_BACKUP_BATCH_QUEUE_FOLDER;
        public readonly static string DB_BACKUP_QUICKSCAN_FOLDER;
		public readonly static string TEMP_ONE_TOUCH_FOLDER;
        public readonly static string PRINT_EXPORT_RESIZEDIMAGES_FOLDER;
        public readonly static string TEMP_IMAGE_OCR_FILE;

        /// <summary>
        /// Unlike the fields around it this one is not readonly, so other code can replace the
        /// value after the static constructor sets it.
        /// </summary>
        public static string DEFAULT_DB_DATA_FOLDER;
        public readonly static string TAX_INFO_FOLDER;
        public readonly static string TAX_INFO_FILE;

        public readonly static string QUICKSCAN_FILE_EXTENSION;

        public readonly static string ONLINE_STORE_URL;
        #endregion
        #region Constructor
        /// <summary>
        /// Runs once, before the first use of any static member. An exception here, such as a
        /// folder that can't be created, surfaces as TypeInitializationException and leaves the
        /// class unusable for the rest of the process.
        /// </summary>
        static ccNameFactory()
		{
            // CodeBase is returned as a file URI. Uri.LocalPath turns it into an ordinary path,
            // and GetDirectoryName drops the file name. The result is the folder of the assembly
            // containing this class, which need not be the folder of the running executable.
            PROGRAM_FILES_FOLDER = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            // Path.Combine keeps the trailing backslash of the relative part, so this folder ends
            // in a separator.
            PROGRAM_DATA_FOLDER = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Example Vendor\NeatWorks\");

            // Built with + rather than Path.Combine, which relies on the trailing separator of
            // PROGRAM_DATA_FOLDER.
            BATCH_QUEUE_FOLDER = PROGRAM_DATA_FOLDER + @"batchqueue\";
            CONFIG_FILE_FOLDER = PROGRAM_DATA_FOLDER + @"Config\";
            CONFIG_FILE = CONFIG_FILE_FOLDER + @"Config.nrcfg";

            IMAGES_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, "Images\\");

            QUICKSCAN_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, "QuickScan\\");

            PROGRAM_TEMP_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, "Temp\\");
            TAX_INFO_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, "Tax Info\\");
            TAX_INFO_FILE = Path.Combine(TAX_INFO_FOLDER, "NeatWorks Tax Info.xml");

            // PROGRAM_FILES_FOLDER has no trailing separator, so Path.Combine is needed here to
            // insert one.
            BIN_FOLDER = Path.Combine(PROGRAM_FILES_FOLDER, "Bin\\");
            HELP_FOLDER = Path.Combine(BIN_FOLDER, "Help\\");
            HELP_FILE = Path.Combine(HELP_FOLDER, HELP_FILE_NAME);
            PDF_HELP_FILE = Path.Combine(HELP_FOLDER, PDF_FILE_NAME);
            QUICK_START_FILE = Path.Combine(HELP_FOLDER, "QuickStartGuide.pdf");
            VERSION_HIGHLIGHTS_FILE = Path.Combine(HELP_FOLDER, "VersionHighlights.txt");
            TEMPLATES_FOLDER = Path.Combine(BIN_FOLDER, "Templates\\");

            LOGS_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, "Logs\\");
            LUCENE_INDEX_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, "idx\\");
            LICENSE_FILE = Path.Combine(PROGRAM_DATA_FOLDER, "NeatWorks.License.4");

            QUICKSCANBROKER_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, "QuickScanBroker\\");

            PRINT_EXPORT_IMAGE_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"PrintExport\");
            PRINT_EXPORT_RESIZEDIMAGES_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"PrintExportResizedImages\");
            PDF_EXPORT_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, "Pdf\\");
            // The restore subfolders nest under the folder named by TEMP_SQL_RESTORE_FOLDER; none
            // of them are created here.
            LUCENE_INDEX_RESTORE_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"DB Restore\idx\");
            BATCH_QUEUE_RESTORE_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"DB Restore\BatchQueue\");
            QUICKSCAN_RESTORE_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"DB Restore\QuickScan\");
            TEMP_SQL_RESTORE_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"DB Restore\");
            TEMP_SQL_UPDATE_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"DB Update\");

            DEFAULT_DB_DATA_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, "database\\");
            DB_BACKUP_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"DB Backup\");
            DB_BACKUP_INDEX_FOLDER = Path.Combine(DB_BACKUP_FOLDER, @"idx\");
            DB_BACKUP_BATCH_QUEUE_FOLDER = Path.Combine(DB_BACKUP_FOLDER, @"BatchQueue\");
            DB_BACKUP_QUICKSCAN_FOLDER = Path.Combine(DB_BACKUP_FOLDER, @"QuickScan\");
            TEMP_ONE_TOUCH_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"OneTouchTemp\");
            TEMP_IMAGE_OCR_FILE = Path.Combine(PROGRAM_TEMP_FOLDER, "nrimgocr.tiff");

            USERRULES_FILE = Path.Combine(QUICKSCAN_FOLDER, "UserRules.nrur");
            VENDOR_LIST_XML_FILE = Path.Combine(QUICKSCAN_FOLDER, "Vendors.xml");
            PAYMENTTYPE_LIST_XML_FILE = Path.Combine(QUICKSCAN_FOLDER, "PaymentTypes.xml");
            EXPENSECATEGORY_LIST_XML_FILE = Path.Combine(QUICKSCAN_FOLDER, "ExpenseCategories.xml");
            // Must run after every folder it checks has been assigned, because a readonly field
            // still unset would be null and DirectoryInfo rejects null. The quick-scan names and
            // store address set below take no part in folder creation.
            EnsureNeededFoldersExist();



            QUICKSCAN_FILE_EXTENSION = ".nrq";
            QUICKSCAN_EXECUTABLE = "MiraTro.QuickScan.exe";
            QUICKSCAN_PROCESS_NAME = "MiraTro.QuickScan";

            ONLINE_STORE_URL = "http://store.vendor.example";
		}
        #endregion
        #region Methods
        /// <summary>
        /// Creates eight of the data folders; the config, logs, database and backup folders are
        /// left alone, and ConfigFileManager creates the config folder itself. The order needs no
        /// care, because DirectoryInfo.Create also makes any missing parent folders.
        /// </summary>
        private static void EnsureNeededFoldersExist()
        {
            CreateFolderIfNotExists(PROGRAM_DATA_FOLDER);
            CreateFolderIfNotExists(LUCENE_INDEX_FOLDER);
            CreateFolderIfNotExists(PROGRAM_TEMP_FOLDER);
            CreateFolderIfNotExists(PDF_EXPORT_FOLDER);
            CreateFolderIfNotExists(BATCH_QUEUE_FOLDER);
            CreateFolderIfNotExists(QUICKSCAN_FOLDER);
            CreateFolderIfNotExists(IMAGES_FOLDER);
            CreateFolderIfNotExists(TAX_INFO_FOLDER);
        }

        /// <summary>
        /// The Exists check only saves a call, since DirectoryInfo.Create does nothing when the
        /// folder is already there.
        /// </summary>
        private static void CreateFolderIfNotExists(string folderName)
        {
            DirectoryInfo diMiraTroDataFolder = new DirectoryInfo(folderName);
            if (diMiraTroDataFolder.Exists == false)
            {
                diMiraTroDataFolder.Create();
            }
        }

        /// <summary>
        /// Maps a scanner type to its calibration sheet image inside the folder returned by
        /// GetScannerPath. The three mDS22 variants share one image in a calibration sheet
        /// subfolder, M12E_3 has its own image in that subfolder, and M25 keeps its image at the
        /// top of the folder; any other type throws. The parts are joined with +, so no separator
        /// is added. For mDS22S and a scanner path ending in a backslash, the result is that path
        /// followed by calibration sheet\CalibrationSheet.jpg. The file's existence is not checked.
        /// </summary>
        public static string getCalibrationPaper(NEAT.ScannerType scannerType)
        {
            string path;

            string scannerPath = com.elmeren.utilities.ccRegistryManager.GetScannerPath(scannerType);
            if (scannerType == NEAT.ScannerType.mDS22B ||
                scannerType == NEAT.ScannerType.mDS22S ||
                scannerType == NEAT.ScannerType.mDS22)
                path = scannerPath + @"calibration sheet\CalibrationSheet.jpg";
            else if (scannerType == NEAT.ScannerType.M12E_3)
                path = scannerPath + @"calibration sheet\CalibrationSheetM12.jpg";
            else if (scannerType == NEAT.ScannerType.M25)
                path = scannerPath + @"CalibrationSheet.jpg";
            else
                throw new Exception("Attempting getCalibrationPaper on unknown scanner "+scannerType);
            return path;
        }

        /// <summary>
        /// Points at a backup subfolder of the scanner's folder. Path.Combine inserts a separator
        /// if the scanner path lacks one, and the folder is neither checked nor created.
        /// </summary>
        public static string getDefaultShadingFilesPath(NEAT.ScannerType scannerType)
        {
                return Path.Combine(com.elmeren.utilities.ccRegistryManager.GetScannerPath(scannerType) , "backup");
        }

        /// <summary>
        /// Returns the private update address unchanged. Its value ends in a hyphen, and nothing in
        /// this class appends to it.
        /// </summary>
        public static string getWebUpdateUrl()
        {
            return WEBUPDATE_URL;
        }
        #endregion
        /// <summary>
        /// Creates a new Color on each read; FromArgb with three components makes it fully opaque.
        /// </summary>
        public static Color NeatOrange { get { return Color.FromArgb(244, 121, 32); } }
    }
}
