namespace PriteNia.Imaging.Neat{
	using System;
	
	/// <summary>
	/// Proxy (redirector) imaging factory to specified PriteNia version imaging factory.
	/// </summary>
	public class NeatImagingFactoryProxy : ImagingFactory, INeatImagingFactoryProxy{
		
		/// <summary>
		/// Context class constructor.
		/// </summary>
		/// <remarks>
		/// Traditional .NET SDK version when using context type by default (for backward compatibility).
		/// </remarks>
		public NeatImagingFactoryProxy()
		: this(new NeatImagingFactory()){
		}

		/// <summary>
		/// Context class constructor.
		/// </summary>
		/// <param name="neatFactory">factory that all calls are redirected to.</param>
		public NeatImagingFactoryProxy(INeatImagingFactory neatFactory){
			// Rejecting null here means every Create method below can call m_neatFactory without a
			// check; the field is set only in this constructor.
			if(neatFactory == null){
				throw new ArgumentNullException("neatFactory");
			}
			// All calls are forwarded to this factory, so the proxy hands out whatever concrete
			// components it returns, typed as the base interfaces.
			m_neatFactory = neatFactory;
		}


		/// <summary>
		/// Factory method for create blank page detector object.
		/// </summary>
		/// <returns></returns>
		public override IImageBlankPageDetector CreateBlankPageDetector(){
			// The INeat detector is returned as IImageBlankPageDetector, which
			// INeatBlankPageDetector extends, so no cast is needed.
			return m_neatFactory.CreateBlankPageDetector();
		}
		
		/// <summary>
		/// Create image cropper object.
		/// </summary>
		/// <returns></returns>
		public override IImageCropper CreateCropper(){ 
			return m_neatFactory.CreateCropper();
		}
		
		/// <summary>
		/// Create image rotator object.
		/// </summary>
		/// <returns></returns>
		public override IImageRotator CreateRotator(){ 
			return m_neatFactory.CreateRotator(); 
		}

		/// <summary>
		/// Create image resizer object.
		/// </summary>
		/// <returns></returns>
		public override IImageResizer CreateResizer(){ 
			return m_neatFactory.CreateResizer(); 
		}
		
		/// <summary>
		/// Create image zoomer.
		/// </summary>
		/// <returns></returns>
		public override IImageZoomer CreateZoomer(){ 
			return m_neatFactory.CreateZoomer(); 
		}

		/// <summary>
		/// Create image binarizer object.
		/// </summary>
		/// <returns></returns>
		public override IImageBinarizer CreateBinarizer(){ 
			// The default NeatImagingFactory answers this with NeatImageAutoBinarizer, so callers
			// of the default constructor get the auto binarizer.
			return m_neatFactory.CreateBinarizer(); 
		}

		/// <summary>
		/// Factory method for creating the image enhancer object.
		/// </summary>
		/// <returns></returns>
		public override IImageEnhancer CreateEnhancer(){
			return m_neatFactory.CreateEnhancer();
		}


		/// <summary>
		/// <see cref="INeatImagingFactory"/> object reference.
		/// </summary>
		private INeatImagingFactory m_neatFactory;
	}
}
