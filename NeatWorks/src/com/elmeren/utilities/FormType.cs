namespace com.elmeren.utilities
{
    /// <summary>
    /// A simple Enum for identifiying document objects
    /// </summary>
    enum FormType
    {
        /// <summary>
        /// The values are fixed form identifiers; Unknown is 0, the default value of the enum.
        /// </summary>
        Receipt = 202,
        ExpenseReport = 204,
        ExpenseTemplate = 205,
        DigitalDocument = 206,
        PaperMacheManager = 208,
        BusinessCard = 210,
        TaxManager = 211,
        Inbox = 212,
        Unknown = 0
    }
}
