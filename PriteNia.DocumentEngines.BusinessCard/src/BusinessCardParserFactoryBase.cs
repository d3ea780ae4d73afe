namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET BusinessCard parser factory.
    /// </summary>
    /// <typeparam name="TNameParser">The type of name field parser object that it creates.</typeparam>
    /// <typeparam name="TNameField">The type of the name field objects that the name parsers create.</typeparam>
    /// <typeparam name="TAddressParser">The type of Address field parser object that it creates.</typeparam>
    /// <typeparam name="TAddressField">The type of the Address field objects that the Address parsers create.</typeparam>
    /// <typeparam name="TCompanyParser">The type of company field parser object that it creates.</typeparam>
    /// <typeparam name="TCompanyField">The type of the company field objects that the company parsers create.</typeparam>
    /// <typeparam name="TPhoneParser">The type of phone field parser object that it creates.</typeparam>
    /// <typeparam name="TPhoneField">The type of the phone field objects that the phone parsers create.</typeparam>
    /// <typeparam name="TEmailParser">The type of email field parser object that it creates.</typeparam>
    /// <typeparam name="TEmailField">The type of the email field objects that the email parsers create.</typeparam>
    /// <typeparam name="TWebsiteParser">The type of website field parser object that it creates.</typeparam>
    /// <typeparam name="TWebsiteField">The type of the website field objects that the website parsers create.</typeparam>
    public abstract class BusinessCardParserFactoryBase<TNameParser, TNameField, TAddressParser, TAddressField,
        TCompanyParser, TCompanyField, TPhoneParser, TPhoneField,
        TEmailParser, TEmailField, TWebsiteParser, TWebsiteField> : FieldParserFactory,
        IBusinessCardParserFactoryBase<TNameParser, TNameField, TAddressParser, TAddressField, TCompanyParser, 
            TCompanyField, TPhoneParser, TPhoneField, TEmailParser, TEmailField, TWebsiteParser, TWebsiteField>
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
        /// Method to create name parsers of type TNameParser.
        /// </summary>
        /// <returns>A name parser to find BusinessCard names.</returns>
        public abstract TNameParser CreateNameParser();

        /// <summary>
        /// Method to create Address parsers of type TAddressParser.
        /// </summary>
        /// <returns>A Address parser to find BusinessCard Addresses.</returns>
        public abstract TAddressParser CreateAddressParser();

        /// <summary>
        /// Method to create company parsers of type TCompanyParser.
        /// </summary>
        /// <returns>A company parser to find BusinessCard company fields.</returns>
        public abstract TCompanyParser CreateCompanyParser();

        /// <summary>
        /// Method to create email parsers of type TEmailParser.
        /// </summary>
        /// <returns>An email parser to find BusinessCard email fields.</returns>
        public abstract TEmailParser CreateEmailParser();

        /// <summary>
        /// Method to create phone number parsers of type TPhoneParser.
        /// </summary>
        /// <returns>A phone number parser to find BusinessCard phone number fields.</returns>
        public abstract TPhoneParser CreatePhoneParser();

        /// <summary>
        /// Method to create website parsers of type TWebsiteParser.
        /// </summary>
        /// <returns>A website parser to find BusinessCard website fields.</returns>
        public abstract TWebsiteParser CreateWebsiteParser();

    }

    /// <summary>
    /// Factory class for creating parsers for different BusinessCard fields.
    /// </summary>
    public class BusinessCardParserFactory : BusinessCardParserFactoryBase<IBusinessCardNameParser, IBusinessCardNameField,
        IBusinessCardAddressParser, IBusinessCardAddressField, IBusinessCardCompanyParser, IBusinessCardCompanyField,
        IBusinessCardPhoneParser, IBusinessCardPhoneField, IBusinessCardEmailParser, IBusinessCardEmailField,
        IBusinessCardWebsiteParser, IBusinessCardWebsiteField> ,IBusinessCardParserFactory
    {

        /// <summary>
        /// Method to create a name field parser for BusinessCard names.
        /// </summary>
        /// <returns>A name field parser.</returns>
        public override IBusinessCardNameParser CreateNameParser()
        {
            // Each call returns a new parser, so callers never share parser instances.
            return new BusinessCardNameParser();
        }

        /// <summary>
        /// Method to create a Address field parser for BusinessCard Addresses.
        /// </summary>
        /// <returns>A Address field parser.</returns>
        public override IBusinessCardAddressParser CreateAddressParser()
        {
            // Each call returns a new parser, so callers never share parser instances.
            return new BusinessCardAddressParser();
        }

        /// <summary>
        /// Method to create a company field parser for BusinessCard company fields.
        /// </summary>
        /// <returns>A company field parser.</returns>
        public override IBusinessCardCompanyParser CreateCompanyParser()
        {
            // Each call returns a new parser, so callers never share parser instances.
            return new BusinessCardCompanyParser();
        }
        

        /// <summary>
        /// Method to create an email field parser for BusinessCard email fields.
        /// </summary>
        /// <returns>An email field parser.</returns>
        public override IBusinessCardEmailParser CreateEmailParser()
        {
            // Each call returns a new parser, so callers never share parser instances.
            return new BusinessCardEmailParser();
        }
        

        /// <summary>
        /// Method to create a phone number field parser for BusinessCard phone number fields.
        /// </summary>
        /// <returns>A phone number field parser.</returns>
        public override IBusinessCardPhoneParser CreatePhoneParser()
        {
            // Each call returns a new parser, so callers never share parser instances.
            return new BusinessCardPhoneParser();
        }
        

        /// <summary>
        /// Method to create a website field parser for BusinessCard website fields.
        /// </summary>
        /// <returns>A website field parser.</returns>
        public override IBusinessCardWebsiteParser CreateWebsiteParser()
        {
            // Each call returns a new parser, so callers never share parser instances.
            return new BusinessCardWebsiteParser();
        }

    }
}
