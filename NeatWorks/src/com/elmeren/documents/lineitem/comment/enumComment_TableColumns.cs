namespace com.elmeren.documents.lineitem.comment
{
    /// <summary>
    /// The slots every comment row has in the same place: its ID, the line item it belongs to
    /// and, for the comments kept per column, the descriptor of the column.
    /// </summary>
    public enum enumComment_TableColumns
    {
        CommentID = 0,
        LineItemID = 1,
        DescriptorID = 3
    }
}
