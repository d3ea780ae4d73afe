/*
 * Lists the data and log files of nrprofessional and ImageDB1 to ImageDB10, found in the Data
 * folder of a local SQL Server instance that is located through the registry. BaseDatabaseLocation
 * joins that folder with each fixed name to produce the full paths.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public class ExpressDatabaseLocation : BaseDatabaseLocation
    {
        private readonly string _databaseName;

        public ExpressDatabaseLocation(string databaseName) {
            _databaseName = databaseName;
        }

        /// <summary>
        /// Reads two values under HKLM. The value named by _databaseName under Instance Names\SQL
        /// gives the instance's key name, and that key's Setup subkey holds SQLPath. For example,
        /// SQLPath C:\SQL\MSSQL yields C:\SQL\MSSQL\Data\. The registry is read again on every
        /// call.
        /// </summary>
        public override string GetFilePath() {
            RegistryKey sqlKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\Instance Names\SQL\");
            string sqlDB = (string)sqlKey.GetValue(_databaseName);
            RegistryKey sqlDbKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\" + sqlDB + @"\Setup\");
            string sqlPath = (string)sqlDbKey.GetValue("SQLPath");
            // The result keeps a trailing backslash, which Path.Combine and
            // IsDatabaseLocationEqual both handle.
            return sqlPath + @"\Data\";
        }

        /// <summary>
        /// Eleven databases with one .mdf and one .ldf each make 22 names. The base class treats
        /// the twenty ImageDB names as image files and the two nrprofessional names as main files.
        /// </summary>
        public override List<string> GetFileNames() {
            return new List<string>
                {
                        "nrprofessional_Data.mdf",
                        "nrprofessional_Log.ldf",
                        "ImageDB1_Data.mdf",
                        "ImageDB1_Log.ldf",
                        "ImageDB2_Data.mdf",
                        "ImageDB2_Log.ldf",
                        "ImageDB3_Data.mdf",
                        "ImageDB3_Log.ldf",
                        "ImageDB4_Data.mdf",
                        "ImageDB4_Log.ldf",
                        "ImageDB5_Data.mdf",
                        "ImageDB5_Log.ldf",
                        "ImageDB6_Data.mdf",
                        "ImageDB6_Log.ldf",
                        "ImageDB7_Data.mdf",
                        "ImageDB7_Log.ldf",
                        "ImageDB8_Data.mdf",
                        "ImageDB8_Log.ldf",
                        "ImageDB9_Data.mdf",
                        "ImageDB9_Log.ldf",
                        "ImageDB10_Data.mdf",
                        "ImageDB10_Log.ldf"
		    };
        }
    }
}
