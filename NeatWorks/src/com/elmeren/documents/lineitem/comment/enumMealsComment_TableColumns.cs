/*
 * Five members numbered 0 to 4, so LAST_ELEMENT is 5.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumMealsComment_TableColumns
    {
        MealsCommentId
        ,LineItemId
        ,MealType
        ,Parties
        ,Other
        ,LAST_ELEMENT
    }
}
