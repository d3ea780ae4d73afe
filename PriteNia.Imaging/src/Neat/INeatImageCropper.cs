using System.Drawing;

namespace PriteNia.Imaging.Neat
{
    /// <summary>
    /// Image cropper - crops image to the specified size.
    /// </summary>
    public interface INeatImageCropper : IImageCropper, INeatImageCommand
    {
        #region IImageCropper Members

        /// <summary>
        /// Returns the cropped image as raw bytes and takes an INeatImage in place of the base
        /// image type.
        /// </summary>
        byte[] Execute(INeatImage image, Rectangle cropRegion);
        new void Execute(ref INeatImage image, Rectangle cropRegion);

        #endregion
    }
}
