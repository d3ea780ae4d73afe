using System;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.IO;

namespace MiraTro.Components.Scanning
{
	/// <summary>
	/// A single scanned page with its image, OCR text and parsed data; image storage can be
	/// swapped.
	/// </summary>
	public interface IQuickScanPage
	{
		Guid PageID { get; set; }
		WorkflowDocumentType DocumentType { get; set; }
		byte[] Thumbnail { get; set; }
		string OcrText { get; set; }
		IPageImageStorage ImageStorage { get; }
		Type ImageStorageType { get; }
		string ImageStorageLocation { get; }
		byte[] ImageData { get; set; }
		byte[] OriginalImageData { get; set; }
		NeatWorksParsedData ParsedData { get; set; }
		WorkflowOcrResult OCRResult { get; set; }

		string Serialize( CustomXmlWriter parentWriter );
		void RemoveImagesFromPersistentStorage();
		
		/// <summary>
		/// Should write the image data to the designated persistant storage. 
		/// </summary>
		void PushImagesToPersistentStorage();

		/// <summary>
		/// Should retrieve the raw image data from persistant storage. 
		/// </summary>
		string GetImageDataInFile();

		/// <summary>
		/// Moves the page's images to newStorage.
		/// </summary>
		void ChangeStorage( IPageImageStorage newStorage );

		/// <summary>
		/// Detaches the image data from persistant storage. 
		/// 
		/// After a call to this method no image data is 
		/// stored persistantly. The image may be garbage collected. 
		/// </summary>
		void DetachImageData();
	}
}
