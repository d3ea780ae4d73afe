namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// Internal class to pass data between the workflow and the UI
    /// </summary>
    public class WorkflowData
    {
        /// <summary>
        /// Public fields, so null means not yet filled; OriginalImageData keeps the image as it was
        /// before processing.
        /// </summary>
        public byte[] ImageData;
        public byte[] OriginalImageData;
        public NeatWorksParsedData ParsedData;
        public WorkflowOcrResult OCRResult;
        public WorkflowDocumentType DocumentType;
        public byte[] Thumbnail;

        public WorkflowData()
        {
        }

    }
}
