using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using MiraTro.Components.Database;

namespace MiraTro.Components.Logging
{
    //[DOCUMENTED]
    /// <summary>
    ///     Common Framework error handler
    /// </summary>
    /// <remarks>
    ///     <p><b>Overview:</b> This class will handle all framework exceptions.
    ///     </p>
    /// </remarks>
    /// <CREATED> 6/18/2007 </CREATED>
    public class ccErrorLogger : ccLogger
    {
        public bool bIncludeEnhanceStackTrace = true;
        /// <summary>
        /// This is a global switch. When it is true, no dialog is shown whatever the per-call flag
        /// says, but the entry is still written to the log.
        /// </summary>
        public static bool bMasterSuppressVisibleErrorForm = false;

        /// <summary>
        /// This is cached by ParentAssembly on first use. Assigning it earlier decides which
        /// assembly is reported.
        /// </summary>
        public static Assembly oParentAssembly = null;

        /// <summary>
        /// The rollover threshold, in bytes, passed to logSizeCheck: 1,000,000.
        /// </summary>
        private static readonly int iSizeToRollover = 1000000;
        private static readonly string sErrorLogName = "NEAT_Error.log";
        private static bool bDisplayMoreInfoButton = true;
        private static bool bIncludeMessageLogDisplay = true;
        private static long lMessageLogCharacters = 300;

        //Default constructor
        public ccErrorLogger()
        {
            // Resolves and caches the parent assembly when the object is constructed.
            ParentAssembly();
        }

        #region Static Methods

        //[DOCUMENTED]
        /// <summary>
        ///     Start logging method
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> This method will store the error display options and create a log backup
        ///     file if the default file size limit is exceeded.
        ///     </p>
        ///     <p><b>Change Notes:</b> 0.7 Added to Components.
        ///     </p>
        /// </remarks>
        /// <CREATED> 6/18/2007 </CREATED>
        public static void startLogging(bool myTakeScreenshot, bool myIncludeMessageLogEmail, bool myIncludeMessageLogDisplay, int myMessageLogCharacters, bool myDisplayMoreInfoButton)
        {
            // These fields are static, so the options apply to every later error dialog in the
            // process.
            bIncludeMessageLogDisplay = myIncludeMessageLogDisplay;
            lMessageLogCharacters = myMessageLogCharacters;
            bDisplayMoreInfoButton = myDisplayMoreInfoButton;

            // The size check runs at startup so an oversized log is rolled over before any entry
            // is appended.
            logSizeCheck(Path.Combine(getLogFolder(), sErrorLogName), iSizeToRollover);
        }

        //[DOCUMENTED]
        /// <summary>
        ///     static method to log an error
        /// </summary>
        /// <remarks>
        ///     <p><b>overview:</b> static method to log an error
        ///     </p>
        ///     <p><b>change notes:</b>
        ///         6/18/07 created
        ///     </p>
        /// </remarks>
        /// <param name="sClassName">name of class</param>
        /// <param name="sMethodName">name of method</param>
        /// <param name="e">exception object</param>
        ///<CREATED> 6/18/07 </CREATED>
        public static void logError(string sClassName, string sMethodName, Exception e)
        {
            // All overloads pass an empty message rather than null, because GetErrorLogEntry reads
            // sMessage.Length.
            logError(sClassName, sMethodName, e, "");
        }

        //[DOCUMENTED]
        /// <summary>
        ///     logError
        /// </summary>
        /// <remarks>
        ///     <p><b>overview:</b>   
        ///         Overloaded method to allow for the passing in of a custom error message.
        ///     </p>
        ///     <p><b>change notes:</b>
        ///         5/1/2007 version 1
        ///     </p>
        /// </remarks>
        /// <param name="sClassName">name of class</param>
        /// <param name="sMethodName">name of method</param>
        /// <param name="e">exception object</param>
        /// <param name="sMessage">custom error message</param>
        public static void logError(string sClassName, string sMethodName, Exception e, string sMessage)
        {
            logError(sClassName, sMethodName, e, sMessage, false);
        }

        public static void logError(string sClassName, string sMethodName, Exception e, string sMessage, bool bTakeScreenshotOverride)
        {
            // A null owner lets ShowDialog pick the currently active window as the dialog's
            // parent.
            logError(null, sClassName, sMethodName, e, sMessage, bTakeScreenshotOverride, false);
        }

        public static void logError(string sClassName, string sMethodName, Exception e, string sMessage, bool bTakeScreenshotOverride, bool bSuppressVisibleForm)
        {
            logError(null, sClassName, sMethodName, e, sMessage, bTakeScreenshotOverride, bSuppressVisibleForm);
        }

        //[DOCUMENTED]
        /// <summary>
        ///     logerror with form overloads
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> 
        ///         lots of logerror variations
        ///     </p>
        ///     <p><b>Change Notes:</b> 7/12/2007
        ///     </p>
        /// </remarks>
        /// <param name="parentForm">window to host error messages</param>
        /// <param name="sClassName">name of class</param>
        /// <param name="sMethodName">name of method</param>
        /// <param name="e">exception object</param>
        /// <CREATED> 7/12/2007 </CREATED>
        public static void logError(Form parentForm, string sClassName, string sMethodName, Exception e)
        {
            logError(parentForm, sClassName, sMethodName, e, "");
        }

