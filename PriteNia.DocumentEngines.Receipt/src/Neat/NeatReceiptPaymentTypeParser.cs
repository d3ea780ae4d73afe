using System;
using System.Text.RegularExpressions;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    /// <summary>
    /// Finds how a receipt was paid. The user's own payment types (SpecificPaymentList) are looked
    /// for first, then card names, then the generic card, check and cash words. The text is left as
    /// it is, since the total parser reads the tendered and change lines.
    /// </summary>
    public class NeatReceiptPaymentTypeParser : ReceiptPaymentParserBase<INeatReceiptPaymentTypeField>, INeatReceiptPaymentTypeParser
    {
        #region Payment words

        private static readonly PaymentWords[] m_payments = new[]
        {
            new PaymentWords(NeatReceiptPaymentType.AmericanExpress, "American Express", @"AMERICAN EXPRESS|AMEX", 0.9f),
            new PaymentWords(NeatReceiptPaymentType.Visa, "Visa", @"VISA", 0.9f),
            new PaymentWords(NeatReceiptPaymentType.Mastercard, "MasterCard", @"MASTER ?CARD|MC", 0.9f),
            new PaymentWords(NeatReceiptPaymentType.Discover, "Discover", @"DISCOVER", 0.9f),
            new PaymentWords(NeatReceiptPaymentType.DinersClub, "Diners Club", @"DINERS ?CLUB|DINERS", 0.9f),
            new PaymentWords(NeatReceiptPaymentType.DebitCard, "Debit Card", @"DEBIT|INTERAC", 0.7f),
            new PaymentWords(NeatReceiptPaymentType.CreditCard, "Credit Card", @"CREDIT CARD|CREDIT", 0.6f),
            new PaymentWords(NeatReceiptPaymentType.Check, "Check", @"CHECK|CHEQUE", 0.5f),
            new PaymentWords(NeatReceiptPaymentType.Cash, "Cash", @"CASH", 0.7f)
        };

        #endregion

        private INeatReceiptPaymentTypeList m_specificPaymentList;

        public NeatReceiptPaymentTypeParser()
            : this(new NeatReceiptPaymentTypeList())
        {
        }

        public NeatReceiptPaymentTypeParser(INeatReceiptPaymentTypeList specificPaymentList)
        {
            m_specificPaymentList = specificPaymentList;
        }

        /// <summary>
        /// The user's own payment types, matched by name before any built-in one.
        /// </summary>
        public INeatReceiptPaymentTypeList SpecificPaymentList
        {
            get { return m_specificPaymentList; }
            set { m_specificPaymentList = value ?? new NeatReceiptPaymentTypeList(); }
        }

        /// <summary>
        /// Parse the receipt text for its payment type.
        /// </summary>
        /// <param name="text">The receipt text</param>
        /// <param name="cleanInput">Not used: no text is taken out</param>
        /// <returns>The payment type found; Unknown with empty text and no confidence otherwise</returns>
        public override INeatReceiptPaymentTypeField Parse(ref string text, bool cleanInput)
        {
            if (string.IsNullOrEmpty(text))
                return new NeatReceiptPaymentTypeField();

            foreach (string specific in m_specificPaymentList)
            {
                if (!string.IsNullOrEmpty(specific) && IsWordInText(text, Regex.Escape(specific.Trim())))
                    return new NeatReceiptPaymentTypeField(NeatReceiptPaymentType.Specific, specific, 1.0f);
            }

            foreach (PaymentWords payment in m_payments)
            {
                if (IsWordInText(text, payment.Pattern))
                    return new NeatReceiptPaymentTypeField(payment.Type, payment.Name, payment.Confidence);
            }

            return new NeatReceiptPaymentTypeField();
        }

        private static bool IsWordInText(string text, string pattern)
        {
            return Regex.IsMatch(text, @"(?<![A-Za-z])(" + pattern + @")(?![A-Za-z])", RegexOptions.IgnoreCase);
        }

        private class PaymentWords
        {
            public PaymentWords(NeatReceiptPaymentType type, string name, string pattern, float confidence)
            {
                Type = type;
                Name = name;
                Pattern = pattern;
                Confidence = confidence;
            }

            public NeatReceiptPaymentType Type { get; private set; }
            public string Name { get; private set; }
            public string Pattern { get; private set; }
            public float Confidence { get; private set; }
        }
    }
}
