using System;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Used to pass error message back from an Outlook sync.
	/// </summary>
	internal class OutlookErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Public field rather than a property, so handlers read and may overwrite the message
		/// directly.
		/// </summary>
		public string ErrorMessage;

		/// <summary>
		/// Initializes a new instance of the OutlookErrorEventArgs class.
		/// </summary>
		public OutlookErrorEventArgs(string errorMessage)
		{
			ErrorMessage = errorMessage;
		}
	}
}
