namespace com.elmeren.user
{
    /// <summary>
    /// Which product to sync with MiraTro.
    /// </summary>
    public enum enumProductToSync
    {
        /// <summary>
        /// sync with Outlook user contacts.
        /// </summary>
        Outlook,
        /// <summary>
        /// Sync with ACT! user contacts.
        /// </summary>
        Act,
        /// <summary>
        /// To Plaxo internet only with no local sync to outlook.
        /// </summary>
        Plaxo
    }


    /// <summary>
    /// Direction to sync .
    /// </summary>
    public enum enumSyncDirection
    {
        /// <summary>
        /// one way sync from miratro to outlook.
        /// </summary>
        MiraTroToOutlook,
        /// <summary>
        /// one way sync from outlook to miratro.
        /// </summary>
        OutlookToMiraTro,
        /// <summary>
        /// Two way sync.
        /// </summary>
        BiDirectional,
    }
}
