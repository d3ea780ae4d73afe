/*
 * Models one expense receipt whose data lives partly on itself (report link, user, date, payment
 * type, image database name) and partly on a single receipt line item. Its changes reach the
 * parent's dirty tracking through subscribed events. A receipt is built new, loaded from the store
 * as a nine-column header row plus line-item rows, or rebuilt by binary serialization, where
 * OnDeserialization must rewire events and rebind images. Save, the data cache and the search
 * index all use the same header column order: id, report, user, deleted, date, payment type,
 * created, modified, image database. Images sit in a database named "ImageDB" plus a session
 * counter that cycles from 1 to 10.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using log4net;
using com.elmeren.database.utilities;
using com.elmeren.datamodel;
using com.elmeren.documents.image;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.io;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.utilities.interfaces;
#endregion

namespace com.elmeren.documents
{
    [Serializable()]
    internal class ccElRec : acDocument, IFocusCallBack, IGroupable, IDocumentWithImage
    {
        #region Declarations

        /// <summary>
        /// Prefix of the default file name built in getFileNameMinusExtension.
        /// </summary>
        [NonSerialized]
        public const string sBASE_NAME    = "REC";
        [NonSerialized]
        public const string sFILE_EXTENSION = "nrr";
        /// <summary>
        /// Cached answer for HasImage; the getter refreshes it from the image manager whenever one
        /// exists.
        /// </summary>
        private bool   bHasImage;
        private DateTime dtDocDate;
        /// <summary>
        /// Number of header columns read by the last load; it is kept through serialization.
        /// </summary>
        private int    iColumnCount;
        /// <summary>
        /// Row number set by SetLineNumber and read back through RowCounter.
        /// </summary>
        [NonSerialized]
        private int    iCurrentLineNumber;
        /// <summary>
        /// Not serialized as a field: GetObjectData writes it as a list item under
        /// "sPaymentType"/"oPaymentType", and the serialization constructor reads it back from
        /// those keys.
        /// </summary>
        [NonSerialized]
        private int iPaymentTypeId;
        /// <summary>
        /// Holds a name of the form "ImageDB" plus a number. Empty means no image database has been
        /// chosen yet.
        /// </summary>
        private string sDatabaseName = "";
        /// <summary>
        /// Grid row taken from the line item in populateVisualDisplay; SetLineNumber uses it, so it
        /// needs that call first.
        /// </summary>
        [NonSerialized]
        private IDataRow _dataRow;
        /// <summary>
        /// Created lazily by the DocumentImageManager getter; save checks this field, not the
        /// getter, so that saving does not create a manager.
        /// </summary>
        private ccDocumentImageManager oDocumentImageManager;

        #endregion

        /// <summary>
        /// Builds a new receipt for a report and user. It reads LineItemList[0], so the base must
        /// already hold one line item here. It wires that item's dirty, date and payment-type
        /// events to this receipt, caches it, draws an image database name, caches the receipt and
        /// only then creates the image manager with that name.
        /// </summary>
        public ccElRec( ccID myExpenseReportID, ccID myUserID) : base( null, enumObjectTypes.ElRec)
        {
            ExpenseReportID = myExpenseReportID;
            this.UserID = myUserID;
            base.Deleted  = false;
            dtDocDate = ccGeneralUtil.DummyDate;
            // New receipts start with the user's default payment type.
            iPaymentTypeId = ccObjectManager.getUserRules().DefaultPaymentTypeID.ToInt();
            ArrayList myArray = this.LineItemList;
            ccElRecLineItem oELRecLineItem = (ccElRecLineItem)myArray[0];
            oELRecLineItem.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
            oELRecLineItem.DocDateChanged += new ccElRecLineItem.DocDateChangedDelegate(this.oElRecLineItem_DocDateChanged);
            oELRecLineItem.PaymentTypeIdChanged += new ccElRecLineItem.PaymentTypeIdChangedDelegate(this.oElRecLineItem_PaymentTypeIdChanged);
            oELRecLineItem.DocumentID  = this.ID;
            oELRecLineItem.UserID = UserID;
            
            oELRecLineItem.putInDataCache();
            // Picks the next image database in rotation. Example: session number 3 gives
            // "ImageDB3" and the session moves to 4; at 10 it gives "ImageDB10" and the session
            // wraps to 1.
            if ( sDatabaseName.Length == 0 )
            {
                byte bImgDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
                sDatabaseName = "ImageDB" + bImgDBNumber;
                if ( bImgDBNumber == 10 )
                    bImgDBNumber = 1;
                else
                    bImgDBNumber++;
                ccObjectManager.getUserSession().ImageDBNumber = bImgDBNumber;
            }
            putInDataCache();
            // Needs sDatabaseName set above, because the manager is bound to that database.
            oDocumentImageManager = new ccDocumentImageManager(this.ID, sDatabaseName, enumObjectTypes.ExpenseReport);
            bHasImage = oDocumentImageManager.HasImages;
            oDocumentImageManager.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
            if (bLOAD_INTO_GRID)
                this.populateVisualDisplay();
        }

        /// <summary>
        /// Loads a stored receipt by id and, when bLOAD_INTO_GRID is set, adds it to the grid.
        /// </summary>
        public ccElRec( ccID oId, enumObjectTypes eObjectType ) :base( oId, eObjectType )
        {
            load(enumObjectTypes.ExpenseReport);
            if ( bLOAD_INTO_GRID )
                populateVisualDisplay(); 
        }     

        /// <summary>
        /// Same as the load constructor, but adopts a given image manager; the setter subscribes
        /// this receipt to its dirty events.
        /// </summary>
        public ccElRec(ccID oId, enumObjectTypes eObjectType, ccDocumentImageManager oDocImageManager)
            : base( oId, eObjectType)
        {
            load(enumObjectTypes.ExpenseReport);
            DocumentImageManager = oDocImageManager;
            if ( bLOAD_INTO_GRID )
                populateVisualDisplay();
        }

        /// <summary>
        /// Bare instance with no line item wiring, cache entry or image manager; CloneWithoutImage
        /// fills it in.
        /// </summary>
        public ccElRec() : base( null, enumObjectTypes.ElRec )
        {
        }

        /// <summary>
        /// The receipt's line item as its own type.
        /// </summary>
        public new ccElRecLineItem getLineItem()
        {
            return (ccElRecLineItem)base.getLineItem();
        }

        /// <summary>
        /// Reads back what GetObjectData wrote. Line-item events and the image manager's database
        /// binding are left to OnDeserialization.
        /// </summary>
        protected ccElRec(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            iColumnCount = info.GetInt32("iColumnCount");
            dtDocDate = info.GetDateTime("dtDocDate");
            sDatabaseName = info.GetString("sDatabaseName");
            // Reset before the call below, which sets the id by reference from the stored
            // payment-type entry.
            iPaymentTypeId = 0;
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.PaymentType, info, "oPaymentType", "sPaymentType", ref iPaymentTypeId);
            oDocumentImageManager = info.GetValue("oDocumentImageManager", typeof(ccDocumentImageManager)) as ccDocumentImageManager;
            // A missing manager counts as having an image, so HasImage stays true until a manager
            // is attached.
            if (oDocumentImageManager == null || oDocumentImageManager.HasImages)
                bHasImage = true;
            else
                bHasImage = false;
        }

        public int RowCounter
        {
            get
            {
                return iCurrentLineNumber;
            }
        }

        /// <summary>
        /// The report link is the base ContainerID. Assigning a different value, or any value while
        /// it is null, raises the dirty event.
        /// </summary>
        public ccID ExpenseReportID
        {
            get { return this.ContainerID; }
            set
            {
                if ( ContainerID == null || ContainerID.Equals(value) == false )
                {
                    ContainerID = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Setting goes through DocDate, so it gets the same change check and dirty event.
        /// </summary>
        public DateTime DocDateTime
        {
            get
            {
                return dtDocDate;
            }
            set
            {
                this.DocDate = value;
            }
        }
        
        /// <summary>
        /// Reads back DBNull when the date is the dummy value, else the date as a string. Writing
        /// accepts anything Convert.ToDateTime takes. A value it cannot convert, such as
        /// DBNull.Value, sets the date to DateTime.MinValue and always raises the dirty event. A
        /// valid value raises it only when it differs from the stored date.
        /// </summary>
        public object DocDate
        {
            get
            {
                if ( ccGeneralUtil.isDateADummy(this.dtDocDate) )
                    return DBNull.Value;
                else
                    return this.dtDocDate.ToString();
            }
            set
            {
                try
                {
                    Convert.ToDateTime(value);
                }
                catch
                {
                    dtDocDate = Convert.ToDateTime(null);
                    DirtyEvents.SendDirtyEventIfClean(this);
                    return;
                }

                if ( this.dtDocDate.Equals(Convert.ToDateTime(value)) == false )
                {
                    try
                    {
                        dtDocDate = Convert.ToDateTime(value);
                    }
                    catch
                    {
                        dtDocDate = Convert.ToDateTime(null);
                    }
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Raised by the line item when its date cell changes, so the receipt's own date follows
        /// the grid.
        /// </summary>
        private void oElRecLineItem_DocDateChanged(object docDate)
        {
            this.DocDate = docDate;
        }

        /// <summary>
        /// The dirty event fires only on a real change, so setting the same id twice marks nothing.
        /// </summary>
        public int PaymentTypeId
        {
            get
            {
                return iPaymentTypeId;
            }
            set
            {
                if ( iPaymentTypeId != value )
                {
                    iPaymentTypeId = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Raised by the line item when its payment type cell changes.
        /// </summary>
        private void oElRecLineItem_PaymentTypeIdChanged(int paymentTypeId)
        {
            this.PaymentTypeId = paymentTypeId;
        }

        /// <summary>
        /// Raises the dirty event only when the name changes.
        /// </summary>
        public string DatabaseName
        {
            get { return this.sDatabaseName; }
            set
            {
                if (sDatabaseName == null || sDatabaseName.Equals(value) == false)
                {
                    sDatabaseName = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// The getter overwrites the cached flag from the manager when one exists; the setter only
        /// changes the cached flag.
        /// </summary>
        public bool HasImage
        {
            get
            {
                if ( this.oDocumentImageManager != null )
                    bHasImage = this.DocumentImageManager.HasImages;
                return bHasImage;
            }
            set
            {
                bHasImage = value;
            }
        }

        /// <summary>
        /// Deleting or restoring the receipt cascades to every line item, then marks the receipt
        /// dirty once. Setting the current value does nothing.
        /// </summary>
        public override bool Deleted
        {
            get
            {
                return base.Deleted;
            }
            set
            {
                if ( this.Deleted != value )
                {
                    base.Deleted = value;
                    for( int i = 0, iSize = LineItemList.Count; i < iSize; i++)
                    {
                        acLineItem oLineItem = (acLineItem)LineItemList[i];
                        oLineItem.Deleted = value;
                    }
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Finishes a deserialized receipt. It takes the image database name from the stored copy
        /// of this receipt, or draws a new one. It builds a fresh manager for this ID and moves
        /// each deserialized image into it with DatabaseName and DocID rewritten. It then
        /// resubscribes to the manager and line item, because the deserialization constructor wires
        /// no events.
        /// </summary>
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(this);
            SetImageDatabaseToLoadRecordsInto();
            ccDocumentImageManager oNewImageManager = new ccDocumentImageManager(this.ID, sDatabaseName, enumObjectTypes.ExpenseReport);
            ArrayList arrTemp = new ArrayList();
            for (int i = 0; i < DocumentImageManager.getImageList().Count; i++)
            {
                ccImageData o = (ccImageData)DocumentImageManager.getImageList()[i];
                o.DatabaseName = sDatabaseName;
                o.DocID = ID;
                arrTemp.Add(o);
            }
            oNewImageManager.setImageList(arrTemp);
            this.DocumentImageManager = oNewImageManager;
            DocumentImageManager.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
            getLineItem().DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
            getLineItem().DocDateChanged += new ccElRecLineItem.DocDateChangedDelegate(this.oElRecLineItem_DocDateChanged);
            getLineItem().PaymentTypeIdChanged += new ccElRecLineItem.PaymentTypeIdChangedDelegate(this.oElRecLineItem_PaymentTypeIdChanged);
        }

        /// <summary>
        /// Loads a throwaway copy of this receipt from the store, with grid loading switched off,
        /// only to read its DatabaseName. If loading throws, it draws the next name from the
        /// session rotation instead. The finally block turns grid loading back on either way.
        /// </summary>
        private void SetImageDatabaseToLoadRecordsInto()
        {
            try
            {
                bLOAD_INTO_GRID = false;
                ccElRec oElRec = new ccElRec(ID, ObjectType);
                sDatabaseName = oElRec.DatabaseName;
                oElRec = null;
            }
            catch
            {
                byte bImgDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
                sDatabaseName = "ImageDB" + bImgDBNumber;
                if (bImgDBNumber == 10)
                    bImgDBNumber = 1;
                else
                    bImgDBNumber++;
                ccObjectManager.getUserSession().ImageDBNumber = bImgDBNumber;
            }
            finally
            {
                bLOAD_INTO_GRID = true;
            }
        }

        /// <summary>
        /// Tags the focus event as a receipt event and offers it to the line item first. A cell
        /// focus change saves the report container on the report manager screen. The base handler
        /// runs only when the line item did not handle the event.
        /// </summary>
        public override Boolean CallBack(ccHasFocus outOfFocus)
        {
            outOfFocus.ObjectTypes = enumObjectTypes.ElRec;
            bool bBubbled = getLineItem().CallBack(outOfFocus);
            if (outOfFocus.EventType == enumEventType.CellFocusChange)
            {
                ccExpenseReportManagerScreen.ERContainer.save();                
            }
            // A value typed into a receipt's cell is in its line item now: its folder sums its totals again.
            containers.acContainer oContainer = outOfFocus.EventType == enumEventType.CellValueChange ? ccObjectManager.getERContainerCache().getContainerByDocID(ID) : null;
            if (oContainer != null)
                oContainer.documentCellChangeHandler(outOfFocus);
            if ( !bBubbled )
                return base.CallBack(outOfFocus);
            return true;
        }

        /// <summary>
        /// Stores the row number here and on the grid row, so _dataRow must already be set by
        /// populateVisualDisplay.
        /// </summary>
        public override void SetLineNumber(int lineNumber)
        {
            this.iCurrentLineNumber = lineNumber;
            this._dataRow.setLineNumber(lineNumber);
        }

        /// <summary>
        /// The getter creates the manager on first use, drawing a database name first when none is
        /// set, and subscribes it to this receipt's dirty handler. The setter subscribes any
        /// non-null manager it is given.
        /// </summary>
        public ccDocumentImageManager DocumentImageManager
        {
            get
            {
                if ( this.oDocumentImageManager == null)
                {
                    if (sDatabaseName == null || sDatabaseName.Length == 0)
                    {               
                        byte bImgDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
                        sDatabaseName = "ImageDB" + bImgDBNumber;
                        if (bImgDBNumber == 10)
                            bImgDBNumber = 1;
                        else
                            bImgDBNumber++;
                        ccObjectManager.getUserSession().ImageDBNumber = bImgDBNumber;
                    }
                    oDocumentImageManager = new ccDocumentImageManager(this.ID, sDatabaseName, enumObjectTypes.ExpenseReport);
                    oDocumentImageManager.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);                    
                }
                return oDocumentImageManager;
            }
            set
            {
                this.oDocumentImageManager = value;
                if ( value != null )
                    oDocumentImageManager.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
            }
        }

        public ccDocumentImageManager getDocumentImageManager()
        {
            return this.DocumentImageManager;
        }

        /// <summary>
        /// Lets the line item fill its own display first, then reuses the line item's table row as
        /// this receipt's row, fills it from this receipt and adds it to the table.
        /// </summary>
        public override void populateVisualDisplay()
        {
            getLineItem().populateVisualDisplay();
            if ( this._dataRow == null )
                this._dataRow = this.getLineItem().TableDataRow;
            this._dataRow.populateDataRow(this);
            this._dataRow.addToTable();
        }

        /// <summary>
        /// Ten slots: 0 is this receipt's Guid, 1 is the line item's Guid, 2 and 3 are the
        /// category's display value and the total (see enumObjectArrayElements). The other slots
        /// stay null.
        /// </summary>
        public Object[] GetDataAsObjectArray()
        {
            object[] arr = new object[10];
            arr[0] = ID.ToGuid();
            arr[1] = getLineItem().ID.ToGuid();
            arr[(int)enumObjectArrayElements.ExpenseCategory] = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById (getLineItem().ExpenseCategoryId).ItemValue;
            arr[(int)enumObjectArrayElements.TotalAmount] = this.getLineItem().TotalAmount;
            return arr;
        }

        /// <summary>
        /// Keys written here match those read by the serialization constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {            
            base.GetObjectData(info, context);
            info.AddValue("iColumnCount", iColumnCount);
            info.AddValue("dtDocDate", dtDocDate);

            // Both the item's string form and the item itself are stored; a zero payment type id
            // is stored as a null item.
            info.AddValue("sPaymentType", ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId.ToString()).GetItemById (iPaymentTypeId).ToString());
            if ( iPaymentTypeId != 0)
                info.AddValue("oPaymentType", ccObjectManager.getListManager().getList(enumObjectTypes.PaymentTypeId.ToString()).GetItemById (iPaymentTypeId));
            else
                info.AddValue("oPaymentType", null);

            // Reads through the getter, so serializing a receipt with no manager yet creates one
            // and may draw an image database name.
            info.AddValue("oDocumentImageManager", DocumentImageManager);
            info.AddValue("sDatabaseName", sDatabaseName);
        }

        /// <summary>
        /// Looks up the property on the receipt first and falls back to the line item when the
        /// receipt returns null, so grid columns can name fields of either.
        /// </summary>
        public override object getValue(String sPropertyName)
        {
            System.Object result = base.getValue( sPropertyName );

            if ( result == null )
                return getLineItem().getValue( sPropertyName );
            else
                return result;
        }

        public override Object getValue(ccGridDescriptor oGridDescriptor)
        {
            return getValue(oGridDescriptor.FieldName );
        }

        /// <summary>
        /// The base returns the header row in slot 0 and a list of line-item rows in slot 1. Header
        /// columns are read in the same order save writes them.
        /// </summary>
        protected override ArrayList load(enumObjectTypes objectType)
        {
            ArrayList arr = base.load(objectType);
            object[] arrFirstLoad = (object[])arr[0];
            iColumnCount = arrFirstLoad.Length;

            oContainerID = new ccID(arrFirstLoad[1].ToString());
            this.UserID = new ccID(arrFirstLoad[2].ToString());
            base.Deleted = (Boolean)arrFirstLoad[3];
            dtDocDate= ccSanitize.getDateTime(arrFirstLoad[4]);
            this.iPaymentTypeId = (int)arrFirstLoad[5];

            this.dtDateCreated = (DateTime)arrFirstLoad[6];
            this.DateModified = (DateTime)arrFirstLoad[7];

            // A null image database column means none has been assigned: one is drawn from the
            // rotation and the receipt is marked as having no image. A stored name marks it as
            // having one.
            if ( arrFirstLoad[8] ==  DBNull.Value)
            {
                byte bImgDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
                sDatabaseName = "ImageDB" + bImgDBNumber;
                if (bImgDBNumber == 10)
                    bImgDBNumber = 1;
                else
                    bImgDBNumber++;
                ccObjectManager.getUserSession().ImageDBNumber = bImgDBNumber;
                this.bHasImage = false;
            }
            else
            {
                this.sDatabaseName = (string)arrFirstLoad[8];
                this.bHasImage = true;
            }
            // Each line-item row starts with its id. The item is created from that id and gets the
            // same owner, user and event wiring as in the new-receipt constructor.
            ArrayList lineItemObjects = (ArrayList)arr[1];
            for (int i = 0, iSize = lineItemObjects.Count; i < iSize; i++)
            {
                object[] arrLineItem = (object[])lineItemObjects[i];
                ccElRecLineItem oLineItem = (ccElRecLineItem)createLineItem(new ccID(arrLineItem[0].ToString()));
                oLineItem.DocumentID  = this.ID;
                oLineItem.UserID = this.UserID;
                oLineItem.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
                oLineItem.DocDateChanged += new ccElRecLineItem.DocDateChangedDelegate(this.oElRecLineItem_DocDateChanged);
                oLineItem.PaymentTypeIdChanged += new ccElRecLineItem.PaymentTypeIdChangedDelegate(this.oElRecLineItem_PaymentTypeIdChanged);
            }
            return arr;
        }

        /// <summary>
        /// Builds "from &lt;user&gt; for purchases at &lt;vendor&gt; on &lt;date&gt;". DocDate
        /// gives DBNull for a dummy date, and that adds nothing to the string.
        /// </summary>
        public override String getSourceInfo()
        {
            string sUserName = ccObjectManager.getListManager().getList("UserId").getValueById(UserID).ItemValue;
            string sVendorName = ccObjectManager.getListManager().getList("VendorNameId").GetItemById(getLineItem().VendorNameId).ItemValue;
            return "from " + sUserName + " for purchases at " + sVendorName + " on " + DocDate;
        }

        /// <summary>
        /// Returns the same text as getSourceInfo.
        /// </summary>
        public override String GetBasicInfo()
        {
            string sUserName = ccObjectManager.getListManager().getList("UserId").getValueById(UserID).ItemValue;
            string sVendorName = ccObjectManager.getListManager().getList("VendorNameId").GetItemById(getLineItem().VendorNameId).ItemValue;
            return "from " + sUserName + " for purchases at " + sVendorName + " on " + DocDate;
        }

        /// <summary>
        /// Short description, "$" plus the line item's total, then " at " vendor and " on " date. A
        /// missing vendor or date is replaced with a bracketed note built from the grid column's
        /// display name in upper case.
        /// </summary>
        public String GetBasicReceiptInfo()
        {
            string sVendorName = ccObjectManager.getListManager().getList("VendorNameId").GetItemById(getLineItem().VendorNameId).ItemValue;
            if (sVendorName.Length == 0)
                sVendorName = "[NO " + ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor(enumObjectTypes.VendorNameId.ToString()).DisplayName.ToUpper() + " SELECTED]";

            string sDocDate = "[NO " + ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("DocDate").DisplayName.ToUpper() + " ENTERED]";
            // Only DateTime.MinValue counts as no date here, unlike DocDate, which tests for the
            // dummy date.
            if (dtDocDate.Equals(DateTime.MinValue) == false)
                sDocDate = dtDocDate.ToShortDateString();

            return "$" + getLineItem().TotalAmount + " at " + sVendorName + " on " + sDocDate;
        }

        /// <summary>
        /// A receipt lacks core data when it has no line item, its date is DateTime.MinValue, or
        /// the line item's vendor id is 0.
        /// </summary>
        public bool IsMissingCoreInformation()
        {
            ccElRecLineItem oELRecLI = getLineItem();
            if (oELRecLI == null)
                return true;

            if (this.DocDateTime.Equals(DateTime.MinValue) || oELRecLI.VendorNameId == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Does nothing unless the receipt is dirty. It writes the nine header columns in load's
        /// order and saves the images only if a manager exists. It then updates the search index
        /// unless this is a sample receipt: the index is refreshed while the receipt is live and
        /// the entry is removed once it is deleted.
        /// </summary>
        public override void save()
        {
            if ( DirtyEvents.getDirtyBitStatus() == true )
            {
                object[] arrToSave = new object[9];
                arrToSave[0] = ID;
                arrToSave[1] = this.ExpenseReportID;
                arrToSave[2] = UserID;
                arrToSave[3] = Deleted;
                arrToSave[4] = this.dtDocDate;
                arrToSave[5] = this.iPaymentTypeId;
                arrToSave[6] = DateCreated;
                arrToSave[7] = DateModified;
                arrToSave[8] = this.sDatabaseName;
                ArrayList arr = new ArrayList();
                arr.Add (arrToSave);
                base.Save(arr);
                if ( oDocumentImageManager != null )
                    this.DocumentImageManager.save();

                if (!this.Deleted && !this.IsSample)
                    ccObjectManager.GetIndexManager().SaveDocument(this);

                if (this.Deleted && !this.IsSample)
                    ccObjectManager.GetIndexManager().RemoveDocument(ID.ToGuid());

                // Stamped after the write, so the stored row keeps the previous modified time
                // while memory and the cache get the new one.
                this.DateModified = DateTime.Now;
                DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());                
                // Cleared first because putInDataCache skips any ID already cached; without this
                // the cache would keep the old data.
                clearInDataCache();			    
                putInDataCache();
            }
        }

        /// <summary>
        /// Copies the receipt through CloneWithoutImage, then copies each image onto the clone.
        /// Each image copy is hooked to the clone's image manager, pointed at the clone's ID,
        /// forced dirty and saved at once, and then added to the clone's image list.
        /// </summary>
        public override object Clone()
        {
            ccElRec oClonedFinDoc = (ccElRec)CloneWithoutImage();
            if ( HasImage)
            {
                ArrayList oTempImageList = oClonedFinDoc.DocumentImageManager.getImageList();
                ArrayList arr = this.DocumentImageManager.getImageList();
                for ( int i = 0, iSize = arr.Count; i < iSize; i++)
                {
                    using ( ccImageData oClonedImageData = (ccImageData)((ccImageData)arr[i]).Clone())
                    {                        
                        ((ccImageData)arr[i]).Dispose();
                        oClonedImageData.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(oClonedFinDoc.DocumentImageManager.DirtyBitSet);
                        oClonedImageData.DocID = oClonedFinDoc.ID;
                        oClonedImageData.DirtyEvents.SendDirtyEventIfClean(this);
                        oClonedImageData.save();
                        oTempImageList.Add(oClonedImageData);
                    }
                    GC.Collect();
                }
            }

            return oClonedFinDoc;
        }

        /// <summary>
        /// Builds the copy through the bare constructor, using property setters so each copied
        /// value marks the clone dirty. Before each line item is cloned, the source item is given
        /// the clone's ID. Each cloned item is forced dirty and wired to the clone's handlers, so
        /// the next save writes the clone with its items.
        /// </summary>
        public override object CloneWithoutImage()
        {            
            ccElRec oClonedFinDoc = new ccElRec();
            oClonedFinDoc.ExpenseReportID = this.ExpenseReportID == null ? null : new ccID(this.ExpenseReportID.ToString());
            oClonedFinDoc.UserID = new ccID( this.UserID.ToString() );
            oClonedFinDoc.Deleted = base.Deleted;
            oClonedFinDoc.DocDate = this.dtDocDate;
            oClonedFinDoc.PaymentTypeId = this.iPaymentTypeId;
            oClonedFinDoc.DateModified = DateTime.Now;
            // Cloning the string gives the copy its own name value.
            oClonedFinDoc.DatabaseName = (string)this.sDatabaseName.Clone();
            oClonedFinDoc.iCurrentLineNumber = this.iCurrentLineNumber;
            ArrayList oLineItems = new ArrayList();
            for ( int i = 0, iSize = LineItemList.Count; i < iSize; i++)
            {
                ((ccElRecLineItem)LineItemList[i]).setNewFinDocIDForClone(oClonedFinDoc.ID);

                ccElRecLineItem oLineItem = (ccElRecLineItem)((ccElRecLineItem)LineItemList[i]).Clone();
                oLineItem.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(oClonedFinDoc.DirtyBitSet);
                oLineItem.DirtyEvents.forceDirtyBitSetEvent(this);
                oLineItem.DocDateChanged += new ccElRecLineItem.DocDateChangedDelegate(oClonedFinDoc.oElRecLineItem_DocDateChanged);
                oLineItem.PaymentTypeIdChanged += new ccElRecLineItem.PaymentTypeIdChangedDelegate(oClonedFinDoc.oElRecLineItem_PaymentTypeIdChanged);
                oLineItems.Add(oLineItem);
            }
            oClonedFinDoc.LineItemList = oLineItems;

            return oClonedFinDoc;
        }

        public override string getFileExtention()
        {
            return sFILE_EXTENSION;
        }

        /// <summary>
        /// Gives "REC" followed by the default user's first name, "_" and last name.
        /// </summary>
        public override string getFileNameMinusExtension()
        {
            ccUserProfile oCurrentUser = ccObjectManager.getUserManager().GetDefaultUserProfile();
            return sBASE_NAME + oCurrentUser.FirstName + "_" + oCurrentUser.LastName ;
        }

        /// <summary>
        /// Standard file dialog filter with a receipt entry for the "nrr" extension, followed by an
        /// all-files entry.
        /// </summary>
        public override string getFileFilter()
        {
            return "Receipt Files (*." + this.getFileExtention() + ")|*." + this.getFileExtention() + "|" + "All Files (*.*)|*.*";
        }

        public String getAttachedText()
        {
            string sResult;
            if (this.ExpenseReportID == null )
            {
                if (this.HasImage == false)
                    sResult = "N";
                else
                    sResult = "I";
            }
            else
            {
                if (this.HasImage == false)
                    sResult = "E";
                else
                    sResult = "B";
            }
            return sResult;
        }

        /// <summary>
        /// The paper clip shows whenever there is an image, whether or not a report is linked;
        /// otherwise a blank 10 by 10 bitmap is returned.
        /// </summary>
        public Object getAttachedStatus()
        {
            object imgAttachedStatus;
            if (this.ExpenseReportID == null )
            {
                if (this.HasImage == false)
                    imgAttachedStatus = new Bitmap(10, 10);//No Image, No ER
                else
                    imgAttachedStatus = Properties.Resources.OrangePaperClip;
            }
            else
            {
                if (this.HasImage == false)
                    imgAttachedStatus = new Bitmap(10, 10);//No image, with ER
                else
                    imgAttachedStatus = Properties.Resources.OrangePaperClip;
            }
            return imgAttachedStatus;
        }

        /// <summary>
        /// Returns AttachedNothingIcon for any indicator; the argument is not read.
        /// </summary>
        public static enumElRecAttachedStatus isAttachedToER(string sIndicator)
        {
            return enumElRecAttachedStatus.AttachedNothingIcon;
        }

        /// <summary>
        /// A null value becomes an empty string, so callers never receive null.
        /// </summary>
        public string getValueAsString(string sPropertyName)
        {
            object obj = getValue(sPropertyName);
            if ( obj == null )
                return "";
            else
                return obj.ToString();
        }

        /// <summary>
        /// Adds this receipt to the report data cache only when its ID is absent. The entry mirrors
        /// what load reads: the header array first, then a list of each line item's cached data,
        /// with each item put in its own cache before its data is read.
        /// </summary>
        public void putInDataCache()
        {
            if (!ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).isObjectExists(this.ID))
            {
                ArrayList arrDocData = new ArrayList();

                object[] objDocData = this.loadInArray();
                arrDocData.Add(objDocData);

                ArrayList arrDetailData = new ArrayList();
                for (int i = 0, iSize = LineItemList.Count; i < iSize; i++)
                {
                    ccElRecLineItem oLineItem = (ccElRecLineItem)LineItemList[i];
                    oLineItem.putInDataCache();
                    arrDetailData.Add(oLineItem.getDataInDataCache());
                }
                arrDocData.Add(arrDetailData);
                ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).addData(this.ID, arrDocData);
            }
        }

        /// <summary>
        /// Same nine-column order as save and load.
        /// </summary>
        public Object[] loadInArray()
        {
            Object[] arrObjects = new Object[9];
            arrObjects[0] = ID;
            arrObjects[1] = this.ExpenseReportID;
            arrObjects[2] = this.UserID;
            arrObjects[3] = Deleted;
            arrObjects[4] = this.dtDocDate;
            arrObjects[5] = this.iPaymentTypeId;
            arrObjects[6] = this.DateCreated;
            arrObjects[7] = this.DateModified;
            arrObjects[8] = this.sDatabaseName;
            return arrObjects;
        }

        /// <summary>
        /// Removes the receipt and each of its line items from their caches; save calls this before
        /// putInDataCache.
        /// </summary>
        public void clearInDataCache()
        {
            ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).removeData(this.ID);

            ArrayList arrLineItem = this.LineItemList;
            for (int i = 0, iSize = arrLineItem.Count; i < iSize; i++)
            {
                ccElRecLineItem oLineItem = (ccElRecLineItem)arrLineItem[i];
                oLineItem.clearInDataCache();
            }
        }

        /// <summary>
        /// Slot indexes used by GetDataAsObjectArray.
        /// </summary>
        public enum enumObjectArrayElements { ExpenseCategory = 2, TotalAmount = 3 }
    }
}
