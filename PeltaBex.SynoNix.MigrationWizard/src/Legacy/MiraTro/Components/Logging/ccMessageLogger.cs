using System;
using System.IO;
using System.Text;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging
{
    /// <summary>
    /// This class is used for messages intended for debugging only.
    /// This class allows for different levels of messages to be logged
    /// based on the message level set. All calls to logMessage and
    /// logToLogNow are logging level configurable. The methods are static,
    /// so callers do not have to instantiate the logger; they can simply call
    /// ccMessageLogger.startLogging(int iMessageLevel) and log from then on.
    /// Messages are buffered in memory and written to the message log file
    /// when logToLogNow is called.
    /// </summary>
    public class ccMessageLogger : ccLogger
    {
        #region public static variables

        // use these values to log message Request Levels (Lvl)
        public static int ALL = 5;
        /// <summary>
        /// A message is buffered only when its request level is at or below the current level, so
        /// lower numbers are logged more often and CONSOLE (1) passes at any level of 1 or more.
        /// </summary>
        public static int CONSOLE = 1;
        public static int ERROR = 4;
        public static int INFO = 2;
        public static string sMessageLogName = "NEAT_Message.log";
        public static int VERBOSE = 3;

        #endregion

        #region private static variables

        private static readonly string CLASSNAME = "ccMessageLogger";
        /// <summary>
        /// Starts at 6, above ALL (5), so every level is buffered until setMessageLevel or
        /// startLogging changes it.
        /// </summary>
        private static int iLvlToLog = 6;
        /// <summary>
        /// Size in bytes handed to logSizeCheck for the message log file.
        /// </summary>
        private static readonly int iSizeToRollover = 1000000;
        private static StringBuilder sMessageLog = new StringBuilder();

        #endregion

        #region public static methods

        public static void startLogging(int iMessageLevel)
        {
            // Checks the log file against the rollover size before any message is buffered, then
            // sets the level.
            logSizeCheck(getLogFolder() + sMessageLogName, iSizeToRollover);
            setMessageLevel(iMessageLevel);
        }

        public static void setMessageLevel(int iMessageLevel)
        {
            iLvlToLog = iMessageLevel;
        }

        public static int getMessageLevel()
        {
            return iLvlToLog;
        }

        public static void logMessage(int iRequestLvl, string sMessage)
        {
            logMessage(iRequestLvl, "", "", sMessage);
        }

        public static void logMessage(int iRequestLvl, string sVariableName, string sVariableValue)
        {
            logMessage(iRequestLvl, "", "", sVariableName + " = " + sVariableValue);
        }

        public static void logMessage(string sVariableName, string sVariableValue)
        {
            logMessage(CONSOLE, "", "", sVariableName + " = " + sVariableValue);
        }

        public static void logMessage(int iRequestLvl, string sClassName, string sMethodName, string sMessage)
        {
            try
            {
                if (iRequestLvl <= iLvlToLog)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    // Each entry is a timestamp, class and method line, then the message line,
                    // then a dashed separator line.
                    sbMessage.Append(DateTime.Now + " " + sClassName + " " + sMethodName + Environment.NewLine);
                    sbMessage.Append("Message: " + sMessage + Environment.NewLine);
                    sbMessage.Append("-----------------------------------------------------" + Environment.NewLine);
                    // Entries stay in memory until logToLogNow appends them to the file.
                    sMessageLog = sMessageLog.Append(sbMessage.ToString());
                }
            }
            catch (IOException ioe)
            {
                ccErrorLogger.logError(CLASSNAME, "logMessage", ioe);					// catch IO only
            }
            catch (Exception e)
            {
                ccErrorLogger.logError(CLASSNAME, "logMessage", e);						// catch everything else
            }
        }

        public static void logToLogNow()
        {
            string sTempMessageLogCopy = "";
            try
            {
                // The size check runs before the buffer is copied; if it throws, the copy stays
                // empty and nothing is written.
                logSizeCheck(getLogFolder() + sMessageLogName, iSizeToRollover);
                sTempMessageLogCopy = sMessageLog.ToString();
            }
            catch (IOException ioe)
            {
                ccErrorLogger.logError(CLASSNAME, "logToLogNow", ioe);					// catch IO only
            }
            catch (Exception e)
            {
                ccErrorLogger.logError(CLASSNAME, "logToLogNow", e);						// catch everything else
            }
            finally
            {
                try
                {
                    // An empty buffer writes nothing, not even the padding.
                    if (sTempMessageLogCopy.Length > 0)
                    {
                        // Padding from the base class goes before each flushed block.
                        sTempMessageLogCopy = sPRE_LOG_ENTRY_PADDING + sTempMessageLogCopy;
                        // The buffer is not cleared here, so a later call appends the same entries
                        // again.
                        File.AppendAllText(getLogFolder() + sMessageLogName, sTempMessageLogCopy);
                    }
                }
                catch (Exception)
                {
                    // ignore: do nothing
                }
            }
        }

        #endregion
    }
}
