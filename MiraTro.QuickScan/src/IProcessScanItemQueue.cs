/*
 * Contract for a queue of scan items worked by a background thread that can be started, checked
 * and shut down with a given state. The queue is filled from a directory or from single files,
 * processed, and trimmed by position or cleared. It reports thumbnails, the item count and the
 * file name being processed, and raises errors and step changes through two events.
 */
using System.Drawing;
using System.Threading;

using MiraTro.Components.Scanning;

namespace MiraTro.QuickScan
{
	public interface IProcessScanItemQueue
	{
		event ImageProcessingErrorDelegate ImageProcessingError;
		event ImageProcessingStateChangedDelegate ImageProcessingStateChanged;

		void PopulateInitialQueue(string queueDirectory);
		void ProcessQueue();
		void RemoveAll();
		void RemoveItemAt(int position);
		bool HadCleanShutdown { get; set; }

		void StartQueueProcessorThread();
		void ShutdownQueueProcessorThread(ProcessScanItemQueueState processScanItemQueueState);
		bool QueueProcessorThreadIsAlive();
		ThreadState QueueProcessorThreadState { get; }
		int ItemsInQueue { get; }
		Image[] Thumbnails { get; }

		void AddQuickScanItemFromDiskToQueue(string filename);
		void LoadNewScanItem(string fileName, byte[] thumbnail, bool highPriority);
		string ItemCurrentlyProcessingFileName { get; }
	}
}
