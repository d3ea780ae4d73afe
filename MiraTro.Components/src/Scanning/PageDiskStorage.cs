using System;
using System.IO;

namespace MiraTro.Components.Scanning
{
    /// <summary>
    /// Keeps page images as files on disk, tracked by their paths. New images are written to the
    /// images folder under a fresh GUID name.
    /// </summary>
    public class PageDiskStorage : IPageImageStorage
    {
        public const string STORAGE_TYPE_NAME = "Disk";

        private readonly string _imagesFolder;
        private string _imageDataLocation;
        private string _originalImageDataLocation;

        public PageDiskStorage(string imagesFolder)
        {
            _imagesFolder = imagesFolder;
        }

        #region IPageImageStorage Members

        public string StorageTypeName
        {
            get { return STORAGE_TYPE_NAME; }
        }

        public string ImageDataLocation
        {
            get { return _imageDataLocation; }
            set { _imageDataLocation = value; }
        }

        public string OriginalImageDataLocation
        {
            get { return _originalImageDataLocation; }
            set { _originalImageDataLocation = value; }
        }

        public byte[] ImageData
        {
            get { return GetImageFromDisk(_imageDataLocation); }
            // Setting null deletes the file and clears the location; setting bytes writes them
            // over the file, or to a new one when there is none yet.
            set { _imageDataLocation = SaveImageToDisk(_imageDataLocation, value); }
        }

        public byte[] OriginalImageData
        {
            get { return GetImageFromDisk(_originalImageDataLocation); }
            set { _originalImageDataLocation = SaveImageToDisk(_originalImageDataLocation, value); }
        }

        private static byte[] GetImageFromDisk(string location)
        {
            if (String.IsNullOrEmpty(location) || !File.Exists(location))
                return null;

            return File.ReadAllBytes(location);
        }

        private string SaveImageToDisk(string location, byte[] imageData)
        {
            if (imageData == null)
            {
                DeleteImageFile(location);
                return null;
            }

            if (String.IsNullOrEmpty(location))
            {
                location = Path.Combine(_imagesFolder, Guid.NewGuid() + ".img");
            }
            File.WriteAllBytes(location, imageData);
            return location;
        }

        private static void DeleteImageFile(string location)
        {
            if (!String.IsNullOrEmpty(location) && File.Exists(location))
            {
                File.Delete(location);
            }
        }

        /// <summary>
        /// The caller owns the temporary file and must delete it.
        /// </summary>
        public string GetImageDataInFile()
        {
            string tempName = Path.GetTempFileName();
            File.WriteAllBytes(tempName, ImageData);
            return tempName;
        }

        public void PushImagesToPersistentStorage()
        {
            // the images are written to disk as soon as they are set
            // perform no operation here
        }

        /// <summary>
        /// Only the reference is dropped; the file stays in place for whoever now owns it.
        /// </summary>
        public void DetachImageData()
        {
            _imageDataLocation = null;
        }

        /// <summary>
        /// Deletes both the processed and the original image file when present and clears each
        /// location, so a second call does nothing.
        /// </summary>
        public void RemoveImagesFromPersistentStorage()
        {
            DeleteImageFile(_imageDataLocation);
            _imageDataLocation = null;
            DeleteImageFile(_originalImageDataLocation);
            _originalImageDataLocation = null;
        }

        #endregion
    }
}
