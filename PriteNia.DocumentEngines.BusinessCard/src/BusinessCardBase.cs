/*
 * Binds a business card text processor to six field parsers (name, address, company, phone, email
 * and website), with generic parameters that pair each parser type with the field type it
 * produces. The abstract base takes a parser factory once, at construction, and asks it for one
 * parser of each kind. It keeps the parsers in fields that callers can read or replace through
 * properties. The concrete processor fixes every generic parameter to an interface type, and when
 * built with no argument it supplies its own factory.
 */
namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// The constraints tie each parser type to its field type and tie the result type to the same
    /// six field types, so a mismatched parser and field pair fails to compile.
    /// </summary>
    public abstract class BusinessCardTextProcessorBase<TResult, TNameParser, TNameField, TAddressParser, TAddressField, TCompanyParser, TCompanyField, TPhoneParser, TPhoneField, TEmailParser, TEmailField, TWebsiteParser, TWebsiteField> :
        TextProcessorBase<TResult>, IBusinessCardTextProcessorBase<TResult, TNameParser, TNameField, TAddressParser, TAddressField, TCompanyParser, TCompanyField, TPhoneParser, TPhoneField, TEmailParser, TEmailField, TWebsiteParser, TWebsiteField>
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
        /// These six fields are filled only by the constructor or the property setters and are
        /// never checked afterwards.
        /// </summary>
        private TNameParser m_nameParser;
        private TAddressParser m_addressParser;
        private TCompanyParser m_companyParser;
        private TPhoneParser m_phoneParser;
        private TEmailParser m_emailParser;
        private TWebsiteParser m_websiteParser;

        public BusinessCardTextProcessorBase(IBusinessCardParserFactoryBase<TNameParser, TNameField, TAddressParser, TAddressField, TCompanyParser, TCompanyField, TPhoneParser, TPhoneField, TEmailParser, TEmailField, TWebsiteParser, TWebsiteField> parserFactory)
        {
            // With a null factory no factory method is called, so all six parsers keep their
            // default value until the property setters assign them.
            if (parserFactory != null)
            {
                // The factory is asked for parsers in a fixed order (name, address, company,
                // phone, email, website), and each result is stored as returned.
                m_nameParser = parserFactory.CreateNameParser();
                m_addressParser = parserFactory.CreateAddressParser();
                m_companyParser = parserFactory.CreateCompanyParser();
                m_phoneParser = parserFactory.CreatePhoneParser();
                m_emailParser = parserFactory.CreateEmailParser();
                m_websiteParser = parserFactory.CreateWebsiteParser();
            }
        }

        /// <summary>
        /// The setters accept any value, including null, and replace whatever the factory supplied.
        /// </summary>
        public TNameParser NameParser
        {
            get { return m_nameParser; }
            set { m_nameParser = value; }
        }

        public TAddressParser AddressParser
        {
            get { return m_addressParser; }
            set { m_addressParser = value; }
        }

        public TCompanyParser CompanyParser
        {
            get { return m_companyParser; }
            set { m_companyParser = value; }
        }

        public TPhoneParser PhoneParser
        {
            get { return m_phoneParser; }
            set { m_phoneParser = value; }
        }

        public TEmailParser EmailParser
        {
            get { return m_emailParser; }
            set { m_emailParser = value; }
        }

        public TWebsiteParser WebsiteParser
        {
            get { return m_websiteParser; }
            set { m_websiteParser = value; }
        }
    }

    public class BusinessCardTextProcessor :
        BusinessCardTextProcessorBase<
        IBusinessCardTextProcessorResult,
        IBusinessCardNameParser, IBusinessCardNameField,
        IBusinessCardAddressParser, IBusinessCardAddressField,
        IBusinessCardCompanyParser, IBusinessCardCompanyField,
        IBusinessCardPhoneParser, IBusinessCardPhoneField,
        IBusinessCardEmailParser, IBusinessCardEmailField,
        IBusinessCardWebsiteParser, IBusinessCardWebsiteField>,
        IBusinessCardTextProcessor
    {
        /// <summary>
        /// Chains to the factory overload with a new BusinessCardParserFactory, so a processor
        /// built this way gets its parsers from that factory.
        /// </summary>
        public BusinessCardTextProcessor()
            : this(new BusinessCardParserFactory())
        {
        }

        /// <summary>
        /// The factory goes straight to the base constructor, so passing null leaves every parser
        /// unset.
        /// </summary>
        public BusinessCardTextProcessor(IBusinessCardParserFactory parserFactory)
            : base(parserFactory)
        {
        }

        public override IBusinessCardTextProcessorResult Process(string text)
        {
            return new BusinessCardTextProcessorResult();
        }
    }
}
