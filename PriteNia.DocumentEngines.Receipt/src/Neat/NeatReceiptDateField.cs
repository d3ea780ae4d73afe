/*
 * Adds no members to ReceiptDateField and also implements INeatReceiptDateField; both constructors
 * just pass their text and confidence to the base type.
 */
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    public class NeatReceiptDateField : ReceiptDateField, INeatReceiptDateField
    {
        /// <summary>
        /// Chains to the two-argument constructor with an empty string and zero confidence.
        /// </summary>
        public NeatReceiptDateField()
            : this(string.Empty, 0)
        {
            // Empty implementation
        }

        public NeatReceiptDateField(string text, float confidence)
            : base(text, confidence)
        {
            // Empty implementation
        }
    }
}
