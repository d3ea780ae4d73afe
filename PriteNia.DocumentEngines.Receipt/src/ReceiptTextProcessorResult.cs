namespace PriteNia.DocumentEngines.Receipt {
    /// <summary>
    /// A base receipt text processor result.
    /// </summary>
    public class ReceiptTextProcessorResult : ReceiptTextProcessorResultBase<IReceiptTotalField, IReceiptVendorField, IReceiptTaxField, IReceiptDateField, IReceiptExpenseCategoryField, IReceiptPaymentField>, IReceiptTextProcessorResult {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiptTextProcessorResult"/> class.
        /// </summary>
        public ReceiptTextProcessorResult() : this(new ReceiptTotalField(), new ReceiptVendorField(), new ReceiptTaxField(), new ReceiptDateField(), new ReceiptExpenseCategoryField(), new ReceiptPaymentField()) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiptTextProcessorResult"/> class.
        /// </summary>
        /// <param name="total">A receipt total field.</param>
        /// <param name="vendor">A receipt vendor field.</param>
        /// <param name="tax">A receipt tax field.</param>
        /// <param name="date">A receipt date field.</param>
        /// <param name="expenceCategory">A receipt expense category field.</param>
        /// <param name="payment">A receipt payment field.</param>
        public ReceiptTextProcessorResult(IReceiptTotalField total, IReceiptVendorField vendor, IReceiptTaxField tax, IReceiptDateField date, IReceiptExpenseCategoryField expenceCategory, IReceiptPaymentField payment) : base(total, vendor, tax, date, expenceCategory, payment) { }
    }
}
