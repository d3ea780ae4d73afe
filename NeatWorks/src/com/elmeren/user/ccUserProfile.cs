/*
 * Keeps one user's contact profile and moves it between three forms. It is a 25-column data-store
 * row, which loadData reads and save writes together with the grid descriptors inside one database
 * transaction. It is an archive entry: GetObjectData writes the list-backed fields as display
 * strings, the serialization constructor maps them back to IDs, and OnDeserialization rebuilds the
 * grid descriptors and passes the profile to the user manager's ImportProfile. It is also an
 * in-memory copy made by Clone. State, country and location IDs point into the shared lists of
 * ccObjectManager's list manager, so both reading and writing depend on those lists. Property
 * setters report changes through the profile's own dirty events.
 */
using System.Runtime.Serialization;
using com.elmeren.documents;
using MiraTro.Components.Database;
using com.elmeren.database.utilities;
using com.elmeren.gui.forms;
using com.elmeren.io;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;

namespace com.elmeren.user
{
    /// <summary>
    /// A contact profile for one user. Each property setter raises a dirty event only when the
    /// value actually changes. State, country and location are kept as list IDs. In archives they
    /// are written as display strings.
    /// </summary>
    [System.Serializable]
    class ccUserProfile : acNRBase, System.ICloneable, System.IComparable
    {
        #region Constructor
        /// <summary>
        /// Archive deserialization. The state and country strings are mapped back to local list
        /// IDs. A value missing from the list is added first, so the following GetIDByValue finds
        /// it.
        /// </summary>
        protected ccUserProfile(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Every key read here must have been written by GetObjectData. SerializationInfo
            // throws SerializationException when a requested key is missing from the archive
            // entry.
            this.sFirstName = info.GetString("sFirstName");
            this.sLastName = info.GetString("sLastName");
            this.sPhone1 = info.GetString("sPhone1");
            this.sPhone2 = info.GetString("sPhone2");
            this.sCellPhone = info.GetString("sCellPhone");
            this.sFAX = info.GetString("sFAX");
            this.sEmail = info.GetString("sEmail");
            this.sStreet = info.GetString("sStreet");
            this.sPOBox = info.GetString("sPOBox");
            this.sCity = info.GetString("sCity");

            // need for upgrades!
            if (info.GetString("sCountry").ToUpper().Equals("PUERTO_RICO"))
            {
                // A country value of PUERTO_RICO, in any case, gets these fixed state and country
                // IDs and never touches the lists.
                this.iStateId = ccListManager.iPUERTO_RICO_STATE_ID;
                // Both IDs come from constants in this branch, so the archive's sState string is
                // not read at all.
                this.iCountryId = ccList.UNITED_STATES_INDEX;
            }
            else
            {
                // Importing can add entries to the local state list. The state list is fetched
                // from the list manager again for each call rather than held in a local variable.
                if (ccObjectManager.getListManager().getList(enumObjectTypes.StateId.ToString()).GetIDByValue(info.GetString("sState")) == null)
                {
                    ccObjectManager.getListManager().getList(enumObjectTypes.StateId.ToString()).SetItem(info.GetString("sState"));
                }
                // The string is read from info again for this lookup. When the value was new, the
                // ID found is the one SetItem has just stored.
                this.iStateId = ccObjectManager.getListManager().getList(enumObjectTypes.StateId.ToString()).GetIDByValue(info.GetString("sState")).ToInt();

                // Country goes through the same check-then-add steps as state, against the country
                // list.
                if (ccObjectManager.getListManager().getList(enumObjectTypes.CountryId.ToString()).GetIDByValue(info.GetString("sCountry")) == null)
                {
                    ccObjectManager.getListManager().getList(enumObjectTypes.CountryId.ToString()).SetItem(info.GetString("sCountry"));
                }
                this.iCountryId = ccObjectManager.getListManager().getList(enumObjectTypes.CountryId.ToString()).GetIDByValue(info.GetString("sCountry")).ToInt();
            }

            this.sPostalCode = info.GetString("sPostalCode");
            this.sWeb = info.GetString("sWeb");
            this.sCompanyName = info.GetString("sCompanyName");
            this.sTitle = info.GetString("sTitle");
            // sGroupId is plain text, not a list ID, so it is copied as it is.
            this.sGroupId = info.GetString("sGroupId");
            // Reset to 0 before DeserializeListItem, which may fill it through ref. The ID stays 0
            // when nothing is set.
            this.iLocationNameId = 0;
            // DeserializeListItem is given both keys that GetObjectData writes for a location, the
            // oLocation object and the sLocationName string. It can set iLocationNameId through
            // ref.
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.LocationName, info, "oLocation", "sLocationName", ref this.iLocationNameId);

