/*
 * Fixed negative IDs, none consecutive with another; the default value 0 matches no member.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumCustomCommentExpenseCategoryIDs
    {
        Air = -595,
        CarRental = -596,
        Fuel = -598,
        Lodging = -601,
        Meals = -602,
        Phone = -605,
        Taxi = -609
    }
}
