/*
 * Represents one stored image: its position in the document, creation and modification dates,
 * owning document ID and image database name, and its image bytes and OCR text, which are loaded
 * lazily. The constructor taking a database name makes a new image. The constructor taking an
 * object type loads only the metadata row through the data store. Image bytes and OCR text come
 * from a direct IMAGES query in getImageBuffer, and Dispose drops them so they can be read again
 * by ID. save writes an eight-slot row when the dirty bit is set and bytes exist. Property setters
 * raise dirty events that the owning manager listens to.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using Image=System.Drawing.Image;
using MiraTro.Components.Database;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.documents.image
{
    [Serializable]
    internal class ccImageData : acNRBase, IImageData, IDisposable, ICloneable, IComparable
    {
        /// <summary>
        /// Not serialized, so a deserialized image has no database name until DatabaseName is set.
        /// </summary>
        [NonSerialized]
        private string _databaseName;
        private int _imagePosition;
        private DateTime _dateCreated;
        private DateTime _dateModified;
        private byte[] _imageBuffer;
        private ccID _docID;
        private string _ocrText;
        /// <summary>
        /// Set only by the loading constructor.
        /// </summary>
        private readonly enumObjectTypes _objectType;


        /// <summary>
        /// Creates an image for a new record. It is passed no ID and does not touch the store.
        /// </summary>
        public ccImageData( ccID docID, string databaseName )
            : base( null, enumObjectTypes.Image )
        {
            _docID = docID;
            _databaseName = databaseName;
        }

        public ccImageData( ccID docID, enumObjectTypes objectType )
            : base( docID, enumObjectTypes.Image )
        {
            _objectType = objectType;
            // Reads only metadata here. The bytes and OCR text stay null until first requested.
            load( objectType );
        }

        /// <summary>
        /// WE WANT TO LOAD THE image BUFFER RIGHT AFTER loading THE IMAGE INFORMATION
        /// This may slow things down a bit, but keeping this object alive for memory
        /// constraints was even more important
        /// </summary>
        protected override ArrayList load( enumObjectTypes objectType )
        {
            DataStore.setID( this.ID );
            ArrayList returnArray = base.load( objectType );

            // Only the first row is read. An empty result throws from the indexer before the null
            // check is reached.
            object[] dataRow = returnArray[0] as object[];

            if( dataRow == null )
            {
                throw new Exception( "image array returned null" );
            }

            // Row layout: 1 is position, 2 is created, 3 is modified, 4 is the document ID, and 5
            // is the database name. Slot 0 is not read here.
            this._imagePosition = (int) dataRow[ 1];
            this._dateCreated = (DateTime) dataRow[ 2];
            this._dateModified = (DateTime) dataRow[ 3];
            this._docID = new ccID(dataRow[4].ToString());
            this._databaseName = (string) dataRow[ 5];

            return returnArray;
        }


        public override void save()
        {
            // Skipped unless dirty. When the buffer is not in memory, the getImageBuffer call
            // reads it from the database first, so a row without bytes there is never saved.
            if( DirtyEvents.getDirtyBitStatus() && getImageBuffer() != null )
            {
                // The slots match the layout read by load, with 6 holding the image bytes and 7
                // holding the OCR text.
                object[] data = new object[ 8];

                data[ 0] = this.ID;
                data[ 1] = this._imagePosition;
                data[ 6] = getImageBuffer();
                if( this._ocrText == null )
                {
                    // The stored OCR text is read without replacing the new image bytes.
                    SetImageAndOcrData(false);
                }
                data[ 7] = this._ocrText;
                data[ 2] = this._dateCreated;
                data[ 3] = this._dateModified;
                data[ 4] = this._docID;
                data[ 5] = this._databaseName;


                ArrayList array = new ArrayList();
                array.Add(data);
                DataStore.save(array, this.ID);
                // The stored row carries the modification date from before this save. The new time
                // is only kept in memory.
                this._dateModified = DateTime.Now;
                DirtyEvents.produceDirtyBitClearedEvent(this);
            }
        }

        public override object delete( bool bHardDelete )
        {
            // Only the store record is removed. The in-memory fields remain.
            DataStore.delete( bHardDelete, ID );
            return this;
        }

        public object Clone()
        {
            // The copy has no document ID and gets fresh dates, and the byte array and text are
            // copied. It is marked dirty only when MakeDirtyWhenCloned is set.
            ccImageData imageData = new ccImageData(null, _databaseName);
            imageData._imagePosition = this._imagePosition;

            if( getImageBuffer() != null )
            {
                imageData._imageBuffer = (byte[]) getImageBuffer().Clone();
            }
            if( this._ocrText != null )
            {
                imageData._ocrText = (string) this._ocrText.Clone();
            }

            imageData._dateCreated = DateTime.Now;
            imageData._dateModified = DateTime.Now;

            if( MakeDirtyWhenCloned )
            {
                imageData.DirtyEvents.SendDirtyEventIfClean(this);
            }

            return imageData;
        }

        #region IComparable Members

        /// <summary>
        /// Will order the list by image position
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public int CompareTo( object o )
        {
            // Any non-ccImageData compares as equal, so such items keep no defined order when
            // sorted.
            if( o is ccImageData )
            {
                ccImageData imageData = (ccImageData) o;
                int iCompare = ( ImagePosition );
                int iCompareTo = ( imageData.ImagePosition );
                return iCompare.CompareTo( iCompareTo );
            }
            return 0;
        }

        #endregion

        #region Serialization

        protected ccImageData( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            // A missing or mistyped entry throws, and the catch keeps whatever fields were already
            // read. Fields after the failure keep their defaults.
            try
            {
                _imageBuffer = (byte[]) info.GetValue( "abImageBuffer", typeof( byte[] ) );
                byte[] ocrBytes = (byte[]) info.GetValue( "abOCRBuffer", typeof( byte[] ) );

                if( ocrBytes != null )
                {
                    // OCR text travels as ASCII, so any non-ASCII character comes back as '?'.
                    _ocrText = System.Text.Encoding.ASCII.GetString( ocrBytes );
                }

                _imagePosition = info.GetInt32( "byImagePosition" );
                _dateCreated = info.GetDateTime( "oDateCreated" );
                _dateModified = info.GetDateTime( "oDateModified" );
                _docID = info.GetValue( "oDocID", typeof( ccID ) ) as ccID;
            }
            catch( Exception )
            {
            }
        }

        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );

            // Calling the getters can read bytes and OCR text from the database, so a disposed
            // image is still serialized in full.
            info.AddValue( "abImageBuffer", getImageBuffer() );
            info.AddValue( "abOCRBuffer", getOCRBytes() );
            info.AddValue( "byImagePosition", _imagePosition );
            info.AddValue( "oDateCreated", _dateCreated );
            info.AddValue( "oDateModified", _dateModified );
            info.AddValue( "oDocID", _docID );
        }

        #endregion

        public Image Image
        {
            get
            {
                // A new Image is decoded from a fresh stream on every access.
                return Image.FromStream( ImageStream );
            }
        }

        public byte[] ImageBuffer
        {
            get
            {
                return getImageBuffer();
            }
            set
            {
                // Bytes assigned here are converted to JPEG, or stored raw if the conversion
                // throws.
                setImageBuffer( value, true );
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }

        public Stream ImageStream
        {
            get
            {
                byte[] imageBuffer = getImageBuffer();

                if( imageBuffer != null )
                {
                    // Each call wraps the current buffer in a new stream, with no copy of the
                    // bytes.
                    return new MemoryStream( imageBuffer );
                }

                return null;
            }
            set
            {
                // The whole stream is read and then closed, and the bytes are stored without
                // conversion.
                setImageBuffer( ConvertImageStream( value ), false );
            }
        }

        public string OCRText
        {
            get
            {
                // The reload happens only when the bytes are also missing. If the bytes are in
                // memory and the OCR text is null, this returns null without a query.
                if( _ocrText == null )
                {
                    //Calling GetImageBuffer populates OCR Text also.
                    getImageBuffer();
                }

                return _ocrText;
            }
            set
            {
                _ocrText = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }

        public void PopulateOCRData(WorkflowOcrResult result)
        {
            OCRText = result.Ascii;
            // Setting through ImageBuffer runs the processed image through JPEG conversion.
            ImageBuffer = result.ProcessedRotatedImage;
        }

        #region public Properties

        public int ImagePosition
        {
            get
            {
                return _imagePosition;
            }
            set
            {
                _imagePosition = value;
                DirtyEvents.SendDirtyEventIfClean( this );
            }
        }

        public ccID DocID
        {
            get
            {
                return _docID;
            }
            set
            {
                // Unlike ImagePosition, changing this does not raise a dirty event.
                _docID = value;
            }
        }

        public string DatabaseName
        {
            get
            {
                return _databaseName;
            }
            set
            {
                _databaseName = value;
            }
        }

       
        /// <summary>
        /// Only releases memory. Since ID and database name remain, the getters can read the data
        /// back, so the object stays usable.
        /// </summary>
        public void Dispose()
        {
            _imageBuffer = null;
            _ocrText = null;
        }

        #endregion

        private static byte[] ConvertImageStream(Stream stream)
        {
            // The buffer is sized from Length, so the stream must report its length.
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            stream.Close();
            return buffer;
        }

        private byte[] getOCRBytes()
        {
            if( _ocrText == null )
            {
                //Calling GetImageBuffer populates OCR Text also.
                getImageBuffer();
                if( this._ocrText == null )
                {
                    return null;
                }
            }

            return System.Text.Encoding.ASCII.GetBytes( this._ocrText );
        }

        /// <summary>
        /// The reload happens when the bytes are null, for example after Dispose. It also
        /// overwrites the OCR text when the row has one.
        /// </summary>
        private byte[] getImageBuffer()
        {
            if( _imageBuffer == null )
            {
                SetImageAndOcrData(true);
            }

            return _imageBuffer;
        }

        private void SetImageAndOcrData(bool readImage)
        {
            using (IDataReader reader = GetReaderThatHasImageAndOcrData())
            {
                // If no row matches the ID, both fields keep their current values.
                if (reader.Read())
                {
                    if (readImage)
                        this._imageBuffer = (byte[])reader.GetValue(0);
                    // A database NULL arrives as DBNull.Value, whose ToString is an empty string,
                    // so the text becomes "" rather than null.
                    object oOCRBytes = reader.GetValue(1);
                    if (oOCRBytes != null)
                    {
                        this._ocrText = oOCRBytes.ToString();
                    }
                }
            }
        }

        private IDataReader GetReaderThatHasImageAndOcrData()
        {
            // The image ID is passed as a parameter. The reader is returned open, and the caller's
            // using block closes it.
            IDataReader r = DatabaseCalls.ExecuteReader(
                          "SELECT IMAGEBYTES, OCRTEXT FROM IMAGES AS IMG WHERE IMG.IMAGEID = @IMAGEID",
                          new Parameter[] { Parameter.New("@IMAGEID", ID.ToString()) },
                          DatabaseNames.ValidateDatabaseName(DatabaseName));
            return r;
        }

        public void setImageBuffer( byte[] buffer, bool bCompress )
        {
            if( bCompress )
            {
                try
                {
                    // Compression means re-encoding to JPEG. Any failure keeps the original bytes,
                    // so the image is never lost.
                    _imageBuffer = ImageProcessing.Instance.ConvertFormatFromBuffer(buffer, WorkflowImageFormat.Jpeg);
                }
                catch( System.Exception )
                {
                    _imageBuffer = buffer;
                }
            }
            else
            {
                _imageBuffer = buffer;
            }

            DirtyEvents.SendDirtyEventIfClean(this);
        }

        /// <summary>
        /// To be used for Flagging image and OCR changes on Corrections
        /// that are NOT dirty or new
        /// </summary>
        public void ReloadImageDataAndSetDirtyBit()
        {
            // Loads the bytes if they are absent and then forces the dirty state, so the next save
            // writes the row even when nothing changed.
            getImageBuffer();
            DirtyEvents.produceDirtyBitSetEvent(this);
        }
    }
}
