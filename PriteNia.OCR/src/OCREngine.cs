namespace PriteNia.OCR
{
	/// <summary>
	/// OCR Engine
	/// </summary>
	public abstract class OCREngine : OCREngineBase<IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter>, IOCREngine
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OCREngine"/> class.
		/// </summary>
		/// <param name="pageBuilder">The page builder.</param>
		public OCREngine(IOCREnginePageBuilder pageBuilder)
			: base(pageBuilder)
		{
		}
	}
}
