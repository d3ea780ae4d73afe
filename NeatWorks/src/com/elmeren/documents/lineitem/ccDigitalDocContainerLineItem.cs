using System;
using System.Runtime.Serialization;
using com.elmeren.io;
#region Using Directives
#endregion

namespace com.elmeren.documents.lineitem
{
    /// <summary>
    /// ccDigitalDocContainerLineItem contains attribute and functionaliy to manage a digital container for documents
    /// </summary>
    [Serializable()]
    internal class ccDigitalDocContainerLineItem : acLineItem, ISerializable, IDeserializationCallback
    {
        #region attributes

        /// <summary>
        /// bHasComments indicates the attachment of comments to this document container
        /// </summary>
        private bool bHasComments;

        /// <summary>
        /// bUserBool1 stores a custom value provide by the user
        /// </summary>
        private bool bUserBool1;

        /// <summary>
        /// bUserBool2 stores a customn value provided by the user
        /// </summary>
        private bool bUserBool2;

        /// <summary>
        /// dtDateSent stores the date the container was sent to the destination cabinet
        /// </summary>
        private DateTime dtDateSent;

        /// <summary>
        /// dtEndPeriod stores the end date
        /// </summary>
        private DateTime dtEndPeriod;

        /// <summary>
        /// dtStartPeriod stores the start date
        /// </summary>
        private DateTime dtStartPeriod;

        /// <summary>
        /// iCabinetNameId stores the cabinet name id
        /// </summary>
        [NonSerialized()]
        private int iCabinetNameId;

        /// <summary>
        /// iClientName1Id stores the client name id
        /// </summary>
        [NonSerialized()]
        private int iClientNameId;

        /// <summary>
        /// iDigDocConUserLookup1Id stores the custom user1 id
        /// </summary>
        [NonSerialized()]
        private int iDigDocConUserLookup1Id;

        /// <summary>
        /// iDigDocConUserLookup2Id stores the custom user 2 id
        /// </summary>
        [NonSerialized()]
        private int iDigDocConUserLookup2Id;

        /// <summary>
        /// iDrawerNameId stores the drawer name id
        /// </summary>
        [NonSerialized()]
        private int iDrawerNameId;

        /// <summary>
        /// iLocationNameId stores the location name id
        /// </summary>
        [NonSerialized()]
        private int iLocationNameId;

        /// <summary>
        /// iProjectNameId stores the project name id
        /// </summary>
        [NonSerialized()]
        private int iProjectNameId;

        /// <summary>
        /// iPurposeNameId stores the purpose name id
        /// </summary>
        [NonSerialized()]
        private int iPurposeNameId;

        /// <summary>
        /// dtDateCreated stores the date the container was created
        /// </summary>
        private DateTime dtDateCreated = DateTime.Now;

        /// <summary>
        /// dtDateModified stores the date the container was last modified
        /// </summary>
        private DateTime dtDateModified = DateTime.Now;

        /// <summary>
        /// sContainerName stores the name of the container
        /// </summary>
        private string sContainerName = "";

        /// <summary>
        /// sUserText1 stores the custom user text value 1
        /// </summary>
        private string sUserText1 = "";

        /// <summary>
        /// sUserText2 stores the custom user text value 2
        /// </summary>
        private string sUserText2 = "";

        #endregion

        #region constructor

