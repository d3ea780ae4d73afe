using System.Windows.Forms;
using com.elmeren.sapphire.data;

namespace com.elmeren.gui.controls.printing
{
    /// <summary>
    /// Whether an export covers whole containers or single items.
    /// </summary>
    internal enum ExportSelectionType { Containers, Items }

    internal interface IPrinterForm
    {
        /// <summary>
        /// Returns what the user chose on the form.
        /// </summary>
        ccPrinterUserSelectionData GetUserChoices();
        void ShowModal(Form oForm);
        ExportSelectionType SelectionType { set; }
    }
}
