/*
 * Types a receipt's expense category as a TextField and adds no members beyond its constructors.
 */
namespace PriteNia.DocumentEngines.Receipt
{
    public class ReceiptExpenseCategoryField : TextField, IReceiptExpenseCategoryField
    {
        public ReceiptExpenseCategoryField()
        {
        }

        /// <summary>
        /// Passes both values unchanged to the TextField constructor, without checking them here.
        /// </summary>
        public ReceiptExpenseCategoryField(string text, float confidence) : base(text, confidence)
        {
        }
    }
}
