using System;
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET BusinessCard text processor result wrapper.
    /// </summary>
    /// <typeparam name="TNameField">The type of the name field that the BusinessCard text processor uses to hold the name text.</typeparam>
    /// <typeparam name="TAddressField">The type of the Address field that the BusinessCard text processor uses to hold the Address text.</typeparam>
    /// <typeparam name="TCompanyField">The type of the company field that the BusinessCard text processor uses to hold the company text.</typeparam>
    /// <typeparam name="TPhoneField">The type of the phone number field that the BusinessCard text processor uses to hold the phone number text.</typeparam>
    /// <typeparam name="TEmailField">The type of the email field that the BusinessCard text processor uses to hold the email text.</typeparam>
    /// <typeparam name="TWebsiteField">The type of the website field that the BusinessCard text processor uses to hold the website text.</typeparam>
    public abstract class BusinessCardTextProcessorResultBase<TNameField, TAddressField, TCompanyField, TPhoneField,
        TEmailField, TWebsiteField> : TextProcessorResult, IBusinessCardTextProcessorResultBase<TNameField, TAddressField, 
            TCompanyField, TPhoneField, TEmailField, TWebsiteField> where TNameField : IBusinessCardNameField
        where TAddressField : IBusinessCardAddressField
        where TCompanyField : IBusinessCardCompanyField
        where TPhoneField : IBusinessCardPhoneField
        where TEmailField : IBusinessCardEmailField
        where TWebsiteField : IBusinessCardWebsiteField
    {
        /// <summary>
        /// Each of the six fields is set only through its property setter, which rejects null. As
        /// long as the constructor succeeds, no getter ever returns null.
        /// </summary>
        private TNameField m_nameField;

        private TAddressField m_addressField;

        private TCompanyField m_companyField;

        private TPhoneField m_phoneField;

        private TEmailField m_emailField;

        private TWebsiteField m_websiteField;

        /// <summary>
        /// Initializes a new instance of the BusinessCardTextProcessorResultBase class.
        /// </summary>
        /// <param name="name">The name field.</param>
        /// <param name="address">The address field.</param>
        /// <param name="company">The company field.</param>
        /// <param name="phone">The phone number field.</param>
        /// <param name="email">The email field.</param>
        /// <param name="website">The website field.</param>
        public BusinessCardTextProcessorResultBase(TNameField name, TAddressField address,TCompanyField company,
            TPhoneField phone, TEmailField email, TWebsiteField website)
        {
            // Assigning through the properties, not the fields, applies the null check to the
            // constructor as well. Passing any null field makes construction throw.
            this.Name = name;
            this.Address = address;
            this.Company = company;
            this.Phone = phone;
            this.Email = email;
            this.Website = website;
        }

        /// <summary>
        /// Gets or sets the name field of the BusinessCard text processor result.
        /// </summary>
        public TNameField Name
        {
            get
            {
                return this.m_nameField;
            }
            set
            {
                // For value-type field arguments this check never triggers. It only guards
                // reference types. The exception's parameter name holds a message, not the name
                // "value".
                if (value == null)
                    throw new ArgumentNullException("The field cannot be set to null.");
                else
                    this.m_nameField = value;
            }
        }

        /// <summary>
        /// Gets or sets the Address field of the BusinessCard text processor result.
        /// </summary>
        public TAddressField Address
        {
            get
            {
                return this.m_addressField;
            }
            set
            {
                // Same null rule as Name. A null address is never stored, and the previous value
                // is kept.
                if (value == null)
                    throw new ArgumentNullException("The field cannot be set to null.");
                else
                    this.m_addressField = value;
            }
        }
        /// <summary>
        /// Gets or sets the company field of the BusinessCard text processor result.
        /// </summary>
        public TCompanyField Company
        {
            get
            {
                return this.m_companyField;
            }
            set
            {
                // Same null rule as Name. A null company is never stored, and the previous value
                // is kept.
                if (value == null)
                    throw new ArgumentNullException("The field cannot be set to null.");
                else
                    this.m_companyField = value;
            }
        }
        /// <summary>
        /// Gets or sets the phone number field of the BusinessCard text processor result.
        /// </summary>
        public TPhoneField Phone
        {
            get
            {
                return this.m_phoneField;
            }
            set
            {
                // Same null rule as Name. A null phone is never stored, and the previous value is
                // kept.
                if (value == null)
                    throw new ArgumentNullException("The field cannot be set to null.");
                else
                    this.m_phoneField = value;
            }
        }
        /// <summary>
        /// Gets or sets the email field of the BusinessCard text processor result.
        /// </summary>
        public TEmailField Email
        {
            get
            {
                return this.m_emailField;
            }
            set
            {
                // Same null rule as Name. A null email is never stored, and the previous value is
                // kept.
                if (value == null)
                    throw new ArgumentNullException("The field cannot be set to null.");
                else
                    this.m_emailField = value;
            }
        }

        /// <summary>
        /// Gets or sets the website field of the BusinessCard text processor result.
        /// </summary>
        public TWebsiteField Website
        {
            get
            {
                return this.m_websiteField;
            }
            set
            {
                // Same null rule as Name. A null website is never stored, and the previous value
                // is kept.
                if (value == null)
                    throw new ArgumentNullException("The field cannot be set to null.");
                else
                    this.m_websiteField = value;
            }
        }

    }

    /// <summary>
    /// .NET wrapper class for the result of a BusinessCard text processor.
    /// </summary>
    public class BusinessCardTextProcessorResult : BusinessCardTextProcessorResultBase<IBusinessCardNameField, 
        IBusinessCardAddressField, IBusinessCardCompanyField, IBusinessCardPhoneField, 
        IBusinessCardEmailField, IBusinessCardWebsiteField>, IBusinessCardTextProcessorResult
    {
        /// <summary>
        /// Initializes a new instance of the BusinessCardTextProcessorResult class.
        /// </summary>
        public BusinessCardTextProcessorResult() :
            this(new BusinessCardNameField(), new BusinessCardAddressField(),
            new BusinessCardCompanyField(), new BusinessCardPhoneField(), 
            new BusinessCardEmailField(), new BusinessCardWebsiteField())
        {
        }

        /// <summary>
        /// Initializes a new instance of the BusinessCardTextProcessorResult class.
        /// </summary>
        /// <param name="name">The name field.</param>
        /// <param name="address">The Address field.</param>
        /// <param name="company">The company field.</param>
        /// <param name="phone">The phone number field.</param>
        /// <param name="email">The email field.</param>
        /// <param name="website">The website field.</param>
        public BusinessCardTextProcessorResult(IBusinessCardNameField name, IBusinessCardAddressField address,
            IBusinessCardCompanyField company, IBusinessCardPhoneField phone,
            IBusinessCardEmailField email, IBusinessCardWebsiteField website) :
            base(name, address, company, phone, email, website)
        {
        }
    }
}
