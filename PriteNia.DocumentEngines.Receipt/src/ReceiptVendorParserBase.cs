/*
 * Marks text field parsers whose output is a receipt vendor field.
 */
namespace PriteNia.DocumentEngines.Receipt
{
    public abstract class ReceiptVendorParserBase<TField> : TextFieldParserBase<TField>,
        IReceiptVendorParserBase<TField> where TField : IReceiptVendorField
    {
    }
}
