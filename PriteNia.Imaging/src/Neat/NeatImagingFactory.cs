namespace PriteNia.Imaging.Neat
{
	/// <summary>
	///  Factory for creation of imaging components for traditional (non .NET Core) version of the SDK.
	/// </summary>
	public class NeatImagingFactory : ImagingFactoryBase<
		INeatBlankPageDetector,
		INeatImageCropper,
		INeatImageRotator,
		INeatImageResizer,
		INeatImageBinarizer,
		INeatImageZoomer,
		INeatImageEnhancer>, INeatImagingFactory
	{
		/// <summary>
		/// Factory method for create blank page detector object.
		/// </summary>
		/// <returns></returns>
		public override INeatBlankPageDetector CreateBlankPageDetector() { return new NeatBlankPageDetector(); }

		/// <summary>
		/// Create image cropper object.
		/// </summary>
		/// <returns></returns>
		public override INeatImageCropper CreateCropper() { return new NeatImageCropper(); }

		/// <summary>
		/// Create image rotator object.
		/// </summary>
		/// <returns></returns>
		public override INeatImageRotator CreateRotator() { return new NeatImageRotator(); }

		/// <summary>
		/// Create image resizer object.
		/// </summary>
		/// <returns></returns>
		public override INeatImageResizer CreateResizer() { return new NeatImageResizer(); }

		/// <summary>
		/// Create image binarizer object.
		/// </summary>
		/// <returns></returns>
		public override INeatImageBinarizer CreateBinarizer() { return new NeatImageAutoBinarizer(); }

		/// <summary>
		/// Create image zoomer.
		/// </summary>
		/// <returns></returns>
		public override INeatImageZoomer CreateZoomer() { return new NeatImageZoomer(); }


		/// <summary>
		/// Factory method for creating the image enhancer object.
		/// </summary>
		/// <returns></returns>
		public  override INeatImageEnhancer CreateEnhancer() { return new NeatImageEnhancer(); }
	}
}
