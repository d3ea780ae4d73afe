/*
 * Base for single image commands that transform image bytes, either returning a result or in
 * place.
 */
namespace PriteNia.Imaging
{
    public abstract class ImageCommand : IImageCommand
    {
        public abstract byte[] Execute(byte[] image);
        public abstract void Execute(ref byte[] image);
        public virtual void Dispose()
        {
        }
    }
}
