namespace com.elmeren.documents.lineitem.comment
{
    /// <summary>
    /// Column order for document folder comments; LAST_ELEMENT is 3.
    /// </summary>
    public enum enumDigitalDocContainerComment_TableColumns
    {
        DigitalDocContainerCommentId
        ,DigitalDocContainerId
        ,DigitalDocContainerComment
        ,LAST_ELEMENT
        // The names the comment classes use for the ID slots.
        ,CommentID = DigitalDocContainerCommentId, LineItemID = DigitalDocContainerId
    }
}
