/*
 * Builds a text entry for an exception and appends it to an error log file in the logger's folder,
 * optionally also showing it in a modal error form. The entry holds the time, caller, machine and
 * assembly details, and the message, type, target site and stack trace of the exception and one
 * inner exception. Every logError overload forwards to the seven-argument form, defaulting to no
 * parent form, an empty message, no screenshot override and a visible form. That form checks the
 * log size for rollover, builds the entry, shows the dialog, and always writes the entry in a
 * finally block. The settings are static and shared by all callers.
 */
#region

using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

#endregion

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging
{
	public class ccErrorLogger : ccLogger
	{
		public bool bIncludeEnhanceStackTrace = true;
		/// <summary>
		/// These display settings are passed to every ccErrorForm, and startLogging overwrites
		/// them.
		/// </summary>
		private static bool bDisplayMoreInfoButton = true;
		private static bool bIncludeMessageLogDisplay = true;
		/// <summary>
		/// The limit passed to ccLogger.logSizeCheck for the error log file.
		/// </summary>
		private static readonly int iSizeToRollover = 1000000;
		private static long lMessageLogCharacters = 300;
		/// <summary>
		/// When true, no error form is shown for any call, whatever the per-call flag says.
		/// </summary>
		public static bool bMasterSuppressVisibleErrorForm = false;
		private static readonly String sErrorLogName = "NEAT_Error.log";
		/// <summary>
		/// Cached by the first ParentAssembly call. Setting it beforehand chooses which assembly
		/// the entries report.
		/// </summary>
		public static Assembly oParentAssembly = null;

		/// <summary>
		/// Building an instance only primes the assembly cache, since all logging is static.
		/// </summary>
		public ccErrorLogger()
		{
			ParentAssembly();
		}

		/// <summary>
		/// Replaces the shared display options and runs a size check on the error log. The int
		/// character count is widened to long.
		/// </summary>
		public static void startLogging(bool myTakeScreenshot, bool myIncludeMessageLogEmail, bool myIncludeMessageLogDisplay, int myMessageLogCharacters, bool myDisplayMoreInfoButton)
		{
			bIncludeMessageLogDisplay = myIncludeMessageLogDisplay;
			lMessageLogCharacters = myMessageLogCharacters;
			bDisplayMoreInfoButton = myDisplayMoreInfoButton;

			ccLogger.logSizeCheck(Path.Combine(ccLogger.getLogFolder(), sErrorLogName), iSizeToRollover);
		}

		public static void logError(String sClassName, String sMethodName, Exception e)
		{
			logError(sClassName, sMethodName, e, "");
		}
		public static void logError(String sClassName, String sMethodName, Exception e, String sMessage)
		{
			logError(sClassName, sMethodName, e, sMessage, false);
		}
		public static void logError(String sClassName, String sMethodName, Exception e, String sMessage, bool bTakeScreenshotOverride)
		{
			logError(null, sClassName, sMethodName, e, sMessage, bTakeScreenshotOverride, false);
		}

		public static void logError(String sClassName, String sMethodName, Exception e, String sMessage, bool bTakeScreenshotOverride, bool bSuppressVisibleForm)
		{
			logError(null, sClassName, sMethodName, e, sMessage, bTakeScreenshotOverride, bSuppressVisibleForm);
		}

		public static void logError(Form parentForm, String sClassName, String sMethodName, Exception e)
		{
			logError(parentForm, sClassName, sMethodName, e, "");
		}
		public static void logError(Form parentForm, String sClassName, String sMethodName, Exception e, String sMessage)
		{
			logError(parentForm, sClassName, sMethodName, e, sMessage, false);
		}
		public static void logError(Form parentForm, String sClassName, String sMethodName, Exception e, String sMessage, bool bTakeScreenshotOverride)
		{
			logError(parentForm, sClassName, sMethodName, e, sMessage, bTakeScreenshotOverride, false);
		}

		/// <summary>
		/// A null e throws on e.StackTrace before the try block, so nothing is logged.
		/// </summary>
		public static void logError(Form parentForm, String sClassName, String sMethodName, Exception e, String sMessage, bool bTakeScreenshotOverride, bool bSuppressVisibleForm)
		{
			// fall back to the plain stack trace if the full entry cannot be built
			string cAlternateStackTrace = e.StackTrace;

			// If logSizeCheck or GetErrorLogEntry throws, cAlternateStackTrace still holds
			// e.StackTrace, and that is what gets written. If only the dialog throws, the full
			// entry is written.
			try
			{
				ccLogger.logSizeCheck(Path.Combine(ccLogger.getLogFolder(), sErrorLogName), iSizeToRollover);
				cAlternateStackTrace = GetErrorLogEntry(sClassName, sMethodName, e, sMessage);

				ShowErrorDialog(parentForm, bSuppressVisibleForm, cAlternateStackTrace);
			}
			catch (Exception)
			{
				//hide any errors inside the logs
			}
			finally
			{
				// ShowDialog blocks, so the entry is written only after the user closes the form.
				// The finally block runs even when the dialog throws.
				WriteLogEntry(cAlternateStackTrace);
			}
		}

		private static void WriteLogEntry(string sLogEntry)
		{
			try
			{
				// Empty entries are skipped. A null entry, for example from an exception with no
				// stack trace when the full entry could not be built, throws here and the catch
				// swallows it.
				if (sLogEntry.Length > 0)
				{
					sLogEntry = ccLogger.sPRE_LOG_ENTRY_PADDING + sLogEntry;
					// AppendAllText creates the file if it is missing. Write failures are
					// swallowed, so logging never throws to the caller.
					File.AppendAllText(Path.Combine(ccLogger.getLogFolder(), sErrorLogName), sLogEntry);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The dialog opens only when neither the call nor the master flag suppresses it.
		/// </summary>
		private static void ShowErrorDialog(IWin32Window parentForm, bool bSuppressVisibleForm, string sLogEntry)
		{
			//let's see if we can get rid of the dreaded blank form issue by making this happen last:
			if (bSuppressVisibleForm == false && ccErrorLogger.bMasterSuppressVisibleErrorForm == false)
			{
				ccErrorForm oErrorForm = new ccErrorForm(sLogEntry, bIncludeMessageLogDisplay, lMessageLogCharacters, bDisplayMoreInfoButton);
				oErrorForm.ShowDialog(parentForm);
			}
		}

		private static String GetErrorLogEntry(String sClassName, String sMethodName, Exception e, String sMessage)
		{
			String sReturn;

			StringBuilder sbLog = new StringBuilder();

			// DateTime.Now gives local time, formatted in the current culture.
			sbLog.Append(DateTime.Now + " " + sClassName + " " + sMethodName + Environment.NewLine);

			logMachineInfo(sbLog);

			logExceptionInfo(e, sbLog);

			// Only one inner level gets its own detail lines. Deeper inner exceptions show up only
			// in the Inner Ex text, because Exception.ToString includes them.
			if (e.InnerException != null)
			{
				sbLog.Append("Inner Ex : " + e.InnerException + Environment.NewLine);
				try
				{
					sbLog.Append("Ex Source: " + e.Source + Environment.NewLine);
				}
				catch (Exception x)
				{
					sbLog.Append("Ex Source: " + x.Message + Environment.NewLine);
				}

				logExceptionInfo(e.InnerException, sbLog);
			}

			// sMessage must not be null. The overloads pass "" by default, and a null here throws,
			// which logError catches before writing the bare stack trace.
			if (sMessage.Length > 0)
			{
				sbLog.Append("User Message : " + sMessage + Environment.NewLine);
			}

			sbLog.Append("-----------------------------------------------------" + Environment.NewLine);

			sReturn = sbLog.ToString();
			return sReturn;
		}
		/// <summary>
		/// Each detail has its own try block, so a failure writes that error's message in the
		/// detail's place and the other details are still logged.
		/// </summary>
		private static void logMachineInfo(StringBuilder sbLog)
		{
			try
			{
				sbLog.Append("Machine Info :    OS: " + Environment.OSVersion + "    .NET CLR: " + Environment.Version + Environment.NewLine);
			}
			catch (Exception x)
			{
				sbLog.Append("Machine Info : " + x.Message + Environment.NewLine);
			}

			try
			{
				sbLog.Append("Assembly Base: " + ParentAssembly().CodeBase + Environment.NewLine);
			}
			catch (Exception x)
			{
				sbLog.Append("Assembly Base: " + x.Message + Environment.NewLine);
			}

			try
			{
				sbLog.Append("Assembly Name: " + ParentAssembly().FullName + Environment.NewLine);
			}
			catch (Exception x)
			{
				sbLog.Append("Assembly Name: " + x.Message + Environment.NewLine);
			}

			try
			{
				sbLog.Append("Assembly Vers: " + ParentAssembly().GetName().Version + Environment.NewLine);
			}
			catch (Exception x)
			{
				sbLog.Append("Assembly Vers: " + x.Message + Environment.NewLine);
			}
		}
		private static void logExceptionInfo(Exception e, StringBuilder sbLog)
		{
			try
			{
				sbLog.Append("Error Message: " + e.Message + Environment.NewLine);
			}
			catch (Exception x)
			{
				sbLog.Append("Error Message: " + x.Message + Environment.NewLine);
			}

			try
			{
				sbLog.Append("Exception Type: " + e.GetType().FullName + Environment.NewLine);
			}
			catch (Exception x)
			{
				sbLog.Append("Exception Type: " + x.Message + Environment.NewLine);
			}

			try
			{
				// TargetSite can be null, and then the NullReferenceException's message is logged
				// in its place.
				sbLog.Append("Target Site  : " + e.TargetSite.Name + Environment.NewLine);
			}
			catch (Exception x)
			{
				sbLog.Append("Target Site  : " + x.Message + Environment.NewLine);
			}

			try
			{
				sbLog.Append("--StackTrace--: " + e.StackTrace + Environment.NewLine);
			}
			catch (Exception x)
			{
				sbLog.Append("--StackTrace--: " + x.Message + Environment.NewLine);
			}
		}

		/// <summary>
		/// The first assembly found is cached in oParentAssembly and reported for all later
		/// entries. The entry assembly is preferred, and the calling assembly is used only when
		/// there is none.
		/// </summary>
		private static Assembly ParentAssembly()
		{
			//GetEntryAssembly may return null, in which case the calling assembly is used.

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
