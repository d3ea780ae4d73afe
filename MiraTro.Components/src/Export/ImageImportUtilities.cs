using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ccNameFactory = MiraTro.Components.Branding.ccNameFactory;
using FormUtilities = MiraTro.Components.Forms.FormUtilities;
using IImageProcessing = PeltaBex.SynoNix.SDK.Interop.IImageProcessing;

namespace MiraTro.Components.Export
{
    /// <summary>
    /// Lets the user pick image files and copies each valid one into the quick-scan folder.
    /// </summary>
    public class ImageImportUtilities
    {
        /// <summary>
        /// Kept for the life of the process so the next import dialog opens in the folder used
        /// last.
        /// </summary>
        private static string LastUsedImportFolder;

        /// <summary>
        /// Returns an empty list when the dialog is cancelled. Each invalid file is reported and
        /// skipped without stopping the rest.
        /// </summary>
        public static List<FileInfo> GetImageFileLocationsFromUser(IImageProcessing imageProcessing)
        {
            var imageFiles = new List<FileInfo>();

            string[] sourceFiles = ShowFileOpenDialog();

            if (sourceFiles == null)
            {
                return imageFiles;
            }

            // Process each source file independently
            foreach (string file in sourceFiles)
            {
                if (!IsValidImageFile(file, imageProcessing))
                {
                    NotifyUserNotValidImage(file);
                    continue;
                }

                // Works on a copy so later processing never changes or locks the user's original
                // file.
                string tempImageFileName = MakeATempCopyOfTheFile(file);
                imageFiles.Add(new FileInfo(tempImageFileName));
            }

            return imageFiles;
        }

        /// <summary>
        /// A file counts as valid only if the image library can load it; any exception it throws
        /// means invalid.
        /// </summary>
        public static bool IsValidImageFile(string file, IImageProcessing imageProcessing)
        {
            try
            {
                imageProcessing.LoadImageFromFile(file);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private static void NotifyUserNotValidImage(string file)
        {
            // The invisible owner form keeps the message box tied to a window even when no other
            // form is shown.
            using (Form dummyForm = FormUtilities.GetInvisibleForm())
            {
                MessageBox.Show(dummyForm, "Unable to import file - not a valid Image file.\n\n" + file,
                                "Unable to Import File", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public static string MakeATempCopyOfTheFile(string file)
        {
            // GetTempFileName creates an empty file in the temp folder; only its unique name is
            // reused here, inside the quick-scan folder.
            string tempName = Path.GetTempFileName();
            string tempFileName = Path.GetFileName(tempName);
            string tempImageFileName = Path.Combine(ccNameFactory.QUICKSCAN_FOLDER, tempFileName);
            // Overwrite is allowed because the name may already exist there.
            File.Copy(file, tempImageFileName, true);
            var tempFile = new FileInfo(tempImageFileName);
            // Cleared so a read-only source does not leave a copy that cannot be changed or
            // deleted later.
            tempFile.IsReadOnly = false;
            return tempImageFileName;
        }

        private static string[] ShowFileOpenDialog()
        {
            string[] sourceFiles;
            using (Form dummyForm = FormUtilities.GetInvisibleForm())
            {
                OpenFileDialog openFile = GetPDFOpenFileDialog();

                // TopMost on the owner form keeps the dialog in front of other windows.
                dummyForm.TopMost = true;
                dummyForm.Focus();

                DialogResult result = openFile.ShowDialog(dummyForm);
                sourceFiles = result == DialogResult.OK ? openFile.FileNames : null;

                // Save the root folder if there is something to save.
                if (sourceFiles != null && (sourceFiles.Length > 0) && File.Exists(sourceFiles[0]))
                {
                    LastUsedImportFolder = Path.GetDirectoryName(sourceFiles[0]);
                }
            }
            return sourceFiles;
        }

        private static OpenFileDialog GetPDFOpenFileDialog()
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Filter = "All Formats (*.BMP, *.GIF, *.JPEG, *.PNG, *.TIFF)|*.bmp; *.gif;*.jpg;*jpeg;*.png;*.tif;*.tiff" + // This is "All Formats"
                "|Windows Bitmap (*.BMP)|*.bmp" + // This is Windows Bitmap
                "|CompuServe GIF (*.GIF)|*.gif" + // This is CompuServe GIF                
                "|JPEG (*.JPG & *JPEG)|*.jpg;*jpeg" + // This is JPEG
                "|Portable Network Graphics (*.PNG)|*.png" + // This is Portable Network Graphics
                "|Tagged Image Format (*.TIFF)|*.tif;*.tiff"; // This is Tagged Image Format

            /* AddExtension - Automatically adds an extension if the user omits the extension. */
            fileDialog.AddExtension = true;
            /* CheckPathExists - Displays an error message if the user specifies a path that does not exist. */
            fileDialog.CheckPathExists = true;
            /* Title - Title to display at the top of the dialog box. */
            fileDialog.Title = "Select Image(s) to Import";
            /* ValidateNames - The dialog box accepts names with long file names. */
            fileDialog.ValidateNames = true;
            /* Multiselect - Allow for multiple images to be imported at once. */
            fileDialog.Multiselect = true;
            /* CheckFileExists - Displays an error message if the user specifies a file that does not exist. */
            fileDialog.CheckFileExists = true;

            if ((LastUsedImportFolder != null) && Directory.Exists(LastUsedImportFolder))
            {
                fileDialog.InitialDirectory = LastUsedImportFolder;
            }
            return fileDialog;
        }
    }
}
