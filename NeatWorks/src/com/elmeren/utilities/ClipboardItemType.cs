namespace com.elmeren.utilities
{
    /// <summary>
    /// the items that can be cut and pasted and show the paste
    /// buttons.
    /// </summary>
    enum ClipboardItemType
    {
        /// <summary>
        /// Tells whether the clipboard holds a row or a comment.
        /// </summary>
        Row,
        Comment
    }
}
