/*
 * Four members numbered 0 to 3, so LAST_ELEMENT equals 4.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumContactComment_TableColumns
    {
        ContactCommentID
        ,ContactID
        ,DescriptorID
        ,Other
        ,LAST_ELEMENT
    }
}
