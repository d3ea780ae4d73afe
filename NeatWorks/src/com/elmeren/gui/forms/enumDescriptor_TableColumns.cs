namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Summary description for ccAbstractColumnDescriptorObject.
    /// </summary>
    public enum enumDescriptor_TableColumns
    {
        /// <summary>
        /// Column order of the descriptor table, in groups for field, user, grid and setup
        /// information; LAST_ELEMENT is 19, the column count.
        /// </summary>
        GridDescriptorID
        , DescriptorId
        , FieldName
        , TableName
        , DBDataTypeName
        , ReadOnly
        , FieldLength
        , ControlTypeId
        , DataTypeId
        , IsSystem
        , DescriptorTypeId
        // user information
        , UserId
        , GroupId
        // grid information
        , ColumnWidth
        , ColumnOrder
        , IsVisible
        , IsPrintable
        , IsList
        // Setup related stuff
        , DescriptorNameID
        , LAST_ELEMENT
    }
}
