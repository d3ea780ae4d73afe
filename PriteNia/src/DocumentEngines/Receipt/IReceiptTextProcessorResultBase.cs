namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// Represents the result of parsing/processing a receipt.
    /// </summary>
    public interface IReceiptTextProcessorResultBase
        <
        TTotalField,
        TVendorField,
        TTaxField,
        TDateField,
        TExpenseCatField,
        TPaymentField
        >
        : ITextProcessorResult
        where TTotalField : IReceiptTotalField
        where TVendorField : IReceiptVendorField
        where TTaxField : IReceiptTaxField
        where TDateField : IReceiptDateField
        where TExpenseCatField : IReceiptExpenseCategoryField
        where TPaymentField : IReceiptPaymentField
    {
        /// <summary>
        /// Gets/sets the total value of the receipt.
        /// </summary>
        TTotalField Total { get; set; }
        /// <summary>
        /// Gets/sets the vendor name.
        /// </summary>
        TVendorField Vendor { get; set; }
        /// <summary>
        /// Gets/sets the receipt date.
        /// </summary>
        TDateField Date { get; set; }
		/// <summary>
		/// Gets/sets the tax amount.
		/// </summary>
        TTaxField Tax { get; set; }
		/// <summary>
		/// Gets/sets the expense category.
		/// </summary>
        TExpenseCatField ExpenseCategory { get; set; }
		/// <summary>
		/// Gets/sets the payment type.
		/// </summary>
        TPaymentField Payment { get; set; }
    }
}
