/*
 * Creates one image converter per target format: bitmap, JPEG, TIFF, GIF and PNG.
 */
namespace PriteNia.Imaging
{
    public interface IImageConverterFactory
    {
        IImageConverter CreateBitmapConverter();
        IImageConverter CreateJpegConverter();
        IImageConverter CreateTiffConverter();
        IImageConverter CreateGifConverter();
        IImageConverter CreatePngConverter();
    }
}
