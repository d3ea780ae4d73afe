namespace com.elmeren.gui.controls.printing
{
    /// <summary>
    /// Summary description for enumBCPrintOptions.
    /// </summary>
    public enum enumBCPrintOptions
    {
        /// <summary>
        /// What to print for business cards, from contacts only up to full contacts with images.
        /// </summary>
        ContactsOnly,
        ImagesOnly,
        AbbreviatedContactsAndImages,
        FullContactsAndImages
    }
}
