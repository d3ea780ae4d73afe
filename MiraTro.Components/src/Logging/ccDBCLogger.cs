using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using MiraTro.Components.Database;

namespace MiraTro.Components.Logging
{
    /// <summary>
    /// Collects the SQL the data layer runs, with its parameter values, while Enabled is set, and
    /// writes it to the SQL log on logToLogNow.
    /// </summary>
    public class ccDBCLogger : ccLogger
    {
        public static string sSQLLogName = "NEAT_SQL.log";

        private static readonly int iSizeToRollover = 1000000;
        private static readonly object oLock = new object();
        private static StringBuilder sSQLLog = new StringBuilder();

        /// <summary>
        /// Off unless the application turns it on; hides ccLogger.Enabled so SQL logging is switched
        /// on its own.
        /// </summary>
        public new static bool Enabled { get; set; }

        #region Static Methods

        public static void logSQL(NeatCommand cmd)
        {
            if (!Enabled || cmd == null)
            {
                return;
            }

            StringBuilder sbLog = new StringBuilder();
            sbLog.Append(DateTime.Now + " " + cmd.DatabaseName + System.Environment.NewLine);
            sbLog.Append(cmd.CommandText + System.Environment.NewLine);
            foreach (Parameter p in cmd.Parameters)
            {
                sbLog.Append(p.Name + " = " + (p.Value ?? "null") + System.Environment.NewLine);
            }
            sbLog.Append("-----------------------------------------------------" + System.Environment.NewLine);

            lock (oLock)
            {
                sSQLLog.Append(sbLog.ToString());
            }
        }

        /// <summary>
        /// Appends what has been collected to the SQL log and starts collecting afresh.
        /// </summary>
        public static void logToLogNow()
        {
            string sLogEntry;
            lock (oLock)
            {
                sLogEntry = sSQLLog.ToString();
                sSQLLog = new StringBuilder();
            }

            try
            {
                if (sLogEntry.Length > 0)
                {
                    logSizeCheck(getLogFolder() + sSQLLogName, iSizeToRollover);
                    File.AppendAllText(getLogFolder() + sSQLLogName, sPRE_LOG_ENTRY_PADDING + sLogEntry);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }
        #endregion
    }
}
