namespace com.elmeren.utilities.export
{
    /// <summary>
    /// External address books that contacts are synchronized with; None means no sync.
    /// </summary>
    internal enum ContactSyncType
    {
        None = 0,
        Outlook = 1,
        Plaxo = 2
    }

    /// <summary>
    /// Defines the type of software to which you are exporting your data.
    /// </summary>
    public enum ExportType
    {
        /// <summary>
        /// No export type: what an unreadable stored value is taken as.
        /// </summary>
        NONE = 0,
        QUICKEN = 1,
        QUICKBOOKS = 2,
        MONEY = 3
    }

    internal delegate void PlaxoAsyncGetNewClientIDDone(object sender, GetNewPlaxoClientIDEventArgs e);

    internal delegate void PlaxoAsyncLoginDone(object sender, TestPlaxoLoginEventArgs e);

    /// <summary>
    /// Column positions in the contact sync table; LAST_ELEMENT equals the column count, 6.
    /// </summary>
    public enum enumContactSync_TableColumns
    {
        ContactSyncID = 0,
        ContactID = 1,
        ExternalID = 2,
        ContactSyncProductId = 3,
        Deleted = 4,
        /// <summary>
        /// Time of the last sync with the external product for this contact.
        /// </summary>
        LastSyncDate = 5,
        LAST_ELEMENT = 6
    }

    /// <summary>
    /// Column positions in the export history table; LAST_ELEMENT equals the column count, 6.
    /// </summary>
    public enum enumExportDocumentHistory_TableColumns
    {
        HistoryID = 0,
        DocumentID = 1,
        DocumentTypeId = 2,
        /// <summary>
        /// Holds an ExportType value, which starts at 1.
        /// </summary>
        ExportTypeId = 3,
        ExportDate = 4,
        Note = 5,
        LAST_ELEMENT = 6
    }

    /// <summary>
    /// Indicates the output type of the export file.
    /// </summary>
    public enum enumExportOutputType
    {
        /// <summary>Exports to Quicken in QIF format</summary>
        QIF = 0,
        /// <summary>Exports to QuickBooks in IIF format</summary>
        IIF = 1,
        /// <summary>Exports to Money in OFX format</summary>
        OFX = 2,
        /// <summary>Exports to Quicken or QuickBooks using the SDK</summary>
        SDK = 3,
        /// <summary>Exports to Excel in XLS format</summary>
        XLS = 4,
        /// <summary>Exports to OpenOffice in CSV format</summary>
        CSV = 5,
        /// <summary>Exports to Microsoft Word in RTF format</summary>
        RTF = 6,
        /// <summary>Exports to PDF format</summary>
        PDF = 7,
        /// <summary>
        /// Web page output, for the web browser destination.
        /// </summary>
        HTML = 8,
        /// <summary>
        /// Output type that is not known; kept last.
        /// </summary>
        UNKNOWN = 9
    }

    /// <summary>
    /// Indicates the product will receive your exported data.
    /// </summary>
    public enum enumDestinationProduct
    {
        /// <summary>
        /// Indicates export target is QuickBooks
        /// </summary>
        QuickBooks,
        /// <summary>
        /// Indicates export target is Quicken
        /// </summary>
        Quicken,
        /// <summary>
        /// Indicates export target is MS Money
        /// </summary>
        MSMoney,
        /// <summary>
        /// Indicates export target is Excel
        /// </summary>
        Excel,
        /// <summary>
        /// Indicates export target is Word
        /// </summary>
        Word,
        /// <summary>
        /// Indicates export target is Adobe
        /// </summary>
        Adobe,
        /// <summary>
        /// Indicates export target is a web browser
        /// </summary>
        WebBrowser
    }
}
