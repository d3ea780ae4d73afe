using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using MiraTro.Components.Database;
using System.Windows.Forms;
using System.Data.SqlServerCe;
namespace MiraTro.Components.Logging
{
    //[DOCUMENTED]
    /// <summary>
    ///     ccMessageLogger
    /// </summary>
    /// <remarks>
    ///     <p><b>Overview:</b> This class will be used as an instance of the message logger.
    ///     </p>
    /// </remarks>
    /// <CREATED> 6/18/2007 </CREATED>
    public class ccMessageLogger : ccLogger
    {
        /// <summary>
        /// Lower numbers are more important. A message is kept when its level is at or below the
        /// configured level.
        /// </summary>
        public static int ALL = 5;
        public static int CONSOLE = 1;
        public static int ERROR = 4;
        public static int INFO = 2;

        public static string sMessageLogName = "NEAT_Message.log";

        public static int VERBOSE = 3;

        // Declare variables and set their defaults
        private static readonly string CLASSNAME = "ccMessageLogger";
        /// <summary>
        /// The default of 6 is above every named level, so all messages are buffered until
        /// startLogging or setMessageLevel lowers it.
        /// </summary>
        private static int iLvlToLog = 6;
        private static readonly int iSizeToRollover = 1000000;
        /// <summary>
        /// Messages accumulate in memory and reach the file only through logToLogNow.
        /// </summary>
        private static StringBuilder sMessageLog = new StringBuilder();

        #region Static Methods

        //[DOCUMENTED]
        /// <summary>
        ///     startLogging
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> This method checks the size of the message log and
        ///          sets the message level.
        ///     </p>
        ///     <p><b>Change Notes:</b>
        ///         6/18/07 Version
        ///     </p>
        /// </remarks>
        /// <param name="iMessageLevel">The level of logging that should be recorded.</param>
        public static void startLogging(int iMessageLevel)
        {
            // The log is rolled over at 1,000,000 bytes before the level is applied.
            logSizeCheck(getLogFolder() + sMessageLogName, iSizeToRollover);
            setMessageLevel(iMessageLevel);
        }

        //[DOCUMENTED]
        /// <summary>
        ///     sets the msg logging level
        /// </summary>
        /// <remarks>
        ///     <p><b>change notes:</b> 2007-05
        ///     </p>
        /// </remarks>
        /// <param name="iMessageLevel">The level of logging that should be recorded.</param>
        public static void setMessageLevel(int iMessageLevel)
        {
            iLvlToLog = iMessageLevel;
            Console.WriteLine("Message Level changed to " + iMessageLevel);
        }

        //[DOCUMENTED]
        /// <summary>
        ///     gets the msg logging level
        /// </summary>
        /// <remarks>
        ///     <p><b>overview:</b> 
        /// gets the msg logging level
        ///     </p>
        ///     <p><b>change notes:</b> 6/18/07
        /// changed documentation, reformat
        ///     </p>
        /// </remarks>
        /// <CREATED> 5/30/07 </CREATED>
        public static int getMessageLevel()
        {
            return iLvlToLog;
        }

        //[DOCUMENTED]
        /// <summary>
        ///     logs a msg
        /// </summary>
        /// <remarks>
        ///     <p><b>overview:</b> 
        ///                     overloaded logMessage function which calls the 'real' one.
        ///     </p>
        ///     <p><b>change notes:</b>
        ///         6/18/07 Added to Components/Log folders
        ///     </p>
        /// </remarks>
        public static void logMessage(int iRequestLvl, string sMessage)
        {
            // Empty class and method names leave two blank fields in the entry header.
            logMessage(iRequestLvl, "", "", sMessage);
        }

