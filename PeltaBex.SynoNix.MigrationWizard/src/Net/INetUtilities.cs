/*
 * Reports whether an internet connection is available.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Net
{
    internal interface INetUtilities
    {
        bool IsInternetConnected();
    }
}
