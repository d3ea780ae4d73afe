/*
 * Reports a column change, tagged as visible index, name or width, together with the ccGridColumn.
 */
namespace com.elmeren.datamodel
{
    internal delegate void columnChangedDelegate(enumColumnChangeType columnChangeType, ccGridColumn gridColumn);

    internal enum enumColumnChangeType
    {
        VisibleIndexChanged,
        NameChanged,
        WidthChanged
    }
}
