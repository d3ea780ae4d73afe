/*
 * Collects page images for one InputItem; the finished item comes back through InputItemAvailable,
 * with the builder as sender.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Item
{
    public delegate void BuilderInputItemAvailableDelegate(IInputItemBuilder sender, InputItem inputItem);

    public interface IInputItemBuilder
    {
        void AddImage(byte[] image);
        void Complete();

        event BuilderInputItemAvailableDelegate InputItemAvailable; 
    }
}
