/*
 * Adapts a BackgroundWorker to IBackgroundWorkerWrapper by forwarding progress reports and
 * cancellation requests.
 */
using System.ComponentModel;

namespace MiraTro.Components.Utilities
{
    class BackgroundWorkerWrapper : IBackgroundWorkerWrapper
    {
        readonly BackgroundWorker _worker;

        public BackgroundWorkerWrapper(BackgroundWorker worker)
        {
            _worker = worker;
            // Both flags are set here because BackgroundWorker throws InvalidOperationException
            // from ReportProgress and CancelAsync when they are false.
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
        }

        public void ReportProgress(int progressPercent)
        {
            _worker.ReportProgress(progressPercent);
        }

        public void ReportProgress(int progressPercent, object state)
        {
            _worker.ReportProgress(progressPercent, state);
        }

        public void Cancel()
        {
            // CancelAsync only sets CancellationPending; the work code has to check it and stop on
            // its own.
            _worker.CancelAsync();
        }
    }
}
