/*
 * Specializes the generic document engine for receipts: the text processor type must produce a
 * result with six receipt fields (total, vendor, tax, date, expense category, payment type), and
 * each field comes with its own parser type bound to it. The imaging type is narrowed to receipt
 * imaging, while the OCR engine, page builder, page and character types keep the general OCR
 * constraints. The class adds no members of its own; a concrete engine closes all twenty-one type
 * parameters and inherits the behaviour of the document engine base.
 */
using PriteNia.Imaging;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// Each parser type is tied to the field type that the text result exposes, for example
    /// TTotalParser : IReceiptTotalParserBase&lt;TTotalField&gt; with TTextResult carrying
    /// TTotalField, so a parser's output fits the matching result slot without casts.
    /// </summary>
    public abstract class ReceiptEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar,
        TTextProcessor, TTextResult, TTotalParser, TTotalField, TVendorParser, TVendorField, TTaxParser, TTaxField,
        TDateParser, TDateField, TExpenseCatParser, TExpenseCatField, TPaymentParser, TPaymentField> :
        DocumentEngineBase<TResult, TImaging, TOCR, TPageBuilder,
        TPage, TCharList, TChar, TTextProcessor, TTextResult>,
        IReceiptEngineBase<TResult, TImaging, TOCR, TPageBuilder, TPage, TCharList, TChar, TTextProcessor,
        TTextResult, TTotalParser, TTotalField, TVendorParser, TVendorField, TTaxParser, TTaxField, TDateParser,
        TDateField, TExpenseCatParser, TExpenseCatField, TPaymentParser, TPaymentField>
            where TResult : IReceiptEngineResultBase<TPage, TCharList, TChar, TTextResult, TTotalField, TVendorField,
                TTaxField, TDateField, TExpenseCatField, TPaymentField>
            where TImaging : IReceiptImaging
            where TOCR : IOCREngineBase<TPageBuilder, TPage, TCharList, TChar>
            where TPageBuilder : IOCREnginePageBuilderBase<TPage, TCharList, TChar>
            where TPage : IOCREnginePageBase<TCharList, TChar>
            where TCharList : IOCREngineCharacterListBase<TChar>
            where TChar : IOCREngineCharacter
            where TTextProcessor : IReceiptTextProcessorBase<TTextResult, TTotalParser, TTotalField, TVendorParser, TVendorField, TTaxParser,
                TTaxField, TDateParser, TDateField, TExpenseCatParser, TExpenseCatField, TPaymentParser, TPaymentField>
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
        // Forwards the three collaborators to the document engine base unchanged.
        public ReceiptEngineBase(TImaging imaging, TOCR ocrEngine, TTextProcessor textProcessor) : base(imaging, ocrEngine, textProcessor)
        {

        }
    }
}
