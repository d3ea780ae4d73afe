/*
 * Generic factory that binds each of seven image operations to a concrete type, so callers get an
 * implementation's own blank-page detector, cropper, rotator, resizer, binarizer, zoomer and
 * enhancer types without casting.
 */
namespace PriteNia.Imaging
{
    public interface IImagingFactoryBase<TBlankPage, TCrop, TRotate, TResize, TBinarize, TZoom, TEnhance>
        where TBlankPage : IImageBlankPageDetector
        where TCrop : IImageCropper
        where TRotate : IImageRotator
        where TResize : IImageResizer
        where TBinarize : IImageBinarizer
        where TZoom : IImageZoomer
        where TEnhance : IImageEnhancer
    {
        TBlankPage CreateBlankPageDetector();
        TCrop CreateCropper();
        TRotate CreateRotator();
        TResize CreateResizer();
        TBinarize CreateBinarizer();
        TZoom CreateZoomer();
        TEnhance CreateEnhancer();
    }
}
