/*
 * Holds one field's settings for a basic report. Only the descriptor is fixed when the object is
 * built; every other setting can change through its property. In ccBasicReport, IsForDisplay and
 * IsGrouped with GroupOrder decide which fields become printed columns. IsQueried limits which
 * fields FindField returns and which amount fields supply group totals or the percentage base.
 */
using com.elmeren.gui.forms;

namespace com.elmeren.reporting
{
    /// <summary>
    /// One field of a basic report: the descriptor it reads, whether it is selected from the
    /// database and/or shown, its place among the selected columns, and its grouping and sorting.
    /// </summary>
    internal class ccReportField
    {
        /// <summary>
        /// Read-only, so a field object always describes the same column.
        /// </summary>
        private readonly ccGridDescriptor _oFieldDescriptor;
        private bool _bIsQueried;
        private bool _bIsForDisplay;
        /// <summary>
        /// The field's place among the selected columns.
        /// </summary>
        private int _iSelectIndex;
        private bool _bIsGrouped;
        /// <summary>
        /// The zero-based grouping level. ccBasicReport prints a grouped field as a column only
        /// when this equals its inline level, which is the deepest level.
        /// </summary>
        private int _iGroupOrder;
        private bool _bIsSortColumn;
        /// <summary>
        /// The field's rank among the sort columns.
        /// </summary>
        private int _iSortOrder;
        private bool _bIsSortedAscending;

        public ccReportField(ccGridDescriptor oFieldDescriptor, bool bIsQueried, bool bIsForDisplay, int iSelectIndex,
            bool bIsGrouped, int iGroupOrder, bool bIsSortColumn, int iSortOrder, bool bIsSortedAscending)
        {
            _oFieldDescriptor = oFieldDescriptor;
            _bIsQueried = bIsQueried;
            _bIsForDisplay = bIsForDisplay;
            _iSelectIndex = iSelectIndex;
            _bIsGrouped = bIsGrouped;
            _iGroupOrder = iGroupOrder;
            _bIsSortColumn = bIsSortColumn;
            _iSortOrder = iSortOrder;
            _bIsSortedAscending = bIsSortedAscending;
        }

        public ccGridDescriptor FieldDescriptor
        {
            get { return _oFieldDescriptor; }
        }

        public bool IsQueried
        {
            get { return _bIsQueried; }
            set { _bIsQueried = value; }
        }

        public bool IsForDisplay
        {
            get { return _bIsForDisplay; }
            set { _bIsForDisplay = value; }
        }

        public int SelectIndex
        {
            get { return _iSelectIndex; }
            set { _iSelectIndex = value; }
        }

        public bool IsGrouped
        {
            get { return _bIsGrouped; }
            set { _bIsGrouped = value; }
        }

        public int GroupOrder
        {
            get { return _iGroupOrder; }
            set { _iGroupOrder = value; }
        }

        public bool IsSortColumn
        {
            get { return _bIsSortColumn; }
            set { _bIsSortColumn = value; }
        }

        public int SortOrder
        {
            get { return _iSortOrder; }
            set { _iSortOrder = value; }
        }

        public bool IsSortedAscending
        {
            get { return _bIsSortedAscending; }
            set { _bIsSortedAscending = value; }
        }
    }
}
