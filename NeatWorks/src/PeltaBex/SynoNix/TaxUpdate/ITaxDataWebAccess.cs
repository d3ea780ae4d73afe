/*
 * Fetches the latest TaxDataFileInfo, reads a TaxDataSet for given info, and checks internet
 * access.
 */
namespace PeltaBex.SynoNix.TaxUpdate
{
    internal interface ITaxDataWebAccess
    {
        TaxDataFileInfo GetLatestTaxDataInfoFile();
        TaxDataSet Read( TaxDataFileInfo taxDataFileInfo );
        bool DoesInternetAccessExist();
    }
}
