using PriteNia.Imaging;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.BusinessCard
{
    #region Parsers

    /// <summary>
    /// The business card field parsers fixed to the plain field types.
    /// </summary>
    public interface IBusinessCardNameParser : IBusinessCardNameParserBase<IBusinessCardNameField>
    {
    }

    public interface IBusinessCardAddressParser : IBusinessCardAddressParserBase<IBusinessCardAddressField>
    {
    }

    public interface IBusinessCardCompanyParser : IBusinessCardCompanyParserBase<IBusinessCardCompanyField>
    {
    }

    public interface IBusinessCardPhoneParser : IBusinessCardPhoneParserBase<IBusinessCardPhoneField>
    {
    }

    public interface IBusinessCardEmailParser : IBusinessCardEmailParserBase<IBusinessCardEmailField>
    {
    }

    public interface IBusinessCardWebsiteParser : IBusinessCardWebsiteParserBase<IBusinessCardWebsiteField>
    {
    }

    public interface IBusinessCardParserFactory : IBusinessCardParserFactoryBase<IBusinessCardNameParser, IBusinessCardNameField, IBusinessCardAddressParser, IBusinessCardAddressField, IBusinessCardCompanyParser, IBusinessCardCompanyField, IBusinessCardPhoneParser, IBusinessCardPhoneField, IBusinessCardEmailParser, IBusinessCardEmailField, IBusinessCardWebsiteParser, IBusinessCardWebsiteField>
    {
    }

    #endregion

    #region Text processor

    public interface IBusinessCardTextProcessorResult : IBusinessCardTextProcessorResultBase<IBusinessCardNameField, IBusinessCardAddressField, IBusinessCardCompanyField, IBusinessCardPhoneField, IBusinessCardEmailField, IBusinessCardWebsiteField>
    {
    }

    public interface IBusinessCardTextProcessor : IBusinessCardTextProcessorBase<IBusinessCardTextProcessorResult, IBusinessCardNameParser, IBusinessCardNameField, IBusinessCardAddressParser, IBusinessCardAddressField, IBusinessCardCompanyParser, IBusinessCardCompanyField, IBusinessCardPhoneParser, IBusinessCardPhoneField, IBusinessCardEmailParser, IBusinessCardEmailField, IBusinessCardWebsiteParser, IBusinessCardWebsiteField>
    {
    }

    #endregion

    #region Engine

    /// <summary>
    /// The result of a business card engine: the OCR page and the card fields found in its text.
    /// </summary>
    public interface IBusinessCardEngineResultBase<TPage, TCharList, TChar, TTextResult, TNameField, TAddressField, TCompanyField, TPhoneField, TEmailField, TWebsiteField>
        : IDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextResult : IBusinessCardTextProcessorResultBase<TNameField, TAddressField, TCompanyField, TPhoneField, TEmailField, TWebsiteField>
        where TNameField : IBusinessCardNameField
        where TAddressField : IBusinessCardAddressField
        where TCompanyField : IBusinessCardCompanyField
        where TPhoneField : IBusinessCardPhoneField
        where TEmailField : IBusinessCardEmailField
        where TWebsiteField : IBusinessCardWebsiteField
    {
    }

    public interface IBusinessCardEngineResult : IBusinessCardEngineResultBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IBusinessCardTextProcessorResult, IBusinessCardNameField, IBusinessCardAddressField, IBusinessCardCompanyField, IBusinessCardPhoneField, IBusinessCardEmailField, IBusinessCardWebsiteField>
    {
    }

    /// <summary>
    /// A document engine that reads business cards.
    /// </summary>
    public interface IBusinessCardEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar,
        TTextProcessor, TTextResult, TNameParser, TNameField, TAddressParser, TAddressField, TCompanyParser, TCompanyField,
        TPhoneParser, TPhoneField, TEmailParser, TEmailField, TWebsiteParser, TWebsiteField>
        : IDocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult>
        where TResult : IBusinessCardEngineResultBase<TPage, TCharList, TChar, TTextResult, TNameField, TAddressField, TCompanyField, TPhoneField, TEmailField, TWebsiteField>
        where TImaging : IBusinessCardImaging
        where TOCR : IOCREngineBase<TPageBuilder, TPage, TCharList, TChar>
        where TPageBuilder : IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextProcessor : IBusinessCardTextProcessorBase<TTextResult, TNameParser, TNameField, TAddressParser, TAddressField,
            TCompanyParser, TCompanyField, TPhoneParser, TPhoneField, TEmailParser, TEmailField, TWebsiteParser, TWebsiteField>
        where TTextResult : IBusinessCardTextProcessorResultBase<TNameField, TAddressField, TCompanyField, TPhoneField, TEmailField, TWebsiteField>
        where TNameParser : IBusinessCardNameParserBase<TNameField>
        where TNameField : IBusinessCardNameField
        where TAddressParser : IBusinessCardAddressParserBase<TAddressField>
        where TAddressField : IBusinessCardAddressField
        where TCompanyParser : IBusinessCardCompanyParserBase<TCompanyField>
        where TCompanyField : IBusinessCardCompanyField
        where TPhoneParser : IBusinessCardPhoneParserBase<TPhoneField>
        where TPhoneField : IBusinessCardPhoneField
        where TEmailParser : IBusinessCardEmailParserBase<TEmailField>
        where TEmailField : IBusinessCardEmailField
        where TWebsiteParser : IBusinessCardWebsiteParserBase<TWebsiteField>
        where TWebsiteField : IBusinessCardWebsiteField
    {
    }

    public interface IBusinessCardEngine : IBusinessCardEngineBase<IBusinessCardEngineResult, IBusinessCardImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IBusinessCardTextProcessor, IBusinessCardTextProcessorResult, IBusinessCardNameParser, IBusinessCardNameField, IBusinessCardAddressParser, IBusinessCardAddressField, IBusinessCardCompanyParser, IBusinessCardCompanyField, IBusinessCardPhoneParser, IBusinessCardPhoneField, IBusinessCardEmailParser, IBusinessCardEmailField, IBusinessCardWebsiteParser, IBusinessCardWebsiteField>
    {
    }

    #endregion
}
