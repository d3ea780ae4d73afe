namespace com.elmeren.documents.lineitem.comment
{
    /// <summary>
    /// Column order for expense report comments; LAST_ELEMENT is 4.
    /// </summary>
    public enum enumExpenseReportComment_TableColumns
    {
        ExpenseReportCommentId
        ,FinancialContainerId
        ,ExpenseReportComment
        ,DescriptorId
        ,LAST_ELEMENT
        // The names the comment classes use for the ID slots.
        ,CommentID = ExpenseReportCommentId, LineItemID = FinancialContainerId, DescriptorID = DescriptorId
    }
}
