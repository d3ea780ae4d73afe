/*
 * Two export kinds; the default value 0 is Receipts.
 */
namespace com.elmeren.gui.controls.quickbooks
{
    public enum enumQBExportTypes
    {
        Receipts,
        ExpenseReports
    }
}
