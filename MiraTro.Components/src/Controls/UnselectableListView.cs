using System.Windows.Forms;

namespace MiraTro.Components.Controls {

    /// <summary>
    /// Stops selection and focusing from ocurring on the underlying ListView, as we
    /// use it like a tree.
    /// </summary>
    public class UnselectableListView : ListView {

        /// <summary>
        /// The base handler is not called, so ItemSelectionChanged listeners are never raised, and
        /// every item is deselected at once.
        /// </summary>
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e) {
            e.Item.Selected = false;
            e.Item.Focused = false;
        }
    }
}
