/*
 * Reports whether any file at a database location is read-only.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public interface IReadOnlyDatabaseCheck
    {
        bool ThereAreReadOnlyDatabaseFiles(IDatabaseLocation databaseLocation);
    }
}
