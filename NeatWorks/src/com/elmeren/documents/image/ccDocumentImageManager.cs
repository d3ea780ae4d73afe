/*
 * Keeps the image records of one document, plus the images queued for deletion, and turns their
 * dirty notifications into one dirty event for the owner. The public constructor loads each stored
 * image by ID through the data store and keeps only its metadata in memory. When no stored image
 * names an image database, it picks one. Callers add images through getNewImageData or the merge
 * methods and remove them with delete. They persist with save, which deletes the queued images
 * first and then saves the rest. ResetImagePositions relies on ccImageData sorting itself by
 * ImagePosition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using com.elmeren.datamodel;
using com.elmeren.io.datasource;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;

namespace com.elmeren.documents.image
{
    /// <summary>
    /// This factory is on every Document instance....ensure the most limited amount of data is stored.
    /// </summary>
    [Serializable()]
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1063:Implement IDisposable Correctly" )]
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Usage", "CA2213:Disposable fields should be disposed" )] // Because we want to dispose the collection after load.
    internal class ccDocumentImageManager : ISerializable, IDisposable
    {
        [NonSerialized()]
        public const int iLINE_ITEM = 0;
        [NonSerialized()]
        public const int iIMAGE_LIST = 1;

        /// <summary>
        /// Stamped onto every new image, and reassigned to every held image by resetDocID.
        /// </summary>
        private ccID _docID = null;
        /// <summary>
        /// Decides whether delete renumbers the images that follow the removed one. Only the public
        /// constructor sets it, so a deserialized instance keeps the enum's default.
        /// </summary>
        private readonly enumObjectTypes _objectType;
        [NonSerialized]
        public string sDATABASE_NAME = "";
        [NonSerialized]
        private readonly acDirtyEvents _dirtyEvents = new ccDirtyEvents();



        /// <summary>
        /// Holds IImageData items in display order. Positions are 1-based, while indexes into this
        /// list are 0-based.
        /// </summary>
        protected ArrayList _imageList = new ArrayList();
        /// <summary>
        /// Removed images wait here until save deletes them from the store. Nothing in this class
        /// empties this list.
        /// </summary>
        protected List<IImageData> _deletedImageList = new List<IImageData>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ccDocumentImageManager( ccID DocID, string sDatabaseName, enumObjectTypes objectType )
        {
            _docID = DocID;
            sDATABASE_NAME = sDatabaseName;
            _objectType = objectType;

            // The data store is given the document ID and database name as its data before load,
            // and load returns one object[] row per stored image.
            inDataStore DataStore = acDataStoreFactory.getDataStore( enumObjectTypes.DocumentImageManager );
            if( DocID != null )
            {
                ArrayList array = new ArrayList();

                array.Add( DocID );
                array.Add( sDATABASE_NAME );

                DataStore.setData(array);
                DataStore.setID(new ccID(enumObjectTypes.DocumentImageManager));

                array = DataStore.load( DataStore.getID(), objectType );

                for( int i = 0; i < array.Count; i++ )
                {
                    object[] Row = array[i] as object[];

                    if( Row != null )
                    {
                        // The using block disposes each image right after it is listed. That nulls
                        // its buffer and OCR text, which getImageBuffer reads back from the
                        // database when they are next needed.
                        using( ccImageData ImageData = new ccImageData(new ccID(Row[0].ToString()), objectType) )
                        {
                            ImageData.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet( DirtyBitSet );

                            _imageList.Add( ImageData );
                            // Each image overwrites the name, so the last loaded image decides the
                            // database the new images go to.
                            sDATABASE_NAME = ImageData.DatabaseName;
                        }
                        //starting to run into memory issues in out of box fatura on heavy
                        GC.Collect();
                    }
                }

                // The name is only still empty when no image row was loaded.
                if( sDATABASE_NAME.Length == 0 )
                {
                    byte iImageDBCurrent = ccObjectManager.getUserSession().ImageDBNumber;
                    sDATABASE_NAME = "ImageDB" + iImageDBCurrent;

                    // The session number cycles from 1 to 10. For example, a value of 10 yields
                    // "ImageDB10" and stores 1 for the next document, and a value of 3 yields
                    // "ImageDB3" and stores 4.
                    if( iImageDBCurrent == 10 )
                    {
                        iImageDBCurrent = 1;
                    }
                    else
                    {
                        iImageDBCurrent++;
                    }

                    ccObjectManager.getUserSession().ImageDBNumber = iImageDBCurrent;
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected ccDocumentImageManager( SerializationInfo info, StreamingContext context )
        {
            // Only the image list and document ID are restored. The deleted list and the dirty
            // events come back new from their field initializers.
            _imageList = info.GetValue( "oImageList", typeof( ArrayList ) ) as ArrayList;
            _docID = info.GetValue( "oDocID", typeof( ccID ) ) as ccID;
        }

        #region ISerializable Members

        public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            info.AddValue( "oImageList", _imageList );
            info.AddValue( "oDocID", _docID );
        }

        #endregion

        #region DirtyBit Stuff

        public void save()
        {
            // Deletions run before saves, so a queued image is removed from the store even if
            // saving a later image throws.
            foreach( IImageData ImageData in _deletedImageList )
            {
                ImageData.delete( true );
            }

            foreach( IImageData ImageData in _imageList )
            {
                ImageData.save();
            }
            // The cleared event fires only after every image has saved without throwing.
            _dirtyEvents.produceDirtyBitClearedEvent( this );
        }

        public void delete( int iImageIndex, bool bHardDelete )
        {
            // An out-of-range index is ignored silently, and no dirty event is raised.
            if( ( iImageIndex < 0 ) || ( iImageIndex >= ImageCount ) )
            {
                return;
            }

            object o = _imageList[iImageIndex];


            _deletedImageList.Add( (IImageData) o );
            _imageList.RemoveAt( iImageIndex );

            // The manager's own dirty event is raised here, because a removed image no longer
            // reaches DirtyBitSet through the list.
            _dirtyEvents.SendDirtyEventIfClean( this );

            // For these owner types, the images after the removed one are moved up by one so the
            // positions stay contiguous. For example, with positions 1,2,3,4, deleting index 1
            // leaves items at indexes 1 and 2 that change from 3,4 to 2,3.
            if( _objectType == enumObjectTypes.ExpenseReport || _objectType == enumObjectTypes.DigitalDocContainer || _objectType == enumObjectTypes.Contact )
            {
                for( int size = _imageList.Count; iImageIndex < size; iImageIndex++ )
                {
                    IImageData imgData = (IImageData) _imageList[iImageIndex];
                    imgData.ImagePosition -= 1;
                }
            }
        }

        /// <summary>
        /// Returns the list of IImageData
        /// </summary>
        /// <returns>ArrayList</returns>
        public System.Collections.ArrayList getImageList()
        {
            // The live list is returned, not a copy, so callers' changes affect ImageCount and
            // save.
            return _imageList;
        }

        public void setImageList( System.Collections.ArrayList oNewList )
        {
            // The new list is taken as is. Its images are not subscribed to DirtyBitSet, and no
            // positions or document IDs are adjusted.
            _imageList = oNewList;
        }

        public bool HasImages
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1808:AvoidCallsThatBoxValueTypes" )]
            get
            {
                return ImageCount > 0;
            }
        }

        public int ImageCount
        {
            get
            {
                return this._imageList.Count;
            }
        }

        // This guy is used in the destructors and clears all non-saved IMage information.
        public void clearAllImages()
        {
            // Entries are dropped without being disposed or queued for deletion, so nothing is
            // removed from the store.
            _imageList.Clear();
        }

        public void flushAllImages()
        {
            foreach( IImageData imageData in _imageList )
            {
                // Each image releases its buffers before the list is emptied.
                imageData.Dispose();
            }

            clearAllImages();
        }

        public IImageData getExistingImageData( int iImageIndex )
        {
            if( ( iImageIndex < 0 ) || ( iImageIndex >= ImageCount ) )
            {
                return null;
            }
            return getImageList()[iImageIndex] as IImageData;
        }

        /// <summary>
        /// Creates an unsaved image for this document and appends it. Its changes will mark the
        /// manager dirty.
        /// </summary>
        public IImageData getNewImageData()
        {
            ccImageData imageData = new ccImageData( _docID, sDATABASE_NAME );
            imageData.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet( DirtyBitSet );

            // The position is 1-based. With three images already held, the new one gets position
            // 4.
            imageData.ImagePosition = ImageCount;
            imageData.ImagePosition += 1;


            getImageList().Add( imageData );

            return imageData;
        }

        public void mergeImagesInto( ArrayList oImageListToMerge )
        {
            foreach( IImageData mergeData in oImageListToMerge )
            {
                IImageData imageData = getNewImageData();
                try
                {
                    // Bytes are copied without JPEG conversion, then saved at once. The source and
                    // the new image are both disposed, so only metadata stays in memory. The new
                    // image stays in the list.
                    imageData.setImageBuffer( mergeData.ImageBuffer, false );
                    imageData.OCRText = mergeData.OCRText;

                    imageData.save();

                    mergeData.Dispose();
                }
                finally
                {
                    if( imageData != null )
                    {
                        imageData.Dispose();
                    }
                }

                // Again, low memory...this is the spot!
                GC.Collect();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Usage", "CA2202:Do not dispose objects multiple times" )]
        public void mergeImageInto( IImageData imageData )
        {
            // The using block disposes the new image after its save. Its entry remains in the
            // image list.
            using( IImageData newImageData = getNewImageData() )
            {
                newImageData.setImageBuffer( imageData.ImageBuffer, false );
                newImageData.OCRText = imageData.OCRText;

                newImageData.save();

                imageData.Dispose();
            }

            GC.Collect();
        }

        public void resetDocID( ccID oID )
        {
            _docID = oID;

            // Both lists are updated, so pending deletes and later saves use the new document ID.
            foreach( IImageData imageData in _deletedImageList )
            {
                imageData.DocID = oID;
            }

            foreach( IImageData imageData in _imageList )
            {
                imageData.DocID = oID;
            }
        }

        /// <summary>
        /// Subscribed to every loaded or new image, so that a change in any one of them surfaces as
        /// the manager's dirty event.
        /// </summary>
        public void DirtyBitSet( object Sender, DirtyEventArgs Event )
        {
            _dirtyEvents.SendDirtyEventIfClean( this );
        }

        #endregion

        #region IDataObjectEvents Members

        public acDirtyEvents DirtyEvents
        {
            get
            {
                return _dirtyEvents;
            }
        }

        #endregion

        #region IDisposable Members

        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed" )] // It's right below.
        public void Dispose()
        {
            // Images are disposed but kept in both lists. Their bytes are read again from the
            // database on demand.
            if( _imageList != null )
            {
                foreach( IImageData imageData in _imageList )
                {
                    imageData.Dispose();
                }
            }

            if( _deletedImageList != null )
            {
                foreach( IImageData imageData in _deletedImageList )
                {
                    imageData.Dispose();
                }
            }
        }
        #endregion

        public void ResetImagePositions()
        {
            int imagePosition = 1;

            // The sort goes through ccImageData.CompareTo, so images end up ordered by their
            // current ImagePosition. They are then renumbered from 1 without gaps, so positions
            // 2,5,9 become 1,2,3. Each assignment also raises that image's dirty event.
            _imageList.Sort();
            foreach( IImageData imageData in _imageList )
            {
                imageData.ImagePosition = imagePosition;
                ++imagePosition;
            }
        }
    }
}
