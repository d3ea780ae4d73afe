/*
 * Six members numbered 0 to 5, so LAST_ELEMENT is 6, their count.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumLodgingComment_TableColumns
    {
        LodgingCommentId
        ,LineItemId
        ,NightlyRate
        ,NumberNights
        ,Other
        ,OtherCharges
        ,LAST_ELEMENT
    }
}
