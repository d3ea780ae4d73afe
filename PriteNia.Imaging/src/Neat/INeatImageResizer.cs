using System.Drawing;

namespace PriteNia.Imaging.Neat
{
    /// <summary>
    /// Image resizer.
    /// </summary>
    public interface INeatImageResizer : IImageResizer
    {
        /// <summary>
        /// Resize.
        /// </summary>
        /// <param name="image">image to resize, can be given in any format..</param>
        /// <param name="width">new width in pixels.</param>
        /// <param name="height">new height in pixels.</param>
        /// <returns>raw new image in JPEG format.</returns>
        byte[] Resize(INeatImage image, int width, int height);

        /// <summary>
        /// Resize.
        /// </summary>
        /// <param name="image">new image is generated to this parameter.</param>
        /// <param name="width">new width in pixels.</param>
        /// <param name="height">new height in pixels.</param>
        new void Resize(ref INeatImage image, int width, int height);
    }
}
