namespace MiraTro.Components.Backup.Interface
{
	/// <summary>
	/// Classes that must stop DB access must implement this interface
	/// </summary>
	public interface IStopDbActivities
	{
    /// <summary>
    /// Stops this object's database access so the files can be backed up or replaced without being
    /// in use.
    /// </summary>
    void Stop();
	}
}
