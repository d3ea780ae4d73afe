namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// The business card fields; each is a text field with a confidence value.
    /// </summary>
    public interface IBusinessCardNameField : ITextField
    {
    }

    public interface IBusinessCardAddressField : ITextField
    {
    }

    public interface IBusinessCardCompanyField : ITextField
    {
    }

    public interface IBusinessCardPhoneField : ITextField
    {
    }

    public interface IBusinessCardEmailField : ITextField
    {
    }

    public interface IBusinessCardWebsiteField : ITextField
    {
    }

    /// <summary>
    /// The business card field parsers, one per field type.
    /// </summary>
    public interface IBusinessCardNameParserBase<TField> : ITextFieldParserBase<TField> where TField : IBusinessCardNameField
    {
    }

    public interface IBusinessCardAddressParserBase<TField> : ITextFieldParserBase<TField> where TField : IBusinessCardAddressField
    {
    }

    public interface IBusinessCardCompanyParserBase<TField> : ITextFieldParserBase<TField> where TField : IBusinessCardCompanyField
    {
    }

    public interface IBusinessCardPhoneParserBase<TField> : ITextFieldParserBase<TField> where TField : IBusinessCardPhoneField
    {
    }

    public interface IBusinessCardEmailParserBase<TField> : ITextFieldParserBase<TField> where TField : IBusinessCardEmailField
    {
    }

    public interface IBusinessCardWebsiteParserBase<TField> : ITextFieldParserBase<TField> where TField : IBusinessCardWebsiteField
    {
    }
}
