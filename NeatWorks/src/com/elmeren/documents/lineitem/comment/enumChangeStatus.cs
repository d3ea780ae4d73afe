/*
 * Three change states; the default value 0 reads as CommentDataChanged.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumChangeStatus
    {
        CommentDataChanged,
        CommentDataNotChanged,
        CommentDataDeleted
    }
}
