/*
 * Adapts the static ccErrorLogger to the inErrorLogger interface so callers can hold it as an
 * object. Each method forwards unchanged to the matching static overload.
 */
#region

using System;

#endregion

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging
{
	public class ccErrorLoggerInstance : inErrorLogger
	{
		#region inErrorLogger Members

		public void logError(String sClassName, String sMethodName, Exception e)
		{
			ccErrorLogger.logError(sClassName, sMethodName, e);
		}

		public void logError(String sClassName, String sMethodName, Exception e, String sMessage)
		{
			ccErrorLogger.logError(sClassName, sMethodName, e, sMessage);
		}
		/// <summary>
		/// Passes false for the screenshot override and forwards bSuppressVisibleForm, so callers
		/// can log without showing the error form.
		/// </summary>
		public void logError(String sClassName, String sMethodName, Exception e, String sMessage, bool bSuppressVisibleForm)
		{
			ccErrorLogger.logError(sClassName, sMethodName, e, sMessage, false, bSuppressVisibleForm);
		}

		#endregion
	}
}
