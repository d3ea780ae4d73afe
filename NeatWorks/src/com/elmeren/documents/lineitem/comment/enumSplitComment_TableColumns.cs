/*
 * Five members, SplitID at 0 to Other at 4, so LAST_ELEMENT is 5.
 */
namespace com.elmeren.documents.lineitem.comment
{
    public enum enumSplitComment_TableColumns
    {
        SplitID
        ,OriginalAmount
        ,DateOfSplit
        ,NumberOfSplits
        ,Other
        ,LAST_ELEMENT
    }
}
