namespace com.elmeren.utilities
{
    /// <summary>
    /// Because we want too be self sufficient, we can't rely on windows forms for anything.
    /// So this must encapsulate what we need to know about a com.elmeren.gui.popupmessages value.
    /// </summary>
    internal enum YesNoCancel
    {
        /// <summary>
        /// The values start at 600, which keeps them clear of the plain 0 to 2 range and of other
        /// result codes.
        /// </summary>
        YES = 600,
        NO = 601,
        CANCEL = 602
    }
}
