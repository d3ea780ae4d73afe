/*
 * Supplies the concrete receipt result for the Neat engine by closing every type parameter of the
 * generic receipt result base with the OCR page interfaces and the Neat field interfaces.
 */
namespace PriteNia.DocumentEngines.Receipt.Neat
{
    using global::PriteNia.DocumentEngines.Receipt;
    using global::PriteNia.OCR;

    public class NeatReceiptEngineResult : ReceiptEngineResultBase<IOCREnginePage,
        IOCREngineCharacterList,
        IOCREngineCharacter,
        INeatReceiptTextProcessorResult,
        INeatReceiptTotalField,
        INeatReceiptVendorField,
        INeatReceiptTaxField,
        INeatReceiptDateField,
        INeatReceiptExpenseCategoryField,
        INeatReceiptPaymentTypeField>, INeatReceiptEngineResult
    {
        /// <summary>
        /// Hands both results to the base unchanged.
        /// </summary>
        public NeatReceiptEngineResult(INeatReceiptTextProcessorResult textResult, IOCREnginePage ocrResult) :
            base(textResult, ocrResult)
        {

        }
    }
}
