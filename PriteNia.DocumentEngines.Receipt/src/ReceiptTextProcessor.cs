/*
 * Two generic base classes for receipt text processing. ReceiptTextProcessorResultBase holds six
 * parsed fields: total, vendor, tax, date, expense category and payment. Each field is exposed as
 * a settable property that rejects null. ReceiptTextProcessorBase holds one parser per field; they
 * are taken from a factory at construction and can be replaced through setters that accept any
 * value. The type parameters pair each parser with the field type it produces, which keeps a
 * concrete processor and its result type-matched.
 */
using System;

namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// The constraints bind each of the six field type parameters to its own receipt field
    /// interface. A derived result can then use concrete field types while still satisfying the
    /// matching result interface.
    /// </summary>
    public abstract class ReceiptTextProcessorResultBase<TTotalField,
                                                            TVendorField,
                                                            TTaxField,
                                                            TDateField,
                                                            TExpenseCatField,
                                                            TPaymentField> : TextProcessorResult,
                                                            IReceiptTextProcessorResultBase<TTotalField,
                                                             TVendorField,
                                                             TTaxField,
                                                             TDateField,
                                                             TExpenseCatField,
                                                             TPaymentField>
                                                        where TTotalField : IReceiptTotalField
                                                        where TVendorField : IReceiptVendorField
                                                        where TTaxField : IReceiptTaxField
                                                        where TDateField : IReceiptDateField
                                                        where TExpenseCatField : IReceiptExpenseCategoryField
                                                        where TPaymentField : IReceiptPaymentField

    {
        // The six backing fields are written only through the property setters, so once the
        // constructor finishes, none of them holds null.
        private TTotalField m_total;
        private TVendorField m_vendor;
        private TTaxField m_tax;
        private TDateField m_date;
        private TExpenseCatField m_expenseCategory;
        private TPaymentField m_payment;

        // Each argument is routed through its property setter rather than written to its field
        // directly. As a result, a null argument throws ArgumentNullException during construction,
        // and the null rule holds from the start. The assignments run in a fixed order (total,
        // vendor, tax, date, expense category, payment), so the first null argument in that order
        // is the one reported.
        public ReceiptTextProcessorResultBase(TTotalField total,
                                              TVendorField vendor,
                                              TTaxField tax,
                                              TDateField date,
                                              TExpenseCatField expenseCategory,
                                              TPaymentField payment)
        {
            Total = total;
            Vendor = vendor;
            Tax = tax;
            Date = date;
            ExpenseCategory = expenseCategory;
            Payment = payment;
        }

        // Total can be replaced wholesale after construction; the receipt engine does this when a
        // second parse yields a total with strictly higher confidence.
        public TTotalField Total
        {
            get { return m_total; }
            set
            {
                // The null comparison only rejects reference-type values. If a type argument were
                // a struct implementing the field interface, this check could never be true.
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_total = value;
                }
            }
        }

        // The receipt engine reads Vendor.Text and calls Trim on it directly. Keeping this
        // property non-null removes one way for that read to fail, but the Text inside the field
        // is not checked here.
        public TVendorField Vendor
        {
            get { return m_vendor; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_vendor = value;
                }
            }
        }

        // Tax follows the same non-null rule, and the special-receipt correction in the engine
        // never replaces it.
        public TTaxField Tax
        {
            get { return m_tax; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_tax = value;
                }
            }
        }

        // Date can be swapped for a field from a second OCR pass. The replacement still goes
        // through this setter, so it must also be non-null.
        public TDateField Date
        {
            get { return m_date; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_date = value;
                }
            }
        }

        // ExpenseCategory is set in the constructor and never reassigned by the engine's
        // correction step, but it can still be set later through this setter, which rejects null.
        public TExpenseCatField ExpenseCategory
        {
            get { return m_expenseCategory; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_expenseCategory = value;
                }
            }
        }

        // Payment is the last field assigned in the constructor, so it is checked only after the
        // other five arguments have passed.
        public TPaymentField Payment
        {
            get { return m_payment; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The field cannot be set to null.");
                }
                else
                {
                    m_payment = value;
                }
            }
        }
    }

    /// <summary>
    /// The TResult constraint requires the result type to expose the same six field types that the
    /// parsers produce. Each parser type is constrained to a parser base interface that is generic
    /// over its own field type.
    /// </summary>
    public abstract class ReceiptTextProcessorBase<TResult,
                                                      TTotalParser,
                                                      TTotalField,
                                                      TVendorParser,
                                                      TVendorField,
                                                      TTaxParser,
                                                      TTaxField,
                                                      TDateParser,
                                                      TDateField,
                                                      TExpenseCatParser,
                                                      TExpenseCatField,
                                                      TPaymentParser,
                                                      TPaymentField> : TextProcessorBase<TResult>,
                                                                       IReceiptTextProcessorBase<TResult,
                                                                       TTotalParser,
                                                                       TTotalField,
                                                                       TVendorParser,
                                                                       TVendorField,
                                                                       TTaxParser,
                                                                       TTaxField,
                                                                       TDateParser,
                                                                       TDateField,
                                                                       TExpenseCatParser,
                                                                       TExpenseCatField,
                                                                       TPaymentParser,
                                                                       TPaymentField>
                                                                        where TResult : IReceiptTextProcessorResultBase<TTotalField,
                                                                                                                        TVendorField,
                                                                                                                        TTaxField,
                                                                                                                        TDateField,
                                                                                                                        TExpenseCatField,
                                                                                                                        TPaymentField>
                                                                        where TTotalParser : IReceiptTotalParserBase<TTotalField>
                                                                        where TTotalField : IReceiptTotalField
                                                                        where TVendorParser : IReceiptVendorParserBase<TVendorField>
                                                                        where TVendorField : IReceiptVendorField
                                                                        where TTaxParser : IReceiptTaxParserBase<TTaxField>
                                                                        where TTaxField : IReceiptTaxField
                                                                        where TDateParser : IReceiptDateParserBase<TDateField>
                                                                        where TDateField : IReceiptDateField
                                                                        where TExpenseCatParser : IReceiptExpenseCategoryParserBase<TExpenseCatField>
                                                                        where TExpenseCatField : IReceiptExpenseCategoryField
                                                                        where TPaymentParser : IReceiptPaymentParserBase<TPaymentField>
                                                                        where TPaymentField : IReceiptPaymentField

    {
        // The parser fields have no null check, unlike the result fields. They stay at their
        // default value when the factory is null and can be set to null later through the
        // properties.
        private TTotalParser m_totalParser;
        private TVendorParser m_vendorParser;
        private TTaxParser m_taxParser;
        private TDateParser m_dateParser;
        private TExpenseCatParser m_expenseCategoryParser;
        private TPaymentParser m_paymentParser;

        public ReceiptTextProcessorBase(IReceiptParserFactoryBase<TTotalParser,
                                                                   TTotalField,
                                                                   TVendorParser,
                                                                   TVendorField,
                                                                   TTaxParser,
                                                                   TTaxField,
                                                                   TDateParser,
                                                                   TDateField,
                                                                   TExpenseCatParser,
                                                                   TExpenseCatField,
                                                                   TPaymentParser,
                                                                   TPaymentField> parserFactory)
        {
            // A null factory is accepted rather than rejected, and it leaves all six parsers unset
            // until they are assigned through the properties.
            if (parserFactory != null)
            {
                // Each factory method is called exactly once, in the order total, vendor, tax,
                // date, expense category, payment. If one of them throws, construction fails and
                // the parsers after it are never created.
                m_totalParser = parserFactory.CreateTotalParser();
                m_vendorParser = parserFactory.CreateVendorParser();
                m_taxParser = parserFactory.CreateTaxParser();
                m_dateParser = parserFactory.CreateDateParser();
                m_expenseCategoryParser = parserFactory.CreateExpenseCategoryParser();
                m_paymentParser = parserFactory.CreatePaymentParser();
            }
        }

        // TotalParser and the five parser properties after it are plain get-and-set pairs. They
        // allow any parser, including null, to be swapped in after construction without going back
        // through the factory.
        public TTotalParser TotalParser
        {
            get { return m_totalParser; }
            set { m_totalParser = value; }
        }

        public TVendorParser VendorParser
        {
            get { return m_vendorParser; }
            set { m_vendorParser = value; }
        }

        public TTaxParser TaxParser
        {
            get { return m_taxParser; }
            set { m_taxParser = value; }
        }

        public TDateParser DateParser
        {
            get { return m_dateParser; }
            set { m_dateParser = value; }
        }

        public TExpenseCatParser ExpenseCategoryParser
        {
            get { return m_expenseCategoryParser; }
            set { m_expenseCategoryParser = value; }
        }

        // PaymentParser is the last of the six, created last by the factory and replaceable like
        // the others.
        public TPaymentParser PaymentParser
        {
            get { return m_paymentParser; }
            set { m_paymentParser = value; }
        }

    }
}
