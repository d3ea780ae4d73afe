/*
 * Members number from 0 to 8, so LAST_ELEMENT is 9, the count of members before it.
 */
namespace com.elmeren.documents
{
    public enum enumElRec_TableColumns
    {
        FinancialDocID
        ,FinancialContainerID
        ,UserID
        ,Deleted
        ,DocDate
        ,PaymentTypeId
        ,DateCreated
        ,DateModified
        ,DatabaseName
        ,LAST_ELEMENT
    }
}
