namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// IBusinessCardParserFactory represents an abstract factory of business card parsers.
    /// </summary>
    public interface IBusinessCardParserFactoryBase
        <
        TNameParser, TNameField,
        TAddressParser, TAddressField,
        TCompanyParser, TCompanyField,
        TPhoneParser, TPhoneField,
        TEmailParser, TEmailField,
        TWebsiteParser, TWebsiteField
        >
        : IFieldParserFactory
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
        /// Creates the name parser.
        /// </summary>
        TNameParser CreateNameParser();

        /// <summary>
        /// Creates the address parser.
        /// </summary>
        TAddressParser CreateAddressParser();

        /// <summary>
        /// Creates the company parser.
        /// </summary>
        TCompanyParser CreateCompanyParser();

        /// <summary>
        /// Creates the email parser.
        /// </summary>
        TEmailParser CreateEmailParser();

        /// <summary>
        /// Creates the phone parser.
        /// </summary>
        TPhoneParser CreatePhoneParser();

        /// <summary>
        /// Creates the website parser.
        /// </summary>
        TWebsiteParser CreateWebsiteParser();
    }    
}
