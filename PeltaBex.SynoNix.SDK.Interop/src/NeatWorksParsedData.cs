/*
 * Turns a business-card or receipt text-processor result into one flat object of public fields,
 * with nested containers for name, address and phones. Each constructor runs a fixed set of
 * populate methods for its document kind, so a business-card instance leaves the receipt fields
 * null, and the reverse. Nearly every value passes one filter that keeps text only when its
 * confidence is nonzero and the text is not string.Empty. Money text then goes through a currency
 * parser and date text through a date parser. NameData can also join the stored name parts into
 * one display string.
 */
namespace PeltaBex.SynoNix.SDK.Interop
{
    using System;
    using System.Globalization;

    using PriteNia.DocumentEngines;
    using PriteNia.DocumentEngines.BusinessCard.Neat;
    using PriteNia.DocumentEngines.Receipt.Neat;

    /// <summary>
    ///     Flattened parsing results that mostly match the SDK's NeatWorksParsedData object.  This version is suitable for COM
    ///     interop.
    /// </summary>
    public class NeatWorksParsedData
    {
        /// <summary>
        ///     The constructor for when no data result is available.
        /// </summary>
        public NeatWorksParsedData()
        {
        }

        /// <summary>
        ///     The constructor for Formatted Business Card documents.
        /// </summary>
        /// <param name="result">Formatted Business Card data to copy from.  Throws an exception is this is null.</param>
        public NeatWorksParsedData(INeatBusinessCardTextProcessorResult result)
        {
            if (result == null)
            {
                // ReSharper disable once NotResolvedInText
                throw new ArgumentNullException("result");
            }

            // Each populate call writes only its own fields, so their order does not change the
            // result. A null Name, Address or Phone part is skipped and leaves that container's
            // fields null.
            this.PopulateNameData(result);
            this.PopulateCompanyData(result);
            this.PopulateAddressData(result);
            this.PopulatePhoneData(result);
            this.PopulateEmailData(result);
            this.PopulateWebData(result);
        }

        /// <summary>
        ///     The constructor for Formatted Receipt documents.
        /// </summary>
        /// <param name="result">Formatted Receipt data to copy from.  Throws an exception is this is null.</param>
        public NeatWorksParsedData(INeatReceiptTextProcessorResult result)
        {
            if (result == null)
            {
                // ReSharper disable once NotResolvedInText
                throw new ArgumentNullException("result");
            }

            // Each call writes separate receipt fields, so this order does not affect the outcome
            // either.
            this.PopulateDateData(result);
            this.PopulateExpenseCategoryData(result);
            this.PopulatePaymentTypeData(result);
            this.PopulateTaxData(result);
            this.PopulateTotalData(result);
            this.PopulateVendorData(result);
        }

        #region Methods

        private void PopulateVendorData(INeatReceiptTextProcessorResult result)
        {
            this.Vendor = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(result.Vendor);
        }

        private void PopulateTotalData(INeatReceiptTextProcessorResult result)
        {
            // An empty result means the text was missing or had zero confidence, and Total stays
            // null. Anything else, including null text, goes to the currency parser.
            string total = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(result.Total);
            if (total != string.Empty)
            {
                this.Total = ParseMoneyString(total);
            }
        }

        private void PopulateTaxData(INeatReceiptTextProcessorResult result)
        {
            INeatReceiptTaxField tax = result.Tax;

            // Each tax kind is filtered on its own, so one low-confidence tax line does not hide
            // the others.
            string tempCanadianGST = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(tax.CanadianGST);
            string tempCanadianHST = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(tax.CanadianHST);
            string tempCanadianPST = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(tax.CanadianPST);
            // The tax field itself is passed as a text field; its own text and confidence give the
            // US sales tax.
            string tempUsSalesTax = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(tax);

            if (tempCanadianGST != string.Empty)
            {
                this.CanadianGST = ParseMoneyString(tempCanadianGST);
            }

            if (tempCanadianHST != string.Empty)
            {
                this.CanadianHST = ParseMoneyString(tempCanadianHST);
            }

            if (tempCanadianPST != string.Empty)
            {
                this.CanadianPST = ParseMoneyString(tempCanadianPST);
            }

            if (tempUsSalesTax != string.Empty)
            {
                this.UsSalesTax = ParseMoneyString(tempUsSalesTax);
            }
        }

