using System;

namespace com.elmeren.utilities.exceptions
{
	/// <summary>
	/// Raised by the Excel export when the template, a sheet or Excel itself can't be used; the
	/// message is the one shown to the user, the cause is kept as the inner exception.
	/// </summary>
	internal class ccExcelExportException : Exception
	{
		public ccExcelExportException(Exception oCause, string sMessage) : base(sMessage, oCause)
		{
		}
	}
}
