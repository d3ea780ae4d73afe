namespace com.elmeren.utilities
{
    /// <summary>
    /// The different options that can be used for a cut paste operation.  The main form
    /// keeps a record of the last Clipboard item type operation of cut copy or paste.
    /// </summary>
    public enum enumDocumentOperation
    {
        /// <summary>
        /// The values start at 700, apart from YesNoCancel at 600, so the two kinds of code never
        /// collide.
        /// </summary>
        CUT = 700,
        COPY = 701,
        PASTE = 702,
        NOTHING = 703
    }
}
