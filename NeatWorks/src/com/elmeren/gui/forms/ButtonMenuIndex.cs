namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Positions in the menu icon image list of the contact screen's own menu items.
    /// </summary>
    internal enum ButtonMenuIndex
    {
        Clear = enumMenuIconIndex.BizCard_Clear,
        RecycleBin = enumMenuIconIndex.BizCard_RB
    }
}
