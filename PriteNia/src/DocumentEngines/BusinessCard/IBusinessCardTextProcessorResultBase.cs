namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Business card text-processing result holding one typed field for each of the six card items:
    /// name, address, company, phone, email and website.
    /// </summary>
    public interface IBusinessCardTextProcessorResultBase
        <
        TNameField,
        TAddressField,
        TCompanyField,
        TPhoneField,
        TEmailField,
        TWebsiteField
        > : ITextProcessorResult
        where TNameField : IBusinessCardNameField
        where TAddressField : IBusinessCardAddressField
        where TCompanyField : IBusinessCardCompanyField
        where TPhoneField : IBusinessCardPhoneField
        where TEmailField : IBusinessCardEmailField
        where TWebsiteField : IBusinessCardWebsiteField
    {
        /// <summary>
        /// Gets/sets the name.
        /// </summary>
        TNameField Name { get; set; }
        /// <summary>
        /// Gets/sets the address.
        /// </summary>
        TAddressField Address { get; set; }
        /// <summary>
        /// Gets/sets the company name.
        /// </summary>
        TCompanyField Company { get; set; }
        /// <summary>
        /// Gets/sets the phone number.
        /// </summary>
        TPhoneField Phone { get; set; }
        /// <summary>
        /// Gets/sets the email address.
        /// </summary>
        TEmailField Email { get; set; }
        /// <summary>
        /// Gets/sets the website.
        /// </summary>
        TWebsiteField Website { get; set; }
    }
}
