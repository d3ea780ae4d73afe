/*
 * Printer form that returns user choices, shows modally over a form, takes a write-only selection
 * type and is disposable.
 */
using System.Windows.Forms;

namespace com.elmeren.gui.controls.printing
{
    internal enum ExportSelectionType { Containers, Items }

    internal interface IPrinterForm : System.IDisposable
    {
        ccPrinterUserSelectionData GetUserChoices();
        void ShowModal(Form oForm);
        ExportSelectionType SelectionType { set; }
    }
}