            this.sEmployeeId = info.GetString("sEmployeeId");
            this.sSSN = info.GetString("sSSN");
            // The archived MainProfile flag is only a starting value. ImportProfile, reached from
            // OnDeserialization, overwrites it with the held profile's flag, or with whether the
            // user has no main profile yet.
            this.bMainProfile = info.GetBoolean("bMainProfile");
            this.dtDateCreated = info.GetDateTime("dtDateCreated");
            // ImportProfile uses this date to decide: only a later value than the held copy's
            // replaces that copy.
            this.dtDateModified = info.GetDateTime("dtDateModified");

        }
        /// <summary>
        /// Loads an existing profile's row from the data store. The grid descriptors are built for
        /// this ID and its owning user.
        /// </summary>
        public ccUserProfile(ccID oID) : base(oID, enumObjectTypes.UserProfile)
        {
            // loadData must run before the grid descriptor manager is built, because it sets
            // UserID from the stored row and that UserID is passed to the manager.
            this.loadData();
            // Unlike the two constructors that make new profiles, this one does not force the grid
            // descriptors dirty.
            this.oGridDescriptorManager = new ccGridDescriptorManager(oID, null, enumObjectTypes.UserProfileDescriptorManager, enumObjectTypes.UserProfileDescriptor, base.UserID);
        }

        /// <summary>
        /// Creates a new profile for the current user. Forcing the dirty bit on the grid
        /// descriptors makes them count as changed, so they get saved.
        /// </summary>
        public ccUserProfile() : base(null, enumObjectTypes.UserProfile)
        {
            // The current user ID is copied into a new ccID through its string form, so the
            // profile does not hold the object that getCurrentUserID returned.
            base.UserID = new ccID(ccObjectManager.getCurrentUserID().ToString());
            // The descriptors are keyed to base.ID as set by base(null, ...), so they carry the
            // same ID as the profile.
            this.oGridDescriptorManager = new ccGridDescriptorManager(base.ID, null, enumObjectTypes.UserProfileDescriptorManager, enumObjectTypes.UserProfileDescriptor, base.UserID);
            this.oGridDescriptorManager.DirtyEvents.forceDirtyBitSetEvent(this);
        }

        /// <summary>
        /// Creates a profile for the given user. It also forces the grid descriptors dirty.
        /// </summary>
        public ccUserProfile(ccID oID, ccID myUserID) : base(oID, enumObjectTypes.UserProfile)
        {
            // myUserID is stored as given, not copied. The user manager's CreateNewMainProfile
            // reaches this constructor with a null oID.
            base.UserID = myUserID;
            this.oGridDescriptorManager = new ccGridDescriptorManager(base.ID, null, enumObjectTypes.UserProfileDescriptorManager, enumObjectTypes.UserProfileDescriptor, base.UserID);
            this.oGridDescriptorManager.DirtyEvents.forceDirtyBitSetEvent(this);
        }
        #endregion

        #region Data Members
        /// <summary>
        /// Marks the user's main profile. ccUserManager indexes main profiles by UserID and takes
        /// the current user's main profile that is not deleted as its default.
        /// </summary>
        private bool bMainProfile;
        /// <summary>
        /// Both dates start at construction time. loadData and the serialization constructor
        /// overwrite them with stored values.
        /// </summary>
        private System.DateTime dtDateCreated = System.DateTime.Now;
        private System.DateTime dtDateModified = System.DateTime.Now;
        [System.NonSerialized]
        private int iCountryId;
        [System.NonSerialized]
        private int iLocationNameId;
        [System.NonSerialized]
        private int iStateId;
        [System.NonSerialized]
        private ccGridDescriptorManager oGridDescriptorManager;

