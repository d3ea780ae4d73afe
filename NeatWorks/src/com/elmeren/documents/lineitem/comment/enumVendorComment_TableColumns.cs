/*
 * Eleven members, VendorCommentId at 0 to Other at 10, so LAST_ELEMENT is 11, their count.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumVendorComment_TableColumns
    {
        VendorCommentId
        ,LineItemId
        ,PoBox
        ,Street
        ,City
        ,StateId
        ,CountryId
        ,PostalCode
        ,FAXPhone
        ,WorkPhone
        ,Other
        ,LAST_ELEMENT
    }
}
