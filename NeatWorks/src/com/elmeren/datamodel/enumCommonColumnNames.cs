namespace com.elmeren.datamodel
{
    /// <summary>
    /// The columns every grid table has besides its descriptors' (see SystemColumnNames): the
    /// row's ID, the ID as text, the object called back on a change, the check box column, the
    /// sort order and the row number.
    /// </summary>
    internal enum enumCommonColumnNames
    {
        nr_row_id,
        nr_row_id_string,
        nr_call_back,
        nr_cb_select,
        er_sort_column,
        row_counter
    }
}
