namespace com.elmeren.documents.lineitem.comment
{
    /// <summary>
    /// Column order for fuel comments; LAST_ELEMENT is 6.
    /// </summary>
    public enum enumFuelComment_TableColumns
    {
        FuelCommentId
        ,LineItemId
        ,RatePerMile
        ,TotalMiles
        ,Other
        ,OtherCharges
        ,LAST_ELEMENT
        // The names the comment classes use for the ID slots.
        ,CommentID = FuelCommentId, LineItemID = LineItemId
    }
}
