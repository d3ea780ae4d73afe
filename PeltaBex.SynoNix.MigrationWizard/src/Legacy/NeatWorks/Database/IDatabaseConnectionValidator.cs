/*
 * Reports whether a connection to a named database can be made.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Database
{
	public interface IDatabaseConnectionValidator
	{
		bool CanConnect( string databaseName );
	}
}
