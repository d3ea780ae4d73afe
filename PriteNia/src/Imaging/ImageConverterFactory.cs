namespace PriteNia.Imaging
{
    /// <summary>
    /// Abstract factory implementation for producing image converters.
    /// </summary>
    public abstract class ImageConverterFactory : IImageConverterFactory
    {
        #region IImageConverterFactory Members

        /// <summary>
        /// Creates the bitmap converter.
        /// </summary>
        public abstract IImageConverter CreateBitmapConverter();

        /// <summary>
        /// Creates the jpeg converter.
        /// </summary>
        public abstract IImageConverter CreateJpegConverter();

        /// <summary>
        /// Creates the tiff converter.
        /// </summary>
        public abstract IImageConverter CreateTiffConverter();

        /// <summary>
        /// Creates the gif converter.
        /// </summary>
        public abstract IImageConverter CreateGifConverter();

        /// <summary>
        /// Creates the PNG converter.
        /// </summary>
        public abstract IImageConverter CreatePngConverter();

        #endregion
    }
}
