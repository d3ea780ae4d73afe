using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// Represents a receipt tax parser responsible for resolving specific receipt tax values from the receipt.
    /// </summary>
    /// <typeparam name="TField">Field type to be extracted from the specified text source.</typeparam>
    public abstract class ReceiptTaxParserBase<TField> : TextFieldParserBase<TField>, IReceiptTaxParserBase<TField> where TField : IReceiptTaxField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiptTaxParserBase{TField}"/> class.
        /// </summary>
        public ReceiptTaxParserBase()
        {
        }
    }
}
