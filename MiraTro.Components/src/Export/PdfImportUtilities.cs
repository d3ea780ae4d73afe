using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MiraTro.Components.Branding;
using MiraTro.Components.Forms;
using O2S.Components.PDF4NET;
using System.IO;
using System.Text; 

namespace MiraTro.Components.Export
{
    /// <summary>
    /// Static helpers that import user-picked PDFs. The last folder used is kept in a static field,
    /// so it lasts for the life of the process.
    /// </summary>
    public class PdfImportUtilities
    {

        /// <summary>
        /// Null until a dialog returns OK with an existing first file. It is read only when the
        /// next open dialog is built.
        /// </summary>
        private static string LastUsedImportFolder;

        /// <summary>
        /// Displays a file open dialog to the user asking them to select PDF files,
        /// reads the password protection from each pdf file (if any) and then prompts the user
        /// for the password to the file.
        /// </summary>
        /// <returns>
        /// Returns a list of PdfFileInfo structures - structure contains the location of an unprotected
        /// copy of the selected pdf file on disk (the password is null since the copy needs none).
        /// If the file open dialog is cancelled, an empty list is returned.
        /// </returns>
        public static List<PdfFileInfo> GetPdfFileLocationsFromUser()
        {
            List<PdfFileInfo> filesToExport = new List<PdfFileInfo>();

            string[] pdfFiles = ShowFileOpenDialog();
            if (pdfFiles == null)
                return filesToExport;

            foreach (string pdfFile in pdfFiles)
            {
                // Let's confirm this baby is a PDF.  Despite the filter, it can still mutate.
                if (!FileIsAPdf(pdfFile))
                {
                    NotifyUserThatFileIsNotAPdf(pdfFile);
                    continue;
                }

                string password = null;
                if (PdfIsPasswordProtected(pdfFile))
                {
                    password = GetPasswordFromUser(pdfFile);
                    if (password == null)
                        continue; //they cancelled out of the password screen
                }

                // The password is used once, to write the unprotected copy. The copy is then
                // listed with a null password.
                string pdfFilename = CopyPdfAndRemoveDRM(pdfFile, password);

                filesToExport.Add(new PdfFileInfo(pdfFilename, null));
            }

            return filesToExport;
        }