        private void PopulatePaymentTypeData(INeatReceiptTextProcessorResult result)
        {
            this.PaymentMethod = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(result.Payment);

            // When the filter yields empty, the raw text is used anyway. For example, Confidence 0
            // with Text "VISA" still gives "VISA", so a payment method appears even at zero
            // confidence. Only null text leaves the filtered value in place.
            if (string.IsNullOrEmpty(this.PaymentMethod) && result.Payment.Text != null)
            {
                this.PaymentMethod = result.Payment.Text;
            }
        }

        private void PopulateExpenseCategoryData(INeatReceiptTextProcessorResult result)
        {
            // Category text is copied with no confidence check, empty text included; only null
            // text leaves ExpenseCategory null.
            if (result.ExpenseCategory.Text != null)
            {
                this.ExpenseCategory = result.ExpenseCategory.Text;
            }
        }

        private void PopulateDateData(INeatReceiptTextProcessorResult result)
        {
            string dateStr = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(result.Date);
            if (dateStr == string.Empty)
            {
                return;
            }

            DateTime date;
            // Parsing follows the current culture's date order. Text that does not parse leaves
            // ReceiptDate null rather than throwing.
            if (DateTime.TryParse(dateStr, out date))
            {
                this.ReceiptDate = date;
            }
        }

        /// <summary>
        /// Returns the text only when confidence is nonzero and the text differs from string.Empty;
        /// otherwise it returns string.Empty, which callers test for. A null Text with nonzero
        /// confidence is not string.Empty, so it comes back as null. Example: Confidence 0 with
        /// "Acme" gives empty, while Confidence 85 with "Acme" gives "Acme".
        /// </summary>
        private static string PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(ITextField textField)
        {
            string returnValue = string.Empty;

            if (textField.Confidence != 0 && textField.Text != string.Empty)
            {
                returnValue = textField.Text;
            }

            return returnValue;
        }

        /// <summary>
        /// NumberStyles.Currency with the current culture accepts the currency symbol, group
        /// separators and parentheses. Under an en-US culture, "$1,234.50" gives 1234.50 and
        /// "(5.00)" gives -5.00.
        /// </summary>
        private static decimal? ParseMoneyString(string value)
        {
            decimal amount;
            // A string that fails to parse, including null text, gives null rather than 0.
            if (!decimal.TryParse(value, NumberStyles.Currency, NumberFormatInfo.CurrentInfo, out amount))
            {
                return null;
            }

            return amount;
        }

        private void PopulateWebData(INeatBusinessCardTextProcessorResult result)
        {
            this.WebAddress = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(result.Website);
        }

        private void PopulatePhoneData(INeatBusinessCardTextProcessorResult result)
        {
            INeatBusinessCardPhoneField phones = result.Phone;
            // A missing phone part returns early and leaves every Phones field null. Phones itself
            // is not null, because it is created along with the object.
            if (phones == null)
            {
                return;
            }

            // Mobile maps to Cell, and the primary and secondary numbers map to Phone1 and Phone2.
            this.Phones.Cell = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(phones.Mobile);
            this.Phones.Fax = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(phones.Fax);
            this.Phones.Other = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(phones.Other);
            this.Phones.Phone1 = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(phones.PrimaryPhone);
            this.Phones.Phone2 = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(phones.SecondaryPhone);
        }

