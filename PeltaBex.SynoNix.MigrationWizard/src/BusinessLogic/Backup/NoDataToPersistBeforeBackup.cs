namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Backup
{
    /// <summary>
    /// Simple way to satisfy the dependency of a particular backup without creating additional functionality to perform a custom presave.
    /// </summary>
    public class NoDataToPersistBeforeBackup : IPersistDataBeforeBackup
    {
        /// <summary>
        /// Intentionally empty; nothing is saved before the backup.
        /// </summary>
        public void Save(){}
    }
}
