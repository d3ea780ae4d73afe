using System.Windows.Forms;


namespace SupportCenter
{
    /// <summary>
    /// Asks what to do after a file failed to upload: Retry sends the chunk again, Ignore skips the
    /// file, Abort ends the report.
    /// </summary>
    internal static class UploadErrorForm
    {
        public static DialogResult Show(string fileName, string errorMessage)
        {
            return MessageBox.Show("The file " + fileName + " could not be sent:\r\n\r\n" + errorMessage,
                "Upload Error",
                MessageBoxButtons.AbortRetryIgnore,
                MessageBoxIcon.Error);
        }
    }
}
