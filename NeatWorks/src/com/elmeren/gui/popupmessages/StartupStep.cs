namespace com.elmeren.gui.popupmessages
{
    enum StartupStep
    {
        /// <summary>
        /// starting point of the load - shouldn't really happen
        /// </summary>
        Initial = 0,
        /// <summary>
        /// Reached in the license check code block
        /// </summary>
        LicenseCheck = 20,
        /// <summary>
        /// Reached in TaxUpdate code block
        /// </summary>
        TaxUpdate = 50,
        /// <summary>
        /// Reached in the UserSession code block
        /// </summary>
        UserSession = 80,
        /// <summary>
        /// Reached in the after event handler signal
        /// </summary>
        Final = 100,
    }
}
