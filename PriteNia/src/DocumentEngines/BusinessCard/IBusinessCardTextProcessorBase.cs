namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Represents an implementation of the ITextProcessor interface for parsing/processing a business card.
    /// </summary>
    public interface IBusinessCardTextProcessorBase
        <
        TResult,
        TNameParser, TNameField,
        TAddressParser, TAddressField,
        TCompanyParser, TCompanyField,
        TPhoneParser, TPhoneField,
        TEmailParser, TEmailField,
        TWebsiteParser, TWebsiteField
        > : ITextProcessorBase<TResult>
        where TResult : IBusinessCardTextProcessorResultBase<TNameField, TAddressField, TCompanyField, TPhoneField, TEmailField, TWebsiteField>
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
        /// <summary>
        /// Gets/sets the name parser.
        /// </summary>
        TNameParser NameParser { get; set; }
        /// <summary>
        /// Gets/sets the address parser.
        /// </summary>
        TAddressParser AddressParser { get; set; }
        /// <summary>
        /// Gets/sets the company parser.
        /// </summary>
        TCompanyParser CompanyParser { get; set; }
        /// <summary>
        /// Gets/sets the phone parser.
        /// </summary>
        TPhoneParser PhoneParser { get; set; }
        /// <summary>
        /// Gets/sets the email parser.
        /// </summary>
        TEmailParser EmailParser { get; set; }
        /// <summary>
        /// Gets/sets the website parser.
        /// </summary>
        TWebsiteParser WebsiteParser { get; set; }
    }
}
