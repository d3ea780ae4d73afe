namespace PriteNia.OCR.Neat
{
	/// <summary>
	/// Interface for Neat OCR Settings
	/// </summary>
	public interface INeatOCREngineSettings
	{
		/// <summary>
		/// Gets or sets a value indicating whether [automatic rotation].
		/// </summary>
		/// <value>
		///   <c>true</c> if [automatic rotation]; otherwise, <c>false</c>.
		/// </value>
		bool AutoRotation { get; set; }
	}
}
