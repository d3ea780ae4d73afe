using PriteNia.OCR;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    #region Fields

    public interface INeatBusinessCardEmailField : IBusinessCardEmailField
    {
    }

    public interface INeatBusinessCardWebsiteField : IBusinessCardWebsiteField
    {
    }

    public interface INeatBusinessCardCompanyField : IBusinessCardCompanyField
    {
    }

    #endregion

    #region Parsers

    public interface INeatBusinessCardNameParser : IBusinessCardNameParserBase<INeatBusinessCardNameField>
    {
    }

    public interface INeatBusinessCardAddressParser : IBusinessCardAddressParserBase<INeatBusinessCardAddressField>
    {
    }

    public interface INeatBusinessCardPhoneParser : IBusinessCardPhoneParserBase<INeatBusinessCardPhoneField>
    {
    }

    public interface INeatBusinessCardEmailParser : IBusinessCardEmailParserBase<INeatBusinessCardEmailField>
    {
    }

    public interface INeatBusinessCardWebsiteParser : IBusinessCardWebsiteParserBase<INeatBusinessCardWebsiteField>
    {
    }

    public interface INeatBusinessCardParserFactory : IBusinessCardParserFactoryBase<INeatBusinessCardNameParser, INeatBusinessCardNameField, INeatBusinessCardAddressParser, INeatBusinessCardAddressField, INeatBusinessCardCompanyParser, INeatBusinessCardCompanyField, INeatBusinessCardPhoneParser, INeatBusinessCardPhoneField, INeatBusinessCardEmailParser, INeatBusinessCardEmailField, INeatBusinessCardWebsiteParser, INeatBusinessCardWebsiteField>
    {
    }

    #endregion

    #region Processor and engine result

    public interface INeatBusinessCardTextProcessorResult : IBusinessCardTextProcessorResultBase<INeatBusinessCardNameField, INeatBusinessCardAddressField, INeatBusinessCardCompanyField, INeatBusinessCardPhoneField, INeatBusinessCardEmailField, INeatBusinessCardWebsiteField>
    {
    }

    public interface INeatBusinessCardTextProcessor : IBusinessCardTextProcessorBase<INeatBusinessCardTextProcessorResult, INeatBusinessCardNameParser, INeatBusinessCardNameField, INeatBusinessCardAddressParser, INeatBusinessCardAddressField, INeatBusinessCardCompanyParser, INeatBusinessCardCompanyField, INeatBusinessCardPhoneParser, INeatBusinessCardPhoneField, INeatBusinessCardEmailParser, INeatBusinessCardEmailField, INeatBusinessCardWebsiteParser, INeatBusinessCardWebsiteField>
    {
    }

    public interface INeatBusinessCardEngineResult : IBusinessCardEngineResultBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, INeatBusinessCardTextProcessorResult, INeatBusinessCardNameField, INeatBusinessCardAddressField, INeatBusinessCardCompanyField, INeatBusinessCardPhoneField, INeatBusinessCardEmailField, INeatBusinessCardWebsiteField>
    {
    }

    #endregion
}
