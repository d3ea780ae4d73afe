/*
 * Specializes the generic document result for receipts by requiring the text result to carry the
 * six receipt field types, while keeping the OCR page type beside it. It adds no members of its
 * own.
 */
namespace PriteNia.DocumentEngines.Receipt
{
    using PriteNia.OCR;

    public abstract class ReceiptEngineResultBase<TPage, TCharList, TChar, TTextResult, TTotalField,
        TVendorField, TTaxField, TDateField, TExpenseCatField, TPaymentField> : DocumentEngineResultBase<TPage,
        TCharList, TChar, TTextResult>,
        IReceiptEngineResultBase<TPage, TCharList, TChar, TTextResult, TTotalField, TVendorField, TTaxField, TDateField,
        TExpenseCatField, TPaymentField>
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
        /// <summary>
        /// Takes the text result first and the OCR page second, the same order it passes them to
        /// the base.
        /// </summary>
        public ReceiptEngineResultBase(TTextResult textResult, TPage ocrResult) :
            base(textResult, ocrResult)
        {

        }
    }
}
