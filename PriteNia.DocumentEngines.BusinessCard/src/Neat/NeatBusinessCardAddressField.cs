using System;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Implementation of the INeatBusinessCardAddressField object. This object contains
    /// a number of other fields of type ITextField for each of the common
    /// components of an address.
    /// </summary>
    public class NeatBusinessCardAddressField:
        BusinessCardAddressField,
        INeatBusinessCardAddressField
    {
        /// <summary>
        /// Every part defaults to an empty TextField instead of null, so callers can read nested
        /// text without null checks.
        /// </summary>
        private ITextField m_addressHeader;
        private ITextField m_street1;
        private ITextField m_street2;
        private ITextField m_city;
        private ITextField m_state;
        private ITextField m_postal;
        private ITextField m_country;

        /// <summary>
        /// Empty text with zero confidence and seven fresh, unshared TextField instances.
        /// </summary>
        public NeatBusinessCardAddressField() :
            this(string.Empty, 0.0f, new TextField(), new TextField(), new TextField(), new TextField(), new TextField(), new TextField(), new TextField())
        {
        }

        /// <summary>
        /// Each instance gets its own sub-fields, so editing one address never changes another.
        /// </summary>
        public NeatBusinessCardAddressField(string text, float confidence) :
            this(text, confidence, new TextField(), new TextField(), new TextField(), new TextField(), new TextField(), new TextField(), new TextField())
        {
        }

        /// <summary>
        /// Create a new address field.
        /// </summary>
        /// <param name="text">Text of the field contents.</param>
        /// <param name="confidence">Recognition confidence of the field.</param>
        /// <param name="header">Text Field containing any prefix to the **Address**.
        /// For example, the string (or the header) in the phrase: "Office: 123 Sesame Street, Anywhere, CA 93333" is
        /// "Office" (without the quotes).</param>
        /// <param name="street1">Text Field object containing the first line of the **Street** address.</param>
        /// <param name="street2">Text Field object containing the second line of the **Street** address.</param>
        /// <param name="city">Text Field object containing the **City** of the address.</param>
        /// <param name="state">Text Field object containing the **State** part of the address.</param>
        /// <param name="postalCode">Text Field object containing the **PostalCode** of the address.</param>
        /// <param name="country">Text Field object containing the **Country** of the address.</param>
        public NeatBusinessCardAddressField(string text, float confidence, ITextField header, ITextField street1, ITextField street2,
            ITextField city, ITextField state, ITextField postalCode, ITextField country) :
            base(text, confidence)
        {
            // Assigning through the properties applies their null checks, so passing null for any
            // part except postalCode throws ArgumentNullException from the constructor.
            AddressHeader = header;
            Street1 = street1;
            Street2 = street2;
            City = city;
            State = state;
            PostalCode = postalCode;
            Country = country;
        }

        /// <summary>
        /// Gets/sets the address header.
        /// </summary>
        public ITextField AddressHeader
        {
            get { return m_addressHeader; }
            set
            {
                // Null is rejected to keep the non-null guarantee set up by the constructors.
                if (value == null)
                {
                    // The single string argument becomes the parameter name, not the message, of
                    // the exception.
                    throw new ArgumentNullException("The field cannot be set to null.");
                }

                m_addressHeader = value;
            }
        }

        /// <summary>
        /// Gets/sets the address street first line.
        /// </summary>
        public ITextField Street1
        {
            get { return m_street1; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }

                m_street1 = value;
            }
        }

        /// <summary>
        /// Gets/sets the address street second line.
        /// </summary>
        public ITextField Street2
        {
            get { return m_street2; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }

                m_street2 = value;
            }
        }

        /// <summary>
        /// Gets/sets the address city.
        /// </summary>
        public ITextField City
        {
            get { return m_city; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                m_city = value;
            }
        }

        /// <summary>
        /// Gets/sets the address state.
        /// </summary>
        public ITextField State
        {
            get { return m_state; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                m_state = value;
            }
        }

        /// <summary>
        /// Gets/sets the address postal code.
        /// </summary>
        public ITextField PostalCode
        {
            get { return m_postal; }
            // Unlike the other parts, this setter has no null check, so PostalCode may be null and
            // readers must allow for it.
            set
            {
                m_postal = value;
            }
        }

        /// <summary>
        /// Gets/sets the address country.
        /// </summary>
        public ITextField Country
        {
            get { return m_country; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                m_country = value;
            }
        }
    }
}
