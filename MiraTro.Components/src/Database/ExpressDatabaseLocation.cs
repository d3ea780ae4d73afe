/*
 * Locates the SQL Server Express data files for a named instance through the local machine
 * registry and lists the data and log file names for the main database and the ten image
 * databases.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace MiraTro.Components.Database
{
    public class ExpressDatabaseLocation : BaseDatabaseLocation
    {
        private readonly string _databaseName;


        public ExpressDatabaseLocation(string databaseName)
        {
            _databaseName = databaseName;
        }


        /// <summary>
        /// Reads the instance name stored under _databaseName in the SQL instance names key, then
        /// reads SQLPath from that instance's Setup key and appends "\Data\".
        /// </summary>
        public override string GetFilePath()
        {
            var instanceNamesKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\Instance Names\SQL\");
            var instanceName = (string)instanceNamesKey.GetValue(_databaseName);
            var setupKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\" + instanceName + @"\Setup\");
            var path = (string)setupKey.GetValue("SQLPath");
            return path + "\\Data\\";
        }


        /// <summary>
        /// Returns 22 names: one data file and one log file each for the main database and ImageDB1
        /// through ImageDB10.
        /// </summary>
        public override List<string> GetFileNames()
        {
            return new List<string>(new[]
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
            });
        }
    }
}
