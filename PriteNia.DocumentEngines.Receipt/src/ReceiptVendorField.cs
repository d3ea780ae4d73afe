/*
 * Vendor result type that adds nothing to TextField; both constructors pass straight to the base,
 * the second with the given text and confidence.
 */
namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// Represents a Receipt Vendor
    /// </summary>
    public class ReceiptVendorField : TextField, IReceiptVendorField
    {
        #region Constructors

        public ReceiptVendorField()
            : base()
        {
        }

        public ReceiptVendorField(string text, float confidence)
            : base(text, confidence)
        {
        }

        #endregion
    }
}
