namespace PriteNia.DocumentEngines.Receipt
{
/// <summary>
/// Represents details of taxation recognized by the ML engine for tax field 
/// from receipt source document. 
/// </summary>
    public class ReceiptTaxField : TextField, IReceiptTaxField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiptTaxField"/> class.
        /// </summary>
        public ReceiptTaxField() : base()
        {
            // No action needed
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiptTaxField"/> class.
        /// </summary>
        /// <param name="text">
        /// The text.     
        /// </param>
        /// <param name="confidence">
        /// Confidence indicates how well the ML engine performs document processing.
        /// The higher value, the more likely the ML engine has recognized document as a receipt document. The value is presented in %.
        /// </param>        
        public ReceiptTaxField(
            string text,
            float confidence) : base(text, confidence)
        {
        }
    }
}
