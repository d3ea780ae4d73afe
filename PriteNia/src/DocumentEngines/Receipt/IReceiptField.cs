namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// The receipt fields; each is a text field with a confidence value.
    /// </summary>
    public interface IReceiptTotalField : ITextField
    {
    }

    public interface IReceiptVendorField : ITextField
    {
    }

    public interface IReceiptTaxField : ITextField
    {
    }

    public interface IReceiptDateField : ITextField
    {
    }

    public interface IReceiptExpenseCategoryField : ITextField
    {
    }

    public interface IReceiptPaymentField : ITextField
    {
    }

    /// <summary>
    /// The receipt field parsers, one per field type.
    /// </summary>
    public interface IReceiptTotalParserBase<TField> : ITextFieldParserBase<TField> where TField : IReceiptTotalField
    {
    }

    public interface IReceiptVendorParserBase<TField> : ITextFieldParserBase<TField> where TField : IReceiptVendorField
    {
    }

    public interface IReceiptTaxParserBase<TField> : ITextFieldParserBase<TField> where TField : IReceiptTaxField
    {
    }

    public interface IReceiptDateParserBase<TField> : ITextFieldParserBase<TField> where TField : IReceiptDateField
    {
    }

    public interface IReceiptExpenseCategoryParserBase<TField> : ITextFieldParserBase<TField> where TField : IReceiptExpenseCategoryField
    {
    }

    public interface IReceiptPaymentParserBase<TField> : ITextFieldParserBase<TField> where TField : IReceiptPaymentField
    {
    }
}
