/*
 * Five meal kinds; default 0 is Breakfast and OtherMeal is 4.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumMealType
    {
        Breakfast,
        Brunch,
        Lunch,
        Dinner,
        OtherMeal
    }
}
