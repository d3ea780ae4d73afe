using System;

namespace com.elmeren.reporting
{
    /// <summary>
    /// The type of report
    /// </summary>
    public enum enumReportSelectionTypes
    {
        /// <summary>
        /// Whether a report covers containers or documents.
        /// </summary>
        ContainerReport,
        DocumentReport
    };

    /// <summary>
    /// The numbers are fixed report identifiers, so existing members must keep their values and
    /// Custom stays negative to set it apart from the built-in reports.
    /// </summary>
    public enum enumReceiptReports
    {
        /// <summary>
        /// A custom report
        /// </summary>
        Custom = -1,

        /// <summary>
        /// Spending By Billable Status
        /// </summary>
        SpendingByBillable = 2,
        /// <summary>
        /// Spending By Client
        /// </summary>
        SpendingByClient = 3,
        /// <summary>
        /// Spending By Client (Receipt Level)
        /// </summary>
        SpendingByReceiptClient = 4,
        /// <summary>
        /// Spending By Expense Category
        /// </summary>
        SpendingByExpenseCategory = 5,
        /// <summary>
        /// Spending By Location
        /// </summary>
        SpendingByLocation = 6,
        /// <summary>
        /// Spending By Paid By Company Status
        /// </summary>
        SpendingByPaidByCo = 7,
        /// <summary>
        /// Spending By Payment Type
        /// </summary>
        SpendingByPaymentType = 8,
        /// <summary>
        /// Spending By Personal Status
        /// </summary>
        SpendingByPersonal = 9,
        /// <summary>
        /// Spending By Project
        /// </summary>
        SpendingByProject = 10,
        /// <summary>
        /// Spending By Project (Receipt Level)
        /// </summary>
        SpendingByReceiptProject = 11,
        /// <summary>
        /// Spending By Purpose
        /// </summary>
        SpendingByPurpose = 12,
        /// <summary>
        /// Spending By Reimbursible Status
        /// </summary>
        SpendingByReimbursable = 13,
        /// <summary>
        /// Spending By Report Period
        /// </summary>
        SpendingByReportPeriod = 14,
        /// <summary>
        /// Spending By Taxable Status
        /// </summary>
        SpendingByTaxable = 15,
        /// <summary>
        /// Spending By Vendor
        /// </summary>
        SpendingByVendor = 16
    }

    /// <summary>
    /// Extra computed columns that a custom report can add next to the grouped data.
    /// </summary>
    public enum enumCustomColumns
    {
        NumberOfExpenses,

        SummaryTotal,

        /// <summary>
        /// Percent of total
        /// </summary>
        PercentOfTotal
    }
}
