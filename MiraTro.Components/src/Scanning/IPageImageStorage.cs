namespace MiraTro.Components.Scanning
{
	/// <summary>
	/// Storage for a page's image and its original, unedited image; StorageTypeName names the kind
	/// of storage.
	/// </summary>
	public interface IPageImageStorage
	{
		string StorageTypeName { get; }
		string ImageDataLocation { get; set; }
		string OriginalImageDataLocation { get; set; }
		byte[] ImageData { get; set; }
		byte[] OriginalImageData { get; set; }

		/// <summary>
		/// Deletes both images from persistent storage.
		/// </summary>
		void RemoveImagesFromPersistentStorage();

		string GetImageDataInFile();

		/// <summary>
		/// Should write the image data to the designated persistant storage. 
		/// </summary>
		void PushImagesToPersistentStorage();

		/// <summary>
		/// Detaches the image data from persistant storage. 
		/// 
		/// After a call to this method no image data is 
		/// stored persistantly. The image may be garbage collected. 
		/// </summary>
		void DetachImageData();
	}
}
