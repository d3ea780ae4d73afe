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
        FetchCommentRequest,
        LoseFocus,
        /// <summary>
        /// A cell took the focus (ccActionItem.CallBack passes it by).
        /// </summary>
        NEW_FOCUS
    }
}
