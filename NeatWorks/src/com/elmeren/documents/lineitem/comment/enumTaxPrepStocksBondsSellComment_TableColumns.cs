namespace com.elmeren.documents.lineitem.comment
{
    /// <summary>
    /// Column order for stock and bond sale comments; LAST_ELEMENT is 4.
    /// </summary>
    public enum enumTaxPrepStocksBondsSellComment_TableColumns
    {
        TaxPrepStocksBondsSellCommentID
        ,LineItemID
        ,Cost
        ,Comment
        ,LAST_ELEMENT
        // The names the comment classes use for the ID slots.
        ,TaxPrepGeneralCommentID = TaxPrepStocksBondsSellCommentID
    }
}
