/*
 * Holds a group of expense documents (ccElRec) as one container with its own database row, running
 * totals, grid row and data-cache entry. A container is either built new, taking defaults from the
 * user rules and list manager, or loaded by load(), which unpacks an 18-slot row plus a list of
 * document rows. save() writes the same 18-slot layout inside a transaction and then rebuilds the
 * cache entry with clearInDataCache and putInDataCache, so slot positions must agree across load,
 * save and putInDataCache. Property setters and subscriptions to document dirty events keep the
 * dirty bit current. sumDocumentTotals refills adTotals whenever a document cell changes.
 */
#region References

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;


using com.elmeren.database.sql;
using com.elmeren.database.utilities;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.gui;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.io;
using com.elmeren.io.datasource;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.utilities.import;

#endregion

namespace com.elmeren.containers
{
    using MiraTro.Components.Database;

    /// <summary>
    /// Serializable container of ccElRec documents. Binary serialization writes list items by name
    /// and object rather than by integer id, and the focus callback can trigger a save of the
    /// screen's current container.
    /// </summary>
    [Serializable]
    class acFinancialContainer : acContainer, ISerializable, IFocusCallBack
    {
        /// <summary>
        /// File base name returned by getFileNameMinusExtension when no drawer is selected.
        /// </summary>
        [NonSerialized]
        const string sBASE_NAME = "ReceiptsFolder";

        /// <summary>
        /// Extension returned by getFileExtention and used twice in the open/save dialog filter
        /// built by getFileFilter.
        /// </summary>
        [NonSerialized]
        public const string sFILE_EXTENSION = "nrx";

        /// <summary>
        /// The i-constants here are slot indexes 0 through 8 into adTotals. sumDocumentTotals fills
        /// each slot and the Total properties read them back, so a new constant needs a matching
        /// array size.
        /// </summary>
        [NonSerialized]
        private const int iBILLABLE = 1;

        [NonSerialized]
        private const int iGRAND_TOTAL = 5;

        [NonSerialized]
        private const int iPAID_BY = 3;

        [NonSerialized]
        private const int iPERSONAL = 0;

        [NonSerialized]
        private const int iREIMBURSABLE = 4;

        [NonSerialized]
        private const int iTAXABLE = 2;

        [NonSerialized]
        private const int iTOTAL_GST = 7;

        [NonSerialized]
        private const int iTOTAL_PST = 8;

        [NonSerialized]
        private const int iTOTAL_SALES_TAX = 6;

        /// <summary>
        /// Nine running totals, one per index constant. The array is zero until sumDocumentTotals
        /// runs and is recomputed from scratch on each call.
        /// </summary>
        [NonSerialized]
        private readonly decimal[] adTotals = new decimal[9];

        /// <summary>
        /// Records whether the last populateVisualDisplay call asked for all columns. It is exposed
        /// read-only through PopulateAllDataRowColumns.
        /// </summary>
        [NonSerialized]
        private bool bPopulateAllDataRowColumns;

        /// <summary>
        /// Period and submission dates are persisted in both the data store row and the
        /// serialization stream. A dummy date reads back as DBNull through the object-typed
        /// properties.
        /// </summary>
        private DateTime dtDateSubmitted;
        private DateTime dtEndPeriod;
        private DateTime dtStartPeriod;

        /// <summary>
        /// List ids are not serialized directly. GetObjectData writes each as a name plus list
        /// item, and the serialization constructor resolves them back to ids.
        /// </summary>
        [NonSerialized]
        private int iCabinetNameId;

        [NonSerialized]
        private int iClientNameId;

        /// <summary>
        /// Last line number given to SetLineNumber. createDocument stamps new documents with it,
        /// and RowCounter exposes it.
        /// </summary>
        [NonSerialized]
        private int iCurrentLineNumber;

        [NonSerialized]
        private int iDrawerNameId;

        [NonSerialized]
        private int iLocationNameId;

        [NonSerialized]
        private int iProjectNameId;

        [NonSerialized]
        private int iPurposeNameId;

        /// <summary>
        /// Grid data row taken from the line item's TableDataRow on the first populateVisualDisplay
        /// call and reused afterwards.
        /// </summary>
        [NonSerialized]
        private IDataRow _dataRow;

        /// <summary>
        /// Refreshed from the user manager on every GetObjectData so the stream carries the full
        /// profile, and restored by the serialization constructor.
        /// </summary>
        private ccUserProfile oTempProfile;
        private ccID oUserProfileID;
        /// <summary>
        /// Concatenated grid comments, rebuilt on each save and putInDataCache and stored in slot
        /// 15 of the container row.
        /// </summary>
        private string sColumnComments;
        /// <summary>
        /// Starts as an empty string so that the ERName setter's Equals call and the Length checks
        /// in GetBasicInfo and getSourceInfo work on a brand-new container.
        /// </summary>
        private string sERName = "";

        #region Constructors