        /// <summary>
        /// Constructs a ccDigitalDocContainerLineItem
        /// </summary>
        /// <param name="eObjectType">the object type of the ccDigitalDocContainerLineItem</param>
        public ccDigitalDocContainerLineItem(utilities.enumObjectTypes eObjectType)
            : base(null, eObjectType)
        {
            // A new container is owned by the user who is logged in when it is created.
            this.UserID = state.ccObjectManager.getCurrentUserID();

            // The cabinet is always pre-filled from the list's auto-populate value; the other
            // lists are pre-filled only when the user rule asks for it.
            this.iCabinetNameId = state.ccObjectManager.getListManager().GetListAutoPopulateID(utilities.enumObjectTypes.CabinetNameId).ToInt();

            // When AutoPopLastValue is off, these ids keep the default 0.
            if(state.ccObjectManager.getUserRules().AutoPopLastValue == true)
            {
                this.iDrawerNameId = state.ccObjectManager.getListManager().GetListAutoPopulateID(utilities.enumObjectTypes.DrawerNameId).ToInt();
                this.iClientNameId = state.ccObjectManager.getListManager().GetListAutoPopulateID(utilities.enumObjectTypes.ClientNameId).ToInt();
                this.iProjectNameId = state.ccObjectManager.getListManager().GetListAutoPopulateID(utilities.enumObjectTypes.ProjectNameId).ToInt();
                this.iLocationNameId = state.ccObjectManager.getListManager().GetListAutoPopulateID(utilities.enumObjectTypes.LocationNameId).ToInt();
                this.iPurposeNameId = state.ccObjectManager.getListManager().GetListAutoPopulateID(utilities.enumObjectTypes.PurposeNameId).ToInt();
                this.iDigDocConUserLookup1Id = state.ccObjectManager.getListManager().GetListAutoPopulateID(utilities.enumObjectTypes.DigDocConUserLookup1Id).ToInt();
                this.iDigDocConUserLookup2Id = state.ccObjectManager.getListManager().GetListAutoPopulateID(utilities.enumObjectTypes.DigDocConUserLookup2Id).ToInt();
            }

            // The check boxes are pre-filled from the user rules only when AutoPopChecks is on;
            // otherwise both stay false.
            if(state.ccObjectManager.getUserRules().AutoPopChecks == true)
            {
                this.bUserBool1 = state.ccObjectManager.getUserRules().UnusedFolderCheck1;
                this.bUserBool2 = state.ccObjectManager.getUserRules().UnusedFolderCheck2;
            }
        }

        /// <summary>
        /// Constructs a ccDigitalDocContainerLineItem
        /// </summary>
        /// <param name="oId">the line item ID</param>
        /// <param name="eObjectType">the object type of the ccDigitalDocContainerLineItem</param>
        public ccDigitalDocContainerLineItem(utilities.ccID oId, utilities.enumObjectTypes eObjectType)
            : base(oId, eObjectType)
        {
            // Constructing with an ID loads the stored values at once, so the record must already
            // exist for load() to read it.
            this.load(utilities.enumObjectTypes.DigitalDocContainer);
        }

        /// <summary>
        /// Constructs a ccDigitalDocContainerLineItem
        /// </summary>
        /// <param name="info">the data to be deserialized</param>
        /// <param name="context">the destination of the serialization stream</param>
        protected ccDigitalDocContainerLineItem(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // This value is seeded before the lookup calls below because each id is passed by ref.
            // Whatever a call leaves in the field stays, so these seeds are what remain if a call
            // does not assign it.
            this.iCabinetNameId = -2392;
            this.iDrawerNameId = 0;
            this.iClientNameId = 0;
            this.iProjectNameId = 0;
            this.iLocationNameId = 0;
            this.iPurposeNameId = 0;
            this.iDigDocConUserLookup1Id = 0;
            this.iDigDocConUserLookup2Id = 0;
            // Each key pair ("oCabinet"/"sCabinetName" and so on) must match the names
            // GetObjectData writes; renaming one side breaks reading streams written by the other.
            NativeFileFormatManager.DeserializeListItem(utilities.enumObjectTypes.CabinetName, info, "oCabinet", "sCabinetName", 
                                                            ref this.iCabinetNameId);
            NativeFileFormatManager.DeserializeListItem(utilities.enumObjectTypes.DrawerName, info, "oDrawer", "sDrawerName", 
                                                            ref this.iDrawerNameId);
            NativeFileFormatManager.DeserializeListItem(utilities.enumObjectTypes.ProjectName, info, "oProject", "sProjectName", 
                                                            ref this.iProjectNameId);
            NativeFileFormatManager.DeserializeListItem(utilities.enumObjectTypes.ClientName, info, "oClient", "sClientName", 
                                                            ref this.iClientNameId);
            NativeFileFormatManager.DeserializeListItem(utilities.enumObjectTypes.LocationName, info, "oLocation", "sLocationName", 
                                                            ref this.iLocationNameId);
            NativeFileFormatManager.DeserializeListItem(utilities.enumObjectTypes.PurposeName, info, "oPurpose", "sPurposeName", 
                                                            ref this.iPurposeNameId);
            NativeFileFormatManager.DeserializeListItem(utilities.enumObjectTypes.DigDocConUserLookup1, info, "oDigDocConUserLookup1",
                                                            "sDigDocConUserLookup1", ref this.iDigDocConUserLookup1Id);
            NativeFileFormatManager.DeserializeListItem(utilities.enumObjectTypes.DigDocConUserLookup2, info, "oDigDocConUserLookup2", 
                                                            "sDigDocConUserLookup2", ref this.iDigDocConUserLookup2Id);
            // SerializationInfo.GetString, GetDateTime and GetBoolean throw SerializationException
            // when a key is absent, so every key read here must have been written by
            // GetObjectData.
            this.sContainerName = info.GetString("sContainerName");
            this.dtStartPeriod = info.GetDateTime("dtStartPeriod");
            this.dtEndPeriod = info.GetDateTime("dtEndPeriod");
            this.bUserBool1 = info.GetBoolean("bUserBool1");
            this.bUserBool2 = info.GetBoolean("bUserBool2");
            this.sUserText1 = info.GetString("sUserText1");
            this.sUserText2 = info.GetString("sUserText2");
            this.dtDateSent = info.GetDateTime("dtDateSent");
            this.bHasComments = info.GetBoolean("bHasComments");
            // Reading the created and modified dates from the stream overrides the DateTime.Now
            // field initializers, so a deserialized container keeps its original dates.
            this.dtDateCreated = info.GetDateTime("dtDateCreated");
            this.dtDateModified = info.GetDateTime("dtDateModified");
        }

