namespace PriteNia.Imaging.Neat
{
    /// <summary>
    /// Factory of the Neat imaging components.
    /// </summary>
    public interface INeatImagingFactory : IImagingFactoryBase<INeatBlankPageDetector, INeatImageCropper, INeatImageRotator, INeatImageResizer, INeatImageBinarizer, INeatImageZoomer, INeatImageEnhancer>
    {
    }

    /// <summary>
    /// Plain imaging factory that redirects every call to a Neat imaging factory.
    /// </summary>
    public interface INeatImagingFactoryProxy : IImagingFactory
    {
    }

    /// <summary>
    /// Factory of the Neat image format converters.
    /// </summary>
    public interface INeatImageConverterFactory : IImageConverterFactory
    {
    }
}
