using System;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    /// <summary>
    /// Represents a receipt tax field with specific pst, gst, and hst receipt tax fields.
    /// </summary>
    public class NeatReceiptTaxField : ReceiptTaxField, INeatReceiptTaxField
    {
        /// <summary>
        /// These three fields are never null once construction completes; the default constructor
        /// supplies empty ReceiptTaxField instances, so readers can dereference them without
        /// checking.
        /// </summary>
        private IReceiptTaxField m_pst;
        private IReceiptTaxField m_gst;
        private IReceiptTaxField m_hst;

        /// <summary>
        /// Initializes a new instance of the <see cref="NeatReceiptTaxField"/> class.
        /// </summary>
        public NeatReceiptTaxField() : this(string.Empty, 0, new ReceiptTaxField(), new ReceiptTaxField(), new ReceiptTaxField())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NeatReceiptTaxField"/> class.
        /// </summary>
        /// <param name="text">The text value of the extracted field.</param>
        /// <param name="confidence">The confidence score of the computed field value, ranging from 0.0F to 1.0F.</param>
        /// <param name="pst">The pst receipt tax field.</param>
        /// <param name="gst">The gst receipt tax field.</param>
        /// <param name="hst">The hst receipt tax field.</param>
        public NeatReceiptTaxField(string text, float confidence, IReceiptTaxField pst, IReceiptTaxField gst, IReceiptTaxField hst) : base(text, confidence)
        {
            // Assigning through the properties rather than the fields makes the constructor apply
            // the same null check, so a null pst, gst or hst throws before the object is ever
            // usable.
            CanadianPST = pst;
            CanadianGST = gst;
            CanadianHST = hst;
        }

        /// <inheritdoc/>
        public IReceiptTaxField CanadianPST
        {
            get
            {
                return m_pst;
            }

            // Rejecting null here keeps the non-null rule after construction, so clearing a tax
            // value means assigning an empty field rather than null.
            set
            {
                if (value == null)
                {
                    // The single argument given here becomes the exception's parameter name, not
                    // its message.
                    throw new ArgumentNullException("The field cannot be set to null.");
                }

                m_pst = value;
            }
        }

        /// <inheritdoc/>
        public IReceiptTaxField CanadianGST
        {
            get
            {
                return m_gst;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }

                m_gst = value;
            }
        }

        /// <inheritdoc/>
        public IReceiptTaxField CanadianHST
        {
            get
            {
                return m_hst;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }

                m_hst = value;
            }
        }
    }
}