        private void PopulateNameData(INeatBusinessCardTextProcessorResult result)
        {
            // Without a name part, every Name field stays null and GetFullName returns an empty
            // string.
            if (result.Name == null)
            {
                return;
            }

            INeatBusinessCardNameField neatName = result.Name;
            this.Name.FirstName = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatName.First);
            this.Name.MiddleName = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatName.Middle);
            this.Name.LastName = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatName.Last);
            this.Name.Prefix = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatName.Prefix);
            this.Name.Suffix = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatName.Suffix);
            this.Name.Title = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatName.Title);
        }

        private void PopulateEmailData(INeatBusinessCardTextProcessorResult result)
        {
            this.EmailAddress = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(result.Email);
        }

        private void PopulateCompanyData(INeatBusinessCardTextProcessorResult result)
        {
            this.Company = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(result.Company);
        }

        private void PopulateAddressData(INeatBusinessCardTextProcessorResult result)
        {
            // Without an address part, the Address container keeps all its fields null.
            if (result.Address == null)
            {
                return;
            }

            INeatBusinessCardAddressField neatAddress = result.Address;
            this.Address.City = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatAddress.City);
            this.Address.Country = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatAddress.Country);
            this.Address.PostalCode = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatAddress.PostalCode);
            this.Address.State = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatAddress.State);
            this.Address.Street1 = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatAddress.Street1);
            this.Address.Street2 = PopulateFieldIfConfidenceNotZeroAndStringNotEmpty(neatAddress.Street2);
        }


        #endregion

        /// <summary>
        /// Business-card text fields hold the filtered text. They are string.Empty when the text
        /// was missing or had zero confidence, and null when their populate method never ran.
        /// </summary>
        public string Company;

        public string EmailAddress;

        public string WebAddress;

        public string Other;

        public string Vendor;

        /// <summary>
        /// Receipt values stay null when the text was missing, had zero confidence or did not
        /// parse, so null and zero mean different things.
        /// </summary>
        public DateTime? ReceiptDate;

        public string ExpenseCategory;

        public string PaymentMethod;

        public decimal? Total;

        public decimal? UsSalesTax;

        public decimal? CanadianGST;

        public decimal? CanadianHST;

        public decimal? CanadianPST;

        /// <summary>
        /// The nested containers are created up front so the populate methods and callers can
        /// assign their fields without a null check.
        /// </summary>
        public NameData Name = new NameData();

        public AddressData Address = new AddressData();

        public PhoneData Phones = new PhoneData();
    }

    /// <summary>
    ///     A container for Name data results.
    /// </summary>
    public class NameData
    {
        /// <summary>
        ///     Concatenates various outputs to compose the full name.
        /// </summary>
        /// <returns />
        public string GetFullName()
        {
            // Parts are joined in the order prefix, first, middle, last, suffix, each followed by
            // a space; Title is not included. Example: Prefix "Dr", FirstName "Ann", MiddleName
            // "J", LastName "Lee" gives "Dr Ann J. Lee".
            string retVal = "";
            if (!string.IsNullOrEmpty(this.Prefix))
            {
                retVal += this.Prefix + " ";
            }

            if (!string.IsNullOrEmpty(this.FirstName))
            {
                retVal += this.FirstName + " ";
            }

            if (!string.IsNullOrEmpty(this.MiddleName))
            {
                if (this.MiddleName.Length == 1)
                {
                    // The period is appended to the stored MiddleName itself, so the field changes
                    // on the first call. A second call sees length 2 and adds nothing more.
                    this.MiddleName += ".";
                }
                retVal += this.MiddleName + " ";
            }

            if (!string.IsNullOrEmpty(this.LastName))
            {
                retVal += this.LastName + " ";
            }

            if (!string.IsNullOrEmpty(this.Suffix))
            {
                retVal += this.Suffix;
            }

            // Trim removes the trailing space left when no suffix is present. With every part
            // empty or null, the result is an empty string.
            return retVal.Trim();
        }

        public string FirstName;

        public string LastName;

        public string MiddleName;

        public string Prefix;

        public string Suffix;

        public string Title;
    }

    /// <summary>
    /// Holds address parts copied from a business card. Each part is empty text when filtered out
    /// and null when the card had no address part.
    /// </summary>
    public class AddressData
    {
        public string Street1;

        public string Street2;

        public string City;

        public string State;

        public string Country;

        public string PostalCode;
    }

    /// <summary>
    /// Holds phone numbers as the processor recognized them; the shown code does no formatting or
    /// normalization.
    /// </summary>
    public class PhoneData
    {
        /// <summary>
        ///     Generic constructor for a phone data structure.
        /// </summary>
        public PhoneData()
        {
        }

        public string Phone1;

        public string Phone2;

        public string Cell;

        public string Fax;

        public string Other;
    }
}