        //[DOCUMENTED]
        /// <summary>
        ///     logs a msg
        /// </summary>
        /// <remarks>
        ///     <p><b>overview:</b> 
        ///         overloaded logMessage function which calls the 'real' one.
        ///     </p>
        ///     <p><b>change notes:</b>
        ///         6/18/07 Added to Components/Log folders
        ///     </p>
        /// </remarks>
        public static void logMessage(int iRequestLvl, string sVariableName, string sVariableValue)
        {
            logMessage(iRequestLvl, "", "", sVariableName + " = " + sVariableValue);
        }

        //[DOCUMENTED]
        /// <summary>
        ///     logs a msg to console
        /// </summary>
        /// <remarks>
        ///     <p><b>overview:</b> 
        ///         overloaded logMessage function which calls the 'real' one.
        ///     </p>
        ///     <p><b>change notes:</b>
        ///         6/18/07 Added to Components/Log folders
        ///     </p>
        /// </remarks>
        public static void logMessage(string sVariableName, string sVariableValue)
        {
            // CONSOLE is the lowest value, so these messages are kept at any level of 1 or more.
            logMessage(CONSOLE, "", "", sVariableName + " = " + sVariableValue);
        }

        //[DOCUMENTED]
        /// <summary>
        ///     logMessage
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> 
        ///         This function takes a string parameter 'message' in all forms, and logs it. 
        ///         If the LvlToLog is lower than a msg's iRequestedLvl, we ignore it. Only one function can handle
        ///         actually logging the msg, and that is the 'real' logMessage function
        ///         (since all the other logMessages call it.
        ///     </p>
        ///     <p><b>Change Notes:</b>
        ///         6/18/07 Version
        ///     </p>
        /// </remarks>
        /// <param name="iRequestLvl">The level requested for the message.</param>
        /// <param name="sClassName">The name of the class invoking the method.</param>
        /// <param name="sMethodName">The name of the method that invokes the method.</param>
        /// <param name="sMessage">A user defined message.</param>
        public static void logMessage(int iRequestLvl, string sClassName, string sMethodName, string sMessage)
        {
            try
            {
                // For example, at VERBOSE (3), requests at 1, 2 and 3 are buffered, while 4 and 5
                // are skipped.
                if (iRequestLvl <= iLvlToLog)
                {
                    StringBuilder sbLog = new StringBuilder();
                    sbLog.Append(DateTime.Now + " " + sClassName + " " + sMethodName + System.Environment.NewLine);
                    sbLog.Append("Message: " + sMessage + System.Environment.NewLine);
                    sbLog.Append("-----------------------------------------------------" + System.Environment.NewLine);
                    sMessageLog = sMessageLog.Append(sbLog.ToString());
                }
                
                // The message is echoed to the console whatever its level.
                Console.WriteLine(sMessage);
            }
            catch (System.IO.IOException ioe)
            {
                // A failure is reported through the error logger, which may show the error dialog.
                ccErrorLogger.logError(CLASSNAME, "logMessage", ioe);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(CLASSNAME, "logMessage", ex);
            }
        }

        //[DOCUMENTED]
        /// <summary>
        ///     logToLogNow
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> This method dumps the current contents of the ccMessageLogger class to the message log immediately.</p>
        /// </remarks>
        public static void logToLogNow()
        {
            string sLogEntry = "";
            try
            {
                // The size check runs before the snapshot so any rollover happens before the
                // append.
                logSizeCheck(getLogFolder() + sMessageLogName, iSizeToRollover);
                sLogEntry = sMessageLog.ToString();
            }
            catch (IOException ioe)
            {
                ccErrorLogger.logError(CLASSNAME, "logToLogNow", ioe);
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(CLASSNAME, "logToLogNow", ex);
            }
            finally
            {
                try
                {
                    // If the size check threw, sLogEntry is still empty and nothing is appended.
                    if (sLogEntry.Length > 0)
                    {
                        File.AppendAllText(getLogFolder() + sMessageLogName, sPRE_LOG_ENTRY_PADDING + sLogEntry);
                        sMessageLog.Remove(0, sLogEntry.Length);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                }
            }
        }
        #endregion
    }
}
