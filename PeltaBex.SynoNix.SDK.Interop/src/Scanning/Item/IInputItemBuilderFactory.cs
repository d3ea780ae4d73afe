/*
 * Gives ScanSession a fresh IInputItemBuilder for each item it starts.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Item
{
    public interface IInputItemBuilderFactory
    {
        IInputItemBuilder GetInputItemBuilder();
    }
}