        /// <summary>
        /// New, unsaved container. The base gets a null id, and the line item is then pointed at
        /// the resulting ID and wired so its dirty events reach DirtyBitSet. Assigning
        /// UserProfileID goes through the property while the stored id is still null, so that
        /// assignment always raises a dirty event and a new container starts dirty.
        /// </summary>
        public acFinancialContainer(enumObjectTypes eObjectType) : base((ccID)null, eObjectType)
        {
            getLineItem().DocumentID = ID;
            getLineItem().DirtyEvents.onDirtyBitSet += DirtyBitSet;

            base.UserID = ccObjectManager.getCurrentUserID();
            UserProfileID = ccObjectManager.getUserManager().GetDefaultUserProfile().ID;
            bPopulateAllDataRowColumns = true;

            // Default the list values if flags are set.
            if (ccObjectManager.getUserRules().AutoPopLastValue)
            {
                // The five list ids below are filled from the last-used values only when
                // AutoPopLastValue is on. Otherwise they keep their default of 0, which
                // GetObjectData and GetBasicInfo treat as "none".
                iProjectNameId =
                    ccObjectManager.getListManager().GetListAutoPopulateID(enumObjectTypes.ProjectNameId).
                        ToInt();
                iClientNameId =
                    ccObjectManager.getListManager().GetListAutoPopulateID(enumObjectTypes.ClientNameId).
                        ToInt();
                iLocationNameId =
                    ccObjectManager.getListManager().GetListAutoPopulateID(enumObjectTypes.LocationNameId).
                        ToInt();
                iPurposeNameId =
                    ccObjectManager.getListManager().GetListAutoPopulateID(enumObjectTypes.PurposeNameId).
                        ToInt();
                iDrawerNameId =
                    ccObjectManager.getListManager().GetListAutoPopulateID(enumObjectTypes.DrawerNameId).ToInt();
            }

            // The cabinet is auto-populated regardless of the AutoPopLastValue flag.
            iCabinetNameId = ccObjectManager.getListManager().
                GetListAutoPopulateID(enumObjectTypes.CabinetNameId).ToInt();

            // The grid row is built only when documents are loaded into the grid, and every column
            // is filled.
            if (acDocument.bLOAD_INTO_GRID)
                populateVisualDisplay(true);
        }

        /// <summary>
        /// Loads an existing container together with all of its documents.
        /// </summary>
        public acFinancialContainer(ccID oId,
                                    enumObjectTypes eObjectType) :
                                        this(oId, eObjectType, true)
        {
        }

        /// <summary>
        /// Loads an existing container by id. The data cache type passed to load is always
        /// ExpenseReport, while eObjectType, through base.ObjectType, decides whether child
        /// documents load as ElRec or RecycleBinElRec.
        /// </summary>
        public acFinancialContainer(ccID oId,
                                    enumObjectTypes eObjectType,
                                    bool bLoadDocuments) : base(oId, eObjectType)
        {
            load(enumObjectTypes.ExpenseReport, bLoadDocuments);
            bPopulateAllDataRowColumns = true;
            if (acDocument.bLOAD_INTO_GRID)
                populateVisualDisplay(true);
        }

        //************************************************************
        /// <summary>
        /// Serialization Constructor
        /// </summary>
        protected acFinancialContainer(SerializationInfo info,
                                       StreamingContext context) :
                                           base(info, context)
        {
            // The profile id is read directly. The list ids that follow are rebuilt from names and
            // items, because the fields themselves are NonSerialized.
            oUserProfileID = info.GetValue("oUserProfileID", typeof (ccID)) as ccID;
            // Each id gets a starting value before DeserializeListItem receives it by ref, so any
            // id that call leaves untouched keeps this value. The cabinet starts at -2392 instead
            // of 0.
            iProjectNameId = 0;
            iClientNameId = 0;
            iLocationNameId = 0;
            iPurposeNameId = 0;
            iCabinetNameId = -2392;
            iDrawerNameId = 0;
            // Each key pair, the "o" item and the "s" name, matches what GetObjectData writes for
            // the same list.
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ProjectName, info, "oProject",
                                                        "sProjectName", ref iProjectNameId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ClientName, info, "oClient",
                                                        "sClientName", ref iClientNameId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.LocationName, info, "oLocation",
                                                        "sLocationName", ref iLocationNameId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.PurposeName, info, "oPurpose",
                                                        "sPurposeName", ref iPurposeNameId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.CabinetName, info, "oCabinet",
                                                        "sCabinetName", ref iCabinetNameId);
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.DrawerName, info, "oDrawer",
                                                        "sDrawerName", ref iDrawerNameId);