        public static void logError(Form parentForm, string sClassName, string sMethodName, Exception e, string sMessage)
        {
            logError(parentForm, sClassName, sMethodName, e, sMessage, false);
        }

        public static void logError(Form parentForm, string sClassName, string sMethodName, Exception e, string sMessage, bool bTakeScreenshotOverride)
        {
            logError(parentForm, sClassName, sMethodName, e, sMessage, bTakeScreenshotOverride, false);
        }

        /// <summary>
        /// Every other overload ends here. The entry is built, shown, and then written in the
        /// finally block.
        /// </summary>
        public static void logError(Form parentForm, string sClassName, string sMethodName, Exception e, string sMessage, bool bTakeScreenshotOverride, bool bSuppressVisibleForm)
        {
            // The stack trace is a fallback. It is written to the log if building the full entry
            // fails partway.
            string sLogEntry = e.StackTrace;
            try
            {
                logSizeCheck(Path.Combine(getLogFolder(), sErrorLogName), iSizeToRollover);
                sLogEntry = GetErrorLogEntry(sClassName, sMethodName, e, sMessage);
                // The dialog is modal. The log write in the finally block happens only after the
                // user closes it, and also when the dialog throws.
                ShowErrorDialog(parentForm, bSuppressVisibleForm, sLogEntry);                              
            }
            catch (Exception oException)
            {
                System.Diagnostics.Trace.WriteLine(oException);
            }
            finally 
            {
                // This runs whether formatting or the dialog succeeded or failed.
                WriteLogEntry(sLogEntry);
            }
        }

