namespace PriteNia.Imaging
{
    /// <summary>
    /// Abstract factory implementation for producing image pre-processing components.
    /// </summary>
    public abstract class ImagingFactoryBase<TBlankPage, TCrop, TRotate, TResize, TBinarize, TZoom, TEnhance> :
        IImagingFactoryBase<TBlankPage, TCrop, TRotate, TResize, TBinarize, TZoom, TEnhance>
        where TBlankPage : IImageBlankPageDetector
        where TCrop : IImageCropper
        where TRotate : IImageRotator
        where TResize : IImageResizer
        where TBinarize : IImageBinarizer
        where TZoom : IImageZoomer
        where TEnhance : IImageEnhancer
    {
        #region IImagingFactory Members

        /// <summary>
        /// Creates the blank page detector.
        /// </summary>
        public abstract TBlankPage CreateBlankPageDetector();

        /// <summary>
        /// Creates the cropper.
        /// </summary>
        public abstract TCrop CreateCropper();

        /// <summary>
        /// Creates the rotator.
        /// </summary>
        public abstract TRotate CreateRotator();

        /// <summary>
        /// Creates the resizer.
        /// </summary>
        public abstract TResize CreateResizer();

        /// <summary>
        /// Creates the binarizer.
        /// </summary>
        public abstract TBinarize CreateBinarizer();

        /// <summary>
        /// Creates the zoomer.
        /// </summary>
        public abstract TZoom CreateZoomer();

        /// <summary>
        /// Creates the enhancer.
        /// </summary>
        public abstract TEnhance CreateEnhancer();

        #endregion
    }

    /// <summary>
    /// Abstract factory implementation for producing image pre-processing components.
    /// </summary>
    public abstract class ImagingFactory :
        ImagingFactoryBase<IImageBlankPageDetector, IImageCropper, IImageRotator, IImageResizer, IImageBinarizer, IImageZoomer, IImageEnhancer>,
        IImagingFactory
    {
    }
}
