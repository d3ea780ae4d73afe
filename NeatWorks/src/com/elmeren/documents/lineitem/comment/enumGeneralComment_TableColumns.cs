/*
 * Four members numbered 0 to 3, so LAST_ELEMENT equals 4.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumGeneralComment_TableColumns
    {
        GeneralCommentID
        ,LineItemID
        ,Comment
        ,DescriptorId
        ,LAST_ELEMENT
    }
}
