/*
 * Runs another IDatabaseBackup on a new thread and re-raises that object's progress, error and
 * completion events as its own, so callers subscribe here instead of to the wrapped object.
 * StartBackup stores the settings in a field, and DoBackup reads that field on the worker thread.
 */
using System.Threading;
using MiraTro.Components.Backup.Interface;

namespace MiraTro.Components.Backup{
    public class BackgroundBackup : IDatabaseBackup
    {
        private readonly IDatabaseBackup _backup;
        private BackupSettings _backupSettings;

        /// <summary>
        /// Empty delegates let the relay methods raise these events without a null check. Handlers
        /// run on the worker thread, not on the thread that called StartBackup.
        /// </summary>
        public event BackupProgressDelegate Progress = delegate { };
        public event BackupCompleteDelegate Complete = delegate { };
        public event BackupErrorDelegate ErrorOccurred = delegate { };

        public BackgroundBackup(IDatabaseBackup backupImplementation)
        {
            _backup = backupImplementation;
            _backup.Progress += ShowProgress;
            _backup.ErrorOccurred += ShowError;
            _backup.Complete += BackupComplete;
        }

        private void BackupComplete(bool success)
        {
            Complete(success);
        }

        private void ShowProgress(int percent, string message)
        {
            Progress(percent, message);
        }

        private void ShowError(string message)
        {
            ErrorOccurred(message);
        }

        public string BackupFileName { get { return _backup.BackupFileName; }}

        public void StartBackup(BackupSettings backupSettings)
        {
            _backupSettings = backupSettings;
            // A new Thread is a foreground thread by default, so the process stays alive until the
            // wrapped backup returns.
            var thread = new Thread(DoBackup) {Name = "Backup Work"};
            thread.Start();
        }

        /// <summary>
        /// This method is public, so calling it directly runs the backup synchronously on the
        /// caller's thread, using the last stored settings.
        /// </summary>
        public void DoBackup()
        {
            _backup.StartBackup(_backupSettings);
        }
    }
}
