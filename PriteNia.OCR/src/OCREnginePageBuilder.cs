namespace PriteNia.OCR
{
	/// <summary>
	/// OCR Engine Page Builder
	/// </summary>
	public abstract class OCREnginePageBuilder : OCREnginePageBuilderBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter>, IOCREnginePageBuilder
	{
	}
}
