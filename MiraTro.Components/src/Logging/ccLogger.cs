using System;
using System.IO;
using MiraTro.Components.Branding;

namespace MiraTro.Components.Logging
{
    /// <summary>
    /// Base of the error, message and SQL loggers: where the log files live and how they roll over.
    /// </summary>
    public class ccLogger
    {
        /// <summary>
        /// Written before each block of log entries, so that blocks stand apart in the file.
        /// </summary>
        public static readonly String sPRE_LOG_ENTRY_PADDING = Environment.NewLine;

        /// <summary>
        /// Set by the application at startup.
        /// </summary>
        public static bool Enabled { get; set; }

        /// <summary>
        /// The logs folder, ending with a separator; it is created if it is missing.
        /// </summary>
        public static String getLogFolder()
        {
            if (!Directory.Exists(ccNameFactory.LOGS_FOLDER))
            {
                Directory.CreateDirectory(ccNameFactory.LOGS_FOLDER);
            }
            return ccNameFactory.LOGS_FOLDER;
        }

        /// <summary>
        /// Once a log file has grown past iRolloverSize bytes it is moved to "[name].old"
        /// (replacing the older one) and a new file is started.
        /// </summary>
        public static void logSizeCheck(String sLogFile, int iRolloverSize)
        {
            FileInfo oLogFile = new FileInfo(sLogFile);
            if (oLogFile.Exists && oLogFile.Length > iRolloverSize)
            {
                String sOldLogFile = sLogFile + ".old";
                if (File.Exists(sOldLogFile))
                {
                    File.Delete(sOldLogFile);
                }
                oLogFile.MoveTo(sOldLogFile);
            }
        }
    }
}
