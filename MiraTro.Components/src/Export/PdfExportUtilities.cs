/*
 * Asks the user for a PDF save path through a save dialog owned by an invisible form, and returns
 * the chosen path or null if the dialog is not confirmed.
 */
using System.Windows.Forms;
using FormUtilities = MiraTro.Components.Forms.FormUtilities;
using MiraTro.Components.Scanning;
using System.IO;

namespace MiraTro.Components.Export
{
    public class PdfExportUtilities
    {
        public static string GetPdfSaveLocationFromUser()
        {
            using (Form dummyForm = FormUtilities.GetInvisibleForm())
            {
                SaveFileDialog saveFile = GetPDFSaveFileDialog();

                // The invisible owner is made topmost and focused so the dialog opens in front of
                // other windows.
                dummyForm.TopMost = true;
                dummyForm.Focus();

                DialogResult result = saveFile.ShowDialog(dummyForm);
                return result == DialogResult.OK ? saveFile.FileName : null;
            }
        }

        private static SaveFileDialog GetPDFSaveFileDialog()
        {
            // The dialog filters to .pdf, adds the pdf extension when the user leaves it out, and
            // asks before overwriting an existing file.
            return new SaveFileDialog
                       {
                           Filter = "Adobe PDF files (*.pdf)|*.pdf",
                           AddExtension = true,
                           CheckPathExists = true,
                           DefaultExt = "pdf",
                           OverwritePrompt = true,
                           Title = "PDF File Save Location",
                           ValidateNames = true
                       };
        }
    }
}
