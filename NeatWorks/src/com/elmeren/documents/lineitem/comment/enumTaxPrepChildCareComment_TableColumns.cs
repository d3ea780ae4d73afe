namespace com.elmeren.documents.lineitem.comment
{
    /// <summary>
    /// Column order for child care comments; LAST_ELEMENT is 4.
    /// </summary>
    public enum enumTaxPrepChildCareComment_TableColumns
    {
        TaxPrepChildCareCommentID
        ,LineItemID
        ,CareProviderId
        ,Comment
        ,LAST_ELEMENT
        // The names the comment classes use for the ID slots.
        ,TaxPrepGeneralCommentID = TaxPrepChildCareCommentID
    }
}
