/*
 * Reports whether the operating system is 64-bit, and gives the name of the system account.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Utilities
{
    public interface ISystemUtilities
    {
        bool IsCurrentOS64Bit { get; }

        string SystemAccountName { get; }
    }
}
