namespace com.elmeren.utilities
{
    /// <summary>
    /// A simple Enum for identifiying document objects
    /// </summary>
    public enum DocumentType
    {
        /// <summary>
        /// The values are persisted and are not contiguous, since 9 and 10 are skipped, so new
        /// types need fresh numbers.
        /// </summary>
        iBUSINESS_CARD = 1,
        iCHECK = 2,
        iEXPENSE_REPORT = 3,
        iEXPENSE_REPORT_TEMPLATE = 4,
        iINVOICE = 5,
        iRECEIPT = 6,
        iEXPENSE_REPORT_DEFAULT = 7,
        iUSER_PROFILE = 8,
        iDIGITAL_DOC = 11,
        /// <summary>
        /// A type not listed; what an unreadable stored value is taken as.
        /// </summary>
        Other = 0
    }
}
