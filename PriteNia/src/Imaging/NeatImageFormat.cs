namespace PriteNia.Imaging
{
    public enum NeatImageFormat
    {
        /// <summary>
        /// Unknown is -1, so default(NeatImageFormat) is Jpeg (0), not Unknown.
        /// </summary>
        Unknown = -1,
        Jpeg = 0,
        Bitmap = 1,
        Tiff = 2,
        Gif = 3,
        Png = 4,

        /// <summary>
        /// The same members under the names the SDK interop uses.
        /// </summary>
        NR_JPEG_IMAGE = Jpeg,
        NR_BMP_IMAGE = Bitmap,
        NR_TIFF_IMAGE = Tiff,
        NR_GIF_IMAGE = Gif,
        NR_PNG_IMAGE = Png,
        NR_UNSUPPORTED_IMAGE = Unknown
    }
}
