using System;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Result of a Plaxo login test: Success, or the error (WebError tells a web failure apart).
	/// </summary>
	internal class TestPlaxoLoginEventArgs : EventArgs
	{
		public readonly bool Success;
		public readonly bool WebError;
		public readonly Exception ThrownException;

		public TestPlaxoLoginEventArgs(bool success, bool webError, Exception thrownException)
		{
			Success = success;
			WebError = webError;
			ThrownException = thrownException;
		}
	}

	/// <summary>
	/// The client ID Plaxo handed out, or the error.
	/// </summary>
	internal class GetNewPlaxoClientIDEventArgs : EventArgs
	{
		public readonly string ClientID;
		public readonly bool WasError;
		public readonly Exception ThrownException;

		public GetNewPlaxoClientIDEventArgs(string clientID, bool wasError, Exception thrownException)
		{
			ClientID = clientID;
			WasError = wasError;
			ThrownException = thrownException;
		}
	}

	/// <summary>
	/// End of a Plaxo sync: the number of contacts updated and the message shown.
	/// </summary>
	internal class PlaxoSyncResultsEventArgs : EventArgs
	{
		public readonly int CountUpdated;
		public readonly string Message;

		public PlaxoSyncResultsEventArgs(int countUpdated, string message)
		{
			CountUpdated = countUpdated;
			Message = message;
		}
	}
}

namespace PeltaBex.Core
{
	/// <summary>
	/// A progress message with its percentage.
	/// </summary>
	internal class ProgressEventArgs : EventArgs
	{
		public readonly string Message;
		public readonly int Percent;

		public ProgressEventArgs(string message, int percent)
		{
			Message = message;
			Percent = percent;
		}
	}
}
