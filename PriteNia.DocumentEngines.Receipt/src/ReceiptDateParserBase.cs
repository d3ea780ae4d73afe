using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// Base for receipt date parsers; TField is limited to IReceiptDateField implementations.
    /// </summary>
    public abstract class ReceiptDateParserBase<TField> : TextFieldParserBase<TField>, IReceiptDateParserBase<TField>
        where TField : IReceiptDateField
    {
        public ReceiptDateParserBase()
        {
        }
    }

    /// <summary>
    /// Base for receipt expense category parsers; TField is limited to IReceiptExpenseCategoryField
    /// implementations.
    /// </summary>
    public abstract class ReceiptExpenseCategoryParserBase<TField> : TextFieldParserBase<TField>, IReceiptExpenseCategoryParserBase<TField>
        where TField : IReceiptExpenseCategoryField
    {
        public ReceiptExpenseCategoryParserBase()
        {
        }
    }
}
