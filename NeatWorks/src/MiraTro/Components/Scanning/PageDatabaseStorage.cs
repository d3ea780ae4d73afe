/*
 * Keeps a scanned page's current and original images as image records in the database, tracking
 * each by the string form of its record ID. Setting ImageData or OriginalImageData saves the bytes
 * through SaveImageToDatabase and stores the ID it returns, and reading them loads the record back
 * by that ID. Assigning null deletes an existing record and clears its location.
 * RemoveImagesFromPersistentStorage deletes both records, while DetachImageData only forgets the
 * current image's location and leaves the record in place.
 */
using System;
using System.IO;
using com.elmeren.documents.image;
using com.elmeren.utilities;

namespace MiraTro.Components.Scanning
{
    public class PageDatabaseStorage : IPageImageStorage
    {
        public const string STORAGE_TYPE_NAME = "Database";

        private readonly string _databaseName;
        private string _imageDataLocation;
        private string _originalImageDataLocation;


        public PageDatabaseStorage(string databaseName)
        {
            _databaseName = databaseName;
        }

        public string DatabaseName
        {
            get { return _databaseName; }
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

        /// <summary>
        /// The setter replaces the stored location with whatever SaveImageToDatabase returns, so a
        /// first save assigns a new ID and a null value clears it.
        /// </summary>
        public byte[] ImageData
        {
            get { return GetImageFromDatabase(_imageDataLocation); }
            set { _imageDataLocation = SaveImageToDatabase(_imageDataLocation, value); }
        }

        public byte[] OriginalImageData
        {
            get { return GetImageFromDatabase(_originalImageDataLocation); }
            set { _originalImageDataLocation = SaveImageToDatabase(_originalImageDataLocation, value); }
        }

        private byte[] GetImageFromDatabase(string location)
        {
            // An image that was never saved has no location, so null is returned without touching
            // the database.
            if (String.IsNullOrEmpty(location))
                return null;

            ccImageData imageObj = GetImageDataObject(location);
            return imageObj.ImageBuffer;
        }

        private static ccImageData GetImageDataObject(string location)
        {
            if(String.IsNullOrEmpty(location))
                return null;
            return new ccImageData(new ccID(location), enumObjectTypes.Image);
        }

        /// <summary>
        /// Handles three cases: null data with a known location deletes that record and returns
        /// null; no location creates a record under a fresh GUID in _databaseName; a known location
        /// reopens the existing record and overwrites its buffer.
        /// </summary>
        private string SaveImageToDatabase(string location, byte[] imageData)
        {
            ccImageData imageObj;

            if (imageData == null && !String.IsNullOrEmpty(location))
            {
                imageObj = new ccImageData(new ccID(location), enumObjectTypes.Image);
                imageObj.delete(true);
                return null;
            }
            
            if (String.IsNullOrEmpty(location))
            {
                location = Guid.NewGuid().ToString();
                imageObj = new ccImageData(new ccID(location), _databaseName);
            }
            else
            {
                imageObj = new ccImageData(new ccID(location), enumObjectTypes.Image);
            }

            imageObj.setImageBuffer(imageData, false);
            imageObj.save();

            // The ID is read before Dispose so the returned location is taken while the record
            // object is still live.
            string imageDataLocation = imageObj.ID.ToString();
            imageObj.Dispose();

            return imageDataLocation;
        }

        /// <summary>
        /// Writes the current image to a new temporary file and returns its path; the file is left
        /// for the caller to use and remove.
        /// </summary>
        public string GetImageDataInFile()
        {
            string tempName = Path.GetTempFileName();
            File.WriteAllBytes(tempName, ImageData);
            return tempName;
        }

        public void PushImagesToPersistentStorage()
        {
            // there is no other persistent storage to push to
            // perform no operation here
        }

        public void DetachImageData()
        {
            _imageDataLocation = null;
        }

        public void RemoveImagesFromPersistentStorage()
        {
            if (!String.IsNullOrEmpty(_imageDataLocation))
            {
                var imageObj = new ccImageData(new ccID(_imageDataLocation), enumObjectTypes.Image);
                imageObj.delete(true);
                _imageDataLocation = null;
            }
            if (!String.IsNullOrEmpty(_originalImageDataLocation))
            {
                var imageObj = new ccImageData(new ccID(_originalImageDataLocation), enumObjectTypes.Image);
                imageObj.delete(true);
                _originalImageDataLocation = null;
            }
        }

        #endregion
    }
}
