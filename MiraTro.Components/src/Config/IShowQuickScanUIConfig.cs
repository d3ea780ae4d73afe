/*
 * Holds one read-write flag for showing the Quick Scan user interface.
 */
namespace MiraTro.Components.Config
{
    public interface IShowQuickScanUIConfig
    {
        bool ShowQuickScanUI { get; set; }
    }
}
