/*
 * Extends a receipt total field with a subtotal text field that can never be null: the
 * parameterless constructor supplies empty text, zero confidence and a new TextField.
 */
using System;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    public class NeatReceiptTotalField : ReceiptTotalField, INeatReceiptTotalField
    {
        private ITextField m_subTotal;

        public NeatReceiptTotalField()
            : this(String.Empty, 0f, new TextField())
        {
        }

        public NeatReceiptTotalField(string text, float confidence, ITextField subTotal)
            : base(text, confidence)
        {
            // Assigning through the property means a null subTotal argument throws here.
            SubTotal = subTotal;
        }

        public ITextField SubTotal
        {
            get
            {
                return m_subTotal;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }

                m_subTotal = value;
            }
        }
    }
}