            // These keys are read exactly as GetObjectData writes them, so renaming a key on one
            // side breaks reading older streams.
            dtStartPeriod = info.GetDateTime("dtStartPeriod");
            dtEndPeriod = info.GetDateTime("dtEndPeriod");
            dtDateSubmitted = info.GetDateTime("dtDateSubmitted");
            sERName = info.GetString("sERName");
            oTempProfile = info.GetValue("oTempProfile", typeof (ccUserProfile)) as ccUserProfile;
        }

        #endregion

        #region Accessors and Mutators

        /// <summary>
        /// Changing Deleted cascades the same value to the line item and to every document, and
        /// raises a single dirty event for the container.
        /// </summary>
        public override bool Deleted
        {
            get { return base.Deleted; }
            set
            {
                // Assigning the current value does nothing, so it neither dirties the container
                // nor touches the documents.
                if (Deleted != value)
                {
                    // this object is different, 
                    // so make the dirty bit set
                    base.Deleted = value;
                    getLineItem().Deleted = value;
                    DirtyEvents.SendDirtyEventIfClean(this);

                    //loop through any associated documents and update their dirty bit as well
                    ArrayList docs = getAllDocuments();
                    //clear the deleted date for the container if it will be restored after this
                    if (!Deleted)
                        restoreFromDead(this);
                    // When restoring (value false), restoreFromDead runs for the container before
                    // the loop and for each document inside it. Deleting skips those calls.
                    for (int i = 0, max = docs.Count; i < max; i++)
                    {
                        acDocument document = docs[i] as acDocument;
                        document.Deleted = value;
                        //clear the deleted date for the document if it will be restored after this
                        if (!Deleted)
                            restoreFromDead(document);

                    }
                }
            }
        }

        /// <summary>
        /// A null stored id always counts as a change. The first assignment therefore always fires
        /// a dirty event, even when the new value is also null.
        /// </summary>
        public ccID UserProfileID
        {
            get { return oUserProfileID; }
            set
            {
                if (oUserProfileID == null || !oUserProfileID.Equals(value))
                {
                    oUserProfileID = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Like the other five list-id properties, this dirties the container only when the id
        /// actually changes. The load path assigns the backing fields directly, so loading does not
        /// dirty the container.
        /// </summary>
        public int ProjectNameId
        {
            get { 
				return iProjectNameId;
            }
            set
            {
                if (!iProjectNameId.Equals(value))
                {
					iProjectNameId = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int ClientNameId
        {
            get { 
				return iClientNameId;
            }
            set
            {
                if (!iClientNameId.Equals(value))
                {
					iClientNameId = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int LocationNameId
        {
            get { 
				return iLocationNameId;
            }
            set
            {
                if (!iLocationNameId.Equals(value))
                {
					iLocationNameId = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int PurposeNameId
        {
            get { 
				return iPurposeNameId;
            }
            set
            {
                if (!iPurposeNameId.Equals(value))
                {
					iPurposeNameId = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int CabinetNameId
        {
            get { 
				return iCabinetNameId;
            }
            set
            {
                if (!iCabinetNameId.Equals(value))
                {
					iCabinetNameId = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public int DrawerNameId
        {
            get { 
				return iDrawerNameId;
            }
            set
            {
                if (!iDrawerNameId.Equals(value))
                {
					iDrawerNameId = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Start period is set when the acFinancialContainer is opened and 
        /// is never changed thereafter.
        /// </summary>
        public object StartPeriod
        {
            // Returns DBNull for a dummy date, otherwise DateTime.ToString in the current culture.
            // Writing that string back converts it again, which can drop fractions of a second.
            get
            {
                if (ccGeneralUtil.isDateADummy(dtStartPeriod))
                    return DBNull.Value;

                return dtStartPeriod.ToString();
            }
            // Any value Convert.ToDateTime rejects resets the date to DateTime.MinValue
            // (Convert.ToDateTime(null)) and always dirties the container. For example, assigning
            // DBNull.Value, which is what the getter returns for a dummy date, throws during
            // conversion and takes this reset path.
            set
            {
                try
                {
                    Convert.ToDateTime(value);
                }
                catch (Exception)
                {
                    dtStartPeriod = Convert.ToDateTime(null);
                    DirtyEvents.SendDirtyEventIfClean(this);
                    return;
                }

                // A value that converts successfully dirties the container only when it differs
                // from the stored date.
                if (!dtStartPeriod.Equals(Convert.ToDateTime(value)))
                {
                    try
                    {
                        dtStartPeriod = Convert.ToDateTime(value);
                    }
                    catch (Exception)
                    {
                        dtStartPeriod = Convert.ToDateTime(null);
                    }
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Same read and write rules as StartPeriod: DBNull for a dummy date, reset to MinValue on
        /// input that can't be converted, dirty only on a real change.
        /// </summary>
        public object EndPeriod
        {
            get
            {
                if (ccGeneralUtil.isDateADummy(dtEndPeriod))
                    return DBNull.Value;

                return dtEndPeriod.ToString();
            }
            set
            {
                try
                {
                    Convert.ToDateTime(value);
                }
                catch (Exception)
                {
                    dtEndPeriod = Convert.ToDateTime(null);
                    DirtyEvents.SendDirtyEventIfClean(this);
                    return;
                }

                if (!dtEndPeriod.Equals(Convert.ToDateTime(value)))
                {
                    try
                    {
                        dtEndPeriod = Convert.ToDateTime(value);
                    }
                    catch (Exception)
                    {
                        dtEndPeriod = Convert.ToDateTime(null);
                    }
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Same conversion, reset and dirty rules as StartPeriod and EndPeriod.
        /// </summary>
        public object DateSubmitted
        {
            get
            {
                if (ccGeneralUtil.isDateADummy(dtDateSubmitted))
                    return DBNull.Value;

                return dtDateSubmitted.ToString();
            }
            set
            {
                try
                {
                    Convert.ToDateTime(value);
                }
                catch (Exception)
                {
                    dtDateSubmitted = Convert.ToDateTime(null);
                    DirtyEvents.SendDirtyEventIfClean(this);
                    return;
                }

                if (!dtDateSubmitted.Equals(Convert.ToDateTime(value)))
                {
                    try
                    {
                        dtDateSubmitted = Convert.ToDateTime(value);
                    }
                    catch (Exception)
                    {
                        dtDateSubmitted = Convert.ToDateTime(null);
                    }
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Equals is called on the stored name, so the stored name must not be null. Assigning the
        /// same text leaves the container clean.
        /// </summary>
        public string ERName
        {
            get
            {
                return sERName;
            }
            set
            {
                if (!sERName.Equals(value))
                {
                    sERName = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Last line number stamped by SetLineNumber, or 0 if it was never called.
        /// </summary>
        public int RowCounter
        {
            get { return iCurrentLineNumber; }
        }

        /// <summary>
        /// Reflects only this container's own DirtyEvents bit. Document changes count only through
        /// the DirtyBitSet subscriptions made when documents are added.
        /// </summary>
        public override bool IsDirty
        {
			get
			{
				// If the dirty bit was set, then return true
				if (DirtyEvents.getDirtyBitStatus())
					return true;

				return false;
			}
        }

        /// <summary>
        /// The total properties return values from the last sumDocumentTotals call and read 0
        /// before the first call.
        /// </summary>
        public decimal Total
        {
            get { return adTotals[iGRAND_TOTAL]; }
        }

        public decimal TotalBillable
        {
            get { return adTotals[iBILLABLE]; }
        }

        public decimal TotalReimbursable
        {
            get { return adTotals[iREIMBURSABLE]; }
        }

        public decimal TotalTaxable
        {
            get { return adTotals[iTAXABLE]; }
        }

        public decimal TotalPersonal
        {
            get { return adTotals[iPERSONAL]; }
        }

        public decimal TotalPaidByCo
        {
            get { return adTotals[iPAID_BY]; }
        }

        public bool PopulateAllDataRowColumns
        {
            get { return bPopulateAllDataRowColumns; }
        }

        public decimal TotalSalesTax
        {
            get { return adTotals[iTOTAL_SALES_TAX]; }
        }

        public decimal TotalGST
        {
            get { return adTotals[iTOTAL_GST]; }
        }

        public decimal TotalPST
        {
            get { return adTotals[iTOTAL_PST]; }
        }

        #endregion

        #region Abstract and Virtual Method Implementations

        /// <summary>
        /// Tags the focus event with this container's type and lets the line item handle it first.
        /// A cell focus change then saves the container held by the expense report manager screen,
        /// which need not be this instance. Base handling is used only when the line item did not
        /// own the focus.
        /// </summary>
        public override bool CallBack(ccHasFocus outOfFocus)
        {
            outOfFocus.ObjectTypes = ObjectType;
            bool bHasFocusOwner = getLineItem().CallBack(outOfFocus);

            // If focus is changed (a cell exit occurs) then save the container to
            // make sure all of the changes since the last save are committed to the 
            // database. This is done here because we need the line item to validate and update 
            // the current row before the save is executed.
            if (outOfFocus.EventType == enumEventType.CellFocusChange)
            {
                ccExpenseReportManagerScreen.ERContainer.save();
            }

            // If a row has the focus, but no container, notify that the container
            // should be changed to the one specified in the row.
            if (!bHasFocusOwner)
            {
                if (base.CallBack(outOfFocus))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the number, pushes it into the grid data row, and passes it to every document in
        /// the container. Entries that are not acDocument are skipped.
        /// </summary>
        public override void SetLineNumber(int lineNumber)
        {
            iCurrentLineNumber = lineNumber;
            _dataRow.setLineNumber(lineNumber);

            //loop through any associated documents and update their line number as well
            ArrayList docs = getAllDocuments();
            for (int i = 0; i < docs.Count; i++)
            {
                acDocument document = docs[i] as acDocument;
                if (document != null)
                    document.SetLineNumber(lineNumber);
            }
        }

        #endregion

        #region Data Store Method Implementations

        /// <summary>
        /// Writes base data, the profile id, then for each of the six lists both a display name and
        /// the list item itself. The item is written as null when the id is 0. Dates, the name and
        /// a fresh profile snapshot follow. The serialization constructor reads the same keys back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info,
                                           StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("oUserProfileID", oUserProfileID);

            // The name string is looked up and written even when the id is 0, and only the "o"
            // item is null-guarded. Every list must therefore resolve GetItemById for whatever id
            // is stored.
            info.AddValue("sProjectName",
                          ccObjectManager.getListManager().getList(
                              enumObjectTypes.ProjectNameId.ToString()).GetItemById(iProjectNameId).
                              ToString());
			if (iProjectNameId != 0)
			info.AddValue("oProject",
						  ccObjectManager.getListManager().getList(
							  enumObjectTypes.ProjectNameId.ToString()).GetItemById(iProjectNameId));
			else
			info.AddValue("oProject",null);

            info.AddValue("sClientName",
                          ccObjectManager.getListManager().getList(
                              enumObjectTypes.ClientNameId.ToString()).GetItemById(iClientNameId).
                              ToString());
			if (iClientNameId != 0)
			info.AddValue("oClient",
						  ccObjectManager.getListManager().getList(
                              enumObjectTypes.ClientNameId.ToString()).GetItemById(iClientNameId));
			else
			info.AddValue("oClient",null);

            info.AddValue("sLocationName",
                          ccObjectManager.getListManager().getList(
                              enumObjectTypes.LocationNameId.ToString()).GetItemById(
                                  iLocationNameId).
                              ToString());
			if (iLocationNameId != 0)
			info.AddValue("oLocation",
						  ccObjectManager.getListManager().getList(
							  enumObjectTypes.LocationNameId.ToString()).GetItemById(iLocationNameId));
			else
			info.AddValue("oLocation",null);

            info.AddValue("sPurposeName",
                          ccObjectManager.getListManager().getList(
                              enumObjectTypes.PurposeNameId.ToString()).GetItemById(iPurposeNameId).
                              ToString());
			if (iPurposeNameId != 0)
			info.AddValue("oPurpose",
						  ccObjectManager.getListManager().getList(
							  enumObjectTypes.PurposeNameId.ToString()).GetItemById(iPurposeNameId));
			else
			info.AddValue("oPurpose",null);

            // Cabinet and drawer follow the same name-then-item pattern as the four lists above.
            info.AddValue("sCabinetName",
                          ccObjectManager.getListManager().getList(
                              enumObjectTypes.CabinetNameId.ToString()).GetItemById(iCabinetNameId).
                              ToString());

            if (iCabinetNameId != 0)
            {
                info.AddValue("oCabinet",
                              ccObjectManager.getListManager().getList(
                                  enumObjectTypes.CabinetNameId.ToString()).
                                  GetItemById(iCabinetNameId));
            }
            else
            {
                info.AddValue("oCabinet", null);
            }

            info.AddValue("sDrawerName",
                          ccObjectManager.getListManager().getList(
                              enumObjectTypes.DrawerNameId.ToString()).GetItemById(iDrawerNameId).
                              ToString());

            if (iDrawerNameId != 0)
            {
                info.AddValue("oDrawer",
                              ccObjectManager.getListManager().getList(
                                  enumObjectTypes.DrawerNameId.ToString()).
                                  GetItemById(iDrawerNameId));
            }
            else
            {
                info.AddValue("oDrawer", null);
            }

            info.AddValue("dtStartPeriod", dtStartPeriod);
            info.AddValue("dtEndPeriod", dtEndPeriod);
            info.AddValue("dtDateSubmitted", dtDateSubmitted);
            info.AddValue("sERName", sERName);

            // The profile is reloaded on each serialization, so the stream holds the current
            // stored profile and the field caches it.
            oTempProfile = ccObjectManager.getUserManager().GetUserProfile(oUserProfileID);
            info.AddValue("oTempProfile", oTempProfile);
        }

        /// <summary>
        /// The single-argument overload always loads child documents too.
        /// </summary>
        protected override ArrayList load(enumObjectTypes objectType)
        {
            return load(objectType, true);
        }

        /// <summary>
        /// base.load returns a two-element list: element 0 is the container row as object[], and
        /// element 1 is an ArrayList of document rows. The row slots are 1 user, 2 profile, 3
        /// deleted, 4 to 7 list ids, 8 to 10 dates, 11 name, 12 to 14 timestamps, 15 comments, 16
        /// and 17 cabinet and drawer.
        /// </summary>
        protected ArrayList load(enumObjectTypes ObjectTypeDataCache, bool bLoadDocuments)
        {   // First get the Container data...
            int iIndex = 0;
            ArrayList alLoadData = base.load(ObjectTypeDataCache);

            // The line item must exist before Deleted is assigned, because the Deleted setter
            // writes to getLineItem(). A true value also raises a dirty event and walks the
            // document list, which is still empty here.
            base.createLineItem(base.ID);

            object[] alData = alLoadData[iIndex] as object[];
            UserID = new ccID(alData[1].ToString());
            oUserProfileID = new ccID(alData[2].ToString());
            Deleted = (bool)alData[3];
            iProjectNameId = (int)alData[4];
            iClientNameId = (int)alData[5];
            iLocationNameId = (int)alData[6];
            iPurposeNameId = (int)alData[7];
            // Dates and the name pass through ccSanitize, while the integer ids and the timestamps
            // are cast directly and would throw if their slots held a different type.
            dtStartPeriod = ccSanitize.getDateTime(alData[8]);
            dtEndPeriod = ccSanitize.getDateTime(alData[9]);
            dtDateSubmitted = ccSanitize.getDateTime(alData[10]);
            sERName = ccSanitize.getString(alData[11]);
            LastTimeViewed = (DateTime)alData[12];
            dtDateCreated = (DateTime)alData[13];
            dtDateModified = (DateTime)alData[14];

            // Rows shorter than 18 slots carry no cabinet or drawer. Those ids then keep the
            // values they already had (0 from field initialization).
            if (alData.Length >= 18)
            {
                iCabinetNameId = (int)alData[16];
                iDrawerNameId = (int)alData[17];
            }

            // Slot 15 holds the concatenated comment string that save and putInDataCache produce,
            // and it is turned back into grid comment markers here.
            getLineItem().ReloadGridCommentMarkers(ccSanitize.getString(alData[15]));

            if (bLoadDocuments)
            {
                // Get all the documents for this Container from the second table...
                ArrayList oAllDocs = (ArrayList)alLoadData[1];

                for (int count = oAllDocs.Count,
                         i = 0;
                     i < count;
                     i++)
                {
                    object[] alDocData = oAllDocs[i] as object[];
                    // Column 0 of each document row is that document's id.
                    ccID oID = new ccID(alDocData[0].ToString());

                    // Documents inside a recycle-bin container load as recycle-bin documents, the
                    // same mapping createDocument uses.
                    enumObjectTypes objectTypeDocument = enumObjectTypes.ElRec;
                    if (base.ObjectType == enumObjectTypes.RecycleBinExpenseReport)
                        objectTypeDocument = enumObjectTypes.RecycleBinElRec;

                    ccElRec elrecDocument = new ccElRec(oID, objectTypeDocument);
                    // Subscribing before adding means later edits to the document mark this
                    // container dirty.
                    elrecDocument.DirtyEvents.onDirtyBitSet += DirtyBitSet;

                    base.addDocument(elrecDocument);
                }
            }

            // The line item is subscribed only after its fields and comment markers are loaded, so
            // dirty events it raises earlier in loading are not forwarded through this handler.
            getLineItem().DirtyEvents.onDirtyBitSet += DirtyBitSet;
            return alLoadData;
        }

        /// <summary>
        /// Ordinary save, not part of an import.
        /// </summary>
        public override void save()
        {
            save(false);
        }

        /// <summary>
        /// Does nothing unless the container is dirty. A sample container is saved only while an
        /// import is running. The container row and all documents are written in one transaction,
        /// and any exception rolls it back and is rethrown to the caller.
        /// </summary>
        public override void save(bool isImporting)
        {
            try
            {
                if (DirtyEvents.getDirtyBitStatus())
                {
                    // Do Not save if this is a sample
                    if (!IsSample || ImportManager.ImportInProgress)
                    {
                        DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

                        ArrayList alDataContainer = new ArrayList();

                        // The slot layout must match what load reads and what putInDataCache
                        // builds, and slot 15 is filled below from the comments.
                        object[] alData = new object[18];

                        alData[0] = ID;
                        alData[1] = UserID;
                        alData[2] = oUserProfileID;
                        alData[3] = Deleted;
                        alData[4] = iProjectNameId;
                        alData[5] = iClientNameId;
                        alData[6] = iLocationNameId;
                        alData[7] = iPurposeNameId;
                        alData[8] = dtStartPeriod;
                        alData[9] = dtEndPeriod;
                        alData[10] = dtDateSubmitted;
                        alData[11] = sERName;
                        alData[12] = LastTimeViewed;
                        alData[13] = DateCreated;
                        alData[14] = DateModified;
                        alData[16] = iCabinetNameId;
                        alData[17] = iDrawerNameId;

                        // get the comments concatenated and save it into the database
                        getLineItem().getAllComments();
                        sColumnComments = ccObjectManager.GridCellDrawManager.GetConcatenatedRowComments(getLineItem().getGuidForCommentRetrieval(false));
                        alData[15] = sColumnComments;

                        alDataContainer.Add(alData);

                        // Save the Container data to the first table...
                        base.Save(alDataContainer);

                        // Save all the documents in this container to the second table...
                        base.save(isImporting);

                        DBConnection.CommitCurrentTransaction();

                        // it was authored by this user and the time we saved is now
                        DateModified = DateTime.Now;

                        // Send the Clear dirty bit event
                        base.DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
                        // The cache entry is removed first because putInDataCache does nothing
                        // when an entry for this ID already exists.
                        clearInDataCache();
                        putInDataCache();
                    }   // else Sample, Do not save
                }
            }
            catch(Exception )
            {
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }

        #endregion

        #region Data Cache Method Implementations

        /// <summary>
        /// Adds a cache entry shaped like base.load's result, a container row followed by a list of
        /// document arrays, but only when none exists for this ID. Every document must be a ccElRec
        /// for the cast in the loop to succeed.
        /// </summary>
        public void putInDataCache()
        {
            if (!(ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).isObjectExists(ID)))
            {
                object[] oContainerData = new object[18];

                // Save the Container data to the first table...
                oContainerData[0] = ID;
                oContainerData[1] = UserID;
                oContainerData[2] = oUserProfileID;
                oContainerData[3] = Deleted;
                oContainerData[4] = iProjectNameId;
                oContainerData[5] = iClientNameId;
                oContainerData[6] = iLocationNameId;
                oContainerData[7] = iPurposeNameId;
                oContainerData[8] = dtStartPeriod;
                oContainerData[9] = dtEndPeriod;
                oContainerData[10] = dtDateSubmitted;
                oContainerData[11] = sERName;
                oContainerData[12] = LastTimeViewed;
                oContainerData[13] = DateCreated;
                oContainerData[14] = DateModified;
                oContainerData[16] = iCabinetNameId;
                oContainerData[17] = iDrawerNameId;

                // get the comments concatenated so they can be stored in the containers
                getLineItem().getAllComments();
                sColumnComments = ccObjectManager.GridCellDrawManager.GetConcatenatedRowComments(getLineItem().getGuidForCommentRetrieval(false));
                oContainerData[15] = sColumnComments;

                ArrayList alContainer = new ArrayList();
                alContainer.Add(oContainerData);

                ArrayList alAllDocs = new ArrayList();

                ArrayList alAllDocsInContainer = getAllDocuments();

                // Save all the documents in this container to the second table...
                for (int count = alAllDocsInContainer.Count,
                         i = 0;
                     i < count;
                     i++)
                {
                    alAllDocs.Add(((ccElRec)alAllDocsInContainer[i]).loadInArray());
                }

                alContainer.Add(alAllDocs);

                // Add Container data to data cache
                ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).addData(ID, alContainer);
            }
        }

        /// <summary>
        /// Drops this container's entry from the ExpenseReport cache so the next putInDataCache can
        /// rebuild it.
        /// </summary>
        public void clearInDataCache()
        {
            ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).removeData(ID);
        }

        #endregion

        /// <summary>
        /// Builds the copy through the new-container constructor, then overwrites its fields
        /// through the setters, which raise dirty events on the copy. Documents are not copied, and
        /// neither is DateCreated. The dates copy through the object-typed setters, and StartPeriod
        /// round-trips through a string.
        /// </summary>
        public override object Clone()
        {
            return new acFinancialContainer(ObjectType)
                      {
                          UserID = new ccID(UserID.ToString()),
                          UserProfileID = new ccID(oUserProfileID.ToString()),
                          Deleted = Deleted,
                          ProjectNameId = iProjectNameId,
                          ClientNameId = iClientNameId,
                          LocationNameId = iLocationNameId,
                          PurposeNameId = iPurposeNameId,
                          StartPeriod = dtStartPeriod.ToString(),
                          EndPeriod = dtEndPeriod,
                          DateSubmitted = dtDateSubmitted,
                          ERName = (string)sERName.Clone(),
                          LastTimeViewed = LastTimeViewed,
                          DateModified = DateModified,
                          CabinetNameId = iCabinetNameId,
                          DrawerNameId = iDrawerNameId
                      };
        }

        /// <summary>
        /// The parameterless form always fills every column of the grid row.
        /// </summary>
        public override void populateVisualDisplay()
        {
            populateVisualDisplay(true);
        }

        /// <summary>
        /// Reads the stored profile id straight from the FinancialContainer table, doubling single
        /// quotes in the id. If a row comes back, the field is replaced without raising a dirty
        /// event; if none does, it stays unchanged.
        /// </summary>
        public void syncUserProfileFromDB()
        {
            String sSql =
                "SELECT UserProfileId FROM FinancialContainer WHERE FinancialContainerId = '" + ID.ToString().Replace("'", "''") + "'";
            object[] alData =
                (((acCoreDynamicDataStore)DataStore).loadDataDynamically(sSql));
            if (alData != null)
            {
                oUserProfileID = new ccID(alData[0].ToString());
            }
        }

        /// <summary>
        /// Builds "'Cabinet (Drawer - Name)' created &lt;short date&gt;". The drawer part appears
        /// only when DrawerNameId is not 0, and an empty name drops its part. For example, cabinet
        /// "Travel", drawer "Q1" and name "Trip" give "'Travel (Q1 - Trip)' created " followed by
        /// the short date, while no drawer and name "Trip" give "'Travel (Trip)'".
        /// </summary>
        public override string GetBasicInfo()
        {
            string sCabinetName = ccObjectManager.getListManager().getList(enumObjectTypes.CabinetNameId).GetItemById(CabinetNameId).ItemValue;

            string sListDrawerName = "";
            if (DrawerNameId != 0)
            {
                sListDrawerName = ccObjectManager.getListManager().getList(enumObjectTypes.DrawerNameId).GetItemById(DrawerNameId).ItemValue;
            }

            // This local hides the field of the same name and is read through the ERName property.
            string sERName = ERName;
            if (sListDrawerName.Length > 0)
            {
                sListDrawerName = "(" + sListDrawerName;
                if (sERName.Length > 0)
                {
                    sListDrawerName = sListDrawerName + " - " + sERName + ")";
                }
                else
                {
                    sListDrawerName = sListDrawerName + ")";
                }
            }
            else
            {
                if (sERName.Length > 0)
                {
                    sListDrawerName = "(" + sERName + ")";
                }
            }

            if (sListDrawerName.Length > 0)
            {
                sCabinetName = sCabinetName + " " + sListDrawerName;
            }

            sCabinetName = "'" + sCabinetName + "' created " + DateCreated.ToShortDateString();
            return sCabinetName;
        }

        /// <summary>
        /// Uses the same cabinet, drawer and name text as GetBasicInfo, then appends the profile's
        /// full name and either the end of the period or, when the end date is a dummy, the
        /// creation date. For example: "'Travel (Q1)' from " + full name + " for the period ending
        /// on " + formatted date.
        /// </summary>
        public override string getSourceInfo()
        {
            string sAuthorInfo;
            sAuthorInfo = ccObjectManager.getUserManager().GetUserProfile(oUserProfileID).FullName;

            string sDateInfo;
            if (!ccGeneralUtil.isDateADummy(dtEndPeriod))
            {
                sDateInfo = " for the period ending on " + ccGeneralUtil.getNRFormattedDate(dtEndPeriod);
            }
            else
            {
                sDateInfo = " created on " + ccGeneralUtil.getNRFormattedDate(DateCreated);
            }

            string sCabinetName = ccObjectManager.getListManager().getList(enumObjectTypes.CabinetNameId).GetItemById(CabinetNameId).ItemValue;

            string sListDrawerName = "";
            if (DrawerNameId != 0)
            {
                sListDrawerName = ccObjectManager.getListManager().getList(enumObjectTypes.DrawerNameId).GetItemById(DrawerNameId).ItemValue;
            }

            string sERName = ERName;
            if (sListDrawerName.Length > 0)
            {
                sListDrawerName = "(" + sListDrawerName;
                if (sERName.Length > 0)
                {
                    sListDrawerName = sListDrawerName + " - " + sERName + ")";
                }
                else
                {
                    sListDrawerName = sListDrawerName + ")";
                }
            }
            else
            {
                if (sERName.Length > 0)
                {
                    sListDrawerName = "(" + sERName + ")";
                }
            }

            if (sListDrawerName.Length > 0)
            {
                sCabinetName = sCabinetName + " " + sListDrawerName;
            }

            string sCabinetInfo;
            sCabinetInfo = "'" + sCabinetName + "' from " + sAuthorInfo + sDateInfo;

            return sCabinetInfo;
        }

        /// <summary>
        /// Returns the same extension constant used in the file filter.
        /// </summary>
        public override string getFileExtention()
        {
            return sFILE_EXTENSION;
        }

        /// <summary>
        /// Uses the drawer name with its spaces removed, so a drawer named "Trip Receipts" gives
        /// "TripReceipts". With no drawer (id 0), the fixed base name is used.
        /// </summary>
        public override string getFileNameMinusExtension()
        {
            if (DrawerNameId != 0)
            {
                ccListItem oListItem = ccObjectManager.getListManager().getList(enumObjectTypes.DrawerNameId).getValueById(
                    new ccID(DrawerNameId.ToString()));
                return oListItem.ItemValue.Replace(" ", "");
            }
            else
            {
                return sBASE_NAME;
            }
        }

        /// <summary>
        /// Standard file-dialog filter pairs: one for this container's extension, then one for all
        /// files.
        /// </summary>
        public override string getFileFilter()
        {
            return "Receipt " + ccObjectManager.getContainerName() + " Files (*." + getFileExtention() + ")|*." +
                   getFileExtention() + "|All Files (*.*)|*.*";
        }

        /// <summary>
        /// Subscribes to the document, adds it, then forces a dirty-set event from the document so
        /// adding it marks the container as changed.
        /// </summary>
        public override void addDocument(acDocument oDocument)
        {
            oDocument.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            base.addDocument(oDocument);
            oDocument.DirtyEvents.forceDirtyBitSetEvent(this);
        }

        /// <summary>
        /// With a null id, a brand-new document is created for this container and user. Otherwise
        /// an existing document is loaded, as a recycle-bin type when this is a recycle-bin
        /// container. The document is wired for dirty events, both it and the container are marked
        /// dirty, and it is stamped with the current line number.
        /// </summary>
        public override acDocument createDocument(ccID oID)
        {
            ccElRec oDocument;

            if (oID == null)
            {
                oDocument = new ccElRec(ID, UserID);
            }
            else
            {
                enumObjectTypes objectTypeDocument = enumObjectTypes.ElRec;
                if (base.ObjectType == enumObjectTypes.RecycleBinExpenseReport)
                    objectTypeDocument = enumObjectTypes.RecycleBinElRec;

                oDocument = new ccElRec(oID, objectTypeDocument);
            }

            oDocument.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            oDocument.getLineItem().DirtyEvents.produceDirtyBitSetEvent(this);
            DirtyEvents.SendDirtyEventIfClean(this);
            base.addDocument(oDocument);
            oDocument.SetLineNumber(iCurrentLineNumber);
            return oDocument;
        }

        /// <summary>
        /// Creates a brand-new document through the null-id path above.
        /// </summary>
        public override acDocument createDocument()
        {
            ccElRec oDocument = createDocument(null) as ccElRec;
            oDocument.SetLineNumber(iCurrentLineNumber);
            return oDocument;
        }

        /// <summary>
        /// Recomputes totals on every document cell change and, in grid mode, refreshes this
        /// container's row without requesting every column.
        /// </summary>
        public override void documentCellChangeHandler(ccHasFocus oHasFocus)
        {
            // Recalc the totals for the container
            sumDocumentTotals();

            // If we are loading the document data into the grid, then 
            // repopulate the container info on the screen.
            if (acDocument.bLOAD_INTO_GRID)
                populateVisualDisplay(false);
        }

        /// <summary>
        /// Puts this container and its documents into the grid. A container that is not deleted
        /// goes into its view's filter immediately. For a deleted container, the flag passed to
        /// each document is forced to true, while the batched filter insert below is skipped.
        /// </summary>
        public override void insertIntoGrid(bool bContainerAddsDocsToView)
        {
            populateVisualDisplay();            

            // If this container is deleted, then we may need to add its children because the container isnt
            if (!Deleted)
            {
                ccGridManager.getDataView(ObjectType).insertIntoFilter(ID.ToString(), -1, false, false);
            }
            else
            {
                bContainerAddsDocsToView = true;
            }

            ArrayList docArray = new ArrayList(oDocumentTable.Values);
            List<ccID> insertDocIDList = new List<ccID>();

            // Each document inserts itself first. IDs of documents that are not deleted are
            // collected so they can be added to the filter in one call after the last document,
            // using that document's object type. With no documents, no batch insert happens.
            for (int i = 0; i < docArray.Count; i++)
            {
                acDocument document = docArray[i] as acDocument;
                document.insertIntoGrid(bContainerAddsDocsToView);    

                // If this document is not deleted add it to the list of ids being added to the view
                if (!document.Deleted)
                {
                    insertDocIDList.Add(document.ID);
                }

                // We need to wait until after the loop completes to insert the list of ids/parentids
                // so that the filter can be created just one time instead of every time a rec is added
                if (i.Equals(docArray.Count - 1))
                {  
                    if (bContainerAddsDocsToView && !Deleted)
                    {
                        ccGridManager.getDataView(document.ObjectType).insertIntoFilter(insertDocIDList, -1, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Records the column mode, fetches the data row once from the line item, fills it from
        /// this container and adds it to its table.
        /// </summary>
        void populateVisualDisplay(bool bPopulateAllData)
        {
            // Only populate columns with actual data, not the parent summary index

            bPopulateAllDataRowColumns = bPopulateAllData;

            if (_dataRow == null)
                _dataRow = getLineItem().TableDataRow;

            _dataRow.populateDataRow(this);

            _dataRow.addToTable();
        }

        /// <summary>
        /// Zeroes every slot so that sumDocumentTotals never adds onto old sums.
        /// </summary>
        void reinitalizeTotals()
        {
            for (int i = 0;
                 i < adTotals.Length;
                 i++)
            {
                adTotals[i] = 0;
            }
        }

        /// <summary>
        /// Recomputes the totals from visible ccElRec documents, skipping deleted ones of type
        /// ElRec; deleted recycle-bin documents still count. Category totals overlap: a document of
        /// 10 flagged both Personal and Billable adds 10 to each and 10 to the grand total. The
        /// internal array itself is returned, so a caller that writes to it changes what the Total
        /// properties report.
        /// </summary>
        public decimal[] sumDocumentTotals()
        {
            ArrayList alAllDocs = getAllDocuments();
            reinitalizeTotals();

            for (int size = alAllDocs.Count,
                     i = 0;
                 i < size;
                 i++)
            {
                ccElRec curDoc = alAllDocs[i] as ccElRec;

                // Do not include deleted & Master lineitems in the totals
                if (curDoc != null && curDoc.IsVisible)
                {
                    if (!(curDoc.Deleted && curDoc.ObjectType == enumObjectTypes.ElRec))
                    {
                        ccElRecLineItem oDocumentsLineItem =
                            curDoc.getLineItem();

                        if (oDocumentsLineItem != null)
                        {
                            // Sales tax, GST and PST are summed from their own line-item values
                            // rather than from TotalAmount.
                            decimal dAmount = oDocumentsLineItem.TotalAmount;

                            if (oDocumentsLineItem.Personal)
                                adTotals[iPERSONAL] += dAmount;

                            if (oDocumentsLineItem.Billable)
                                adTotals[iBILLABLE] += dAmount;

                            if (oDocumentsLineItem.Taxable)
                                adTotals[iTAXABLE] += dAmount;

                            if (oDocumentsLineItem.PaidByCo)
                                adTotals[iPAID_BY] += dAmount;

                            if (oDocumentsLineItem.Reimbursable)
                                adTotals[iREIMBURSABLE] += dAmount;

                            adTotals[iGRAND_TOTAL] += dAmount;
                            adTotals[iTOTAL_SALES_TAX] += oDocumentsLineItem.SalesTax;
                            adTotals[iTOTAL_GST] += oDocumentsLineItem.GST;
                            adTotals[iTOTAL_PST] += oDocumentsLineItem.PST;
                        }
                    }
                }
            }

            return adTotals;
        }
    }
}
