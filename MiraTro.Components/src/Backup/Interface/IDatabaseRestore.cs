using System;
using MiraTro.Components.Utilities;

namespace MiraTro.Components.Backup.Interface
{
	/// <summary>
	/// The interface to be implemented by your concrete DatabaseRestore object.
	/// </summary>
	public interface IDatabaseRestore
	{
		/// <summary>
		/// Contract for a restore engine; progress, completion and errors arrive as events, and
		/// ShouldContinue together with Wrapper let the caller steer a running restore.
		/// </summary>
		event RestoreProgressDelegate Progress;
		event RestoreCompleteDelegate Complete;
		event RestoreErrorDelegate ErrorOccurred;
		bool ShouldContinue {get; set;}
		void StartRestore( string backupFileName );
		IBackgroundWorkerWrapper Wrapper { get; set; }
	}
}
