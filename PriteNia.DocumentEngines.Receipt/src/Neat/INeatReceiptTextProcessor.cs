/*
 * Defines the Neat receipt variant: two enums, field interfaces that extend the plain receipt
 * fields, caller-filled vendor and payment-type lists, the parsers, their factory, and the closed
 * processor, result and engine. The parsers depend on one another's outputs. The total parser
 * takes the expense category and payment type as inputs, and the tax parser also takes the total
 * and the subtotal. These inputs are settable properties rather than arguments, so they must be
 * assigned before the parser runs. The vendor parser and the payment-type parser match against
 * string lists the caller fills in. The engine adds a Process overload that accepts an INeatImage
 * directly.
 */
using System.Collections.Generic;
using PriteNia.Imaging.Neat;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    #region Enums

    /// <summary>
    /// Expense categories the parsers tell apart; the total parser looks for the amount
    /// differently per category.
    /// </summary>
    public enum NeatReceiptExpenseCategory
    {
        /// <summary>
        /// None is the default value, so a category field or parser property that is never assigned
        /// reads as None.
        /// </summary>
        None = 0,
        /// <summary>
        /// Each later member takes the next integer: Airline is 1 and Fuel_Auto is 11. Inserting a
        /// member in the middle shifts the value of every member after it.
        /// </summary>
        Airline,
        Transportation,
        Car_Rental,
        Lodging_Hotel,
        Meals_Restaurants,
        Entertainment,
        Utilties,
        Taxi,
        Postal_Shipping,
        Phone_Telecom,
        Fuel_Auto
    }

    /// <summary>
    /// How a receipt was paid; Specific is a payment type from the user's own list.
    /// </summary>
    public enum NeatReceiptPaymentType
    {
        /// <summary>
        /// Unknown is the default value, so an unassigned payment type reads as Unknown.
        /// </summary>
        Unknown = 0,
        Cash,
        Check,
        AmericanExpress,
        DinersClub,
        Discover,
        Mastercard,
        Visa,
        /// <summary>
        /// Generic card kinds, kept separate from the named card brands above them.
        /// </summary>
        CreditCard,
        DebitCard,
        Specific
    }

    #endregion

    #region Fields

    public interface INeatReceiptTotalField : IReceiptTotalField
    {
        /// <summary>
        /// The subtotal is held alongside the inherited total as a text field of its own.
        /// </summary>
        ITextField SubTotal { get; set; }
    }

    public interface INeatReceiptVendorField : IReceiptVendorField
    {
    }

    public interface INeatReceiptTaxField : IReceiptTaxField
    {
        /// <summary>
        /// Each Canadian tax is a complete IReceiptTaxField nested inside the overall tax field, so
        /// it carries everything a plain tax field carries.
        /// </summary>
        IReceiptTaxField CanadianPST { get; set; }
        IReceiptTaxField CanadianGST { get; set; }
        IReceiptTaxField CanadianHST { get; set; }
    }

    public interface INeatReceiptDateField : IReceiptDateField
    {
    }

    public interface INeatReceiptExpenseCategoryField : IReceiptExpenseCategoryField
    {
        /// <summary>
        /// The recognised category as an enum value; None means no category.
        /// </summary>
        NeatReceiptExpenseCategory Category { get; set; }
    }

    public interface INeatReceiptPaymentTypeField : IReceiptPaymentField
    {
        /// <summary>
        /// The recognised payment type as an enum value.
        /// </summary>
        NeatReceiptPaymentType Type { get; set; }
    }

    #endregion

    #region Lists

    /// <summary>
    /// Names of the vendors the vendor parser looks for.
    /// </summary>
    public interface INeatReceiptVendorList : IList<string>
    {
        /// <summary>
        /// IList&lt;string&gt; has no sort of its own, so the list exposes one that takes a
        /// comparer such as StringComparer.OrdinalIgnoreCase.
        /// </summary>
        void Sort(IComparer<string> comparer);
    }

    /// <summary>
    /// The user's own payment types, which the payment parser looks for.
    /// </summary>
    public interface INeatReceiptPaymentTypeList : IList<string>
    {
    }

    #endregion

    #region Parsers

    public interface INeatReceiptTotalParser : IReceiptTotalParserBase<INeatReceiptTotalField>
    {
        /// <summary>
        /// Inputs to total parsing, set before the parser runs; they are not outputs.
        /// </summary>
        NeatReceiptExpenseCategory ExpenseCategory { get; set; }
        NeatReceiptPaymentType PaymentType { get; set; }
    }

    public interface INeatReceiptVendorParser : IReceiptVendorParserBase<INeatReceiptVendorField>
    {
        /// <summary>
        /// The names the vendor parser matches against; the caller fills this list.
        /// </summary>
        INeatReceiptVendorList VendorList { get; set; }
    }

    public interface INeatReceiptTaxParser : IReceiptTaxParserBase<INeatReceiptTaxField>
    {
        /// <summary>
        /// Takes the total and subtotal as text fields, the same type the total field and its
        /// SubTotal expose, so the total parser's output can be handed over directly.
        /// </summary>
        ITextField Total { get; set; }
        ITextField SubTotal { get; set; }
        /// <summary>
        /// The same category and payment inputs that the total parser takes.
        /// </summary>
        NeatReceiptExpenseCategory ExpenseCategory { get; set; }
        NeatReceiptPaymentType PaymentType { get; set; }
    }

    public interface INeatReceiptDateParser : IReceiptDateParserBase<INeatReceiptDateField>
    {
    }

    public interface INeatReceiptExpenseCategoryParser : IReceiptExpenseCategoryParserBase<INeatReceiptExpenseCategoryField>
    {
    }

    public interface INeatReceiptPaymentTypeParser : IReceiptPaymentParserBase<INeatReceiptPaymentTypeField>
    {
        /// <summary>
        /// The names used for the Specific payment type; the caller fills this list.
        /// </summary>
        INeatReceiptPaymentTypeList SpecificPaymentList { get; set; }
    }

    /// <summary>
    /// The parser and field pairs follow the same order as the plain receipt factory, with the
    /// payment parser paired with INeatReceiptPaymentTypeField.
    /// </summary>
    public interface INeatReceiptParserFactory : IReceiptParserFactoryBase<INeatReceiptTotalParser, INeatReceiptTotalField, INeatReceiptVendorParser, INeatReceiptVendorField, INeatReceiptTaxParser, INeatReceiptTaxField, INeatReceiptDateParser, INeatReceiptDateField, INeatReceiptExpenseCategoryParser, INeatReceiptExpenseCategoryField, INeatReceiptPaymentTypeParser, INeatReceiptPaymentTypeField>
    {
    }

    #endregion

    #region Processor and engine

    /// <summary>
    /// Carries the six Neat field types, so callers can read SubTotal, the Canadian taxes, the
    /// category enum and the payment type enum.
    /// </summary>
    public interface INeatReceiptTextProcessorResult : IReceiptTextProcessorResultBase<INeatReceiptTotalField, INeatReceiptVendorField, INeatReceiptTaxField, INeatReceiptDateField, INeatReceiptExpenseCategoryField, INeatReceiptPaymentTypeField>
    {
    }

    /// <summary>
    /// The Neat result first, then the Neat parser and field pairs in the factory's order.
    /// </summary>
    public interface INeatReceiptTextProcessor : IReceiptTextProcessorBase<INeatReceiptTextProcessorResult, INeatReceiptTotalParser, INeatReceiptTotalField, INeatReceiptVendorParser, INeatReceiptVendorField, INeatReceiptTaxParser, INeatReceiptTaxField, INeatReceiptDateParser, INeatReceiptDateField, INeatReceiptExpenseCategoryParser, INeatReceiptExpenseCategoryField, INeatReceiptPaymentTypeParser, INeatReceiptPaymentTypeField>
    {
    }

    /// <summary>
    /// The same plain OCR types as the plain receipt result, with the Neat text result and its
    /// fields.
    /// </summary>
    public interface INeatReceiptEngineResult : IReceiptEngineResultBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, INeatReceiptTextProcessorResult, INeatReceiptTotalField, INeatReceiptVendorField, INeatReceiptTaxField, INeatReceiptDateField, INeatReceiptExpenseCategoryField, INeatReceiptPaymentTypeField>
    {
    }

    /// <summary>
    /// Uses INeatReceiptImaging for imaging and keeps the plain OCR engine, page builder and
    /// character types.
    /// </summary>
    public interface INeatReceiptEngine : IReceiptEngineBase<INeatReceiptEngineResult, INeatReceiptImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, INeatReceiptTextProcessor, INeatReceiptTextProcessorResult, INeatReceiptTotalParser, INeatReceiptTotalField, INeatReceiptVendorParser, INeatReceiptVendorField, INeatReceiptTaxParser, INeatReceiptTaxField, INeatReceiptDateParser, INeatReceiptDateField, INeatReceiptExpenseCategoryParser, INeatReceiptExpenseCategoryField, INeatReceiptPaymentTypeParser, INeatReceiptPaymentTypeField>
    {
        /// <summary>
        /// Takes a Neat image directly and returns the Neat-specific result.
        /// </summary>
        INeatReceiptEngineResult Process(INeatImage image);
    }

    #endregion
}
