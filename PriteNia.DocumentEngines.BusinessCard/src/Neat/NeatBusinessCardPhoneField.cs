/*
 * Holds a business-card phone value, whose text and confidence go to the base field, plus five
 * text sub-fields for primary, secondary, mobile, fax and other numbers. The two shorter
 * constructors chain into the full one, which assigns each sub-field through its property setter.
 * The same null check therefore guards construction and later assignment, so every sub-field read
 * back is non-null.
 */
using PriteNia.DocumentEngines;
using System;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    public class NeatBusinessCardPhoneField : BusinessCardPhoneField, INeatBusinessCardPhoneField
    {
        /// <summary>
        /// Backing fields are written only by the setters, so none of them holds null once
        /// construction completes.
        /// </summary>
        private ITextField m_primary;
        private ITextField m_secondary;
        private ITextField m_mobile;
        private ITextField m_fax;
        private ITextField m_other;

        /// <summary>
        /// Gives each sub-field its own new TextField, so the five start as distinct objects rather
        /// than one shared instance.
        /// </summary>
        public NeatBusinessCardPhoneField() : this(string.Empty, 0f, new TextField(), new TextField(), new TextField(), new TextField(), new TextField()) { }
        public NeatBusinessCardPhoneField(string text, float confidence) : this(text, confidence, new TextField(), new TextField(), new TextField(), new TextField(), new TextField()) { }
        /// <summary>
        /// Runs base(text, confidence) first, then the setters; passing null for any sub-field
        /// throws here and no object is returned.
        /// </summary>
        public NeatBusinessCardPhoneField(string text, float confidence, ITextField primary, ITextField secondary, ITextField mobile, ITextField fax, ITextField other) : base(text, confidence)
        {
            PrimaryPhone = primary;
            SecondaryPhone = secondary;
            Mobile = mobile;
            Fax = fax;
            Other = other;
        }

        public ITextField PrimaryPhone
        {
            get
            {
                return m_primary;
            }
            set
            {
                // Rejecting null lets callers read PrimaryPhone and use it directly without a null
                // test, since the getter returns the field unchecked.
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_primary = value;
                }
            }
        }

        public ITextField SecondaryPhone
        {
            get
            {
                return m_secondary;
            }
            set
            {
                // Same non-null rule as PrimaryPhone.
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_secondary = value;
                }
            }
        }

        public ITextField Mobile
        {
            get
            {
                return m_mobile;
            }
            set
            {
                // Same non-null rule as PrimaryPhone.
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_mobile = value;
                }
            }
        }

        public ITextField Fax
        {
            get
            {
                return m_fax;
            }
            set
            {
                // Same non-null rule as PrimaryPhone.
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_fax = value;
                }
            }
        }

        public ITextField Other
        {
            get
            {
                return m_other;
            }
            set
            {
                // Same non-null rule as PrimaryPhone.
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_other = value;
                }
            }
        }
    }
}
