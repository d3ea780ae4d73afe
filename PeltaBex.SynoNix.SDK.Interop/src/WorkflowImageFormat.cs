namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// NR_UNSUPPORTED_IMAGE comes last and marks a format that cannot be handled.
    /// </summary>
    public enum WorkflowImageFormat
    {
        NR_BMP_IMAGE,
        NR_GIF_IMAGE,
        NR_JPEG_IMAGE,
        NR_PNG_IMAGE,
        NR_TIFF_IMAGE,
        NR_UNSUPPORTED_IMAGE,

        /// <summary>
        /// The same members under the names the main program uses.
        /// </summary>
        NR_BMP = NR_BMP_IMAGE,
        NR_GIF = NR_GIF_IMAGE,
        NR_JPG = NR_JPEG_IMAGE,
        Jpeg = NR_JPEG_IMAGE,
        NR_PNG = NR_PNG_IMAGE,
        NR_TIF = NR_TIFF_IMAGE,
        NR_UNKNOWN = NR_UNSUPPORTED_IMAGE
    }
}