        private static void WriteLogEntry(string sLogEntry)
        {
            try
            {
                // An empty entry writes nothing to the file.
                if (sLogEntry.Length > 0)
                {
                    // The inherited padding prefix separates this entry from the previous one in
                    // the file.
                    sLogEntry = sPRE_LOG_ENTRY_PADDING + sLogEntry;
                    File.AppendAllText(Path.Combine(getLogFolder(), sErrorLogName), sLogEntry);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        private static void ShowErrorDialog(IWin32Window parentForm, bool bSuppressVisibleForm, string sLogEntry)
        {
            // A dialog appears only when both the per-call flag and the master flag are false.
            if (!bSuppressVisibleForm && !bMasterSuppressVisibleErrorForm)
            {
                ccErrorForm oFormReportForm = new ccErrorForm(sLogEntry, bIncludeMessageLogDisplay, lMessageLogCharacters, bDisplayMoreInfoButton);
                oFormReportForm.ShowDialog(parentForm);                
            }
        }

        private static string GetErrorLogEntry(string sClassName, string sMethodName, Exception e, string sMessage)
        {
            string sLogEntry;
            StringBuilder sbLog = new StringBuilder();
            // The header line holds the time, class and method. Everything after it is indented
            // detail.
            sbLog.Append(DateTime.Now + " " + sClassName + " " + sMethodName + System.Environment.NewLine);
            logMachineInfo(sbLog);
            logExceptionInfo(e, sbLog);
            // The inner exception is written in full with ToString and then broken into fields.
            // The Source line reports the outer exception's source.
            if (e.InnerException != null)
            {
                sbLog.Append("Inner Ex : " + e.InnerException + System.Environment.NewLine);
                try
                {
                    sbLog.Append("Ex Source: " + e.Source + System.Environment.NewLine);
                }
                catch (Exception ex)
                {
                    sbLog.Append("Ex Source: " + ex.Message + System.Environment.NewLine);
                }
                logExceptionInfo(e.InnerException, sbLog);
            }
            // A null sMessage throws here, which sends logError into its catch and leaves only the
            // stack trace in the log.
            if (sMessage.Length > 0)
            {
                sbLog.Append("User Message : " + sMessage + System.Environment.NewLine);
            }
            // The dashed line closes the entry. The message log uses the same separator.
            sbLog.Append("-----------------------------------------------------" + System.Environment.NewLine);
            sLogEntry = sbLog.ToString();
            return sLogEntry;
        }

        //[DOCUMENTED]
        /// <summary>
        ///     Formats SQL Errors Into A String
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> This method will properly format the errors
        ///     associated with a SQL query failure.
        ///     </p>
        /// </remarks>
        /// <param name="sqlex">The exception object that was thrown.</param>
        /// <returns>Nicely formatted error message.</returns>
        /// <CREATED> 6/18/2007 </CREATED>
        public static string getSQLError(SqlCeException sqlex)
        {
            return getSQLError(sqlex, null);
        }


        //[DOCUMENTED]
        /// <summary>
        ///     Formats SQL Errors and Macros Into A String
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> This method will properly format the errors
        ///     associated with a SQL query failure as well as the values for the
        ///     Macros associated with the SQL query.
        ///     </p>
        /// </remarks>
        /// <param name="sqlex">The exception object that was thrown.</param>
        /// <param name="cmd">The command that was attempted.</param>
        /// <returns>Nicely formatted error message.</returns>
        /// <CREATED> 6/18/2007 </CREATED>
        public static string getSQLError(SqlCeException sqlex, NeatCommand cmd)
        {
            // If any step fails, the text built so far is still returned.
            StringBuilder sbLog = new StringBuilder();

            try
            {
                // Get the execution time of the Failed SQL Query
                // Report the error with a custom handler
                sbLog.Append(DateTime.Now + " SQL EXCEPTION" + System.Environment.NewLine);

                string sErrorMessage = "Exception Number : " +
                                       sqlex.NativeError +
                                       "(" + sqlex.Message + ") has occurred";
                sbLog.Append(sErrorMessage + System.Environment.NewLine);

                // Each provider error gets its own line, because one exception can carry several.
                foreach (SqlCeError ex in sqlex.Errors)
                {
                    sErrorMessage = "Message: " + ex +
                                    " Number: " + ex.NativeError +
                                    " Source: " + ex.Source;
                    sbLog.Append(sErrorMessage + System.Environment.NewLine);
                }

                
                // With no command, only the error lines are reported. Otherwise the command text
                // and each parameter follow.
                if (cmd != null)
                {
                    sbLog.Append(cmd.CommandText + System.Environment.NewLine);
                    foreach (Parameter p in cmd.Parameters)
                    {
                        // Null parameter values are printed as "null" so the name is never dropped
                        // from the line.
                        if (p.Value != null)
                            sbLog.Append(p.Name + " = " + p.Value + System.Environment.NewLine);
                        else
                            sbLog.Append(p.Name + " = null" + System.Environment.NewLine);
                    }
                }
                
                sbLog.Append("-----------------------------------------------------" + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Failed getting error, caught exception " + ex);
                System.Diagnostics.Trace.WriteLine("and the unlogged exception is: " + sqlex.StackTrace);
            }
            return sbLog.ToString();
        }

        //[DOCUMENTED]
        /// <summary>
        ///     log machine and assembly info
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> 
        ///         Add machine info, assembly info, and .NET runtime info to entry
        ///         Privately Added to logError
        ///     </p>
        ///     <p><b>Change Notes:</b> 5/30/2007
        ///         6/22/07 Fixed formatting, added try catch blocks and re-wrote documentation.
        ///     </p>
        /// </remarks>
        /// <CREATED> 5/30/07 </CREATED>
        private static void logMachineInfo(StringBuilder sbLog)
        {
            // Each field has its own try block so that one failing property does not lose the
            // others. The failure message is written in that field's place.
            try
            {
                sbLog.Append("Machine Info :" +
                              "    OS: " + Environment.OSVersion +
                              "    .NET CLR: " + Environment.Version + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                sbLog.Append("Machine Info : " + ex.Message + System.Environment.NewLine);
            }
            try
            {
                sbLog.Append("Assembly Base: " + ParentAssembly().CodeBase + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                sbLog.Append("Assembly Base: " + ex.Message + System.Environment.NewLine);
            }
            try
            {
                sbLog.Append("Assembly Name: " + ParentAssembly().FullName + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                sbLog.Append("Assembly Name: " + ex.Message + System.Environment.NewLine);
            }
            try
            {
                sbLog.Append("Assembly Vers: " + ParentAssembly().GetName().Version + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                sbLog.Append("Assembly Vers: " + ex.Message + System.Environment.NewLine);
            }
        }

        private static void logExceptionInfo(Exception e, StringBuilder sbLog)
        {
            try
            {
                sbLog.Append("Error Message: " + e.Message + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                sbLog.Append("Error Message: " + ex.Message + System.Environment.NewLine);
            }
            try
            {
                sbLog.Append("Exception Type: " + e.GetType().FullName + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                sbLog.Append("Exception Type: " + ex.Message + System.Environment.NewLine);
            }
            try
            {
                // TargetSite is null for an exception that was never thrown. The catch then
                // records the null reference message on this line instead.
                sbLog.Append("Target Site  : " + e.TargetSite.Name + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                sbLog.Append("Target Site  : " + ex.Message + System.Environment.NewLine);
            }
            try
            {   
                sbLog.Append("--StackTrace--: " + e.StackTrace + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                sbLog.Append("--StackTrace--: " + ex.Message + System.Environment.NewLine);
            }
        }


        #endregion
        /// <summary>
        /// The result is resolved once and cached. GetEntryAssembly is null when the process was
        /// not started from a managed executable. In that case the assembly calling this private
        /// method is used, which is this library.
        /// </summary>
        private static Assembly ParentAssembly()
        {
            if (oParentAssembly == null)
            {
                if (Assembly.GetEntryAssembly() == null)
                {
                    oParentAssembly = Assembly.GetCallingAssembly();
                }
                else
                {
                    oParentAssembly = Assembly.GetEntryAssembly();
                }
            }

            return oParentAssembly;
        }

    }

    
}
