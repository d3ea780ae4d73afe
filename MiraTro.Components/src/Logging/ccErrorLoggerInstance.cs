/*
 * Exposes the static error logger through the inErrorLogger interface, so callers can hold an
 * instance. Each method forwards to the matching static overload.
 */
using System;
using MiraTro.Components.Interfaces;

namespace MiraTro.Components.Logging
{
    /// <summary>
    ///     This class serves as an instance of the logger class.
    /// </summary>
    /// <CREATED>
    ///     5/1/2007 - Version 1.0.0.0</CREATED>
    public class ccErrorLoggerInstance : inErrorLogger
    {
        #region inErrorLogger Members

        public void logError(string sClassName, string sMethodName, Exception e)
        {
            ccErrorLogger.logError(sClassName, sMethodName, e);
        }

        public void logError(string sClassName, string sMethodName, Exception e, string sMessage)
        {
            ccErrorLogger.logError(sClassName, sMethodName, e, sMessage);
        }

        /// <summary>
        /// The screenshot override is always passed as false; only the suppression flag comes from
        /// the caller.
        /// </summary>
        public void logError(string sClassName, string sMethodName, Exception e, string sMessage, bool bSuppressVisibleForm)
        {
            ccErrorLogger.logError(sClassName, sMethodName, e, sMessage, false, bSuppressVisibleForm);
        }
        #endregion
    }
}
