/*
 * Builds PDF output from a scan item and returns an array of strings.
 */
using MiraTro.Components.Scanning;

namespace MiraTro.Components.Export
{
    public interface IPdfCreator
    {
        string[] CreatePdf(IQuickScanItem item, bool performImageProcessing);
    }
}