        /// <summary>
        /// Each profile owns its own ccDirtyEvents. The field initializer runs for every
        /// constructor, including the serialization one, so the setters always have an instance to
        /// call.
        /// </summary>
        [System.NonSerialized]
        private readonly ccDirtyEvents oDirtyEvents = new ccDirtyEvents();
        /// <summary>
        /// String fields start empty, so the setters' Equals calls have a receiver on a newly built
        /// profile.
        /// </summary>
        private string sCellPhone = "";
        private string sCity = "";
        private string sCompanyName = "";
        private string sEmail = "";
        private string sEmployeeId = "";
        private string sFAX = "";
        private string sFirstName = "";
        private string sGroupId = "";
        private string sLastName = "";
        private string sPhone1 = "";
        private string sPhone2 = "";
        private string sPOBox = "";
        private string sPostalCode = "";
        private string sSSN = "";
        private string sStreet = "";

        private string sTitle = "";
        private string sWeb = "";

        #endregion

        #region Properties
        /// <summary>
        /// Like every setter below, it raises the dirty event only on a real change. Assigning an
        /// equal value leaves the profile clean.
        /// </summary>
        public override ccID ID
        {
            get { return base.ID; }
            set
            {
                if (!base.ID.Equals(value))
                {
                    base.ID = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string FirstName {
            get { return this.sFirstName; }
            set {
                // string.Equals is ordinal and case-sensitive, so a change in letter case alone
                // counts as a change and marks the profile dirty.
                if (!this.sFirstName.Equals(value)) {
                    this.sFirstName = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string LastName {
            get { return this.sLastName; }
            set {
                if (!this.sLastName.Equals(value)) {
                    this.sLastName = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// For example, LastName "Smith" and FirstName "Ann" give "Smith, Ann".
        /// </summary>
        public string FullName {
            // Last name comes first, the same order CompareTo sorts by.
            get { return this.sLastName + ", " + this.sFirstName; }
        }

        public string Phone1 {
            get { return this.sPhone1; }
            set {
                if (!this.sPhone1.Equals(value)) {
                    this.sPhone1 = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string Phone2 {
            get { return this.sPhone2; }
            set {
                if (!this.sPhone2.Equals(value)) {
                    this.sPhone2 = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string CellPhone {
            get { return this.sCellPhone; }
            set {
                if (!this.sCellPhone.Equals(value)) {
                    this.sCellPhone = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string FAX {
            get { return this.sFAX; }
            set {
                if (!this.sFAX.Equals(value)) {
                    this.sFAX = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string Email {
            get { return this.sEmail; }
            set {
                if (!this.sEmail.Equals(value)) {
                    this.sEmail = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string Street {
            get { return this.sStreet; }
            set {
                if (!this.sStreet.Equals(value)) {
                    this.sStreet = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }


        public string POBox {
            get { return this.sPOBox; }
            set {
                if (!this.sPOBox.Equals(value)) {
                    this.sPOBox = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }


        public string City {
            get { return this.sCity; }
            set {
                if (!this.sCity.Equals(value)) {
                    this.sCity = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Holds an ID into the state list, not a state name. GetObjectData turns it back into text
        /// with GetItemById.
        /// </summary>
        public int StateId {
            get { return this.iStateId; }
            set {
                if (this.iStateId != value) {
                    this.iStateId = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// ccList.UNITED_STATES_INDEX is one value this can hold. The serialization constructor
        /// sets it for archive entries whose country is PUERTO_RICO.
        /// </summary>
        public int CountryId {
            get { return this.iCountryId; }
            set {
                if (this.iCountryId != value) {
                    this.iCountryId = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string PostalCode {
            get { return this.sPostalCode; }
            set {
                if (!this.sPostalCode.Equals(value)) {
                    this.sPostalCode = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string Web {
            get { return this.sWeb; }
            set {
                if (!this.sWeb.Equals(value)) {
                    this.sWeb = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string CompanyName {
            get { return this.sCompanyName; }
            set {
                if (!this.sCompanyName.Equals(value)) {
                    this.sCompanyName = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string Title {
            get { return this.sTitle; }
            set {
                if (!this.sTitle.Equals(value)) {
                    this.sTitle = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// GroupId is free text kept as a string, unlike the three list-backed IDs.
        /// </summary>
        public string GroupId {
            get { return this.sGroupId; }
            set {
                if (!this.sGroupId.Equals(value)) {
                    this.sGroupId = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Refers to the location-name list. save writes it to column 19 and loadData reads it back
        /// from there.
        /// </summary>
        public int LocationNameId {
            get { return this.iLocationNameId; }
            set {
                if (this.iLocationNameId != value) {
                    this.iLocationNameId = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string EmployeeId {
            get { return this.sEmployeeId; }
            set {
                if (!this.sEmployeeId.Equals(value)) {
                    this.sEmployeeId = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public string SSN {
            get { return this.sSSN; }
            set {
                if (!this.sSSN.Equals(value)) {
                    this.sSSN = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// In ccUserManager, only Save checks this flag again to pick the default profile. The
        /// main-profile lookup is updated only when a profile is added or imported, so changing the
        /// flag on a profile already held does not move it in that lookup.
        /// </summary>
        public bool MainProfile {
            get { return this.bMainProfile; }
            set {
                if (this.bMainProfile != value) {
                    this.bMainProfile = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public System.DateTime DateCreated {
            get { return this.dtDateCreated; }
            set {
                if (!this.dtDateCreated.Equals(value)) {
                    this.dtDateCreated = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// ImportProfile compares this value between the archived copy and the held copy. save sets
        /// it to the current time after each commit.
        /// </summary>
        public System.DateTime DateModified {
            get { return this.dtDateModified; }
            set {
                if (!this.dtDateModified.Equals(value)) {
                    this.dtDateModified = value;
                    this.oDirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Replacing the descriptor manager raises no dirty event, unlike the other setters.
        /// </summary>
        public ccGridDescriptorManager GridDescriptorManager {
            get { return this.oGridDescriptorManager; }
            set { this.oGridDescriptorManager = value; }
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// The copy gets its ID from the parameterless constructor, so it is a distinct profile.
        /// Its grid descriptors are cloned under that ID. It keeps this profile's MainProfile flag
        /// and both dates rather than fresh timestamps.
        /// </summary>
        public object Clone()
        {
            // Building the copy through the parameterless constructor gives it an ID of its own
            // and forces its grid descriptors dirty. Its UserID is then replaced on the next line.
            var aReturnUserProfile = new ccUserProfile();
            aReturnUserProfile.UserID = new ccID(UserID.ToString());
            // Each assignment goes through a setter, so the copy raises its dirty event as soon as
            // a field differs from the new object's defaults.
            aReturnUserProfile.FirstName = (string) this.sFirstName.Clone();
            aReturnUserProfile.LastName = (string) this.sLastName.Clone();
            aReturnUserProfile.Phone1 = (string) this.sPhone1.Clone();
            aReturnUserProfile.Phone2 = (string) this.sPhone2.Clone();
            aReturnUserProfile.CellPhone = (string) this.sCellPhone.Clone();
            aReturnUserProfile.FAX = (string) this.sFAX.Clone();
            aReturnUserProfile.Email = (string) this.sEmail.Clone();
            aReturnUserProfile.Street = (string) this.sStreet.Clone();
            aReturnUserProfile.POBox = (string) this.sPOBox.Clone();
            aReturnUserProfile.City = (string) this.sCity.Clone();
            aReturnUserProfile.StateId = this.iStateId;
            aReturnUserProfile.CountryId = this.iCountryId;
            aReturnUserProfile.PostalCode = (string) this.sPostalCode.Clone();
            aReturnUserProfile.Web = (string) this.sWeb.Clone();
            aReturnUserProfile.CompanyName = (string) this.sCompanyName.Clone();
            aReturnUserProfile.Title = (string) this.sTitle.Clone();
            aReturnUserProfile.GroupId = (string) this.sGroupId.Clone();
            aReturnUserProfile.LocationNameId = this.iLocationNameId;
            aReturnUserProfile.EmployeeId = (string) this.sEmployeeId.Clone();
            aReturnUserProfile.SSN = (string) this.sSSN.Clone();
            aReturnUserProfile.MainProfile = this.bMainProfile;
            aReturnUserProfile.DateCreated = this.dtDateCreated;
            aReturnUserProfile.DateModified = this.dtDateModified;
            aReturnUserProfile.GridDescriptorManager =
                (ccGridDescriptorManager) this.oGridDescriptorManager.Clone(aReturnUserProfile.ID);

            return aReturnUserProfile;
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Sorts case-insensitively on "last,first". For example, "doe,jane" sorts before
        /// "smith,ann". Any other object type throws.
        /// </summary>
        public int CompareTo(object o) {
            var item2 = o as ccUserProfile;

            // With a null argument, o.GetType() in the message throws NullReferenceException
            // before this exception is built.
            if (item2 == null)
                throw new System.Exception(o.GetType() + " is not comparable to ccUserProfile");

            // Lowercasing both sides makes "Smith" and "smith" equal. The comma keeps the last
            // name compared first, so "doe,zed" still sorts before "smith,ann".
            string s1 = LastName.ToLower() + "," + FirstName.ToLower();
            string s2 = item2.LastName.ToLower() + "," + (item2.FirstName ?? "").ToLower();

            // string.CompareTo is culture-sensitive, so the order follows the current culture's
            // collation rather than raw character codes.
            return s1.CompareTo(s2);
        }
        #endregion

        #region ISerializable Methods
        /// <summary>
        /// oGridDescriptorManager is NonSerialized, so it is rebuilt here. The profile is then
        /// handed to the user manager, which merges it into its lookups.
        /// </summary>
        public override void OnDeserialization(object sender)
        {
            // The descriptor manager is rebuilt from the deserialized ID and UserID before the
            // import, because ImportProfile may call save, and save saves the descriptors.
            this.oGridDescriptorManager = new ccGridDescriptorManager(ID, null, enumObjectTypes.UserProfileDescriptorManager, enumObjectTypes.UserProfileDescriptor, UserID);
            // ImportProfile either saves this object and stores it in the manager, or leaves it
            // out of the manager when the held copy is as new or newer.
            ccObjectManager.getUserManager().ImportProfile(this);
        }

        /// <summary>
        /// State, country and location are written as display strings because their local IDs are
        /// NonSerialized. The constructor maps them back to IDs on read.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // AddValue throws when a name is added twice, so the keys below must differ from the
            // ones the base writes.
            base.GetObjectData(info, context);

            info.AddValue("oUserProfileID", ID);
            info.AddValue("sFirstName", this.sFirstName);
            info.AddValue("sLastName", this.sLastName);
            info.AddValue("sPhone1", this.sPhone1);
            info.AddValue("sPhone2", this.sPhone2);
            info.AddValue("sCellPhone", this.sCellPhone);
            info.AddValue("sFAX", this.sFAX);
            info.AddValue("sEmail", this.sEmail);
            info.AddValue("sStreet", this.sStreet);
            info.AddValue("sPOBox", this.sPOBox);
            info.AddValue("sCity", this.sCity);
            // GetItemById turns the local state ID into its list item. ToString gives the text
            // that the serialization constructor looks up again with GetIDByValue.
            info.AddValue("sState", ccObjectManager.getListManager().getList(enumObjectTypes.StateId.ToString()).GetItemById(this.iStateId).ToString());
            info.AddValue("sCountry", ccObjectManager.getListManager().getList(enumObjectTypes.CountryId.ToString()).GetItemById(this.iCountryId).ToString());
            info.AddValue("sPostalCode", this.sPostalCode);
            info.AddValue("sWeb", this.sWeb);
            info.AddValue("sCompanyName", this.sCompanyName);
            info.AddValue("sTitle", this.sTitle);
            info.AddValue("sGroupId", this.sGroupId);
            // sLocationName is written unconditionally, including when the ID is 0.
            // DeserializeListItem reads it together with oLocation.
            info.AddValue("sLocationName", ccObjectManager.getListManager().getList(enumObjectTypes.LocationNameId.ToString()).GetItemById(this.iLocationNameId).ToString());

            // A location ID of 0 is written as a null oLocation entry.
            if (this.iLocationNameId != 0)
            {
                // The list item object itself is stored under oLocation, next to its text under
                // sLocationName.
                info.AddValue("oLocation", ccObjectManager.getListManager().getList(enumObjectTypes.LocationNameId.ToString()).GetItemById(this.iLocationNameId));
            }
            else
            {
                info.AddValue("oLocation", null);
            }
            info.AddValue("sEmployeeId", this.sEmployeeId);
            info.AddValue("sSSN", this.sSSN);
            info.AddValue("bMainProfile", this.bMainProfile);
            info.AddValue("dtDateCreated", this.dtDateCreated);
            info.AddValue("dtDateModified", this.dtDateModified);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Column order 0 to 24 matches the row written by save. Column 0 is the profile ID itself,
        /// so it is not read back.
        /// </summary>
        private void loadData()
        {
            // The store returns a list whose first entry is the row for this ID. That row is read
            // only when it is an object array.
            var userProfile = this.DataStore.load(ID, enumObjectTypes.SYSTEM);
            var value = userProfile[0] as object[];
            // When the entry is not an object array, every field keeps its initializer value:
            // empty strings, IDs of 0, false, and the construction time for both dates.
            if (value != null)
            {
                // UserID is rebuilt from column 1 through its string form. The constructor then
                // passes it on to the grid descriptors.
                UserID = new ccID(value[1].ToString());
                // The first and last names are cast directly, while the columns below go through
                // ccSanitize.getString.
                this.sFirstName = (string)value[2];
                this.sLastName = (string)value[3];
                this.sPhone1 = ccSanitize.getString(value[4]);
                this.sPhone2 = ccSanitize.getString(value[5]);
                this.sCellPhone = ccSanitize.getString(value[6]);
                this.sFAX = ccSanitize.getString(value[7]);
                this.sEmail = ccSanitize.getString(value[8]);
                this.sStreet = ccSanitize.getString(value[9]);
                this.sPOBox = ccSanitize.getString(value[10]);
                this.sCity = ccSanitize.getString(value[11]);
                // The list IDs, the flag and the dates are unboxed by cast, so each column must
                // hold exactly an int, bool or DateTime. Any other boxed type throws
                // InvalidCastException.
                this.iStateId = (int)value[12];
                this.iCountryId = (int)value[13];
                this.sPostalCode = ccSanitize.getString(value[14]);
                this.sWeb = ccSanitize.getString(value[15]);
                this.sCompanyName = ccSanitize.getString(value[16]);
                this.sTitle = ccSanitize.getString(value[17]);
                this.sGroupId = ccSanitize.getString(value[18]);
                this.iLocationNameId = (int)value[19];
                this.sEmployeeId = ccSanitize.getString(value[20]);
                this.sSSN = ccSanitize.getString(value[21]);
                this.bMainProfile = (bool)value[22];
                this.dtDateCreated = (System.DateTime)value[23];
                this.dtDateModified = (System.DateTime)value[24];
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The profile row and its grid descriptors are saved in one transaction. A failure rolls
        /// both back and rethrows.
        /// </summary>
        public override void save()
        {
            try
            {
                MiraTro.Components.Database.DBConnection.StartTransaction(new MiraTro.Components.Database.TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));

                // The data store's save takes a list of rows, and this call always passes exactly
                // one.
                var data = new System.Collections.ArrayList();
                // Holds 25 columns whose positions must match the indexes read in loadData.
                object[] row = new object[25];
                row[0] = ID;
                row[1] = UserID;
                row[2] = this.sFirstName;
                row[3] = this.sLastName;
                row[4] = this.sPhone1;
                row[5] = this.sPhone2;
                row[6] = this.sCellPhone;
                row[7] = this.sFAX;
                row[8] = this.sEmail;
                row[9] = this.sStreet;
                row[10] = this.sPOBox;
                row[11] = this.sCity;
                row[12] = this.iStateId;
                row[13] = this.iCountryId;
                row[14] = this.sPostalCode;
                row[15] = this.sWeb;
                row[16] = this.sCompanyName;
                row[17] = this.sTitle;
                row[18] = this.sGroupId;
                row[19] = this.iLocationNameId;
                row[20] = this.sEmployeeId;
                row[21] = this.sSSN;
                row[22] = this.bMainProfile;
                row[23] = this.dtDateCreated;
                row[24] = this.dtDateModified;
                data.Add(row);
                // ID is written both in column 0 and as the key argument. The row is stored before
                // the descriptors, inside the transaction opened above.
                this.DataStore.save(data, ID);
                this.oGridDescriptorManager.save();

                MiraTro.Components.Database.DBConnection.CommitCurrentTransaction();
                // The new timestamp is stamped after commit, so the stored row keeps the previous
                // DateModified until the next save. Setting it also raises the dirty event.
                this.DateModified = System.DateTime.Now;

            }
            catch (System.Exception)
            {
                // The rollback covers both the profile row and the descriptor writes. A bare throw
                // rethrows the original exception with its stack trace kept.
                MiraTro.Components.Database.DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }
        #endregion
    }
}
