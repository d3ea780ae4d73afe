/*
 * Reports whether the database at a given location is valid.
 */
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Database
{
    public interface IDatabaseValidator
    {
        bool IsValid(IDatabaseLocation databaseLocation);
    }
}
