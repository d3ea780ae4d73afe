namespace PriteNia.OCR
{
	/// <summary>
	/// Base strongly typed list (OCREngineCharacter)
	/// </summary>
	public class OCREngineCharacterList : OCREngineCharacterListBase<IOCREngineCharacter>, IOCREngineCharacterList
	{
	}
}
