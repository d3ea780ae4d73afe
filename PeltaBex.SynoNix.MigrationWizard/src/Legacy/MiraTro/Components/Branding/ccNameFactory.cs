/*
 * Defines the shared title and activation text and the folder and file paths the wizard uses under
 * the machine-wide application data folder and the common program files folder. Every path is
 * built once by the static field initializers. The static constructor then creates the wizard's
 * data folder and its Temp subfolder. Touching any member of the class for the first time can
 * therefore create directories on disk.
 */
#region

using System;
using System.IO;

#endregion

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Branding
{
	public static class ccNameFactory
	{
		public const string TITLE_BAR_TEXT = "SynoNix";
		public const string ACTIVATION_PRODUCT_NAME = "SynoNix";

		public static readonly string PROGRAM_DATA_FOLDER =
			Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				@"Brightfield Software\SynoNix\MigrationWizard\");

		public static readonly string SYNONIX_PROGRAM_DATA_FOLDER =
			Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				@"Brightfield Software\SynoNix\");

		/// <summary>
		/// Plain concatenation works here only because SYNONIX_PROGRAM_DATA_FOLDER ends in a
		/// backslash, which Path.Combine keeps from the literal.
		/// </summary>
		public static readonly string CONFIG_FILE_FOLDER = SYNONIX_PROGRAM_DATA_FOLDER + @"Config\";
		public static readonly string CONFIG_FILE = CONFIG_FILE_FOLDER + "Config.nrcfg";

		public static readonly string PROGRAM_TEMP_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, @"Temp\");
		public static readonly string LOGS_FOLDER = Path.Combine(PROGRAM_DATA_FOLDER, @"Logs\");
		/// <summary>
		/// This is only a folder name with a trailing separator, not a full path, so it must be
		/// combined with a base folder before use.
		/// </summary>
		public static readonly string LUCENE_FOLDER_NAME = @"idx\";
		public static readonly string TEMP_SQL_RESTORE_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"DB Restore\");
		public static readonly string TEMP_SQL_UPDATE_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"DB Update\");
		public static readonly string DB_BACKUP_FOLDER = Path.Combine(PROGRAM_TEMP_FOLDER, @"DB Backup\");

		public static readonly string SQL_CLIENT_INSTALLER_FOR_64BIT_PATH = Path.Combine(
				Environment.GetFolderPath(
					Environment.SpecialFolder.CommonProgramFiles),
				@"Brightfield Software\SQL Server\sqlncli_x64.msi");

		/// <summary>
		/// Nothing here assigns it, so it stays null until other code sets it.
		/// </summary>
		public static string LUCENE_INDEX_FOLDER;

		/// <summary>
		/// C# runs the static field initializers above before this body, so all the paths already
		/// exist as strings when the folders are created.
		/// </summary>
		static ccNameFactory()
		{
			EnsureNeededFoldersExist();
		}


		/// <summary>
		/// Make sure that we have the needed folder structure.
		/// </summary>
		private static void EnsureNeededFoldersExist()
		{
			// The data folder is created before the Temp folder inside it. Of all the paths above,
			// only these two folders are created here.
			CreateFolderIfNotExists(PROGRAM_DATA_FOLDER);
			CreateFolderIfNotExists(PROGRAM_TEMP_FOLDER);
		}

		/// <summary>
		/// Does nothing when the folder already exists. Errors from Create, such as missing rights,
		/// escape from the static constructor as a TypeInitializationException.
		/// </summary>
		private static void CreateFolderIfNotExists(String folderName)
		{
			DirectoryInfo oCurrentFolder = new DirectoryInfo(folderName);
			if (!oCurrentFolder.Exists)
			{
				oCurrentFolder.Create();
			}

		}
	}
}
