/*
 * Implements INeatBusinessCardImaging with no processing: the ref overloads leave their argument
 * as it is, and the returning overloads hand back the input bytes or the image's own ImageData
 * unchanged.
 */
using PriteNia.Imaging;
using PriteNia.Imaging.Neat;

namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// Business card imaging that passes images through unchanged.
    /// </summary>
    internal class BusinessCardImagingFactory : INeatBusinessCardImaging
    {
        public void Execute(ref INeatImage image)
        {
            
        }

        public byte[] Execute(INeatImage image)
        {
            return image.ImageData;
        }

        public void Execute(ref byte[] image)
        {

        }

        public byte[] Execute(byte[] image)
        {
            return image;
        }

        public void Dispose()
        {
            
        }
    }
}
