/*
 * Five members numbered 0 to 4, so LAST_ELEMENT is 5.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumTaxiComment_TableColumns
    {
        TaxiCommentId
        ,LineItemId
        ,FromLocation
        ,ToLocation
        ,Other
        ,LAST_ELEMENT
    }
}
