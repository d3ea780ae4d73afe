/*
 * Declares the handler signature for export provider progress events.
 */
namespace DevExpress.XtraExport
{
    public delegate void ProviderProgressEventHandler(object sender,
        ProviderProgressEventArgs e);
}
