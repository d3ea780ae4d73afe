/*
 * Closes the generic receipt interfaces over the plain receipt field types. Six field kinds,
 * namely total, vendor, tax, date, expense category and payment, each pair a parser with the field
 * that parser produces. The parser factory, the text processor and the engine carry every parser
 * and field pair as type parameters, and the text processor result and the engine result carry the
 * six field types. The engine base links the parts: its result must hold the same text result that
 * its text processor yields, and each parser parameter must produce the field parameter beside it.
 * A variant such as the Neat receipt types reuses these bases with its own parsers and fields,
 * while the closed interfaces here serve callers that want the plain fields.
 */
using PriteNia.Imaging;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.Receipt
{
    #region Parsers

    /// <summary>
    /// The receipt field parsers fixed to the plain field types.
    /// </summary>
    public interface IReceiptTotalParser : IReceiptTotalParserBase<IReceiptTotalField>
    {
    }

    /// <summary>
    /// Produces the plain vendor field.
    /// </summary>
    public interface IReceiptVendorParser : IReceiptVendorParserBase<IReceiptVendorField>
    {
    }

    /// <summary>
    /// Produces the plain tax field.
    /// </summary>
    public interface IReceiptTaxParser : IReceiptTaxParserBase<IReceiptTaxField>
    {
    }

    /// <summary>
    /// Produces the plain date field.
    /// </summary>
    public interface IReceiptDateParser : IReceiptDateParserBase<IReceiptDateField>
    {
    }

    /// <summary>
    /// Produces the plain expense category field.
    /// </summary>
    public interface IReceiptExpenseCategoryParser : IReceiptExpenseCategoryParserBase<IReceiptExpenseCategoryField>
    {
    }

    /// <summary>
    /// Produces the plain payment field.
    /// </summary>
    public interface IReceiptPaymentParser : IReceiptPaymentParserBase<IReceiptPaymentField>
    {
    }

    /// <summary>
    /// Type arguments come in parser and field pairs in a fixed order: total, vendor, tax, date,
    /// expense category, payment. The text processor and the engine below use the same order, so a
    /// new field kind has to be added at the same position in every one of these lists.
    /// </summary>
    public interface IReceiptParserFactory : IReceiptParserFactoryBase<IReceiptTotalParser, IReceiptTotalField, IReceiptVendorParser, IReceiptVendorField, IReceiptTaxParser, IReceiptTaxField, IReceiptDateParser, IReceiptDateField, IReceiptExpenseCategoryParser, IReceiptExpenseCategoryField, IReceiptPaymentParser, IReceiptPaymentField>
    {
    }

    #endregion

    #region Text processor

    /// <summary>
    /// Carries one field of each plain type, the same types the plain parsers produce.
    /// </summary>
    public interface IReceiptTextProcessorResult : IReceiptTextProcessorResultBase<IReceiptTotalField, IReceiptVendorField, IReceiptTaxField, IReceiptDateField, IReceiptExpenseCategoryField, IReceiptPaymentField>
    {
    }

    /// <summary>
    /// The first argument is the result the processor returns, and the twelve that follow are the
    /// six parser and field pairs in the factory's order.
    /// </summary>
    public interface IReceiptTextProcessor : IReceiptTextProcessorBase<IReceiptTextProcessorResult, IReceiptTotalParser, IReceiptTotalField, IReceiptVendorParser, IReceiptVendorField, IReceiptTaxParser, IReceiptTaxField, IReceiptDateParser, IReceiptDateField, IReceiptExpenseCategoryParser, IReceiptExpenseCategoryField, IReceiptPaymentParser, IReceiptPaymentField>
    {
    }

    #endregion

    #region Engine

    /// <summary>
    /// The result of a receipt engine: the OCR page and the receipt fields found in its text.
    /// </summary>
    public interface IReceiptEngineResultBase<TPage, TCharList, TChar, TTextResult, TTotalField, TVendorField, TTaxField, TDateField, TExpenseCatField, TPaymentField>
        : IDocumentEngineResultBase<TPage, TCharList, TChar, TTextResult>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextResult : IReceiptTextProcessorResultBase<TTotalField, TVendorField, TTaxField, TDateField, TExpenseCatField, TPaymentField>
        where TTotalField : IReceiptTotalField
        where TVendorField : IReceiptVendorField
        where TTaxField : IReceiptTaxField
        where TDateField : IReceiptDateField
        where TExpenseCatField : IReceiptExpenseCategoryField
        where TPaymentField : IReceiptPaymentField
    {
    }

    /// <summary>
    /// The six field arguments repeat the ones inside IReceiptTextProcessorResult, as the base
    /// constraint on TTextResult requires.
    /// </summary>
    public interface IReceiptEngineResult : IReceiptEngineResultBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IReceiptTextProcessorResult, IReceiptTotalField, IReceiptVendorField, IReceiptTaxField, IReceiptDateField, IReceiptExpenseCategoryField, IReceiptPaymentField>
    {
    }

    /// <summary>
    /// A document engine that reads receipts.
    /// </summary>
    public interface IReceiptEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar,
        TTextProcessor, TTextResult, TTotalParser, TTotalField, TVendorParser, TVendorField, TTaxParser, TTaxField,
        TDateParser, TDateField, TExpenseCatParser, TExpenseCatField, TPaymentParser, TPaymentField>
        : IDocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor, TTextResult>
        where TResult : IReceiptEngineResultBase<TPage, TCharList, TChar, TTextResult, TTotalField, TVendorField, TTaxField, TDateField, TExpenseCatField, TPaymentField>
        where TImaging : IReceiptImaging
        where TOCR : IOCREngineBase<TPageBuilder, TPage, TCharList, TChar>
        where TPageBuilder : IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
        where TTextProcessor : IReceiptTextProcessorBase<TTextResult, TTotalParser, TTotalField, TVendorParser, TVendorField, TTaxParser, TTaxField, TDateParser, TDateField, TExpenseCatParser, TExpenseCatField, TPaymentParser, TPaymentField>
        where TTextResult : IReceiptTextProcessorResultBase<TTotalField, TVendorField, TTaxField, TDateField, TExpenseCatField, TPaymentField>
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
    }

    /// <summary>
    /// Twenty-one arguments in the order of IReceiptEngineBase: result, imaging, OCR engine, page
    /// builder, page, character list, character, text processor and text result, followed by the
    /// six parser and field pairs.
    /// </summary>
    public interface IReceiptEngine : IReceiptEngineBase<IReceiptEngineResult, IReceiptImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IReceiptTextProcessor, IReceiptTextProcessorResult, IReceiptTotalParser, IReceiptTotalField, IReceiptVendorParser, IReceiptVendorField, IReceiptTaxParser, IReceiptTaxField, IReceiptDateParser, IReceiptDateField, IReceiptExpenseCategoryParser, IReceiptExpenseCategoryField, IReceiptPaymentParser, IReceiptPaymentField>
    {
    }

    #endregion
}
