/*
 * Grid column that hides VisibleIndex, Caption and Width with versions that set the base value and
 * then pass the kind of change to a registered callback.
 */
using DevExpress.XtraGrid.Columns;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// A grid column that tells its descriptor when its position, caption or width is changed
    /// through it, so the descriptor keeps the user's layout.
    /// </summary>
    internal class ccGridColumn : GridColumn
    {
        private columnChangedDelegate _columnChanged;

        public void setColumnChanged(columnChangedDelegate columnChanged)
        {
            _columnChanged = columnChanged;
        }

        /// <summary>
        /// These members are new, not overrides, so the callback fires only when the property is
        /// set through a ccGridColumn reference; changes made through GridColumn or by the grid
        /// itself are not reported.
        /// </summary>
        public new int VisibleIndex
        {
            get { return base.VisibleIndex; }
            set
            {
                base.VisibleIndex = value;
                RaiseColumnChanged(enumColumnChangeType.VisibleIndexChanged);
            }
        }

        public new string Caption
        {
            get { return base.Caption; }
            set
            {
                base.Caption = value;
                RaiseColumnChanged(enumColumnChangeType.NameChanged);
            }
        }

        public new int Width
        {
            get { return base.Width; }
            set
            {
                base.Width = value;
                RaiseColumnChanged(enumColumnChangeType.WidthChanged);
            }
        }

        private void RaiseColumnChanged(enumColumnChangeType eChangeType)
        {
            // With no callback registered, the change is just applied.
            if (_columnChanged != null)
            {
                _columnChanged(eChangeType, this);
            }
        }
    }
}
