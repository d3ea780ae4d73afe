/*
 * Holds the six extracted fields of a Neat receipt as one result, using either field objects
 * supplied by the caller or newly created ones.
 */
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    public class NeatReceiptTextProcessorResult : ReceiptTextProcessorResultBase<INeatReceiptTotalField, INeatReceiptVendorField, INeatReceiptTaxField, INeatReceiptDateField, INeatReceiptExpenseCategoryField, INeatReceiptPaymentTypeField>, INeatReceiptTextProcessorResult
    {
        /// <summary>
        /// Creates a new instance of each field type and passes them through the six-argument
        /// constructor, so both constructors reach the base the same way.
        /// </summary>
        public NeatReceiptTextProcessorResult() : this(new NeatReceiptTotalField(), new NeatReceiptVendorField(), new NeatReceiptTaxField(), new NeatReceiptDateField(), new NeatReceiptExpenseCategoryField(), new NeatReceiptPaymentTypeField())
        {
        }

        public NeatReceiptTextProcessorResult(INeatReceiptTotalField total, INeatReceiptVendorField vendor, INeatReceiptTaxField tax, INeatReceiptDateField date, INeatReceiptExpenseCategoryField expenseCategory, INeatReceiptPaymentTypeField payment) : base(total, vendor, tax, date, expenseCategory, payment)
        {
        }
    }
}
