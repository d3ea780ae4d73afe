/*
 * Seven members numbered 0 to 6, so LAST_ELEMENT is 7, their count.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumAirComment_TableColumns
    {
        AirCommentId
        ,LineItemId
        ,DepartureCity
        ,DepartureDate
        ,ArrivalCity
        ,ArrivalDate
        ,Other
        ,LAST_ELEMENT
    }
}
