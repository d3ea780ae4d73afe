/*
 * Base for inbox items built from scanned pages whose images sit in one of several numbered image
 * databases, with field values keyed by descriptor id and comment entries alongside. Constructors
 * either pick a database, copy it from an older item or take it from the caller, then derive field
 * data from the pages through GridDescriptorParsedDataMapper. Serialize writes ID, type, database
 * name, field data, comments and pages as one InboxItem XML block. Deserialize reads that block
 * back by first pulling the item type and database name out of the raw text to create the right
 * subclass, then filling it through per-element callbacks. Subclasses supply document creation,
 * splitting and the comment serialization in both directions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MiraTro.Components.Scanning;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.utilities;
using com.elmeren.documents.lineitem.comment;
using MiraTro.Components.IO;
using PeltaBex.SynoNix.SDK.Interop;

namespace ElmeRen.Inbox.Data {
    internal abstract class BaseInboxItem : IInboxItem {
        
        #region Properties

        /// <summary>
        /// Element name registered for comment fragments in Deserialize.
        /// </summary>
        protected const string COMMENTDATA = "CommentData";

        /// <summary>
        /// Every page this item takes over is given PageDatabaseStorage with this name, so all its
        /// images share one database.
        /// </summary>
        private readonly string _databaseName;

        /// <summary>
        /// Used until a constructor or the DocumentType setter replaces it.
        /// </summary>
        private WorkflowDocumentType _documentType = WorkflowDocumentType.XMLDOC_OTHER;
        
        private List<IQuickScanPage> _pages = new List<IQuickScanPage>();
        
        /// <summary>
        /// Protected so subclasses can read and fill it; PopulateFieldDataWithParsedData replaces
        /// the whole dictionary.
        /// </summary>
        protected Dictionary<short, string> _fieldData = new Dictionary<short, string>();
        protected Dictionary<short, acComment> _commentData = new Dictionary<short,acComment>();
                
        #endregion

        #region Constructor

        protected BaseInboxItem() {
            this._databaseName = GetRandomDatabase();
        }

        // constructor for the deserialization class
        protected BaseInboxItem(string databaseName) {
            this._databaseName = databaseName;
        }

        /// <summary>
        /// E.g. a current millisecond of 437 gives 7, so "ImageDB8"; results always fall in
        /// ImageDB1 to ImageDB10.
        /// </summary>
        private static string GetRandomDatabase() {
            int i = DateTime.Now.Millisecond % 10;
            return "ImageDB" + (i + 1);  // there are 10 databases
        }

        protected BaseInboxItem(IQuickScanItem quickScanItem)
            : this() {
            _documentType = quickScanItem.DocumentType;
            _pages.AddRange(quickScanItem.Pages);
            PopulateFieldDataWithParsedData();
        }

        /// <summary>
        /// Keeps the old item's ID and database and takes the list returned by its Pages rather
        /// than copying the entries; the type goes into the field directly, so the pages' own
        /// document types are not changed here.
        /// </summary>
        protected BaseInboxItem(IInboxItem oldInboxItem, WorkflowDocumentType documentType) {
            _id = oldInboxItem.ID;
            _documentType = documentType;
            _databaseName = oldInboxItem.DatabaseName;
            _pages = oldInboxItem.Pages;
            PopulateFieldDataWithParsedData();
        }

        protected BaseInboxItem(IQuickScanPage quickScanPage, WorkflowDocumentType documentType,
                                string databaseName) {
            // Overrides the ID the field initializer already generated.
            _id = Guid.NewGuid();
            _documentType = documentType;
            _databaseName = databaseName;

            //NOTE: moved this here because we don't want to create a new database each time! ( more load should be placed on each database )
            quickScanPage.ChangeStorage(new PageDatabaseStorage(_databaseName));

            // The page is moved to this item's database before it is added, so the item never
            // holds a page stored elsewhere.
            _pages.Add(quickScanPage);
            PopulateFieldDataWithParsedData();
        }

        /// <summary>
        /// Each appended page is re-stored in this item's database, and the source list is cleared
        /// afterwards so the pages belong to only one item.
        /// </summary>
        public void AppendInboxItem(IInboxItem inboxItemToAppend) {
            foreach (IQuickScanPage page in inboxItemToAppend.Pages)
            {
                page.ChangeStorage(new PageDatabaseStorage(DatabaseName));
                _pages.Add(page);
            }
            inboxItemToAppend.Pages.Clear();
        }
        #endregion

        #region Implementation

        #region Abstract members

        /// <summary>
        /// Each concrete item type implements creation, splitting and serialization;
        /// Serialize(string) below is the shared helper for the last.
        /// </summary>
        public abstract acDocument GetNewDocument(ccID oContainerID);

        public abstract List<IInboxItem> SplitInboxItem();

        public abstract IInboxItem SplitInboxItem(int positionToSplit);

        public abstract string Serialize();

        #endregion

        #region Properties

        public string DatabaseName {
            get { return _databaseName; }
        }

        private Guid _id = Guid.NewGuid();
        public Guid ID {
            get { return _id; }
            set { _id = value; }
        }
        
        /// <summary>
        /// Unlike the constructors, the setter also pushes the new type onto every current page.
        /// </summary>
        public WorkflowDocumentType DocumentType
        {
            get { return _documentType; }
            set 
            { 
                _documentType = value;
                foreach (IQuickScanPage page in this.Pages)
                {
                    page.DocumentType = value;
                }                
            }
        }
        
        public List<IQuickScanPage> Pages {
            get { return _pages; }
            set { _pages = value; }
        }
        
        public Dictionary<short, string> FieldData
        {
            get {
                return _fieldData;
            }
        }

        public Dictionary<short, acComment> CommentData
        {
            get
            {
                return _commentData;
            }
        }
        
        #endregion
      
        /// <summary>
        /// Positions are one-based, and toIndex applies after removal; e.g. moving 3 to 1 removes
        /// _pages[2] and inserts it at index 0.
        /// </summary>
        public void ReorderPage(int fromIndex, int toIndex) {
            IQuickScanPage movingPage = _pages[fromIndex - 1];
            _pages.RemoveAt(fromIndex - 1);
            _pages.Insert(toIndex - 1, movingPage);
        }

        /// <summary>
        /// Replaces the dictionary rather than filling it, so earlier entries and any reference
        /// obtained from FieldData before the call are left behind.
        /// </summary>
        protected void PopulateFieldDataWithParsedData() {
            _fieldData = 
                GridDescriptorParsedDataMapper.GetFieldData(this);
        }

        public void RemoveImagesFromPersistentStorage() {
            foreach (IQuickScanPage page in _pages) {
                page.RemoveImagesFromPersistentStorage();
            }
        }
                
        /// <summary>
        /// Order of writing is ID, DocType, DatabaseName, field entries, comments, then pages;
        /// GetInboxItem later finds the type and database name by searching the raw text, so this
        /// output must keep that exact element and attribute spelling.
        /// </summary>
        protected string Serialize(string itemName){
            using (CustomXmlWriter writer = new CustomXmlWriter()) {
                writer.Start("InboxItem", XML_TYPE_ATTRIBUTE_NAME, itemName);
                writer.WriteElement("ID", this.ID.ToString());
                writer.WriteElement("DocType", DocumentType);
                writer.WriteElement("DatabaseName", DatabaseName);

                foreach (short key in FieldData.Keys) {
                    FieldDataEntry current = new FieldDataEntry();
                    current.DescriptorId = key;
                    current.Value= FieldData[key];
                    SerializeFieldDataEntry(current, writer);
                }


                this.SerializeCommentData(writer);

                foreach (IQuickScanPage page in Pages) {
                    page.Serialize(writer);
                }

                writer.End();

                return writer.GetXml();
            }
        }
/// <summary>
        /// Writes a single field data entry as a FieldData fragment into the parent writer.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="parentWriter"></param>
        private static void SerializeFieldDataEntry(FieldDataEntry data, CustomXmlWriter parentWriter)
        {
            // Child writer attached to the parent, so the fragment lands inside the open InboxItem
            // element.
            using (CustomXmlWriter writer = new CustomXmlWriter(parentWriter)){               

                writer.WriteStartElement("FieldData");
                writer.WriteElement("Id", data.DescriptorId);
                writer.WriteElement("Value", data.Value);
                writer.End();
            }
        }

        /// <summary>
        /// Serialize calls this unconditionally, so every concrete item must override it or
        /// serialization throws.
        /// </summary>
        protected virtual void SerializeCommentData(CustomXmlWriter parentWriter) {
            throw new NotSupportedException("Specific serialization implementation is done in the parent override");
        }

        #endregion

        #region class static methods

        static private string XML_TYPE_ATTRIBUTE_NAME = "ItemType";

        /// <summary>
        /// GetInboxItem builds the concrete item with its database name first; the callbacks then
        /// fill it, with comment fragments going to that item's own AppendCommentData override and
        /// each page opened on storage for the same database. DoReads returns the filled item.
        /// </summary>
        public static IInboxItem Deserialize(string xml){
            IInboxItem item = GetInboxItem(xml);
            using (CustomXmlReader<IInboxItem> reader = new CustomXmlReader<IInboxItem>(item, xml)) {
                //parent's properties and field data
                reader.SetupRead<string>("ID", 
                    delegate(ref IInboxItem p, object v) { p.ID = new Guid((string)v); });
                reader.SetupRead<WorkflowDocumentType>("DocType", 
                    delegate(ref IInboxItem p, object v) { p.DocumentType = (WorkflowDocumentType)v; });
                reader.SetupReadFragment("FieldData", AppendFieldData);
                reader.SetupReadFragment(COMMENTDATA,
                    item.AppendCommentData);
                
                //subtype's properties and field data
                reader.SetupReadFragment("QuickScanPage",
                    delegate(ref IInboxItem p, object v) { 
                        p.Pages.Add(QuickScanPage.Deserialize((string)v, new PageDatabaseStorage(item.DatabaseName))); });
                
                return reader.DoReads();
            }
        }

        /// <summary>
        /// A repeated descriptor id overwrites the earlier value.
        /// </summary>
        private static void AppendFieldData(ref IInboxItem p, object v) {
            FieldDataEntry data = DeserializeFieldDataEntry((string)v);
            p.FieldData[data.DescriptorId] = data.Value;
        }

        /// <summary>
        /// Deserialize binds this method for comment fragments, so a concrete type without an
        /// override throws when the XML holds comment data.
        /// </summary>
        public virtual void AppendCommentData(ref IInboxItem p, object v) {
            throw new NotSupportedException("Specific serialization implementation is done in the parent override");
        }

        /// <summary>
        /// A struct, so the reader callbacks below fill it through ref parameters.
        /// </summary>
        public struct FieldDataEntry {
            public short DescriptorId;
            public string Value;
        }

        /// <summary>
        /// Takes the XML and strips out the non field properties to return an object
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        private static FieldDataEntry DeserializeFieldDataEntry(string xml) {
            using (CustomXmlReader<FieldDataEntry> reader = new CustomXmlReader<FieldDataEntry>(new FieldDataEntry(), xml)) {
                reader.SetupRead<short>("Id", delegate(ref FieldDataEntry p, object v) { p.DescriptorId = (short)v; });
                reader.SetupRead<string>("Value", delegate(ref FieldDataEntry p, object v) { p.Value = (string)v; });

                return reader.DoReads();
            }
        }
       
        private static IInboxItem GetInboxItem(string xml) {
            // E.g. for `<InboxItem ItemType="ReceiptInboxItem">` the second part starts with
            // `ReceiptInboxItem">`, and the text up to the first quote gives the type. If the
            // marker is missing, indexing the second part throws IndexOutOfRangeException.
            string[] itemTypeParts = xml.Split(new string[] { "<InboxItem ItemType=\"" }, StringSplitOptions.None);

            string actualItemType = itemTypeParts[1].Substring(0, itemTypeParts[1].IndexOf("\""));

            // finding the DatabaseName
            string[] databaseNameParts = xml.Split(new string[] { "<DatabaseName>" }, StringSplitOptions.None);
            // The database name is the text after `<DatabaseName>` up to the next '<'.
            string databaseName = databaseNameParts[1].Substring(0, databaseNameParts[1].IndexOf("<"));

            switch (actualItemType) {
                case "ReceiptInboxItem":
                    return new ReceiptInboxItem(databaseName);
                case "BusinessCardInboxItem":
                    return new BusinessCardInboxItem(databaseName);
                case "DocumentInboxItem":
                    return new DocumentInboxItem(databaseName);
                default:
                    // Type names other than the three listed are rejected.
                    throw new InvalidDataException("The data in the xml is for an unknown type.");
            }
        }
        #endregion       
        #region moving to database refactoring
        /// <summary>
        /// Since the Quick scan item comes from the scanner, it is storing the images in temp files. This method
        /// will move all those images into the database.
        /// </summary>
        public void MoveImagesToDatabase()
        {
            foreach (IQuickScanPage page in Pages)
            {
                // Compares the exact storage type; on the first page already in the database it
                // throws, leaving the earlier pages already moved.
                if (page.ImageStorageType == typeof(PageDatabaseStorage))
                {
                    throw new InvalidOperationException("This page is already in the database.");
                }

                page.ChangeStorage(new PageDatabaseStorage(DatabaseName));
            }

            // adding this to potentially fix the memory usage problem. [Jul-2007]
            System.GC.Collect();
        }
        #endregion

    }
}
