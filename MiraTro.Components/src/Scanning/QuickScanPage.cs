/*
 * Represents a scanned page, keeping its ID, document type, thumbnail, OCR text and parsed receipt
 * fields in its own fields, while full and original image bytes and their locations live in a
 * pluggable IPageImageStorage that the image members pass through to. Serialize first pushes
 * images to persistent storage, then writes the storage locations, thumbnail, OCR text and a
 * nested ParsedData fragment as XML. Deserialize builds a page on a caller-supplied storage
 * object, registers one setter per element name, then runs the reads. ChangeStorage copies image
 * bytes into a new storage before telling the old one to remove its persistent images. The two
 * parse-data helpers must stay in step, since the element names written by SerializeParseData are
 * the paths DeserializeParseData reads back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using MiraTro.Components.IO;
using PeltaBex.SynoNix.SDK.Interop;

namespace MiraTro.Components.Scanning
{
    /// <summary>
    /// Runtime serialization covers every instance field, including _imageStorage, so the storage
    /// implementation in use must itself be serializable for this attribute to work.
    /// </summary>
    [Serializable]
    public class QuickScanPage : IQuickScanPage
    {
        /// <summary>
        /// Sole holder of image bytes and locations; after ChangeStorage swaps it, ImageData,
        /// OriginalImageData and the location properties all answer from the new object.
        /// </summary>
        private IPageImageStorage _imageStorage;
        /// <summary>
        /// A new page gets a fresh Guid in the constructor; Deserialize replaces it with the value
        /// from the "ID" element when present.
        /// </summary>
        private Guid _pageID;
        /// <summary>
        /// Stays receipt unless the setter or the "DocType" element changes it.
        /// </summary>
        private WorkflowDocumentType _documentType = WorkflowDocumentType.WorkflowDocumentTypeReceipt;
        private byte[] _thumbnail;
        private string _ocrText;
        /// <summary>
        /// SerializeParseData reads members of this object directly, so it starts as a new instance
        /// rather than null.
        /// </summary>
        private NeatWorksParsedData _parsedData = new NeatWorksParsedData();

        /// <summary>
        /// The storage is stored as given with no null check, and every image-related member
        /// forwards to it.
        /// </summary>
        public QuickScanPage(IPageImageStorage imageStorage)
        {
            this._pageID = Guid.NewGuid();
            this._imageStorage = imageStorage;
        }

        public void ChangeStorage(IPageImageStorage newStorage)
        {
            // The old reference is kept so its persistent images can be removed after the page has
            // switched over.
            IPageImageStorage imageStorage = this._imageStorage;
            // Bytes are copied before the old storage is told to remove its persistent images, so
            // the copy is read while the source still holds them.
            newStorage.ImageData = this._imageStorage.ImageData;
            newStorage.OriginalImageData = this._imageStorage.OriginalImageData;
            this._imageStorage = newStorage;
            // Cleanup runs last, after _imageStorage already points at newStorage.
            imageStorage.RemoveImagesFromPersistentStorage();
        }

        public void DetachImageData()
        {
            this._imageStorage.DetachImageData();
        }

        public Guid PageID
        {
            get
            {
                return this._pageID;
            }
            set
            {
                this._pageID = value;
            }
        }

        public WorkflowDocumentType DocumentType
        {
            get
            {
                return this._documentType;
            }
            set
            {
                this._documentType = value;
            }
        }

        public IPageImageStorage ImageStorage
        {
            get
            {
                return this._imageStorage;
            }
        }

        /// <summary>
        /// Gives the runtime class of the storage implementation, not the IPageImageStorage
        /// interface.
        /// </summary>
        public Type ImageStorageType
        {
            get
            {
                return _imageStorage.GetType();
            }
        }

        public string ImageStorageLocation
        {
            get
            {
                return this._imageStorage.ImageDataLocation;
            }
        }



        public byte[] ImageData
        {
            get
            {
                return this._imageStorage.ImageData;
            }
            set
            {
                this._imageStorage.ImageData = value;
            }
        }

        public byte[] OriginalImageData
        {
            get
            {
                return this._imageStorage.OriginalImageData;
            }
            set
            {
                this._imageStorage.OriginalImageData = value;
            }
        }

        public byte[] Thumbnail
        {
            get
            {
                return this._thumbnail;
            }
            set
            {
                this._thumbnail = value;
            }
        }

        public string OcrText
        {
            get
            {
                return this._ocrText;
            }
            set
            {
                this._ocrText = value;
            }
        }

        public NeatWorksParsedData ParsedData
        {
            get
            {
                return this._parsedData;
            }
            set
            {
                this._parsedData = value;
            }
        }

        /// <summary>
        /// The getter builds a new result object on every call, pairing the OCR text with the
        /// current image bytes from storage.
        /// </summary>
        public WorkflowOcrResult OCRResult
        {
            get
            {
                return new WorkflowOcrResult { Ascii = _ocrText, ProcessedRotatedImage = ImageData };
            }
            set
            {
                // Only Ascii is kept and ProcessedRotatedImage is ignored; a result whose Ascii is
                // null leaves OcrText as "" rather than null.
                _ocrText = value.Ascii ?? "";
            }
        }

        public string Serialize(CustomXmlWriter parentWriter)
        {

            // Images are pushed first so the location elements below are read after the storage
            // has persisted them.
            _imageStorage.PushImagesToPersistentStorage();

            // The nested writer is built from the parent writer, and GetXml returns this page's
            // XML as a string.
            using (var writer = new CustomXmlWriter(parentWriter))
            {
                
                // Deserialize does not read this attribute; its caller decides the storage type by
                // passing a storage object in.
                writer.Start("QuickScanPage", "StorageType", _imageStorage.StorageTypeName);
                writer.WriteElement("ID", this._pageID.ToString());
                writer.WriteElement("DocType", this._documentType);
                // Only the locations of the full and original images are written, not their bytes.
                writer.WriteElement("ImageLoc", this._imageStorage.ImageDataLocation);
                writer.WriteElement("OrigImageLoc", this._imageStorage.OriginalImageDataLocation);
                // The thumbnail, unlike the full images, is written inline as image data.
                writer.WriteImageData("Thumb", this._thumbnail);
                writer.WriteElement("Ocr", this._ocrText);
                // Parsed fields go in a nested ParsedData element that Deserialize reads back as a
                // separate fragment.
                SerializeParseData(this._parsedData, writer);
                writer.End();
                return writer.GetXml();
            }
        }

        public void RemoveImagesFromPersistentStorage()
        {
            _imageStorage.RemoveImagesFromPersistentStorage();
        }

        public void PushImagesToPersistentStorage()
        {
            _imageStorage.PushImagesToPersistentStorage();
        }

        public string GetImageDataInFile()
        {
            return _imageStorage.GetImageDataInFile();
        }

        /// <summary>
        /// Each SetupRead call binds an element name and value type to a setter that receives the
        /// page by ref; DoReads then runs them against the XML and returns the result. Elements
        /// that are absent leave the constructor defaults in place.
        /// </summary>
        public static IQuickScanPage Deserialize(string xml, IPageImageStorage storage)
        {
            var page = new QuickScanPage(storage);

            using (var reader = new CustomXmlReader<QuickScanPage>(page, xml))
            {
                reader.SetupRead<string>("ID", delegate(ref QuickScanPage p, object v)
                {
                    // new Guid(string) throws FormatException when the ID text is not a valid
                    // Guid.
                    p.PageID = new Guid((string)v);
                });
                reader.SetupRead<WorkflowDocumentType>("DocType", delegate(ref QuickScanPage p, object v)
                {
                    p.DocumentType = (WorkflowDocumentType)v;
                });
                reader.SetupRead<string>("ImageLoc", delegate(ref QuickScanPage p, object v)
                {
                    // Locations go straight into the page's storage object, the one passed into
                    // Deserialize.
                    p._imageStorage.ImageDataLocation = (string)v;
                });
                reader.SetupRead<string>("OrigImageLoc", delegate(ref QuickScanPage p, object v)
                {
                    p._imageStorage.OriginalImageDataLocation = (string)v;
                });


                reader.SetupRead<string>("Ocr", delegate(ref QuickScanPage p, object v)
                {
                    p.OcrText = (string)v;
                });
                // Inline image bytes are accepted even though Serialize writes only locations, so
                // XML carrying either form loads.
                reader.SetupRead<byte[]>("ImageData", delegate(ref QuickScanPage p, object v)
                {
                    p.ImageData = (byte[])v;
                });
                reader.SetupRead<byte[]>("OrigImageData", delegate(ref QuickScanPage p, object v)
                {
                    p.OriginalImageData = (byte[])v;
                });
                reader.SetupRead<byte[]>("Thumb", delegate(ref QuickScanPage p, object v)
                {
                    p.Thumbnail = (byte[])v;
                });
                
                // The whole ParsedData subtree arrives as a string and is parsed by its own reader
                // in DeserializeParseData.
                reader.SetupReadFragment("ParsedData", delegate(ref QuickScanPage p, object v)
                {
                    p.ParsedData = DeserializeParseData((string)v);
                });

                return reader.DoReads();
            }
        }


        #region serialize helpers

        /// <summary>
        /// Writes the parsed fields under a ParsedData element, with Address, Name and PhoneNumbers
        /// as child groups; DeserializeParseData reads the group members back as dotted paths such
        /// as "Address.City".
        /// </summary>
        static void SerializeParseData(NeatWorksParsedData parsedData, CustomXmlWriter parentWriter)
        {
            using (var writer = new CustomXmlWriter(parentWriter))
            {
                writer.WriteStartElement("ParsedData");

                writer.WriteStartElement("Address");

                writer.WriteElement("City", parsedData.Address.City);
                writer.WriteElement("Country", parsedData.Address.Country);
                writer.WriteElement("PostalCode", parsedData.Address.PostalCode);
                writer.WriteElement("State", parsedData.Address.State);
                writer.WriteElement("Street1", parsedData.Address.Street1);
                writer.WriteElement("Street2", parsedData.Address.Street2);

                writer.WriteEndElement();

                // These three tax values, like Total and SalesTax, are nullable decimals, and the
                // reader side reads them as decimal?.
                writer.WriteElement("GST", parsedData.CanadianGST);
                writer.WriteElement("HST", parsedData.CanadianHST);
                writer.WriteElement("PST", parsedData.CanadianPST);

                writer.WriteElement("Company", parsedData.Company);
                writer.WriteElement("Email", parsedData.EmailAddress);
                writer.WriteElement("Expense", parsedData.ExpenseCategory);

                writer.WriteStartElement("Name");

                writer.WriteElement("First", parsedData.Name.FirstName);
                writer.WriteElement("Last", parsedData.Name.LastName);
                writer.WriteElement("Middle", parsedData.Name.MiddleName);
                writer.WriteElement("Prefix", parsedData.Name.Prefix);
                writer.WriteElement("Suffix", parsedData.Name.Suffix);
                writer.WriteElement("Title", parsedData.Name.Title);

                writer.WriteEndElement();

                // "Other" also occurs inside PhoneNumbers; the reader tells them apart by path,
                // "Other" here versus "PhoneNumbers.Other".
                writer.WriteElement("Other", parsedData.Other);
                writer.WriteElement("PayType", parsedData.PaymentMethod);

                writer.WriteStartElement("PhoneNumbers");

                writer.WriteElement("Cell", parsedData.Phones.Cell);
                writer.WriteElement("Fax", parsedData.Phones.Fax);
                writer.WriteElement("Other", parsedData.Phones.Other);
                writer.WriteElement("Phone1", parsedData.Phones.Phone1);
                writer.WriteElement("Phone2", parsedData.Phones.Phone2);

                writer.WriteEndElement();
                // ReceiptDate is read back as DateTime?, so the format written here must be one
                // that reader can parse.
                writer.WriteElement("ReceiptDate", parsedData.ReceiptDate);
                writer.WriteElement("Total", parsedData.Total);
                writer.WriteElement("SalesTax", parsedData.UsSalesTax);
                writer.WriteElement("Vendor", parsedData.Vendor);
                writer.WriteElement("Web", parsedData.WebAddress);

                writer.End();
            }
        }

        /// <summary>
        /// Starts from a new instance, so any field missing from the fragment keeps that instance's
        /// default.
        /// </summary>
        static NeatWorksParsedData DeserializeParseData(string xml)
        {
            var data = new NeatWorksParsedData();

            using (var reader = new CustomXmlReader<NeatWorksParsedData>(data, xml))
            {
                // The dotted key names an element inside a group, here City within Address as
                // written by SerializeParseData.
                reader.SetupRead<string>("Address.City", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Address.City = (string)v;
                });
                reader.SetupRead<string>("Address.Country", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Address.Country = (string)v;
                });
                reader.SetupRead<string>("Address.PostalCode", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Address.PostalCode = (string)v;
                });
                reader.SetupRead<string>("Address.State", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Address.State = (string)v;
                });
                reader.SetupRead<string>("Address.Street1", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Address.Street1 = (string)v;
                });
                reader.SetupRead<string>("Address.Street2", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Address.Street2 = (string)v;
                });

                // Read as decimal?, so a value written as, say, 1.25 comes back as 1.25m in
                // CanadianGST.
                reader.SetupRead<decimal?>("GST", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.CanadianGST = (decimal?)v;
                });
                reader.SetupRead<decimal?>("HST", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.CanadianHST = (decimal?)v;
                });
                reader.SetupRead<decimal?>("PST", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.CanadianPST = (decimal?)v;
                });
                reader.SetupRead<string>("Company", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Company = (string)v;
                });
                reader.SetupRead<string>("Email", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.EmailAddress = (string)v;
                });
                reader.SetupRead<string>("Expense", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.ExpenseCategory = (string)v;
                });

                // Name paths map the short element names back to the longer property names, e.g.
                // "Name.First" to FirstName.
                reader.SetupRead<string>("Name.First", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Name.FirstName = (string)v;
                });
                reader.SetupRead<string>("Name.Last", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Name.LastName = (string)v;
                });
                reader.SetupRead<string>("Name.Middle", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Name.MiddleName = (string)v;
                });
                reader.SetupRead<string>("Name.Prefix", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Name.Prefix = (string)v;
                });
                reader.SetupRead<string>("Name.Suffix", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Name.Suffix = (string)v;
                });
                reader.SetupRead<string>("Name.Title", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Name.Title = (string)v;
                });

                reader.SetupRead<string>("Other", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Other = (string)v;
                });
                reader.SetupRead<string>("PayType", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.PaymentMethod = (string)v;
                });

                // Phone entries follow the same group-dot-member pattern as Address and Name.
                reader.SetupRead<string>("PhoneNumbers.Cell", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Phones.Cell = (string)v;
                });
                reader.SetupRead<string>("PhoneNumbers.Fax", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Phones.Fax = (string)v;
                });
                reader.SetupRead<string>("PhoneNumbers.Other", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Phones.Other = (string)v;
                });
                reader.SetupRead<string>("PhoneNumbers.Phone1", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Phones.Phone1 = (string)v;
                });
                reader.SetupRead<string>("PhoneNumbers.Phone2", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Phones.Phone2 = (string)v;
                });

                // Cast to DateTime? so a date-less receipt can round-trip as null.
                reader.SetupRead<DateTime?>("ReceiptDate", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.ReceiptDate = (DateTime?)v;
                });
                reader.SetupRead<decimal?>("Total", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Total = (decimal?)v;
                });
                reader.SetupRead<decimal?>("SalesTax", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.UsSalesTax = (decimal?)v;
                });
                reader.SetupRead<string>("Vendor", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.Vendor = (string)v;
                });
                reader.SetupRead<string>("Web", delegate(ref NeatWorksParsedData p, object v)
                {
                    p.WebAddress = (string)v;
                });

                // DoReads returns the data object after all registered setters have been applied.
                return reader.DoReads();
            }
        }
        #endregion
    }
}
