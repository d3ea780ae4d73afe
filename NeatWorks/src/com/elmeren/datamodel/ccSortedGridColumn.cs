using DevExpress.Data;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// One column of a grid's sort: its field name, the data type of its values and the direction.
    /// </summary>
    internal class ccSortedGridColumn
    {
        private readonly string _sColumnName;
        private readonly int _iDataType;
        private ColumnSortOrder _eSortDirection;

        public ccSortedGridColumn(string sColumnName, int iDataType, ColumnSortOrder eSortDirection)
        {
            _sColumnName = sColumnName;
            _iDataType = iDataType;
            _eSortDirection = eSortDirection;
        }

        public string getSortColumnName()
        {
            return _sColumnName;
        }

        public int getSortColumnDataType()
        {
            return _iDataType;
        }

        public ColumnSortOrder getSortColumnDirection()
        {
            return _eSortDirection;
        }

        /// <summary>
        /// Ascending becomes descending and the other way round.
        /// </summary>
        public void reverseSortColumnDirection()
        {
            _eSortDirection = _eSortDirection == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
        }

        /// <summary>
        /// With bAllowNone the direction goes ascending, descending, none, ascending...; without,
        /// it only flips. Returns the new direction.
        /// </summary>
        public ColumnSortOrder reverseSortColumnDirection(bool bAllowNone)
        {
            if (!bAllowNone)
            {
                reverseSortColumnDirection();
            }
            else
            {
                switch (_eSortDirection)
                {
                    case ColumnSortOrder.Ascending:
                        _eSortDirection = ColumnSortOrder.Descending;
                        break;
                    case ColumnSortOrder.Descending:
                        _eSortDirection = ColumnSortOrder.None;
                        break;
                    default:
                        _eSortDirection = ColumnSortOrder.Ascending;
                        break;
                }
            }
            return _eSortDirection;
        }
    }
}
