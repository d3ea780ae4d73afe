using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// BusinessCard Name field object
    /// </summary>
    public class BusinessCardNameField : TextField, IBusinessCardNameField
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public BusinessCardNameField()
            : this(string.Empty, 0)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="confidence">Confidence</param>
        public BusinessCardNameField(string text, float confidence)
            : base(text, confidence)
        {
        }
    }

    /// <summary>
    /// BusinessCard Address field object
    /// </summary>
    public class BusinessCardAddressField : TextField, IBusinessCardAddressField
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public BusinessCardAddressField()
            : this(string.Empty, 0)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="confidence">Confidence</param>
        public BusinessCardAddressField(string text, float confidence)
            : base(text, confidence)
        {
        }
    }

    /// <summary>
    /// BusinessCard Company field object
    /// </summary>
    public class BusinessCardCompanyField : TextField, IBusinessCardCompanyField
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public BusinessCardCompanyField()
            : this(string.Empty, 0)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="confidence">Confidence</param>
        public BusinessCardCompanyField(string text, float confidence)
            : base(text, confidence)
        {
        }
    }

    /// <summary>
    /// BusinessCard E-mail field object
    /// </summary>
    public class BusinessCardEmailField : TextField, IBusinessCardEmailField
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public BusinessCardEmailField()
            : this(string.Empty, 0)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="confidence">Confidence</param>
        public BusinessCardEmailField(string text, float confidence)
            : base(text, confidence)
        {
        }
    }

    /// <summary>
    /// BusinessCard Phone field object
    /// </summary>
    public class BusinessCardPhoneField : TextField, IBusinessCardPhoneField
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public BusinessCardPhoneField()
            : this(string.Empty, 0)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="confidence">Confidence</param>
        public BusinessCardPhoneField(string text, float confidence)
            : base(text, confidence)
        {
        }
    }

    /// <summary>
    /// BusinessCard Website field object
    /// </summary>
    public class BusinessCardWebsiteField : TextField, IBusinessCardWebsiteField
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public BusinessCardWebsiteField()
            : this(string.Empty, 0)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="confidence">Confidence</param>
        public BusinessCardWebsiteField(string text, float confidence)
            : base(text, confidence)
        {
        }
    }
}
