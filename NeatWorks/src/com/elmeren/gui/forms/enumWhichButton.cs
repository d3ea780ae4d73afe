namespace com.elmeren.gui.forms
{
    public enum enumWhichButton
    {
        /// <summary>
        /// This is the button the user must press if he/she wants to cancel out of the issue before finishing
        /// Supplying a button (link) for this is required.
        /// </summary>
        CancelButton = 1,
        /// <summary>
        /// CancelButton is required, and the continue and preview buttons are optional.
        /// </summary>
        ContinueButton = 2,
        PreviewButton = 3
    }
}
