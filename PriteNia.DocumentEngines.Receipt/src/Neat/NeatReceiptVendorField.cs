/*
 * Creates vendor fields for the NEAT parser; the parameterless form starts with empty text and
 * zero confidence, which is what Parse returns when no vendor is found.
 */
using System;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    /// <summary>
    /// NEAT implementation of the IReceiptVendorField
    /// </summary>
    public class NeatReceiptVendorField : ReceiptVendorField, INeatReceiptVendorField
    {
        #region Constructors

        public NeatReceiptVendorField()
            : this(String.Empty, 0f)
        {
        }

        public NeatReceiptVendorField(string text, float confidence)
            : base(text, confidence)
        {
        }

        #endregion
    }

}
