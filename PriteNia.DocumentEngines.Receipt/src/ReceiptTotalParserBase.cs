/*
 * Parser base limited to receipt total field types; it adds no behavior beyond its parent.
 */
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.Receipt
{
    public abstract class ReceiptTotalParserBase<TField> : TextFieldParserBase<TField>
        , IReceiptTotalParserBase<TField>
        where TField : IReceiptTotalField
    {
        public ReceiptTotalParserBase()
        {
        }
    }
}
