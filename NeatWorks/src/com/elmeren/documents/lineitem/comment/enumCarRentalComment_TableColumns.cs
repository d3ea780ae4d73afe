/*
 * Seven members, CarRentalCommentId at 0 to OtherCharges at 6; LAST_ELEMENT is 7.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumCarRentalComment_TableColumns
    {
        CarRentalCommentId
        ,LineItemId
        ,ReturnDate
        ,PickUpDate
        ,RatePerDay
        ,Other
        ,OtherCharges
        ,LAST_ELEMENT
    }
}
