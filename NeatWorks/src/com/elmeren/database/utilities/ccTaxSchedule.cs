namespace com.elmeren.database.utilities
{
    /// <summary>
    /// The tax forms (TAXFORM.TAXFORMID) the code tells apart by number.
    /// </summary>
    internal static class ccTaxSchedule
    {
        public enum enumForm
        {
            NoForm = 0,
            ScheduleA = 1,
            /// <summary>
            /// The Canadian form whose instructions are the CRA's. The database given with the
            /// program has no form with this number yet.
            /// </summary>
            TC150 = 150
        }
    }
}
