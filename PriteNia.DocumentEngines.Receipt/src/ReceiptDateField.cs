/*
 * Adds no members to TextField and also implements IReceiptDateField; its constructors pass
 * straight through to the base type.
 */
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.Receipt
{
    public class ReceiptDateField : TextField, IReceiptDateField
    {
        /// <summary>
        /// Implicitly calls TextField's parameterless constructor and supplies no text or
        /// confidence.
        /// </summary>
        public ReceiptDateField()
        {
            // Empty implementation
        }

        public ReceiptDateField(string text, float confidence)
            : base(text, confidence)
        {
            // Empty implementation
        }
    }
}
