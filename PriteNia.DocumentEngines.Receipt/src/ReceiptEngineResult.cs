/*
 * Binds the generic result base to the receipt field interfaces, pairing extracted text fields
 * with the OCR page they came from.
 */
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.Receipt {
    /// <summary>
    /// A base receipt engine results.
    /// </summary>
    public class ReceiptEngineResult : ReceiptEngineResultBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IReceiptTextProcessorResult, IReceiptTotalField, IReceiptVendorField, IReceiptTaxField, IReceiptDateField, IReceiptExpenseCategoryField, IReceiptPaymentField>, IReceiptEngineResult {
        /// <summary>
        /// ReceiptEngine passes a null page when no OCR engine is configured.
        /// </summary>
        public ReceiptEngineResult(IReceiptTextProcessorResult textResult, IOCREnginePage ocrResult) : base(textResult, ocrResult) { }
    }
}
