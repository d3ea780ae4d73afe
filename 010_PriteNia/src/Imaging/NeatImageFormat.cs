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
        Png = 4
    }
}
