namespace PriteNia.OCR
{
    /// <summary>
    /// The OCR interfaces fixed to the plain page, character list and character types.
    /// </summary>
    public interface IOCREngineCharacterList : IOCREngineCharacterListBase<IOCREngineCharacter>
    {
    }

    public interface IOCREnginePage : IOCREnginePageBase<IOCREngineCharacterList, IOCREngineCharacter>
    {
    }

    public interface IOCREnginePageBuilder : IOCREnginePageBuilderBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter>
    {
    }

    public interface IOCREngine : IOCREngineBase<IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter>
    {
    }
}
