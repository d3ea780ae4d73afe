/*
 * Logs an exception with class and method names, plus an optional message and a flag to suppress a
 * visible form.
 */
using System;

namespace MiraTro.Components.Logging
{
	public interface inErrorLogger
	{
		void logError( String sClassName, String sMethodName, Exception e );

		void logError
			( String sClassName, String sMethodName, Exception e, String sMessage );

		void logError
			( String sClassName, String sMethodName, Exception e, String sMessage,
			Boolean bSuppressVisibleForm );
	}
}
