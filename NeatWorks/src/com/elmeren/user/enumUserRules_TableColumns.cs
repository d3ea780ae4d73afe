/*
 * Column positions of the user rules table. The numbers jump from 28 to 31, so 29 and 30 have no
 * member. LAST_ELEMENT, 42, is one past the highest position, 41, and not the number of named
 * columns, which is 40.
 */
namespace com.elmeren.user
{
    /// <summary>
    /// The column names of the user rules table.
    /// </summary>
    public enum enumUserRules_TableColumns
    {
        CurrencyNameId = 0,
        DefaultExpensePeriod = 1,
        WorkDaysPerYear = 2,
        WorkHoursPerDay = 3,
        HourlyCharge = 4,
        DateFormatId = 5,
        UserOCR = 6,
        OCROverridesType = 7,
        RatePerMile = 8,
        PerDiemRate = 9,
        DefaultPaymentTypeId = 10,
        DefaultTipPercentage = 11,
        DefaultTipRounding = 12,
        OCRFieldOnOffFlags = 13,
        AutoPopLastValue = 14,
        DefaultDirectory = 15,
        AutoTopsyTurvey = 16,
        EnableTipRules = 17,
        DBVersion = 18,
        LockColumns = 19,
        LockLookFeel = 20,
        AdministratorStatus = 21,
        AutoPopChecks = 22,
        Reimbursable = 23,
        Billable = 24,
        PaidByCo = 25,
        Taxable = 26,
        Personal = 27,
        AutoPopExpenseCategoryFromVendor = 28,
        /// <summary>
        /// Follows 28 directly; an array sized by LAST_ELEMENT still has slots 29 and 30, and no
        /// member reaches them.
        /// </summary>
        DateCreated = 31,
        DateModified = 32,
        CutPaste = 33,
        ViewMode = 34,
        BypassTwain = 35,
        UnusedFolderCheck1 = 36,
        UnusedFolderCheck2 = 37,
        UnusedDocumentCheck1 = 38,
        UnusedDocumentCheck2 = 39,
        Personal_DM = 40,
        Billable_DM = 41,
        LAST_ELEMENT = 42
    }
}
