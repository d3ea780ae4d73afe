namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// Defines a field that contains the total amount of a receipt
    /// </summary>
    public class ReceiptTotalField : TextField, IReceiptTotalField
    {
        /// <summary>
        /// Instantiates an empty ReceiptTotalField
        /// </summary>
        public ReceiptTotalField() : base() { }

        /// <summary>
        /// Instantiates a ReceiptTotalField
        /// </summary>
        /// <param name="text">The text of the field</param>
        /// <param name="confidence">The confidence estimate of the field</param>
        public ReceiptTotalField(string text, float confidence) : base(text, confidence)
        {
        }
    }
}
