namespace MiraTro.Components.Backup.Interface
{
	/// <summary>
	/// Implement this interface if you need to persist data before database backup is performed
	/// Backup engine will call its Save method before backup happens
	/// </summary>
	public interface IPersistDataBeforeBackup
	{
		/// <summary>
		/// Called by the backup engine before the backup starts, so anything held in memory reaches
		/// the database files that get copied.
		/// </summary>
		void Save();
	}
}
