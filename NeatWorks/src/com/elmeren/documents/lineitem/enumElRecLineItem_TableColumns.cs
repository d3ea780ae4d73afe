/*
 * Line item columns run from LineItemID at 0 to PST at 22, so LAST_ELEMENT is 23, the count of
 * members before it.
 */
namespace com.elmeren.documents.lineitem
{
    public enum enumElRecLineItem_TableColumns
    {
        LineItemID
        ,FinancialDocID
        ,Deleted
        ,TotalAmount
        ,VendorNameId
        ,ExpenseCategoryId
        ,ClientNameId
        ,ProjectNameId
        ,TaxScheduleId
        ,TransactionId
        ,Personal
        ,Reimbursable
        ,Billable
        ,PaidByCo
        ,Taxable
        ,DateCreated
        ,DateModified
        ,ColumnComments
        ,SplitID
        ,VisibleSplitId
        ,SalesTax
        ,GST
        ,PST
        ,LAST_ELEMENT
    }
}
