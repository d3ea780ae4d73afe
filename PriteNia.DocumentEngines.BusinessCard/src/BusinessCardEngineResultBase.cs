using PriteNia.DocumentEngines;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET BusinessCard engine result wrapper.
    /// </summary>
    /// <typeparam name="TPage">The type of OCR page of the result.</typeparam>
    /// <typeparam name="TCharList">The type of character list for the result.</typeparam>
    /// <typeparam name="TChar">The type of character for the result.</typeparam>
    /// <typeparam name="TTextResult">The type of the text result for the result.</typeparam>
    /// <typeparam name="TNameField">The type of the name field.</typeparam>
    /// <typeparam name="TAddressField">The type of the address field.</typeparam>
    /// <typeparam name="TCompanyField">The type of the company field.</typeparam>
    /// <typeparam name="TPhoneField">The type of  the phone field.</typeparam>
    /// <typeparam name="TEmailField">The type of the email field.</typeparam>
    /// <typeparam name="TWebsiteField">The type of the website field.</typeparam>
    public abstract class BusinessCardEngineResultBase<TPage, TCharList, TChar, TTextResult,
        TNameField, TAddressField, TCompanyField, TPhoneField, TEmailField, TWebsiteField> :
        DocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>,
        IBusinessCardEngineResultBase<TPage, TCharList, TChar, TTextResult, TNameField, TAddressField, TCompanyField,
            TPhoneField, TEmailField, TWebsiteField> where TPage : IOCREnginePageBase<TCharList, TChar> 
        where TCharList : IOCREngineCharacterListBase<TChar> where TChar : IOCREngineCharacter 
        where TTextResult : IBusinessCardTextProcessorResultBase<TNameField, TAddressField,TCompanyField, TPhoneField, TEmailField,
            TWebsiteField> where TNameField : IBusinessCardNameField where TAddressField : IBusinessCardAddressField where TCompanyField : IBusinessCardCompanyField where TPhoneField : IBusinessCardPhoneField where TEmailField : IBusinessCardEmailField where TWebsiteField : IBusinessCardWebsiteField
    {
        /// <summary>
        /// Initializes a new instance of the BusinessCardEngineResultBase class.
        /// </summary>
        /// <param name="textResult">The result of processing the BusinessCard fields found by the OCR.</param>
        /// <param name="ocrResult">The BusinessCard OCR page from the original image.</param>
        public BusinessCardEngineResultBase(TTextResult textResult, TPage ocrResult) : base(textResult, ocrResult)
        {
        }

    }

    /// <summary>
    /// Concrete result type that fixes every generic parameter to the public interfaces. It adds no
    /// behaviour beyond the base.
    /// </summary>
    public class BusinessCardEngineResult : BusinessCardEngineResultBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter,
        IBusinessCardTextProcessorResult, IBusinessCardNameField, IBusinessCardAddressField, IBusinessCardCompanyField,
        IBusinessCardPhoneField, IBusinessCardEmailField, IBusinessCardWebsiteField>, IBusinessCardEngineResult
    {
        /// <summary>
        /// Both arguments go straight to the base class, which stores them.
        /// </summary>
        public BusinessCardEngineResult(IBusinessCardTextProcessorResult textResult, IOCREnginePage ocrResult) : base(textResult, ocrResult)
        {
        }
    }
}