        #endregion

        #region public methods

        /// <summary>
        /// get/sets if the ccDigitalDocContainerLineItem has been deleted
        /// </summary>
        override public bool Deleted
        {
            get {return base.Deleted;}

            set
            {
                // The base flag is changed and the dirty event raised only when the value actually
                // changes, so setting the same value again is a no-op.
                if(this.Deleted != value)
                {
                    base.Deleted = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/sets the Cabinet name Id
        /// </summary>
        public int CabinetNameId
        {
            get {return this.iCabinetNameId;}

            set
            {
                // Each id setter raises the dirty event only on a real change.
                // SendDirtyEventIfClean notifies only while the item is still clean, so many edits
                // produce a single event.
                if(this.iCabinetNameId.Equals(value) == false)
                {
                    this.iCabinetNameId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the Drawer name Id
        /// </summary>
        public int DrawerNameId
        {
            get {return this.iDrawerNameId;}
            
            set
            {
                if(this.iDrawerNameId.Equals(value) == false)
                {
                    this.iDrawerNameId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the Client name Id
        /// </summary>
        public int ClientNameId
        {
            get {return this.iClientNameId;}
            
            set
            {
                if(this.iClientNameId.Equals(value) == false)
                {
                    this.iClientNameId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the Project name Id
        /// </summary>
        public int ProjectNameId
        {
            get {return this.iProjectNameId;}
            
            set
            {
                if(this.iProjectNameId.Equals(value) == false)
                {
                    this.iProjectNameId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the Location name Id
        /// </summary>
        public int LocationNameId
        {
            get {return this.iLocationNameId;}
            
            set
            {
                if(this.iLocationNameId.Equals(value) == false)
                {
                    this.iLocationNameId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the Purpose name Id
        /// </summary>
        public int PurposeNameId
        {
            get {return this.iPurposeNameId;}
            
            set
            {
                if(this.iPurposeNameId.Equals(value) == false)
                {
                    this.iPurposeNameId = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }
    
        /// <summary>
        /// get/set the custom user1 lookup Id
        /// </summary>
        public int DigDocConUserLookup1Id
        {
            get {return this.iDigDocConUserLookup1Id;}
            
            set
            {
                if(this.iDigDocConUserLookup1Id.Equals(value) == false)
                {
                    this.iDigDocConUserLookup1Id = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the custom user2 lookup Id
        /// </summary>
        public int DigDocConUserLookup2Id
        {
            get {return this.iDigDocConUserLookup2Id;}
            
            set
            {
                if(this.iDigDocConUserLookup2Id.Equals(value) == false)
                {
                    this.iDigDocConUserLookup2Id = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the container name
        /// </summary>
        public string ContainerName
        {
            get {return this.sContainerName;}
            
            set
            {
                // String setters compare by value, so assigning equal text raises no dirty event.
                if(this.sContainerName.Equals(value) == false)
                {
                    this.sContainerName = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the start date of the object's period
        /// </summary>
        public object StartPeriod
        {
            get
            {
                // Placeholder dates are returned as DBNull so that bound grid cells show empty.
                // Real dates come back as a culture-formatted string, not a DateTime.
                if(utilities.ccGeneralUtil.isDateADummy(this.dtStartPeriod) == true)
                {
                    return DBNull.Value;
                }
                else
                {
                    return this.dtStartPeriod.ToString();
                }
            }
            
            set
            {
                    try
                    {
                        // This conversion is a trial run that only detects bad input. Anything
                        // Convert.ToDateTime rejects, DBNull included, sets the date to
                        // Convert.ToDateTime(null), which is DateTime.MinValue.
                        Convert.ToDateTime(value);
                    }
                    catch(Exception)
                    {
                        // The dirty event is raised here even when the date already held that
                        // value, so an unparsable assignment always marks the item changed.
                        this.dtStartPeriod = Convert.ToDateTime(null);
                        this.DirtyEvents.SendDirtyEventIfClean(this);
                        return;
                    }
                    
                    // Assigning an equal date raises no dirty event. A string value is parsed with
                    // the current culture, so "01/02/2020" can mean different dates on different
                    // machines.
                    if(this.dtStartPeriod.Equals(Convert.ToDateTime(value)) == false)
                    {
                        try
                        {
                            this.dtStartPeriod = Convert.ToDateTime(value);
                        }
                        catch(Exception)
                        {
                            this.dtStartPeriod = Convert.ToDateTime(null);
                        }
                        this.DirtyEvents.SendDirtyEventIfClean(this);
                    }
                }
            }

        /// <summary>
        /// get/set the finish date of the object's period
        /// </summary>
        public object EndPeriod
        {
            get
            {
                if(utilities.ccGeneralUtil.isDateADummy(this.dtEndPeriod) == true)
                {
                    return DBNull.Value;
                }
                else
                {
                    return this.dtEndPeriod.ToString();
                }
            }
            
            set
            {
                try
                {
                    // This works like StartPeriod: invalid input or DBNull falls back to
                    // DateTime.MinValue and always marks the item changed.
                    Convert.ToDateTime(value);
                }
                catch(Exception)
                {
                    this.dtEndPeriod = Convert.ToDateTime(null);
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                    return;
                }
                
                if(this.dtEndPeriod.Equals(Convert.ToDateTime(value)) == false)
                {
                    try
                    {
                        this.dtEndPeriod = Convert.ToDateTime(value);
                    }
                    catch(Exception)
                    {
                        this.dtEndPeriod = Convert.ToDateTime(null);
                    }
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the bUserBool1 user's bool
        /// </summary>
        public bool UserBool1
        {
            get {return this.bUserBool1;}
            
            set
            {
                if(this.bUserBool1 != value)
                {
                    this.bUserBool1 = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the user's bool
        /// </summary>
        public bool UserBool2
        {
            get {return this.bUserBool2;}
            
            set
            {
                if(this.bUserBool2 != value)
                {
                    this.bUserBool2 = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the user's text
        /// </summary>
        public string UserText1
        {
            get {return this.sUserText1;}

            set
            {
                if(this.sUserText1.Equals(value) == false)
                {
                    this.sUserText1 = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the user's text
        /// </summary>
        public string UserText2
        {
            get {return this.sUserText2;}
            
            set
            {
                if(this.sUserText2.Equals(value) == false)
                {
                    this.sUserText2 = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set the date the container was sent
        /// </summary>
        public object DateSent
        {
            get
            {
                if(utilities.ccGeneralUtil.isDateADummy(this.dtDateSent) == true)
                {
                    return DBNull.Value;
                }
                else
                {
                    return this.dtDateSent.ToString();
                }
            }
            
            set
            {
                try
                {
                    // This works like StartPeriod: invalid input or DBNull falls back to
                    // DateTime.MinValue and always marks the item changed.
                    Convert.ToDateTime(value);
                }
                catch(Exception)
                {
                    this.dtDateSent = Convert.ToDateTime(null);
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                    return;
                }
                
                if(this.dtDateSent.Equals(Convert.ToDateTime(value)) == false)
                {
                    try
                    {
                        this.dtDateSent = Convert.ToDateTime(value);
                    }
                    catch(Exception)
                    {
                        this.dtDateSent = Convert.ToDateTime(null);
                    }
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get/set if the container has any comments attached
        /// </summary>
        public bool HasComments
        {
            get
            {
                // Reading this property refreshes the comments and overwrites bHasComments with
                // whether any comment text exists. That overwrite raises no dirty event, unlike
                // the setter.
                this.getAllComments();
                // Comments are looked up by the ID from getGuidForCommentRetrieval(), which for
                // this class is DocumentID.
                string sConcatenatedComments = state.ccObjectManager.GridCellDrawManager.GetConcatenatedRowComments(this.getGuidForCommentRetrieval(false));
                this.bHasComments = sConcatenatedComments.Length > 0;
                return this.bHasComments;
            }
            
            set
            {
                if(this.bHasComments != value)
                {
                    this.bHasComments = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// get the date the batch was created
        /// </summary>
        public override DateTime DateCreated
        {
            get {return this.dtDateCreated;}
        }

        /// <summary>
        /// get/set the date the batch was modified
        /// </summary>
        public override DateTime DateModified
        {
            get {return this.dtDateModified;}

            set
            {
                // Changing the modified date does not raise a dirty event, so stamping the
                // modification time on its own does not mark the item changed.
                if(this.dtDateModified.Equals(value) == false)
                {
                    this.dtDateModified = value;
                }
            }
        }

        /// <summary>
        /// get if the attribute of the ccDigitalDocContainerLineItem has been modified
        /// </summary>
        public bool IsDirty
        {
            // This reflects the dirty bit kept by DirtyEvents, which the setters and
            // produceDirtyBitSetEvent() set.
            get{return this.DirtyEvents.getDirtyBitStatus();}
        }
        #region ISerializable Members

        /// <summary>
        /// This method will be called after the entire object graph is deserialized 
        /// </summary>
        /// <param name="sender"></param>
        public override void OnDeserialization(object sender)
        {
            // The base class finishes its own post-deserialization work first, so base state such
            // as IsSample is in place before it is checked below.
            base.OnDeserialization(this);

            // After deserialization the owner is switched to the current user, so an imported
            // container belongs to whoever opens it. Sample items and items with no user keep
            // their stored UserID.
            if((this.UserID != null) && (this.IsSample == false))
            {
                // reassign the user ID to the current user in cause it changed
                this.UserID = state.ccObjectManager.getCurrentUserID();
            }
        }
        
        /// <summary>
        /// Serializes a ccDigitalDocContainerLineItem
        /// </summary>
        /// <param name="info">the data to be serialized</param>
        /// <param name="context">the destination of the serialization stream</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Each list id is exported together with a key for the object and a key for its name,
            // under the same names the deserializing constructor reads.
            state.ccObjectManager.getListManager().GetObjectListValueForExport(info, "oCabinet", ref this.iCabinetNameId, 
                                                                                utilities.enumObjectTypes.CabinetNameId, "sCabinetName");
            state.ccObjectManager.getListManager().GetObjectListValueForExport(info, "oDrawer", ref this.iDrawerNameId, 
                                                                                utilities.enumObjectTypes.DrawerNameId, "sDrawerName");
            state.ccObjectManager.getListManager().GetObjectListValueForExport(info, "oClient", ref this.iClientNameId, 
                                                                                utilities.enumObjectTypes.ClientNameId, "sClientName");
            state.ccObjectManager.getListManager().GetObjectListValueForExport(info, "oProject", ref this.iProjectNameId, 
                                                                                utilities.enumObjectTypes.ProjectNameId, "sProjectName");
            state.ccObjectManager.getListManager().GetObjectListValueForExport(info, "oLocation", ref this.iLocationNameId, 
                                                                                utilities.enumObjectTypes.LocationNameId, "sLocationName");
            state.ccObjectManager.getListManager().GetObjectListValueForExport(info, "oPurpose", ref this.iPurposeNameId, 
                                                                                utilities.enumObjectTypes.PurposeNameId, "sPurposeName");
            state.ccObjectManager.getListManager().GetObjectListValueForExport(info, "oDigDocConUserLookup1", 
                                                                                ref this.iDigDocConUserLookup1Id, 
                                                                                utilities.enumObjectTypes.DigDocConUserLookup1Id, 
                                                                                "sDigDocConUserLookup1");
            state.ccObjectManager.getListManager().GetObjectListValueForExport(info, "oDigDocConUserLookup2", 
                                                                                ref this.iDigDocConUserLookup2Id,
                                                                                utilities.enumObjectTypes.DigDocConUserLookup2Id, 
                                                                                "sDigDocConUserLookup2");
            // These keys must stay identical to the names read in the deserializing constructor,
            // or reading the stream fails.
            info.AddValue("sContainerName", this.sContainerName);
            info.AddValue("dtStartPeriod", this.dtStartPeriod);
            info.AddValue("dtEndPeriod", this.dtEndPeriod);
            info.AddValue("bUserBool1", this.bUserBool1);
            info.AddValue("bUserBool2", this.bUserBool2);
            info.AddValue("sUserText1", this.sUserText1);
            info.AddValue("sUserText2", this.sUserText2);
            info.AddValue("dtDateSent", this.dtDateSent);
            info.AddValue("bHasComments", this.bHasComments);
            // can now finally 'save' the created and modified date
            info.AddValue("dtDateCreated", this.dtDateCreated);
            info.AddValue("dtDateModified", this.dtDateModified);
        }
        #endregion

        /// <summary>
        /// Calls the DirtyEvents class to produce a dirty bit set event
        /// </summary>
        public void produceDirtyBitSetEvent()
        {
            // This lets callers mark the item changed without going through a property setter.
            this.DirtyEvents.produceDirtyBitSetEvent(this) ;
        }

        /// <summary>
        /// Retrieves all property values
        /// </summary>
        /// <returns>Object array of properties values</returns>
        public object [] getDataInDataCache()
        {
           // The order of this array is the storage layout: load() reads it back by position (0 =
           // ID, 21 = Deleted), so moving, adding or removing an entry here means changing the
           // matching index in load() as well.
           return  new object[]{this.ID,this.UserID,this.iCabinetNameId,this.iDrawerNameId,this.sContainerName,
            this.dtStartPeriod,this.dtEndPeriod,this.iClientNameId,this.iProjectNameId,this.iLocationNameId,
            this.iPurposeNameId,this.bUserBool1,this.bUserBool2,this.DigDocConUserLookup1Id,this.DigDocConUserLookup2Id,
            this.sUserText1,this.sUserText2,this.dtDateSent,this.HasComments,this.DateCreated,this.DateModified,this.Deleted};
        }

        /// <summary>
        /// this method will return the GUID that should be used to retrieve comments.  For digital
        /// containers this is always the document ID.
        /// <param name="bReturnSplitIDInstead">true is the method should return the split bacthh ID, 
        /// false for the doc batch ID or the  digital container doc ID when there are no split batches</param>
        /// </summary>
        /// <returns> the GUID that should be used to retrieve comments</returns>
        public override utilities.ccID getGuidForCommentRetrieval(bool bReturnSplitIDInstead)
        {
            // Whatever the split flag says, comments for a digital container are always keyed by
            // DocumentID.
            return this.DocumentID;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Clones all readable/writable properties of the ccDigitalDocContainerLineItem
        /// </summary>
        /// <returns>the copy of the ccDigitalDocContainerLineItem</returns>
        public override object Clone()
        {
            // The object initializer runs after the type-only constructor, so the auto-populated
            // defaults are applied first and then overwritten by this item's values. Every setter
            // that sees a different value raises a dirty event on the clone.
            ccDigitalDocContainerLineItem cloneMe = 
                new ccDigitalDocContainerLineItem(this.ObjectType)
                {UserID = new utilities.ccID(this.UserID.ToString()),
                 CabinetNameId = this.iCabinetNameId, DrawerNameId = this.iDrawerNameId,
                 ContainerName = (string)this.sContainerName.Clone(),
                 StartPeriod = this.dtStartPeriod, EndPeriod = this.dtEndPeriod,
                 ClientNameId = this.iClientNameId, ProjectNameId = this.iProjectNameId,
                 LocationNameId = this.iLocationNameId, PurposeNameId = this.iPurposeNameId,
                 UserBool1 = this.bUserBool1, UserBool2 = this.bUserBool2,
                 DigDocConUserLookup1Id = this.DigDocConUserLookup1Id,
                 DigDocConUserLookup2Id = this.DigDocConUserLookup2Id,
                 UserText1 = (string)this.sUserText1.Clone(), UserText2 = (string)this.sUserText2.Clone(),
                 DateSent = this.dtDateSent,
                 HasComments = this.bHasComments,
                 //DateCreated is a readonly property
                 DateModified = this.DateModified,
                 Deleted = this.Deleted};

            return cloneMe;
        }

        /// <summary>
        /// A digital container line item will just return itself
        /// </summary>
        /// <returns>itself</returns>
        public override acLineItem Clear()
        {
            // A container has no line contents to clear, so the same instance is returned
            // unchanged.
            return this;
        }

        /// <summary>
        /// A digital container line item will just return itself
        /// </summary>
        /// <param name="oSourceLineItem">the line item from which to merge with</param>
        /// <returns>itself</returns>
        public override acLineItem Merge(acLineItem oSourceLineItem)
        {
            // Nothing is taken from the source item; the caller gets this instance back unchanged.
            return this;
        }

        /// <summary>
        /// Requests focus to this ccDigitalDocContainerLineItem
        /// </summary>
        /// <param name="oFocusMePlease">an object which to request focus</param>
        public override void commentCallBack(gui.events.ccHasFocus oFocusMePlease)
        {
        }

        /// <summary>
        /// Loads the properties of the ccDigitalDocContainerLineItem
        /// </summary>
        /// <param name="objectType">the enum object type to load</param>
        /// <returns>an arraylist of the ccDigitalDocContainerLineItem object</returns>
        protected override System.Collections.ArrayList load(utilities.enumObjectTypes objectType)
        {
            System.Collections.ArrayList returnList = base.load(objectType);
            object [] dataArray = (object [])returnList[0];
            // DocumentID is set to this line item's own ID because getGuidForCommentRetrieval()
            // returns DocumentID, and the comment lookup below depends on it.
            this.DocumentID = this.ID;
            this.UserID = new utilities.ccID(dataArray[1].ToString());
            // The indices here must match the order in getDataInDataCache(). The direct casts need
            // the database to return a value of exactly that type; a DBNull or a different type in
            // a slot throws InvalidCastException.
            this.iCabinetNameId =(int) dataArray[2];
            this.iDrawerNameId =(int) dataArray[3];
            this.sContainerName =database.utilities.ccSanitize.getString(dataArray[4]);
            this.dtStartPeriod= database.utilities.ccSanitize.getDateTime(dataArray[5]);
            this.dtEndPeriod= database.utilities.ccSanitize.getDateTime(dataArray[6]);
            this.iClientNameId =(int) dataArray[7];
            this.iProjectNameId =(int) dataArray[8];
            this.iLocationNameId =(int) dataArray[9];
            this.iPurposeNameId =(int) dataArray[10];
            this.bUserBool1 =(bool) dataArray[11];
            this.bUserBool2 =(bool) dataArray[12];
            this.iDigDocConUserLookup1Id =(int) dataArray[13];
            this.iDigDocConUserLookup2Id =(int) dataArray[14];
            this.sUserText1 =database.utilities.ccSanitize.getString(dataArray[15]);
            this.sUserText2 =database.utilities.ccSanitize.getString(dataArray[16]);
            this.dtDateSent= database.utilities.ccSanitize.getDateTime(dataArray[17]);
            this.bHasComments =(bool) dataArray[18];
            this.dtDateCreated =(DateTime) dataArray[19];
            this.dtDateModified =(DateTime) dataArray[20];
            this.Deleted =(bool) dataArray[21];

            // When the stored flag is false the marker string stays empty, so the grid draws no
            // comment marker for this row.
            string sConcatenateComments = "";
            if(this.bHasComments == true)
            {
                // Any non-empty string is enough for the row to count as having comments, so the
                // grid can show the marker without loading the comments themselves.
                sConcatenateComments = "10|";
            }

            // This runs only after DocumentID and bHasComments are set, so the markers are
            // reloaded for this container's ID and its loaded flag.
            this.ReloadGridCommentMarkers(sConcatenateComments);
            return returnList;
        }

        /// <summary>
        /// Saves this ccDigitalDocContainerLineItem to the database
        /// </summary>
        public override void save()
        {
            // The base save runs with an empty extra list, so only the base data for this item is
            // written.
            base.Save(new System.Collections.ArrayList());
        }


        #endregion
    }
}
