/*
 * Column positions of the user session table: panel sizes, window placement, last-used lookup ids,
 * sort orders, and print, sync and folder options. The positions skip 5, 29, 37, 46, 47, 61 and 63
 * to 65, so those have no member. LAST_ELEMENT, 81, is one past the highest position, 80, and not
 * the number of members.
 */
namespace com.elmeren.user
{
    /// <summary>
    /// The column names of the user session table.
    /// </summary>
    public enum enumUserSession_TableColumns
    {
        ExpenseReportSortOrder = 0,
        ReceiptsSortOrder = 1,
        PnlLeftWidth = 2,
        PnlExpenseReportHeight = 3,
        PnlCommentBoxHeight = 4,
        /// <summary>
        /// Follows 4 directly; position 5 has no member.
        /// </summary>
        ProjectNameId = 6,
        ClientNameId = 7,
        LocationNameId = 8,
        PurposeNameId = 9,
        PaymentTypeId = 10,
        VendorNameId = 11,
        ExpenseCategoryId = 12,
        TaxScheduleId = 13,
        ImageDBNumber = 14,
        SplitCounter = 15,
        /// <summary>
        /// WindowStateMaximized through WindowHeight, positions 16 to 20, hold the window's state
        /// and bounds.
        /// </summary>
        WindowStateMaximized = 16,
        WindowX = 17,
        WindowY = 18,
        WindowWidth = 19,
        WindowHeight = 20,
        ContactSortOrder = 21,
        ActionItemsSortOrder = 22,
        BCO_PnlMainLeftWidth = 23,
        BCO_PnlCMGridHeight = 24,
        BCO_PnlCMCommentsHeight = 25,
        PrefixId = 26,
        SuffixId = 27,
        TitleId = 28,
        /// <summary>
        /// Follows 28 directly; position 29 has no member.
        /// </summary>
        MeetingPointId = 30,
        ContactTypeId = 31,
        ActionTypeId = 32,
        SyncDirection = 33,
        WhatToSyncInNR = 34,
        WhatToSyncInOL = 35,
        LastDateTimeSynced = 36,
        /// <summary>
        /// Follows 36 directly; position 37 has no member.
        /// </summary>
        PrintOutputOption = 38,
        PrintColOptions = 39,
        PrintImageOptions = 40,
        PrintAlternatingLineColors = 41,
        PrintCoverPage = 42,
        PrintComments = 43,
        PrintPageNos = 44,
        InboxBinState = 45,
        /// <summary>
        /// Follows 45 directly; positions 46 and 47 have no member.
        /// </summary>
        PrintContactOptions = 48,
        PrintStyle = 49,
        DigitalDocContainerSortOrder = 50,
        DigitalDocsSortOrder = 51,
        PnlLeftWidthDD = 52,
        PnlDigitalDocContainerHeight = 53,
        PnlCommentBoxHeightDD = 54,
        DigDocConUserLookup1Id = 55,
        DigDocConUserLookup2Id = 56,
        DigDocUserLookup1Id = 57,
        DigDocUserLookup2Id = 58,
        AuthorId = 59,
        DigitalDocTopicId = 60,
        /// <summary>
        /// Follows 60 directly; position 61 has no member.
        /// </summary>
        DigitalDocTypeId = 62,
        /// <summary>
        /// Follows 62 directly; positions 63 to 65 have no member.
        /// </summary>
        PaperKind = 66,
        ContactSyncType = 67,
        PlaxoClientID = 68,
        PlaxoClientUserID = 69,
        PlaxoClientPassword = 70,
        PlaxoLastSyncTimeStamp = 71,
        ShowMajorUpdates = 72,
        PrintImageCaption = 73,
        PrintSizeOptions = 74,
        QuickenAccountId = 75,
        SplitSalesTaxInQuickenExport = 76,
        ReceiptFolderFieldIds = 77,
        DocumentFolderFieldIds = 78,
        SelectedReceiptFolderID = 79,
        SelectedDocumentFolderID = 80,
        LAST_ELEMENT = 81
    }
}
