namespace PriteNia.Imaging
{
    /// <summary>
    /// The pre-processing a document engine runs on a page image before recognition.
    /// </summary>
    public interface IDocumentImaging : IImageCommand
    {
    }

    /// <summary>
    /// The pre-processing of each document engine.
    /// </summary>
    public interface IReceiptImaging : IDocumentImaging
    {
    }

    public interface IBusinessCardImaging : IDocumentImaging
    {
    }

    public interface IGeneralDocumentImaging : IDocumentImaging
    {
    }

    /// <summary>
    /// Turns an image into black and white.
    /// </summary>
    public interface IImageBinarizer : IImageCommand
    {
    }

    /// <summary>
    /// Cleans the background of an image.
    /// </summary>
    public interface IImageEnhancer : IImageCommand
    {
    }

    /// <summary>
    /// Imaging factory fixed to the plain command interfaces.
    /// </summary>
    public interface IImagingFactory : IImagingFactoryBase<IImageBlankPageDetector, IImageCropper, IImageRotator, IImageResizer, IImageBinarizer, IImageZoomer, IImageEnhancer>
    {
    }
}
