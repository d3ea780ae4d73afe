/*
 * Declares one yes-or-no query on whether read-only database files exist.
 */
namespace MiraTro.Components.Backup.Interface
{
	public interface IReadOnlyDatabaseCheck
	{
		bool ThereAreReadOnlyDatabaseFiles();
	}
}
