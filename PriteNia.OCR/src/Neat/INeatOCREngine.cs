using PriteNia.Imaging.Neat;

namespace PriteNia.OCR.Neat
{
	/// <summary>
	/// Interface for Neat OCR engine
	/// </summary>
	public interface INeatOCREngine : IOCREngine
	{
		/// <summary>
		/// Recognizes the specified image.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <returns></returns>
		IOCREnginePage Recognize(INeatImage image);
		/// <summary>
		/// Gets the image rotation.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <returns></returns>
		INeatOCREngineRotation GetImageRotation(INeatImage image);
		/// <summary>
		/// Gets the image rotation.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <returns></returns>
		INeatOCREngineRotation GetImageRotation(byte[] image);
		/// <summary>
		/// Gets or sets the settings.
		/// </summary>
		INeatOCREngineSettings Settings { get; set; }
	}
}
