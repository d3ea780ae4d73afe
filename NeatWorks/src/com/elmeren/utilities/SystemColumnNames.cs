namespace com.elmeren.utilities
{
    /// <summary>
    /// A <see cref="string"/> constant list of the column names that the UI uses for internal sorting, operations,
    /// row identification, etc.  Quick lookup for working with the SystemFieldNames database tables.
    /// Provided for freedom from Hard coded strings in the UI bullseye.
    /// </summary>
    static class SystemColumnNames
    {
        /// <summary>
        /// These strings name columns the UI adds for its own use, and they must match the
        /// SystemFieldNames members of the same spelling.
        /// </summary>
        public const string NR_CALL_BACK = "nr_call_back";
        public const string NR_ROW_ID = "nr_row_id";
        public const string NR_ROW_ID_STRING = "nr_row_id_string";
        public const string NR_CB_SELECT = "nr_cb_select";
        /// <summary>
        /// All six sort column constants share one string, so every grid sorts on the same column
        /// name whatever its document type.
        /// </summary>
        public const string NR_CM_SORT_COLUMN = "er_sort_column";
        public const string NR_ER_SORT_COLUMN = "er_sort_column";
        public const string NR_ELREC_SORT_COLUMN = "er_sort_column";
        public const string NR_DDC_SORT_COLUMN = "er_sort_column";
        public const string NR_DD_SORT_COLUMN = "er_sort_column";
        public const string NR_CT_SORT_COLUMN = "er_sort_column";
        public const string NR_ROW_COUNTER = "row_counter";
        public const string NR_IMAGE_COLUMN = "Image";
        public const string NR_ATTACHED_TEXT_COLUMN = "AttachedText";
    }
}
