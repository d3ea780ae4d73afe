/*
 * Supplies the Neat-specific converter for each image format that ImageConverterFactory exposes.
 * Each Create method returns a new converter instance.
 */
namespace PriteNia.Imaging.Neat
{
    public class NeatImageConverterFactory : ImageConverterFactory,INeatImageConverterFactory
    {
        public override IImageConverter CreateBitmapConverter()
        {
            return new NeatBitmapImageConverter();
        }

        public override IImageConverter CreateJpegConverter()
        {
            return new NeatJpegImageConverter();
        }

        public override IImageConverter CreateTiffConverter()
        {
            return new NeatTiffImageConverter();
        }

        public override IImageConverter CreateGifConverter()
        {
            return new NeatGifImageConverter();
        }

        public override IImageConverter CreatePngConverter()
        {
            return new NeatPngImageConverter();
        }
    }
}
