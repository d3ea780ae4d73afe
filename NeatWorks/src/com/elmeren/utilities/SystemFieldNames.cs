using com.elmeren.user.contacts;
using com.elmeren.database.utilities;



//It may be appropriate to place the SystemFieldNames string constants in a static table in the database
//but it has been a low priority, because of the static nature of the items.

namespace com.elmeren.utilities
{
    /// <summary>
    /// A list of the system field names used by the UI.
    /// </summary>
    public enum SystemFieldNames
    {
        /// <summary>
        /// The member names are used as column name strings, so renaming a member changes the
        /// column it refers to.
        /// </summary>
        nr_call_back,
        nr_row_id,
        nr_row_id_string,
        nr_line_item,
        nr_cb_select,
        /// <summary>
        /// One sort column name serves every grid, matching the shared value in SystemColumnNames.
        /// </summary>
        er_sort_column,
        row_counter,
        Image,
        AttachedText
    }
}
