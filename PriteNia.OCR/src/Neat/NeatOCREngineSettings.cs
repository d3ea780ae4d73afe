namespace PriteNia.OCR.Neat
{
	/// <summary>
	/// Neat OCR Engine Settings
	/// </summary>
	public class NeatOCREngineSettings : INeatOCREngineSettings
	{
		/// <summary>
		/// Auto-rotation defaults to true when the parameterless constructor is used.
		/// </summary>
		private bool m_autoRotate;
		/// <summary>
		/// Initializes a new instance of the <see cref="NeatOCREngineSettings"/> class.
		/// </summary>
		public NeatOCREngineSettings()
			: this(true)
		{

		}
		/// <summary>
		/// Initializes a new instance of the <see cref="NeatOCREngineSettings"/> class.
		/// </summary>
		/// <param name="settings">The settings.</param>
		public NeatOCREngineSettings(INeatOCREngineSettings settings)
			: this(settings.AutoRotation)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NeatOCREngineSettings"/> class.
		/// </summary>
		/// <param name="autoRotate">if set to <c>true</c> [automatic rotate].</param>
		public NeatOCREngineSettings(bool autoRotate)
		{
			m_autoRotate = autoRotate;
		}

		#region INeatOCREngineSettings Members

		/// <summary>
		/// Gets or sets a value indicating whether [automatic rotation].
		/// </summary>
		/// <value>
		///   <c>true</c> if [automatic rotation]; otherwise, <c>false</c>.
		/// </value>
		public bool AutoRotation
		{
			get { return m_autoRotate; }
			set { m_autoRotate = value; }
		}

		#endregion
	}
}
