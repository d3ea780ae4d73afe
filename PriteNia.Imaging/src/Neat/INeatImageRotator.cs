namespace PriteNia.Imaging.Neat
{
    using Imaging;

    /// <summary>
    /// Image rotator.
    /// </summary>
    public interface INeatImageRotator : IImageRotator
    {
        #region IImageRotator Members

        /// <summary>
        /// Rotate image.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        byte[] Rotate(INeatImage image, double rotationAngle);

        /// <summary>
        /// Rotate image (may add black corners).
        /// </summary>
        /// <param name="image">source, rotated image is written to this output parameter.</param>
        /// <param name="rotationAngle">angle in degrees in clockwise</param>
        new void Rotate(ref INeatImage image, double rotationAngle);

        /// <summary>
        /// Rotate image.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="rotation"></param>
        /// <param name="slope"></param>
        /// <returns></returns>
        byte[] Rotate(INeatImage image, ImageRotation rotation, int slope);

        /// <summary>
        /// Rotate image.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="rotation"></param>
        /// <param name="slope"></param>
        new void Rotate(ref INeatImage image, ImageRotation rotation, int slope);
        #endregion
    }
}
