using System.Data.SqlClient;


namespace com.elmeren.utilities
{
    /// <summary>
    /// A collection of constant values that represent the El Rec Description table keys for the corresponding
    /// system columns.  The system columns must be synchronized yearly to their corresponding database ID column
    /// ids where the data is persisted in the descriptors tables.
    /// </summary>
    internal static class acNR_SYS_COLUMN_DESCRIPTOR_IDS
    {
        /// <summary>
        /// 68
        /// </summary>
        public const int iNR_CALL_BACK = 68;
        /// <summary>
        /// 8
        /// </summary>
        public const int iNR_ROW_ID = 8;
        /// <summary>
        /// 69
        /// </summary>
        public const int iNR_ROW_ID_STRING = 69;
        /// <summary>
        /// 11
        /// </summary>
        public const int iNR_CB_SELECT = 11;
        /// <summary>
        /// 9
        /// </summary>
        public const int iNR_ER_SORT_COLUMN = 9;
        /// <summary>
        /// 10
        /// </summary>
        public const int iNR_ROW_COUNTER = 10;
        /// <summary>
        /// 29
        /// </summary>
        public const int iNR_ATTACHED = 29;
    }
}
