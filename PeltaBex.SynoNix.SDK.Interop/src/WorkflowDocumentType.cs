/*
 * Classifies a scanned document into five kinds and gives each kind the other names used elsewhere
 * as aliases with the same value.
 */
namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// The five base members take the values 0 to 4 in order, so Unknown is the default; inserting
    /// a base member before Document shifts the later values.
    /// </summary>
    public enum WorkflowDocumentType
    {
        Unknown,
        Unclassified,
        Receipt,
        BusinessCard,
        Document,

        /// <summary>
        /// The same members under the names the main program, the components and the quick scan
        /// use.
        /// </summary>
        AutoDetect = Unknown,
        /// <summary>
        /// Aliases share values, so Enum.ToString may return any of a value's names. A switch also
        /// cannot list two aliases of one member as separate cases; for example, WDT_INVOICE and
        /// Receipt are the same case.
        /// </summary>
        XMLDOC_OTHER = Unknown,
        eDocTypeOther = Unknown,
        DOCUMENTTYPE_UNKNOWN = Unknown,
        eNonElRec = Unclassified,
        eElRec = Receipt,
        wfdtExpense = Receipt,
        wfExpenseReceipt = Receipt,
        wfDocumentReceipt = Receipt,
        WDT_RECEIPT = Receipt,
        WDT_INVOICE = Receipt,
        wdReceipt = Receipt,
        DOCUMENTTYPE_RECEIPT = Receipt,
        ttSimpleExpenseDocument = Receipt,
        WorkflowDocumentTypeReceipt = Receipt,
        ExpenseReport = Receipt,
        wdtExpenseReport = Receipt,
        eContact = BusinessCard,
        Contact = BusinessCard,
        wfdtBusinessCard = BusinessCard,
        wfBusinessCard = BusinessCard,
        wfDocumentCard = BusinessCard,
        WFDocTypeBusinessCard = BusinessCard,
        DOCUMENTTYPE_BUSINESSCARD = BusinessCard,
        ttBusinessCardDocument = BusinessCard,
        eDigitalDoc = Document,
        DigitalDoc = Document,
        WFDocTypeDigitalDoc = Document,
        wfDocumentDocument = Document,
        wfDeliveryDocument = Document,
        DOCUMENTTYPE_GENERIC = Document,
        wdArchive = Document,
        wdtDigitalDoc = Document,
        External = Document,
        Filing = Document
    }
}
