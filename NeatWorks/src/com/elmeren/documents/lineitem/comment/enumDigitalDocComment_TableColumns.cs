namespace com.elmeren.documents.lineitem.comment
{
    /// <summary>
    /// Column order for digital document comments; LAST_ELEMENT is 5.
    /// </summary>
    public enum enumDigitalDocComment_TableColumns
    {
        DigitalDocCommentId
        ,DigitalDocId
        ,Notes
        ,Address
        ,Attendees
        ,LAST_ELEMENT
        // The names the comment classes use for the ID slots.
        ,CommentID = DigitalDocCommentId, LineItemID = DigitalDocId
    }
}
