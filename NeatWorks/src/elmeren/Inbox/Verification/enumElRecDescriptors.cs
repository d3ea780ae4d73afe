namespace ElmeRen.Inbox.Verification
{
    /// <summary>
    /// Descriptor IDs of the receipt date fields the tax comment panel reads its year from
    /// (ccTaxPrepGeneralCommentPanel looks for 35, then 42).
    /// </summary>
    internal enum enumElRecDescriptors : short
    {
        ExpenseDate = 35,
        PaymentDate = 42
    }
}