        private static void NotifyUserThatFileIsNotAPdf(string file)
        {
            using (Form invisibleForm = FormUtilities.GetInvisibleForm())
            {
                MessageBox.Show(invisibleForm,
                                "Unable to import file - not a valid PDF file.\n\n" + file,
                                "Unable to Import File",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private static string[] ShowFileOpenDialog()
        {
            string[] pdfFiles;
            using (Form invisibleForm = FormUtilities.GetInvisibleForm())
            {

            OpenFileDialog importPDF = GetPDFOpenFileDialog();
            invisibleForm.TopMost = true;
            invisibleForm.Focus();

            DialogResult result = importPDF.ShowDialog(invisibleForm);

            // Cancel or close gives null, and the caller then returns an empty list.
            pdfFiles = (result == DialogResult.OK ? importPDF.FileNames : null);
            if (pdfFiles != null && pdfFiles.Length > 0)
            {
                // The folder is taken from the first selected file only, since a single
                // multi-select pick comes from one folder.
                if (File.Exists(pdfFiles[0]))
                {
                    LastUsedImportFolder = Path.GetDirectoryName(pdfFiles[0]);
                }
            }
            }
            return pdfFiles;
        }

        private static string GetPasswordFromUser(string file)
        {
            using (Form invisibleForm = FormUtilities.GetInvisibleForm())
            {
            // The check is passed in so the form can test each entered password before it returns
            // OK.
            PdfImportPassword passwordForm = new PdfImportPassword(file, PdfPasswordIsCorrect);
            DialogResult result = passwordForm.ShowDialog(invisibleForm);

            return (result == DialogResult.OK ? passwordForm.Password : null);
            }
        }

        private static OpenFileDialog GetPDFOpenFileDialog()
        {
            OpenFileDialog importPDF = new OpenFileDialog();
            importPDF.Filter = "Adobe PDF files (*.pdf)|*.pdf";
            importPDF.AddExtension = true;
            importPDF.CheckPathExists = true;
            importPDF.DefaultExt = "pdf";
            importPDF.Title = "PDF File Location";
            importPDF.ValidateNames = true;
            importPDF.Multiselect = true;
            importPDF.CheckFileExists = true;

            if (LastUsedImportFolder != null && Directory.Exists(LastUsedImportFolder))
            {
                importPDF.InitialDirectory = LastUsedImportFolder;
            }

            return importPDF;
        }


        public static bool FileIsAPdf(string filename)
        {
            if (!File.Exists(filename))
                return false;

            using (FileStream fs = new FileStream(filename,FileMode.Open,FileAccess.Read,FileShare.Read))
            {
                // Files under 1024 bytes are rejected even if they start with a PDF header. For
                // example, a 900-byte file returns false.
                if (fs.Length < 1024)
                    return false;

               byte[] buffer = new byte[1024];
                // The length check above ensures the file holds at least the 1024 bytes asked for
                // here.
                fs.Read(buffer, 0, 1024);

                string sig = Encoding.ASCII.GetString(buffer);
                // The match is a case-insensitive "%PDF-1." at offset zero, so a header starting
                // "%PDF-2" returns false.
                return sig.StartsWith("%PDF-1.", true, System.Globalization.CultureInfo.InvariantCulture);
            }
        }



        private static bool PdfIsPasswordProtected(string pdfFilename)
        {
            if (!System.IO.File.Exists(pdfFilename))
                throw new FileNotFoundException("File not found", pdfFilename);

            //open the PDF file with no password and see if it fails - if so, its
            //password protected
            try
            {
                using (PDFDocument pdf = new PDFDocument(pdfFilename))
                {
                    // Opening without a password worked, so the file counts as unprotected. A
                    // constructed object is never null, so this returns false.
                    return pdf == null;
                }
            }
            catch (PDFParserException parserException)
            {
                // Only a parser error whose message contains "invalid password" counts as
                // protected. Any other parser error counts as unprotected.
                return parserException.Message.ToLowerInvariant().Contains("invalid password");
            }
            catch (Exception)
            {
                //treat all other exceptions as if pdf is indeed just corrupt
                return false;
            } 
        }

        private static bool PdfPasswordIsCorrect(string pdfFilename, string password)
        {
            if (!System.IO.File.Exists(pdfFilename))
                throw new System.IO.FileNotFoundException("File not found", pdfFilename);

            try
            {
                // ASCII encoding turns each non-ASCII character into '?', so such passwords are
                // compared in that form.
                using (PDFDocument pdf = new PDFDocument(pdfFilename, System.Text.Encoding.ASCII.GetBytes(password)))
                {
                    return pdf != null;
                }
            }
            catch (Exception)
            {
                return false;
            } 
        }

        /// <summary>
        /// Read source pdf and save a copy into temp location, remove any drm using our password, return temp location
        /// </summary>
        public static string CopyPdfAndRemoveDRM(string pdfFilename, string password)
        {
            // Stays null for unprotected files, which are then opened with no owner password.
            byte[] oOwnerPassword = null;

            if (password != null)
                oOwnerPassword = System.Text.Encoding.ASCII.GetBytes(password);

            // Only the unique temp file name is reused. The copy is written under that name in the
            // scan folder.
            string tempCopyPDFName = Path.GetTempFileName();
            string tempSavePDFName = Path.GetFileName(tempCopyPDFName);
            string tempPDFName = Path.Combine(ccNameFactory.QUICKSCAN_FOLDER, tempSavePDFName);

            try
            {
                using (PDFDocument pdf = new PDFDocument(pdfFilename, oOwnerPassword))
                {
                    pdf.SaveToFile(tempPDFName);
                }
            }
            catch (Exception) // PDF corruption can be deep - fall back to copying the original
            {
                // This fallback writes the original bytes unchanged, overwriting any file of the
                // same name.
                File.Copy(pdfFilename, tempPDFName, true);
            }

            return tempPDFName;
        }


    }
}
