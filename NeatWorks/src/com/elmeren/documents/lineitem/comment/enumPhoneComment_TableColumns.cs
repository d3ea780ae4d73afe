/*
 * Five members numbered 0 to 4, so LAST_ELEMENT is 5.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumPhoneComment_TableColumns
    {
        PhoneCommentId
        ,LineItemId
        ,StartDate
        ,EndDate
        ,Other
        ,LAST_ELEMENT
    }
}
