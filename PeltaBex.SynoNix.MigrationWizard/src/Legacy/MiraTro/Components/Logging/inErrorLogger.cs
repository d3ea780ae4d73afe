/*
 * Logs an exception with the name of its class and method, with an optional message and a flag
 * that suppresses a visible form.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging
{
	public interface inErrorLogger
	{
		void logError( string sClassName, string sMethodName, Exception e );
		void logError( string sClassName, string sMethodName, Exception e, string sMessage );
		void logError( string sClassName, string sMethodName, Exception e, string sMessage, bool bSuppressVisibleForm );
	}
}
