/*
 * Describes one stored image: picture, raw buffer and stream forms, OCR text, position, document
 * ID and database name, with save, delete and OCR population calls. Implementers must also provide
 * disposal, cloning and comparison.
 */
using System;
using System.Drawing;
using System.IO;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.documents.image
{
    internal interface IImageData : IDisposable, ICloneable, IComparable
    {
        Image Image { get; }
        byte[] ImageBuffer { get; set; }
        Stream ImageStream { get; set; }
        string OCRText { get; set; }
        int ImagePosition { get; set; }
        ccID DocID { get; set; }
        string DatabaseName { get; set; }
        bool IsSample { get; }
        ccID ID { get; set; }
        ccID UserID { get; set; }

        void save();
        object delete(bool bHardDelete);
        void PopulateOCRData(WorkflowOcrResult result);
        void setImageBuffer(byte[] buffer, bool bCompress);
    }
}
