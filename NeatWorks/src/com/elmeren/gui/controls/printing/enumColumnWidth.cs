namespace com.elmeren.gui.controls.printing
{
    /// <summary>
    /// Summary description for ccColumnWidthPreference.
    /// </summary>
    public enum enumColumnWidth
    {
        /// <summary>
        /// How column widths are chosen when printing.
        /// </summary>
        UseAutoSize,
        UseCurrentColumnWidth,
        UseFixedWidth
    }
}
