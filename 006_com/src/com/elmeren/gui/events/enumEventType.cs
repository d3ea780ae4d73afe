namespace com.elmeren.gui.events
{
    public enum enumEventType
    {
        /// <summary>
        /// Kinds of grid and comment events.
        /// </summary>
        ItemChangeEvent,
        CellFocusChange,
        CellValueChange,
        CommentCallBack,
        FetchCommentRequest
    }
}
