/*
 * Synchronizes a remote SQL Server database with a local SQL Server Compact database across 94
 * tables, using a Sync Framework agent. Each table has a nested SyncTable class that fixes its
 * name and options, a private field, and a property for reading or replacing it. Both constructors
 * set the providers first and then create and register every table, and the property setters
 * depend on that because each one removes its field's current table from Configuration.SyncTables
 * before adding the new one. SafeSync is the entry point: it relaxes Descriptor.IsSystem on the
 * server, keeps a copy in an extra IsSistem column, and tries Synchronize up to three times. After
 * success it restores the column on both databases; after failure it restores the server only. The
 * patch methods open their own connections from the stored strings, so they need the two-string
 * constructor.
 */
#pragma warning disable 1591

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert {
    using System;
    
    
    /// <summary>
    /// Sync agent that pairs a SQL Server provider (remote) with a SQL Server Compact provider
    /// (local) and registers one SyncTable per database table. Every table syncs in both
    /// directions, and each sits in its own SyncGroup.
    /// </summary>
    public class SynonixSyncAgent : Microsoft.Synchronization.SyncAgent {
        /// <summary>
        /// Used for the SQL the agent runs outside the sync framework. ExecCommandToSQLServer and
        /// both patch methods open a new SqlConnection from this string on every call, and the
        /// two-string constructor also builds the remote provider from it.
        /// </summary>
        private string _serverConnectionString;
        /// <summary>
        /// Opened with SqlCeConnection only in the client half of PatchIsSystemColumnAfterSync, and
        /// passed to the local provider by the two-string constructor. Nothing in this class
        /// assigns it except that constructor.
        /// </summary>
        private string _clientConnectionString;

        /// <summary>
        /// Each of these fields holds the same SyncTable object that is registered in
        /// Configuration.SyncTables. The matching property setter passes the field's current value
        /// to Remove, so a field and the collection must stay in step. If a field were written
        /// directly instead of through its property, the table it held before would stay registered
        /// and could no longer be removed by the setter.
        /// </summary>
        private ActionItemSyncTable _actionItemSyncTable;
        private ActionTypeLookupSyncTable _actionTypeLookupSyncTable;
        private AirCommentSyncTable _airCommentSyncTable;
        private AuthorLookupSyncTable _authorLookupSyncTable;
        private CabinetNameLookupSyncTable _cabinetNameLookupSyncTable;
        private CarRentalCommentSyncTable _carRentalCommentSyncTable;
        private CityLookupSyncTable _cityLookupSyncTable;
        private ClientNameLookupSyncTable _clientNameLookupSyncTable;
        private ContactSyncTable _contactSyncTable;
        private ContactAddressSyncTable _contactAddressSyncTable;
        private ContactCommentSyncTable _contactCommentSyncTable;
        private ContactEmailSyncTable _contactEmailSyncTable;
        private ContactPhoneSyncTable _contactPhoneSyncTable;
        private ContactSyncSyncTable _contactSyncSyncTable;
        private ContactSyncProductLookup_SYSTEMSyncTable _contactSyncProductLookup_SYSTEMSyncTable;
        private ContactTypeLookupSyncTable _contactTypeLookupSyncTable;
        private ContactUrlSyncTable _contactUrlSyncTable;
        private ControlTypeLookup_SYSTEMSyncTable _controlTypeLookup_SYSTEMSyncTable;
        private CountryLookup_SYSTEMSyncTable _countryLookup_SYSTEMSyncTable;
        private DatabasePropertySyncTable _databasePropertySyncTable;
        private DatabasePropertyValuesSyncTable _databasePropertyValuesSyncTable;
        private DataTypeLookup_SYSTEMSyncTable _dataTypeLookup_SYSTEMSyncTable;
        private DBDataTypeLookup_SYSTEMSyncTable _dBDataTypeLookup_SYSTEMSyncTable;
        /// <summary>
        /// Holds the Descriptor table definition. This is the one table that SafeSync also changes
        /// with direct SQL before and after synchronizing.
        /// </summary>
        private DescriptorSyncTable _descriptorSyncTable;
        private DescriptorNameSyncTable _descriptorNameSyncTable;
        private DescriptorTypeLookup_SYSTEMSyncTable _descriptorTypeLookup_SYSTEMSyncTable;
        private DigDocConUserLookup1LookupSyncTable _digDocConUserLookup1LookupSyncTable;
        private DigDocConUserLookup2LookupSyncTable _digDocConUserLookup2LookupSyncTable;
        private DigDocUserLookup1LookupSyncTable _digDocUserLookup1LookupSyncTable;
        private DigDocUserLookup2LookupSyncTable _digDocUserLookup2LookupSyncTable;
        private DigitalDocSyncTable _digitalDocSyncTable;
        private DigitalDocCommentSyncTable _digitalDocCommentSyncTable;
        private DigitalDocContainerSyncTable _digitalDocContainerSyncTable;
        private DigitalDocContainerCommentSyncTable _digitalDocContainerCommentSyncTable;
        private DigitalDocTopicLookupSyncTable _digitalDocTopicLookupSyncTable;
        private DigitalDocTypeLookupSyncTable _digitalDocTypeLookupSyncTable;
        private DocImageLinkSyncTable _docImageLinkSyncTable;
        private DocumentTypeLookup_SYSTEMSyncTable _documentTypeLookup_SYSTEMSyncTable;
        private DrawerNameLookupSyncTable _drawerNameLookupSyncTable;
        private ExcelMapSyncTable _excelMapSyncTable;
        private ExpenseCategoryLookupSyncTable _expenseCategoryLookupSyncTable;
        private ExpenseReportCommentSyncTable _expenseReportCommentSyncTable;
        private ExportDocumentHistorySyncTable _exportDocumentHistorySyncTable;
        private ExportMappingSyncTable _exportMappingSyncTable;
        private ExportTypeLookup_SYSTEMSyncTable _exportTypeLookup_SYSTEMSyncTable;
        private FinancialContainerSyncTable _financialContainerSyncTable;
        private FinancialDocSyncTable _financialDocSyncTable;
        private FinancialDocLineItemSyncTable _financialDocLineItemSyncTable;
        private FormTips_SYSTEMSyncTable _formTips_SYSTEMSyncTable;
        private FormTipsUserSettingsSyncTable _formTipsUserSettingsSyncTable;
        private FuelCommentSyncTable _fuelCommentSyncTable;
        private GeneralCommentSyncTable _generalCommentSyncTable;
        private GridDescriptorSyncTable _gridDescriptorSyncTable;
        private InboxItemSyncTable _inboxItemSyncTable;
        private LocationNameLookupSyncTable _locationNameLookupSyncTable;
        private LodgingCommentSyncTable _lodgingCommentSyncTable;
        private LookupSynonymsSyncTable _lookupSynonymsSyncTable;
        private LookupTableDeletedUserAccessLinkSyncTable _lookupTableDeletedUserAccessLinkSyncTable;
        private LookupTableIdGeneratorSyncTable _lookupTableIdGeneratorSyncTable;
        private LookupTableLookup_SYSTEMSyncTable _lookupTableLookup_SYSTEMSyncTable;
        private MealsCommentSyncTable _mealsCommentSyncTable;
        private MeetingPointLookupSyncTable _meetingPointLookupSyncTable;
        private PaymentTypeLookupSyncTable _paymentTypeLookupSyncTable;
        private PhoneCommentSyncTable _phoneCommentSyncTable;
        private PhoneTypeLookupSyncTable _phoneTypeLookupSyncTable;
        private PrefixLookupSyncTable _prefixLookupSyncTable;
        private ProjectNameLookupSyncTable _projectNameLookupSyncTable;
        private PurposeNameLookupSyncTable _purposeNameLookupSyncTable;
        private QuickenAccountLookupSyncTable _quickenAccountLookupSyncTable;
        private RuleValueSyncTable _ruleValueSyncTable;
        private SessionLastViewedDocSyncTable _sessionLastViewedDocSyncTable;
        private SessionValueSyncTable _sessionValueSyncTable;
        private SplitCommentSyncTable _splitCommentSyncTable;
        private StateLookup_SYSTEMSyncTable _stateLookup_SYSTEMSyncTable;
        private SuffixLookupSyncTable _suffixLookupSyncTable;
        private SystemSessionSyncTable _systemSessionSyncTable;
        private SystemVendorDeletedUserAccesslinkSyncTable _systemVendorDeletedUserAccesslinkSyncTable;
        private TableNameLookup_SYSTEMSyncTable _tableNameLookup_SYSTEMSyncTable;
        private TaxFormSyncTable _taxFormSyncTable;
        private TaxFormYearlyInfoSyncTable _taxFormYearlyInfoSyncTable;
        private TaxiCommentSyncTable _taxiCommentSyncTable;
        private TaxPrepChildCareCommentSyncTable _taxPrepChildCareCommentSyncTable;
        private TaxPrepStocksBondsSellCommentSyncTable _taxPrepStocksBondsSellCommentSyncTable;
        private TaxScheduleInfoSyncTable _taxScheduleInfoSyncTable;
        private TaxScheduleLookup_SYSTEMSyncTable _taxScheduleLookup_SYSTEMSyncTable;
        private TaxScheduleYearlyInfoSyncTable _taxScheduleYearlyInfoSyncTable;
        private TitleLookupSyncTable _titleLookupSyncTable;
        private UserAccessSyncTable _userAccessSyncTable;
        private UserProfileSyncTable _userProfileSyncTable;
        private UserRuleValueSyncTable _userRuleValueSyncTable;
        private UserSessionValueSyncTable _userSessionValueSyncTable;
        private VendorCommentSyncTable _vendorCommentSyncTable;
        private VendorExpenseCategoryLinkSyncTable _vendorExpenseCategoryLinkSyncTable;
        private VendorNameLookupSyncTable _vendorNameLookupSyncTable;

        /// <summary>
        /// Use this constructor when both databases are given explicitly. The providers must be set
        /// before InitializeSyncTables, so the agent is fully configured once construction ends.
        /// </summary>
        public SynonixSyncAgent(string serverConnectionString, string clientConnectionString) {
            // The strings are stored before anything else because
            // InitializeSyncProvidersWithConnectionStrings and the patch methods read the fields,
            // not these parameters. Neither string is checked at this point.
            _serverConnectionString = serverConnectionString;
            _clientConnectionString = clientConnectionString;
            InitializeSyncProvidersWithConnectionStrings();
            InitializeSyncTables();
        }

        /// <summary>
        /// Runs one full synchronization, with Descriptor.IsSystem adjusted around it. Returns true
        /// only when no downloaded change failed to apply. Failed uploads are not counted in the
        /// result.
        /// </summary>
        public bool SafeSync()
        {
            // This must run before the first attempt. It runs once, not once per retry, because
            // its ALTER TABLE ADD fails if IsSistem already exists.
            PatchIsSystemColumnBeforeSync();
            // Only the retry loop is inside this try. If PatchIsSystemColumnBeforeSync throws
            // partway, for example after its ADD but before the ALTER COLUMN, control never
            // reaches this try and no column is dropped here. The outer catch also receives the
            // OperationCanceledException rethrown below, so a cancellation still runs the server
            // rollback.
            try
            {
            // retry sync up to 3 times
            for (int retry = 0; retry < 3; retry++)
            {
                // Up to three attempts: retry values 0, 1 and 2. Any exception on the first two
                // attempts starts the next one.
                try
                {
                    // Each call is one full pass of the base SyncAgent over every table in
                    // Configuration.SyncTables, using the RemoteProvider and LocalProvider the
                    // constructor set. Row-level failures are not caught here; SafeSync reads them
                    // from SyncStatistics after the loop.
                    Synchronize();
                }
                catch (OperationCanceledException)
                {
                    // A cancellation is never retried. It goes straight to the caller.
                    throw;
                }
                catch (Exception ex)
                {
                    // On the third failure (retry == 2) the exception leaves the method, and the
                    // after-sync patch is not reached.
                    if (retry == 2)
                        throw ex;
                    // The next attempt starts at once, with no delay and no reset in between, so
                    // it runs against whatever state the failed attempt left in both databases.
                    continue;
                }
                // Reached only when Synchronize returns without throwing, so one success ends the
                // loop.
                break;
            }
            }
            catch
            {
                // No attempt succeeded, so the server schema is put back as it was before
                // SafeSync. The client may lack IsSistem here, so only the server is changed.
                ExecCommandToSQLServer(@"ALTER TABLE Descriptor ALTER COLUMN IsSystem bit NOT NULL");
                // Each ExecCommandToSQLServer call opens its own connection, so these two
                // statements run as separate autocommitted batches. Once this one succeeds the
                // server has no IsSistem column again, and a later SafeSync can add it.
                ExecCommandToSQLServer(@"ALTER TABLE Descriptor DROP COLUMN IsSistem");
                // Rethrows whatever reached this catch, after the server rollback: the third
                // attempt's exception, or an OperationCanceledException from any attempt.
                throw;
            }
            // Reached only after a successful attempt. This is where both databases get IsSystem
            // back as NOT NULL, and the IsSistem helper column is dropped.
            PatchIsSystemColumnAfterSync();
            // SyncStatistics describes the last Synchronize call, which is the one that succeeded.
            return (SyncStatistics.DownloadChangesFailed==0);
        }
        
        /// <summary>
        /// Only the two-string constructor calls this method. Both providers are replaced with new
        /// objects, not configured in place, so a second call would drop anything set on the
        /// previous providers.
        /// </summary>
        void InitializeSyncProvidersWithConnectionStrings()
        {
            // Both providers are built from the strings passed to the constructor, so the agent
            // and the direct SQL commands in the patch methods work on the same two databases.
            RemoteProvider = new nrprofessionalServerSyncProvider(_serverConnectionString);
            // The same client string is later opened with SqlCeConnection in
            // PatchIsSystemColumnAfterSync, so the provider and the direct SQL reach the same
            // Compact file.
            LocalProvider = new nrprofessionalClientSyncProvider(_clientConnectionString);
        }

        /// <summary>
        /// Opens a new server connection for each call and runs one statement on it. The using
        /// block closes the connection even if the statement throws.
        /// </summary>
        void ExecCommandToSQLServer(string cmdText)
        {
            // Only SafeSync's failure path calls this method. Because each call opens its own
            // connection, a failed statement never leaves a half-used connection behind for the
            // next call.
            using (var server = new System.Data.SqlClient.SqlConnection(_serverConnectionString))
            {
                // The connection must be open before CreateCommand's command can run. The string
                // comes from _serverConnectionString, which is null after the parameterless
                // constructor.
                server.Open();
                // No transaction is attached to this command, so SQL Server commits the statement
                // as soon as it completes.
                var sqlServerCmd = server.CreateCommand();
                sqlServerCmd.CommandText = cmdText;
                // The affected-row count is discarded. Only an exception tells the caller that the
                // statement failed.
                sqlServerCmd.ExecuteNonQuery();
                // Closes the connection on the normal path. When ExecuteNonQuery throws, this line
                // is skipped and the using block's Dispose closes the connection instead.
                server.Close();
            }
        }

        /// <summary>
        /// Reuses one command object for several statements on the same open connection. Each call
        /// replaces CommandText, so the statements run strictly one after another.
        /// </summary>
        static void ExecCommand(System.Data.IDbCommand cmd, string cmdText)
        {
            // The caller owns cmd and its connection, and the connection must already be open.
            // This helper neither opens nor disposes anything.
            cmd.CommandText = cmdText;
            // The row count is ignored, so an UPDATE that matches zero rows, as on an empty
            // Descriptor table, still counts as success.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Prepares the server Descriptor table for sync. It adds a nullable IsSistem column
        /// holding a copy of IsSystem, then relaxes IsSystem to allow NULL. Precondition: the
        /// IsSistem column must not exist yet, or the first statement throws.
        /// </summary>
        public void PatchIsSystemColumnBeforeSync()
        {
            using (var serverConn = new System.Data.SqlClient.SqlConnection(_serverConnectionString))
            {
                // One connection is opened for all three statements, which share a single command
                // object through ExecCommand.
                serverConn.Open();
                // No transaction is attached, so each statement commits on its own. If the UPDATE
                // or the ALTER COLUMN fails, IsSistem has already been added and stays on the
                // server, and the next call to this method would then fail at the ADD.
                var serverCmd = serverConn.CreateCommand();
                // The helper column is added as NULL-able so the ALTER succeeds on a table that
                // already has rows.
                ExecCommand(serverCmd, @"ALTER TABLE Descriptor ADD IsSistem bit NULL");
                // The copy must come before any change to IsSystem. IsSistem then holds every
                // row's flag, so it can be restored later on the client.
                ExecCommand(serverCmd, @"UPDATE Descriptor SET IsSistem = IsSystem");
                // IsSystem is made nullable for the duration of the sync only.
                // PatchIsSystemColumnAfterSync sets it back to NOT NULL.
                ExecCommand(serverCmd, @"ALTER TABLE Descriptor ALTER COLUMN IsSystem bit NULL");
            }
        }

        /// <summary>
        /// Undoes PatchIsSystemColumnBeforeSync on both databases. The server goes first, then the
        /// local Compact database, which received IsSistem through the sync.
        /// </summary>
        public void PatchIsSystemColumnAfterSync()
        {
            // The server half runs to completion before the client connection is opened. If a
            // server statement throws, the client is never touched and its Descriptor table keeps
            // whatever columns the sync gave it.
            using (var serverConn = new System.Data.SqlClient.SqlConnection(_serverConnectionString))
            {
                // A single connection serves both server statements. The using block disposes it
                // even if the first ALTER throws.
                serverConn.Open();
                // Each statement commits separately. If the DROP fails, IsSystem is already NOT
                // NULL again but IsSistem is still present on the server.
                var serverCmd = serverConn.CreateCommand();
                // Restoring NOT NULL on the server fails if any Descriptor row has IsSystem NULL
                // at this point.
                ExecCommand(serverCmd, @"ALTER TABLE Descriptor ALTER COLUMN IsSystem bit NOT NULL");
                // The helper column is dropped only after IsSystem is NOT NULL again. The server
                // schema then matches its state before SafeSync.
                ExecCommand(serverCmd, @"ALTER TABLE Descriptor DROP COLUMN IsSistem");
            }
            // The client-side steps expect Descriptor in the Compact database to have both
            // IsSystem and IsSistem. If IsSistem is missing, the UPDATE throws.
            using (var clientConn = new System.Data.SqlServerCe.SqlCeConnection(_clientConnectionString))
            {
                // The client database is opened only here. SafeSync's failure path never opens it,
                // so after a failed sync the client schema stays as the sync left it.
                clientConn.Open();
                var clientCmd = clientConn.CreateCommand();
                // Compact commands run as plain SQL text, one statement per execution. That is why
                // the three statements are issued separately.
                clientCmd.CommandType = System.Data.CommandType.Text;
                // The copy must come before NOT NULL. It refills IsSystem on every row from the
                // saved value, so the next ALTER finds no NULLs unless IsSistem itself held NULL.
                ExecCommand(clientCmd, @"UPDATE Descriptor SET IsSystem = IsSistem");
                // This fails if any row still has IsSystem NULL after the copy.
                ExecCommand(clientCmd, @"ALTER TABLE Descriptor ALTER COLUMN IsSystem bit NOT NULL");
                // Dropped last, because the two previous statements read from it.
                ExecCommand(clientCmd, @"ALTER TABLE Descriptor DROP COLUMN IsSistem");
                // Closes the connection before the using block disposes it. If any of the three
                // statements throws, the remaining ones are skipped and Dispose closes the
                // connection instead.
                clientConn.Close();
            }
        }


        /// <summary>
        /// The parameterless constructor leaves the providers to their own defaults. The
        /// connection-string fields stay null here, so SafeSync and the patch methods need the
        /// other constructor.
        /// </summary>
        public SynonixSyncAgent() {
            // Follows the same order as the two-string constructor: providers first, then tables.
            this.InitializeSyncProviders();
            // Registers the same 94 tables with the same groups as the other constructor, so the
            // table properties behave the same whichever constructor was used.
            this.InitializeSyncTables();
        }
        
        /// <summary>
        /// Each table property follows the same pattern: the getter returns the registered
        /// SyncTable, and the setter swaps it inside Configuration.SyncTables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ActionItemSyncTable ActionItem {
            // After construction this is never null, because InitializeSyncTables assigns every
            // field; it is null only after null is assigned through the setter. The object
            // returned is the one in Configuration.SyncTables, so changing its SyncDirection or
            // CreationOption affects the next Synchronize without reassigning the property.
            get {
                return this._actionItemSyncTable;
            }
            // The old table is removed before the new one is added, so the collection never holds
            // two entries for the same table. Assigning null removes the table from the sync and
            // then adds a null entry.
            set {
                this.Configuration.SyncTables.Remove(this._actionItemSyncTable);
                this._actionItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._actionItemSyncTable);
            }
        }
        
        /// <summary>
        /// A new ActionTypeLookupSyncTable assigned here is registered without a SyncGroup, because
        /// this setter assigns none. The ActionTypeLookupSyncTableSyncGroup set in
        /// InitializeSyncTables stays on the old instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ActionTypeLookupSyncTable ActionTypeLookup {
            get {
                return this._actionTypeLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._actionTypeLookupSyncTable);
                this._actionTypeLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._actionTypeLookupSyncTable);
            }
        }
        
        /// <summary>
        /// Assigning the instance already held here removes it and then adds it again, so
        /// Configuration.SyncTables still ends with one AirComment entry.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public AirCommentSyncTable AirComment {
            get {
                return this._airCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._airCommentSyncTable);
                this._airCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._airCommentSyncTable);
            }
        }
        
        /// <summary>
        /// The setter does not touch RemoteProvider or LocalProvider. A replacement
        /// AuthorLookupSyncTable syncs through whichever providers the constructor set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public AuthorLookupSyncTable AuthorLookup {
            get {
                return this._authorLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._authorLookupSyncTable);
                this._authorLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._authorLookupSyncTable);
            }
        }
        
        /// <summary>
        /// Reading this property returns the registered table itself. Changing its TableName would
        /// point the CabinetNameLookup entry at a different database table from the next
        /// Synchronize on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public CabinetNameLookupSyncTable CabinetNameLookup {
            get {
                return this._cabinetNameLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._cabinetNameLookupSyncTable);
                this._cabinetNameLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._cabinetNameLookupSyncTable);
            }
        }
        
        /// <summary>
        /// Remove receives the field's current value before the field changes. If
        /// _carRentalCommentSyncTable had been overwritten directly, the table registered earlier
        /// could no longer be reached for removal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public CarRentalCommentSyncTable CarRentalComment {
            get {
                return this._carRentalCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._carRentalCommentSyncTable);
                this._carRentalCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._carRentalCommentSyncTable);
            }
        }
        
        /// <summary>
        /// After null is assigned, reads return null, and the next assignment calls Remove with
        /// null before adding the new table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public CityLookupSyncTable CityLookup {
            get {
                return this._cityLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._cityLookupSyncTable);
                this._cityLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._cityLookupSyncTable);
            }
        }
        
        /// <summary>
        /// The DebuggerNonUserCode attribute on these accessors marks them as non-user code, so a
        /// debugger set to Just My Code steps over them, as it does for every table property here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ClientNameLookupSyncTable ClientNameLookup {
            get {
                return this._clientNameLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._clientNameLookupSyncTable);
                this._clientNameLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._clientNameLookupSyncTable);
            }
        }
        
        /// <summary>
        /// A replacement ContactSyncTable keeps what its constructor sets (TableName "Contact",
        /// Bidirectional, UploadExistingOrCreateNewTable) unless the caller changes it first. Only
        /// the ContactSyncTableSyncGroup is lost.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactSyncTable Contact {
            get {
                return this._contactSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._contactSyncTable);
                this._contactSyncTable = value;
                this.Configuration.SyncTables.Add(this._contactSyncTable);
            }
        }
        
        /// <summary>
        /// The setter only edits the table list and the field; nothing here starts a sync. A new
        /// ContactAddress table takes part from the next Synchronize call.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactAddressSyncTable ContactAddress {
            get {
                return this._contactAddressSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._contactAddressSyncTable);
                this._contactAddressSyncTable = value;
                this.Configuration.SyncTables.Add(this._contactAddressSyncTable);
            }
        }
        
        /// <summary>
        /// Changing SyncDirection on the object read here changes how ContactComment alone is
        /// synchronized. The other tables keep the Bidirectional setting their constructors gave
        /// them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactCommentSyncTable ContactComment {
            get {
                return this._contactCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._contactCommentSyncTable);
                this._contactCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._contactCommentSyncTable);
            }
        }
        
        /// <summary>
        /// Only _contactEmailSyncTable's current value is removed. Other registered tables,
        /// including any other entry whose TableName is ContactEmail, are left in place.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactEmailSyncTable ContactEmail {
            get {
                return this._contactEmailSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._contactEmailSyncTable);
                this._contactEmailSyncTable = value;
                this.Configuration.SyncTables.Add(this._contactEmailSyncTable);
            }
        }
        
        /// <summary>
        /// The getter only returns _contactPhoneSyncTable, so reading it repeatedly costs nothing
        /// and never changes Configuration.SyncTables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactPhoneSyncTable ContactPhone {
            get {
                return this._contactPhoneSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._contactPhoneSyncTable);
                this._contactPhoneSyncTable = value;
                this.Configuration.SyncTables.Add(this._contactPhoneSyncTable);
            }
        }
        
        /// <summary>
        /// The property ContactSync maps to the class ContactSyncSyncTable; the doubled Sync
        /// appears because SyncTable is appended to the table name ContactSync.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactSyncSyncTable ContactSync {
            get {
                return this._contactSyncSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._contactSyncSyncTable);
                this._contactSyncSyncTable = value;
                this.Configuration.SyncTables.Add(this._contactSyncSyncTable);
            }
        }
        
        /// <summary>
        /// The _SYSTEM suffix is part of both the property name and the table name string. The
        /// setter treats this table exactly like the user tables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactSyncProductLookup_SYSTEMSyncTable ContactSyncProductLookup_SYSTEM {
            get {
                return this._contactSyncProductLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._contactSyncProductLookup_SYSTEMSyncTable);
                this._contactSyncProductLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._contactSyncProductLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// A replacement ContactTypeLookupSyncTable has no group of its own unless the caller sets
        /// SyncGroup on it, before or after assigning it, because the setter never does.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactTypeLookupSyncTable ContactTypeLookup {
            get {
                return this._contactTypeLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._contactTypeLookupSyncTable);
                this._contactTypeLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._contactTypeLookupSyncTable);
            }
        }
        
        /// <summary>
        /// Assigning null leaves _contactUrlSyncTable null, so code that later reads ContactUrl has
        /// to handle null, even though neither constructor ever leaves it null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactUrlSyncTable ContactUrl {
            get {
                return this._contactUrlSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._contactUrlSyncTable);
                this._contactUrlSyncTable = value;
                this.Configuration.SyncTables.Add(this._contactUrlSyncTable);
            }
        }
        
        /// <summary>
        /// Swapping this table changes only which object the agent holds for
        /// ControlTypeLookup_SYSTEM. The setter does not touch rows already in either database.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ControlTypeLookup_SYSTEMSyncTable ControlTypeLookup_SYSTEM {
            get {
                return this._controlTypeLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._controlTypeLookup_SYSTEMSyncTable);
                this._controlTypeLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._controlTypeLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// Remove runs before the field is written and before Add. If Add threw,
        /// CountryLookup_SYSTEM would be unregistered while the field already held the new value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public CountryLookup_SYSTEMSyncTable CountryLookup_SYSTEM {
            get {
                return this._countryLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._countryLookup_SYSTEMSyncTable);
                this._countryLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._countryLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// DatabaseProperty is registered separately from DatabasePropertyValues. Replacing one
        /// through its property leaves the other's registration and group unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DatabasePropertySyncTable DatabaseProperty {
            get {
                return this._databasePropertySyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._databasePropertySyncTable);
                this._databasePropertySyncTable = value;
                this.Configuration.SyncTables.Add(this._databasePropertySyncTable);
            }
        }
        
        /// <summary>
        /// Until something is assigned here, reads return the DatabasePropertyValuesSyncTable built
        /// in InitializeSyncTables, which is in DatabasePropertyValuesSyncTableSyncGroup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DatabasePropertyValuesSyncTable DatabasePropertyValues {
            get {
                return this._databasePropertyValuesSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._databasePropertyValuesSyncTable);
                this._databasePropertyValuesSyncTable = value;
                this.Configuration.SyncTables.Add(this._databasePropertyValuesSyncTable);
            }
        }
        
        /// <summary>
        /// Changing CreationOption on the object read here changes how the next Synchronize treats
        /// an existing or missing DataTypeLookup_SYSTEM table on the client.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DataTypeLookup_SYSTEMSyncTable DataTypeLookup_SYSTEM {
            get {
                return this._dataTypeLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._dataTypeLookup_SYSTEMSyncTable);
                this._dataTypeLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._dataTypeLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// The field behind this property is _dBDataTypeLookup_SYSTEMSyncTable, with a lower-case
        /// d. The property and class keep the upper-case DB.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DBDataTypeLookup_SYSTEMSyncTable DBDataTypeLookup_SYSTEM {
            get {
                return this._dBDataTypeLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._dBDataTypeLookup_SYSTEMSyncTable);
                this._dBDataTypeLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._dBDataTypeLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// Replacing this table has no effect on the IsSystem patch methods. They still alter the
        /// table named Descriptor with direct SQL, whatever TableName the new DescriptorSyncTable
        /// carries.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DescriptorSyncTable Descriptor {
            get {
                return this._descriptorSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._descriptorSyncTable);
                this._descriptorSyncTable = value;
                this.Configuration.SyncTables.Add(this._descriptorSyncTable);
            }
        }
        
        /// <summary>
        /// DescriptorName is a different table from Descriptor. SafeSync's IsSystem SQL never
        /// touches it, and swapping it here has no effect on that patching.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DescriptorNameSyncTable DescriptorName {
            get {
                return this._descriptorNameSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._descriptorNameSyncTable);
                this._descriptorNameSyncTable = value;
                this.Configuration.SyncTables.Add(this._descriptorNameSyncTable);
            }
        }
        
        /// <summary>
        /// Each assignment makes exactly one Remove and one Add call on Configuration.SyncTables,
        /// so repeated swaps do not grow the collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DescriptorTypeLookup_SYSTEMSyncTable DescriptorTypeLookup_SYSTEM {
            get {
                return this._descriptorTypeLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._descriptorTypeLookup_SYSTEMSyncTable);
                this._descriptorTypeLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._descriptorTypeLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// Each of the four DigDoc lookup properties has its own field and group. Assigning
        /// DigDocConUserLookup1Lookup never affects the DigDocConUserLookup2Lookup registration.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigDocConUserLookup1LookupSyncTable DigDocConUserLookup1Lookup {
            get {
                return this._digDocConUserLookup1LookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digDocConUserLookup1LookupSyncTable);
                this._digDocConUserLookup1LookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._digDocConUserLookup1LookupSyncTable);
            }
        }
        
        /// <summary>
        /// The getter returns _digDocConUserLookup2LookupSyncTable as it is, with no copy, so the
        /// caller and the agent share one object.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigDocConUserLookup2LookupSyncTable DigDocConUserLookup2Lookup {
            get {
                return this._digDocConUserLookup2LookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digDocConUserLookup2LookupSyncTable);
                this._digDocConUserLookup2LookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._digDocConUserLookup2LookupSyncTable);
            }
        }
        
        /// <summary>
        /// As with the other setters, a new DigDocUserLookup1LookupSyncTable enters the list with
        /// no SyncGroup unless the caller has already set one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigDocUserLookup1LookupSyncTable DigDocUserLookup1Lookup {
            get {
                return this._digDocUserLookup1LookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digDocUserLookup1LookupSyncTable);
                this._digDocUserLookup1LookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._digDocUserLookup1LookupSyncTable);
            }
        }
        
        /// <summary>
        /// The old instance is only taken out of Configuration.SyncTables; it is not altered. A
        /// caller still holding it can register it again later by assigning it back.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigDocUserLookup2LookupSyncTable DigDocUserLookup2Lookup {
            get {
                return this._digDocUserLookup2LookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digDocUserLookup2LookupSyncTable);
                this._digDocUserLookup2LookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._digDocUserLookup2LookupSyncTable);
            }
        }
        
        /// <summary>
        /// DigitalDoc and the tables named after it (DigitalDocComment, DigitalDocContainer and
        /// others) are separate entries with separate groups. Replacing DigitalDoc does not regroup
        /// any of them with it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocSyncTable DigitalDoc {
            get {
                return this._digitalDocSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digitalDocSyncTable);
                this._digitalDocSyncTable = value;
                this.Configuration.SyncTables.Add(this._digitalDocSyncTable);
            }
        }
        
        /// <summary>
        /// A SyncDirection change made on the instance read here applies to DigitalDocComment
        /// alone. Nothing in this agent passes settings from one table to another.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocCommentSyncTable DigitalDocComment {
            get {
                return this._digitalDocCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digitalDocCommentSyncTable);
                this._digitalDocCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._digitalDocCommentSyncTable);
            }
        }
        
        /// <summary>
        /// Between the Remove and the Add in this setter, DigitalDocContainer is briefly missing
        /// from Configuration.SyncTables. The setter holds no lock across the two calls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocContainerSyncTable DigitalDocContainer {
            get {
                return this._digitalDocContainerSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digitalDocContainerSyncTable);
                this._digitalDocContainerSyncTable = value;
                this.Configuration.SyncTables.Add(this._digitalDocContainerSyncTable);
            }
        }
        
        /// <summary>
        /// Unless the property is reassigned, it returns the instance created in
        /// InitializeSyncTables, so two reads with no write in between give the same object.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocContainerCommentSyncTable DigitalDocContainerComment {
            get {
                return this._digitalDocContainerCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digitalDocContainerCommentSyncTable);
                this._digitalDocContainerCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._digitalDocContainerCommentSyncTable);
            }
        }
        
        /// <summary>
        /// An object built with new DigitalDocTopicLookupSyncTable() already has its name and
        /// options from its constructor, so it can be assigned directly. A group has to be set by
        /// hand if one is wanted.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocTopicLookupSyncTable DigitalDocTopicLookup {
            get {
                return this._digitalDocTopicLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digitalDocTopicLookupSyncTable);
                this._digitalDocTopicLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._digitalDocTopicLookupSyncTable);
            }
        }
        
        /// <summary>
        /// The setter does not compare the new value with the old, so assigning the current
        /// instance still runs Remove followed by Add.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocTypeLookupSyncTable DigitalDocTypeLookup {
            get {
                return this._digitalDocTypeLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._digitalDocTypeLookupSyncTable);
                this._digitalDocTypeLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._digitalDocTypeLookupSyncTable);
            }
        }
        
        /// <summary>
        /// Nothing checks that the assigned table's TableName is DocImageLink. Any
        /// DocImageLinkSyncTable is accepted, including one whose name the caller has changed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DocImageLinkSyncTable DocImageLink {
            get {
                return this._docImageLinkSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._docImageLinkSyncTable);
                this._docImageLinkSyncTable = value;
                this.Configuration.SyncTables.Add(this._docImageLinkSyncTable);
            }
        }
        
        /// <summary>
        /// This table is exposed like the user tables even though its name ends in _SYSTEM. Callers
        /// can change its direction through the getter or take it out of the sync by assigning
        /// null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DocumentTypeLookup_SYSTEMSyncTable DocumentTypeLookup_SYSTEM {
            get {
                return this._documentTypeLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._documentTypeLookup_SYSTEMSyncTable);
                this._documentTypeLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._documentTypeLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// Changing CreationOption on the object read here changes how DrawerNameLookup is created
        /// on the client from the next Synchronize on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DrawerNameLookupSyncTable DrawerNameLookup {
            get {
                return this._drawerNameLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._drawerNameLookupSyncTable);
                this._drawerNameLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._drawerNameLookupSyncTable);
            }
        }
        
        /// <summary>
        /// The ExcelMap entry is replaced by object reference: Remove is given the exact instance
        /// in _excelMapSyncTable, with no lookup by table name.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExcelMapSyncTable ExcelMap {
            get {
                return this._excelMapSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._excelMapSyncTable);
                this._excelMapSyncTable = value;
                this.Configuration.SyncTables.Add(this._excelMapSyncTable);
            }
        }
        
        /// <summary>
        /// The setter changes only the list entry and the field. The
        /// ExpenseCategoryLookupSyncTableSyncGroup object stays on the previous instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExpenseCategoryLookupSyncTable ExpenseCategoryLookup {
            get {
                return this._expenseCategoryLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._expenseCategoryLookupSyncTable);
                this._expenseCategoryLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._expenseCategoryLookupSyncTable);
            }
        }
        
        /// <summary>
        /// After a swap, the SyncStatistics of the next Synchronize cover the new
        /// ExpenseReportComment table together with the others, and those statistics feed
        /// SafeSync's DownloadChangesFailed check.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExpenseReportCommentSyncTable ExpenseReportComment {
            get {
                return this._expenseReportCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._expenseReportCommentSyncTable);
                this._expenseReportCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._expenseReportCommentSyncTable);
            }
        }
        
        /// <summary>
        /// Only InitializeSyncTables and this setter write _exportDocumentHistorySyncTable, so the
        /// field always holds the last table assigned.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExportDocumentHistorySyncTable ExportDocumentHistory {
            get {
                return this._exportDocumentHistorySyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._exportDocumentHistorySyncTable);
                this._exportDocumentHistorySyncTable = value;
                this.Configuration.SyncTables.Add(this._exportDocumentHistorySyncTable);
            }
        }
        
        /// <summary>
        /// Right after construction, ExportMapping returns a table already in
        /// ExportMappingSyncTableSyncGroup. After an assignment it returns whatever was assigned,
        /// with or without a group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExportMappingSyncTable ExportMapping {
            get {
                return this._exportMappingSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._exportMappingSyncTable);
                this._exportMappingSyncTable = value;
                this.Configuration.SyncTables.Add(this._exportMappingSyncTable);
            }
        }
        
        /// <summary>
        /// The setter works the same way for system tables. Assigning null here stops
        /// ExportTypeLookup_SYSTEM from being synchronized in either direction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExportTypeLookup_SYSTEMSyncTable ExportTypeLookup_SYSTEM {
            get {
                return this._exportTypeLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._exportTypeLookup_SYSTEMSyncTable);
                this._exportTypeLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._exportTypeLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// FinancialContainer, FinancialDoc and FinancialDocLineItem are swapped independently;
        /// each setter touches only its own field and list entry.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FinancialContainerSyncTable FinancialContainer {
            get {
                return this._financialContainerSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._financialContainerSyncTable);
                this._financialContainerSyncTable = value;
                this.Configuration.SyncTables.Add(this._financialContainerSyncTable);
            }
        }
        
        /// <summary>
        /// A FinancialDocSyncTable created elsewhere takes part in the sync only once it is
        /// assigned here. Until then, only the instance in the list is used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FinancialDocSyncTable FinancialDoc {
            get {
                return this._financialDocSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._financialDocSyncTable);
                this._financialDocSyncTable = value;
                this.Configuration.SyncTables.Add(this._financialDocSyncTable);
            }
        }
        
        /// <summary>
        /// The getter exposes the registered object, so a caller can set SyncGroup on it to put
        /// FinancialDocLineItem in another group without reassigning the property.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FinancialDocLineItemSyncTable FinancialDocLineItem {
            get {
                return this._financialDocLineItemSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._financialDocLineItemSyncTable);
                this._financialDocLineItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._financialDocLineItemSyncTable);
            }
        }
        
        /// <summary>
        /// FormTips_SYSTEM and FormTipsUserSettings are separate entries. This setter leaves
        /// FormTipsUserSettings registered as it was.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FormTips_SYSTEMSyncTable FormTips_SYSTEM {
            get {
                return this._formTips_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._formTips_SYSTEMSyncTable);
                this._formTips_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._formTips_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// Every table starts Bidirectional. A one-way FormTipsUserSettings sync needs either a
        /// changed SyncDirection on the object read here or a replacement assigned through this
        /// setter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FormTipsUserSettingsSyncTable FormTipsUserSettings {
            get {
                return this._formTipsUserSettingsSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._formTipsUserSettingsSyncTable);
                this._formTipsUserSettingsSyncTable = value;
                this.Configuration.SyncTables.Add(this._formTipsUserSettingsSyncTable);
            }
        }
        
        /// <summary>
        /// Remove receives the current field even if an earlier assignment made it null. What
        /// happens when null is removed is up to the collection, not this code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FuelCommentSyncTable FuelComment {
            get {
                return this._fuelCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._fuelCommentSyncTable);
                this._fuelCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._fuelCommentSyncTable);
            }
        }
        
        /// <summary>
        /// GeneralComment's registration is independent of the other comment tables, such as
        /// AirComment, FuelComment and MealsComment, each of which has its own field and setter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public GeneralCommentSyncTable GeneralComment {
            get {
                return this._generalCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._generalCommentSyncTable);
                this._generalCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._generalCommentSyncTable);
            }
        }
        
        /// <summary>
        /// GridDescriptor is not the Descriptor table. SafeSync's direct SQL never names it, so it
        /// can be swapped without regard to the IsSystem patch.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public GridDescriptorSyncTable GridDescriptor {
            get {
                return this._gridDescriptorSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._gridDescriptorSyncTable);
                this._gridDescriptorSyncTable = value;
                this.Configuration.SyncTables.Add(this._gridDescriptorSyncTable);
            }
        }
        
        /// <summary>
        /// The getter and setter read and write _inboxItemSyncTable directly, with no caching or
        /// lazy creation; the instance exists from construction on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public InboxItemSyncTable InboxItem {
            get {
                return this._inboxItemSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._inboxItemSyncTable);
                this._inboxItemSyncTable = value;
                this.Configuration.SyncTables.Add(this._inboxItemSyncTable);
            }
        }
        
        /// <summary>
        /// A swap here leaves the providers untouched. Only Configuration.SyncTables and
        /// _locationNameLookupSyncTable change.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LocationNameLookupSyncTable LocationNameLookup {
            get {
                return this._locationNameLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._locationNameLookupSyncTable);
                this._locationNameLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._locationNameLookupSyncTable);
            }
        }
        
        /// <summary>
        /// This setter always adds the value it is given, null included. Taking LodgingComment out
        /// of the sync without leaving a null entry therefore means removing it from
        /// Configuration.SyncTables directly.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LodgingCommentSyncTable LodgingComment {
            get {
                return this._lodgingCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._lodgingCommentSyncTable);
                this._lodgingCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._lodgingCommentSyncTable);
            }
        }
        
        /// <summary>
        /// The property is typed LookupSynonymsSyncTable, so callers get the nested class; a plain
        /// SyncTable cannot be assigned here without a cast.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LookupSynonymsSyncTable LookupSynonyms {
            get {
                return this._lookupSynonymsSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._lookupSynonymsSyncTable);
                this._lookupSynonymsSyncTable = value;
                this.Configuration.SyncTables.Add(this._lookupSynonymsSyncTable);
            }
        }
        
        /// <summary>
        /// The first assignment replaces the entry that InitializeSyncTables created, because
        /// Remove uses _lookupTableDeletedUserAccessLinkSyncTable, which that method set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LookupTableDeletedUserAccessLinkSyncTable LookupTableDeletedUserAccessLink {
            get {
                return this._lookupTableDeletedUserAccessLinkSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._lookupTableDeletedUserAccessLinkSyncTable);
                this._lookupTableDeletedUserAccessLinkSyncTable = value;
                this.Configuration.SyncTables.Add(this._lookupTableDeletedUserAccessLinkSyncTable);
            }
        }
        
        /// <summary>
        /// Swapping this definition does not change any data in the LookupTableIdGenerator table
        /// itself; it changes only which SyncTable object describes the table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LookupTableIdGeneratorSyncTable LookupTableIdGenerator {
            get {
                return this._lookupTableIdGeneratorSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._lookupTableIdGeneratorSyncTable);
                this._lookupTableIdGeneratorSyncTable = value;
                this.Configuration.SyncTables.Add(this._lookupTableIdGeneratorSyncTable);
            }
        }
        
        /// <summary>
        /// Like the other _SYSTEM tables, this one starts Bidirectional, so client changes to it
        /// are uploaded unless its SyncDirection is changed through the object read here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LookupTableLookup_SYSTEMSyncTable LookupTableLookup_SYSTEM {
            get {
                return this._lookupTableLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._lookupTableLookup_SYSTEMSyncTable);
                this._lookupTableLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._lookupTableLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// Any MealsCommentSyncTable assigned here starts with the constructor defaults (name
        /// MealsComment, Bidirectional, upload or create) unless the caller changed them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public MealsCommentSyncTable MealsComment {
            get {
                return this._mealsCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._mealsCommentSyncTable);
                this._mealsCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._mealsCommentSyncTable);
            }
        }
        
        /// <summary>
        /// After the first assignment, no registered table carries the
        /// MeetingPointLookupSyncTableSyncGroup object unless the caller sets it on the new
        /// instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public MeetingPointLookupSyncTable MeetingPointLookup {
            get {
                return this._meetingPointLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._meetingPointLookupSyncTable);
                this._meetingPointLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._meetingPointLookupSyncTable);
            }
        }
        
        /// <summary>
        /// The getter hands out the same reference the sync uses. If the property is later
        /// reassigned, a caller still holding this reference holds a table that is no longer
        /// registered.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PaymentTypeLookupSyncTable PaymentTypeLookup {
            get {
                return this._paymentTypeLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._paymentTypeLookupSyncTable);
                this._paymentTypeLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._paymentTypeLookupSyncTable);
            }
        }
        
        /// <summary>
        /// PhoneComment and PhoneTypeLookup are unrelated entries here; the setter does not keep
        /// tables with related names in step.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PhoneCommentSyncTable PhoneComment {
            get {
                return this._phoneCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._phoneCommentSyncTable);
                this._phoneCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._phoneCommentSyncTable);
            }
        }
        
        /// <summary>
        /// The setter returns nothing and raises no event, so other code holding the previous
        /// PhoneTypeLookup instance is not told that it was replaced.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PhoneTypeLookupSyncTable PhoneTypeLookup {
            get {
                return this._phoneTypeLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._phoneTypeLookupSyncTable);
                this._phoneTypeLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._phoneTypeLookupSyncTable);
            }
        }
        
        /// <summary>
        /// PrefixLookup, SuffixLookup and TitleLookup each have their own property. Replacing one
        /// leaves the others registered with their original groups.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PrefixLookupSyncTable PrefixLookup {
            get {
                return this._prefixLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._prefixLookupSyncTable);
                this._prefixLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._prefixLookupSyncTable);
            }
        }
        
        /// <summary>
        /// The getter needs no null check after construction, because the constructor has already
        /// assigned _projectNameLookupSyncTable through InitializeSyncTables before any caller can
        /// read it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ProjectNameLookupSyncTable ProjectNameLookup {
            get {
                return this._projectNameLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._projectNameLookupSyncTable);
                this._projectNameLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._projectNameLookupSyncTable);
            }
        }
        
        /// <summary>
        /// Remove runs before Add, so the replacement enters Configuration.SyncTables through a
        /// fresh Add rather than by overwriting the old entry in place.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PurposeNameLookupSyncTable PurposeNameLookup {
            get {
                return this._purposeNameLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._purposeNameLookupSyncTable);
                this._purposeNameLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._purposeNameLookupSyncTable);
            }
        }
        
        /// <summary>
        /// Reads and writes go through _quickenAccountLookupSyncTable alone. No other member of
        /// this class reads that field after InitializeSyncTables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public QuickenAccountLookupSyncTable QuickenAccountLookup {
            get {
                return this._quickenAccountLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._quickenAccountLookupSyncTable);
                this._quickenAccountLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._quickenAccountLookupSyncTable);
            }
        }
        
        /// <summary>
        /// RuleValue and UserRuleValue are separate tables with separate properties. Changing one's
        /// options through its getter leaves the other unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public RuleValueSyncTable RuleValue {
            get {
                return this._ruleValueSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._ruleValueSyncTable);
                this._ruleValueSyncTable = value;
                this.Configuration.SyncTables.Add(this._ruleValueSyncTable);
            }
        }
        
        /// <summary>
        /// Assigning null takes SessionLastViewedDoc out of the sync. Nothing in this class
        /// registers it again, and SafeSync synchronizes only what the list holds.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SessionLastViewedDocSyncTable SessionLastViewedDoc {
            get {
                return this._sessionLastViewedDocSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._sessionLastViewedDocSyncTable);
                this._sessionLastViewedDocSyncTable = value;
                this.Configuration.SyncTables.Add(this._sessionLastViewedDocSyncTable);
            }
        }
        
        /// <summary>
        /// SessionValue, UserSessionValue and SystemSession are three independent entries; swapping
        /// SessionValue leaves the other two as they were created.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SessionValueSyncTable SessionValue {
            get {
                return this._sessionValueSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._sessionValueSyncTable);
                this._sessionValueSyncTable = value;
                this.Configuration.SyncTables.Add(this._sessionValueSyncTable);
            }
        }
        
        /// <summary>
        /// Only the reference is stored; the SplitCommentSyncTable is not copied. Later edits the
        /// caller makes to the assigned object are therefore seen by the sync.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SplitCommentSyncTable SplitComment {
            get {
                return this._splitCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._splitCommentSyncTable);
                this._splitCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._splitCommentSyncTable);
            }
        }
        
        /// <summary>
        /// The new table's SyncGroup is whatever the caller set before assigning it. If it is left
        /// unset, StateLookup_SYSTEM no longer has the StateLookup_SYSTEMSyncTableSyncGroup it
        /// received at construction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public StateLookup_SYSTEMSyncTable StateLookup_SYSTEM {
            get {
                return this._stateLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._stateLookup_SYSTEMSyncTable);
                this._stateLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._stateLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// Assigning a SuffixLookupSyncTable with a changed CreationOption lets the caller decide
        /// how a missing SuffixLookup table on the client is handled, without affecting other
        /// tables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SuffixLookupSyncTable SuffixLookup {
            get {
                return this._suffixLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._suffixLookupSyncTable);
                this._suffixLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._suffixLookupSyncTable);
            }
        }
        
        /// <summary>
        /// SystemSession is swapped like any user table; no setter here treats tables with System
        /// in their name differently.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SystemSessionSyncTable SystemSession {
            get {
                return this._systemSessionSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._systemSessionSyncTable);
                this._systemSessionSyncTable = value;
                this.Configuration.SyncTables.Add(this._systemSessionSyncTable);
            }
        }
        
        /// <summary>
        /// The lower-case l in Accesslink appears the same way in the property, field, class and
        /// table name string. Of these, only the string has to match the database.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SystemVendorDeletedUserAccesslinkSyncTable SystemVendorDeletedUserAccesslink {
            get {
                return this._systemVendorDeletedUserAccesslinkSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._systemVendorDeletedUserAccesslinkSyncTable);
                this._systemVendorDeletedUserAccesslinkSyncTable = value;
                this.Configuration.SyncTables.Add(this._systemVendorDeletedUserAccesslinkSyncTable);
            }
        }
        
        /// <summary>
        /// No validation runs on read or write. The getter returns
        /// _tableNameLookup_SYSTEMSyncTable, and the setter accepts any
        /// TableNameLookup_SYSTEMSyncTable or null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TableNameLookup_SYSTEMSyncTable TableNameLookup_SYSTEM {
            get {
                return this._tableNameLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._tableNameLookup_SYSTEMSyncTable);
                this._tableNameLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._tableNameLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// TaxForm and TaxFormYearlyInfo are separate entries; a swap here does not affect
        /// TaxFormYearlyInfo.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxFormSyncTable TaxForm {
            get {
                return this._taxFormSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._taxFormSyncTable);
                this._taxFormSyncTable = value;
                this.Configuration.SyncTables.Add(this._taxFormSyncTable);
            }
        }
        
        /// <summary>
        /// After removal, the previous TaxFormYearlyInfoSyncTable keeps its SyncGroup and options.
        /// Only its membership in Configuration.SyncTables ends.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxFormYearlyInfoSyncTable TaxFormYearlyInfo {
            get {
                return this._taxFormYearlyInfoSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._taxFormYearlyInfoSyncTable);
                this._taxFormYearlyInfoSyncTable = value;
                this.Configuration.SyncTables.Add(this._taxFormYearlyInfoSyncTable);
            }
        }
        
        /// <summary>
        /// Replacing TaxiComment with a new instance from the nested class's constructor restores
        /// the default name and options, but not the group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxiCommentSyncTable TaxiComment {
            get {
                return this._taxiCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._taxiCommentSyncTable);
                this._taxiCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._taxiCommentSyncTable);
            }
        }
        
        /// <summary>
        /// SafeSync's retries all call Synchronize on the same agent, so every attempt uses the
        /// direction currently set on the TaxPrepChildCareComment object read here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxPrepChildCareCommentSyncTable TaxPrepChildCareComment {
            get {
                return this._taxPrepChildCareCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._taxPrepChildCareCommentSyncTable);
                this._taxPrepChildCareCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._taxPrepChildCareCommentSyncTable);
            }
        }
        
        /// <summary>
        /// The setter checks nothing beyond the compile-time type
        /// TaxPrepStocksBondsSellCommentSyncTable, so a subclass with other options can be
        /// assigned.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxPrepStocksBondsSellCommentSyncTable TaxPrepStocksBondsSellComment {
            get {
                return this._taxPrepStocksBondsSellCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._taxPrepStocksBondsSellCommentSyncTable);
                this._taxPrepStocksBondsSellCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._taxPrepStocksBondsSellCommentSyncTable);
            }
        }
        
        /// <summary>
        /// TaxScheduleInfo, TaxScheduleLookup_SYSTEM and TaxScheduleYearlyInfo are each registered
        /// on their own in InitializeSyncTables, and each setter replaces only its own entry.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxScheduleInfoSyncTable TaxScheduleInfo {
            get {
                return this._taxScheduleInfoSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._taxScheduleInfoSyncTable);
                this._taxScheduleInfoSyncTable = value;
                this.Configuration.SyncTables.Add(this._taxScheduleInfoSyncTable);
            }
        }
        
        /// <summary>
        /// Reading this before SafeSync gives the exact object that SafeSync's Synchronize calls
        /// will use, so settings changed on it apply to every attempt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxScheduleLookup_SYSTEMSyncTable TaxScheduleLookup_SYSTEM {
            get {
                return this._taxScheduleLookup_SYSTEMSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._taxScheduleLookup_SYSTEMSyncTable);
                this._taxScheduleLookup_SYSTEMSyncTable = value;
                this.Configuration.SyncTables.Add(this._taxScheduleLookup_SYSTEMSyncTable);
            }
        }
        
        /// <summary>
        /// A replacement must be a TaxScheduleYearlyInfoSyncTable or a subclass. Assigning it does
        /// not by itself create or alter the table in either database.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxScheduleYearlyInfoSyncTable TaxScheduleYearlyInfo {
            get {
                return this._taxScheduleYearlyInfoSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._taxScheduleYearlyInfoSyncTable);
                this._taxScheduleYearlyInfoSyncTable = value;
                this.Configuration.SyncTables.Add(this._taxScheduleYearlyInfoSyncTable);
            }
        }
        
        /// <summary>
        /// TitleLookup starts with its own group, like every other table. After a replacement, that
        /// grouping returns only if the caller sets SyncGroup on the new object.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TitleLookupSyncTable TitleLookup {
            get {
                return this._titleLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._titleLookupSyncTable);
                this._titleLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._titleLookupSyncTable);
            }
        }
        
        /// <summary>
        /// LookupTableDeletedUserAccessLink and SystemVendorDeletedUserAccesslink contain
        /// UserAccess in their names, but they are separate entries, and this setter leaves them
        /// alone.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public UserAccessSyncTable UserAccess {
            get {
                return this._userAccessSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._userAccessSyncTable);
                this._userAccessSyncTable = value;
                this.Configuration.SyncTables.Add(this._userAccessSyncTable);
            }
        }
        
        /// <summary>
        /// Swapping UserProfile does not change SafeSync's flow; the IsSystem patch and the retry
        /// loop do not depend on which UserProfileSyncTable is registered.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public UserProfileSyncTable UserProfile {
            get {
                return this._userProfileSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._userProfileSyncTable);
                this._userProfileSyncTable = value;
                this.Configuration.SyncTables.Add(this._userProfileSyncTable);
            }
        }
        
        /// <summary>
        /// Reads have no side effects. Writes always call both Remove and Add, even when the same
        /// UserRuleValue instance is assigned again.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public UserRuleValueSyncTable UserRuleValue {
            get {
                return this._userRuleValueSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._userRuleValueSyncTable);
                this._userRuleValueSyncTable = value;
                this.Configuration.SyncTables.Add(this._userRuleValueSyncTable);
            }
        }
        
        /// <summary>
        /// Only _userSessionValueSyncTable and its list entry change. The other 93 tables stay
        /// registered as InitializeSyncTables left them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public UserSessionValueSyncTable UserSessionValue {
            get {
                return this._userSessionValueSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._userSessionValueSyncTable);
                this._userSessionValueSyncTable = value;
                this.Configuration.SyncTables.Add(this._userSessionValueSyncTable);
            }
        }
        
        /// <summary>
        /// VendorComment, VendorExpenseCategoryLink and VendorNameLookup are the last three tables
        /// created in InitializeSyncTables, and each is replaced through its own setter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public VendorCommentSyncTable VendorComment {
            get {
                return this._vendorCommentSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._vendorCommentSyncTable);
                this._vendorCommentSyncTable = value;
                this.Configuration.SyncTables.Add(this._vendorCommentSyncTable);
            }
        }
        
        /// <summary>
        /// VendorExpenseCategoryLink is registered separately from ExpenseCategoryLookup and
        /// VendorNameLookup. Assigning it here touches neither of those entries.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public VendorExpenseCategoryLinkSyncTable VendorExpenseCategoryLink {
            get {
                return this._vendorExpenseCategoryLinkSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._vendorExpenseCategoryLinkSyncTable);
                this._vendorExpenseCategoryLinkSyncTable = value;
                this.Configuration.SyncTables.Add(this._vendorExpenseCategoryLinkSyncTable);
            }
        }
        
        /// <summary>
        /// This is the last table property. Like all the others, its setter assigns no SyncGroup,
        /// so a replacement loses VendorNameLookupSyncTableSyncGroup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public VendorNameLookupSyncTable VendorNameLookup {
            get {
                return this._vendorNameLookupSyncTable;
            }
            set {
                this.Configuration.SyncTables.Remove(this._vendorNameLookupSyncTable);
                this._vendorNameLookupSyncTable = value;
                this.Configuration.SyncTables.Add(this._vendorNameLookupSyncTable);
            }
        }
        
        /// <summary>
        /// Used only by the parameterless constructor. The providers are constructed without
        /// connection strings.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeSyncProviders() {
            this.RemoteProvider = new nrprofessionalServerSyncProvider();
            this.LocalProvider = new nrprofessionalClientSyncProvider();
        }
        
        /// <summary>
        /// Creates and registers every SyncTable. The property setters assume each field was set
        /// here first, since they remove the current value before adding the new one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeSyncTables() {
            // Every table goes through the same three steps here: construct the nested class,
            // whose constructor sets name, direction and creation option; give it a group named
            // after the class; add it to Configuration.SyncTables. ActionItem is handled first and
            // VendorNameLookup last, 94 tables in all.
            this._actionItemSyncTable = new ActionItemSyncTable();
            // Every table gets a SyncGroup with its own name, so the framework applies each
            // table's changes as a separate unit, not together with related tables.
            this._actionItemSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ActionItemSyncTableSyncGroup");
            // The table is registered only after its SyncGroup is set, so it is never in the
            // configuration without a group.
            this.Configuration.SyncTables.Add(this._actionItemSyncTable);
            // From here on, each table repeats the ActionItem steps; only the class, the field and
            // the group name change.
            this._actionTypeLookupSyncTable = new ActionTypeLookupSyncTable();
            this._actionTypeLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ActionTypeLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._actionTypeLookupSyncTable);
            this._airCommentSyncTable = new AirCommentSyncTable();
            this._airCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("AirCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._airCommentSyncTable);
            this._authorLookupSyncTable = new AuthorLookupSyncTable();
            this._authorLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("AuthorLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._authorLookupSyncTable);
            this._cabinetNameLookupSyncTable = new CabinetNameLookupSyncTable();
            this._cabinetNameLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("CabinetNameLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._cabinetNameLookupSyncTable);
            this._carRentalCommentSyncTable = new CarRentalCommentSyncTable();
            this._carRentalCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("CarRentalCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._carRentalCommentSyncTable);
            this._cityLookupSyncTable = new CityLookupSyncTable();
            this._cityLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("CityLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._cityLookupSyncTable);
            this._clientNameLookupSyncTable = new ClientNameLookupSyncTable();
            this._clientNameLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ClientNameLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._clientNameLookupSyncTable);
            this._contactSyncTable = new ContactSyncTable();
            this._contactSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ContactSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._contactSyncTable);
            this._contactAddressSyncTable = new ContactAddressSyncTable();
            this._contactAddressSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ContactAddressSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._contactAddressSyncTable);
            this._contactCommentSyncTable = new ContactCommentSyncTable();
            this._contactCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ContactCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._contactCommentSyncTable);
            this._contactEmailSyncTable = new ContactEmailSyncTable();
            this._contactEmailSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ContactEmailSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._contactEmailSyncTable);
            this._contactPhoneSyncTable = new ContactPhoneSyncTable();
            this._contactPhoneSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ContactPhoneSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._contactPhoneSyncTable);
            // The class ContactSyncSyncTable gives the group name ContactSyncSyncTableSyncGroup,
            // following the same rule of class name plus SyncGroup.
            this._contactSyncSyncTable = new ContactSyncSyncTable();
            this._contactSyncSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ContactSyncSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._contactSyncSyncTable);
            // The group name keeps the _SYSTEM part of the class name, giving
            // ContactSyncProductLookup_SYSTEMSyncTableSyncGroup.
            this._contactSyncProductLookup_SYSTEMSyncTable = new ContactSyncProductLookup_SYSTEMSyncTable();
            this._contactSyncProductLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ContactSyncProductLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._contactSyncProductLookup_SYSTEMSyncTable);
            this._contactTypeLookupSyncTable = new ContactTypeLookupSyncTable();
            this._contactTypeLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ContactTypeLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._contactTypeLookupSyncTable);
            this._contactUrlSyncTable = new ContactUrlSyncTable();
            this._contactUrlSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ContactUrlSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._contactUrlSyncTable);
            this._controlTypeLookup_SYSTEMSyncTable = new ControlTypeLookup_SYSTEMSyncTable();
            this._controlTypeLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ControlTypeLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._controlTypeLookup_SYSTEMSyncTable);
            this._countryLookup_SYSTEMSyncTable = new CountryLookup_SYSTEMSyncTable();
            this._countryLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("CountryLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._countryLookup_SYSTEMSyncTable);
            this._databasePropertySyncTable = new DatabasePropertySyncTable();
            this._databasePropertySyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DatabasePropertySyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._databasePropertySyncTable);
            this._databasePropertyValuesSyncTable = new DatabasePropertyValuesSyncTable();
            this._databasePropertyValuesSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DatabasePropertyValuesSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._databasePropertyValuesSyncTable);
            this._dataTypeLookup_SYSTEMSyncTable = new DataTypeLookup_SYSTEMSyncTable();
            this._dataTypeLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DataTypeLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._dataTypeLookup_SYSTEMSyncTable);
            // The field name lower-cases the leading D, but the group name keeps the class's
            // casing: DBDataTypeLookup_SYSTEMSyncTableSyncGroup.
            this._dBDataTypeLookup_SYSTEMSyncTable = new DBDataTypeLookup_SYSTEMSyncTable();
            this._dBDataTypeLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DBDataTypeLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._dBDataTypeLookup_SYSTEMSyncTable);
            // Descriptor is registered like every other table. Its IsSystem handling lives
            // entirely in SafeSync's direct SQL, not in this setup.
            this._descriptorSyncTable = new DescriptorSyncTable();
            this._descriptorSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DescriptorSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._descriptorSyncTable);
            this._descriptorNameSyncTable = new DescriptorNameSyncTable();
            this._descriptorNameSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DescriptorNameSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._descriptorNameSyncTable);
            this._descriptorTypeLookup_SYSTEMSyncTable = new DescriptorTypeLookup_SYSTEMSyncTable();
            this._descriptorTypeLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DescriptorTypeLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._descriptorTypeLookup_SYSTEMSyncTable);
            this._digDocConUserLookup1LookupSyncTable = new DigDocConUserLookup1LookupSyncTable();
            this._digDocConUserLookup1LookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigDocConUserLookup1LookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digDocConUserLookup1LookupSyncTable);
            this._digDocConUserLookup2LookupSyncTable = new DigDocConUserLookup2LookupSyncTable();
            this._digDocConUserLookup2LookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigDocConUserLookup2LookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digDocConUserLookup2LookupSyncTable);
            this._digDocUserLookup1LookupSyncTable = new DigDocUserLookup1LookupSyncTable();
            this._digDocUserLookup1LookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigDocUserLookup1LookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digDocUserLookup1LookupSyncTable);
            this._digDocUserLookup2LookupSyncTable = new DigDocUserLookup2LookupSyncTable();
            this._digDocUserLookup2LookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigDocUserLookup2LookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digDocUserLookup2LookupSyncTable);
            this._digitalDocSyncTable = new DigitalDocSyncTable();
            this._digitalDocSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigitalDocSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digitalDocSyncTable);
            this._digitalDocCommentSyncTable = new DigitalDocCommentSyncTable();
            this._digitalDocCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigitalDocCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digitalDocCommentSyncTable);
            this._digitalDocContainerSyncTable = new DigitalDocContainerSyncTable();
            this._digitalDocContainerSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigitalDocContainerSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digitalDocContainerSyncTable);
            this._digitalDocContainerCommentSyncTable = new DigitalDocContainerCommentSyncTable();
            this._digitalDocContainerCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigitalDocContainerCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digitalDocContainerCommentSyncTable);
            this._digitalDocTopicLookupSyncTable = new DigitalDocTopicLookupSyncTable();
            this._digitalDocTopicLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigitalDocTopicLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digitalDocTopicLookupSyncTable);
            this._digitalDocTypeLookupSyncTable = new DigitalDocTypeLookupSyncTable();
            this._digitalDocTypeLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DigitalDocTypeLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._digitalDocTypeLookupSyncTable);
            this._docImageLinkSyncTable = new DocImageLinkSyncTable();
            this._docImageLinkSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DocImageLinkSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._docImageLinkSyncTable);
            this._documentTypeLookup_SYSTEMSyncTable = new DocumentTypeLookup_SYSTEMSyncTable();
            this._documentTypeLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DocumentTypeLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._documentTypeLookup_SYSTEMSyncTable);
            this._drawerNameLookupSyncTable = new DrawerNameLookupSyncTable();
            this._drawerNameLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("DrawerNameLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._drawerNameLookupSyncTable);
            this._excelMapSyncTable = new ExcelMapSyncTable();
            this._excelMapSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ExcelMapSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._excelMapSyncTable);
            this._expenseCategoryLookupSyncTable = new ExpenseCategoryLookupSyncTable();
            this._expenseCategoryLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ExpenseCategoryLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._expenseCategoryLookupSyncTable);
            this._expenseReportCommentSyncTable = new ExpenseReportCommentSyncTable();
            this._expenseReportCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ExpenseReportCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._expenseReportCommentSyncTable);
            this._exportDocumentHistorySyncTable = new ExportDocumentHistorySyncTable();
            this._exportDocumentHistorySyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ExportDocumentHistorySyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._exportDocumentHistorySyncTable);
            this._exportMappingSyncTable = new ExportMappingSyncTable();
            this._exportMappingSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ExportMappingSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._exportMappingSyncTable);
            this._exportTypeLookup_SYSTEMSyncTable = new ExportTypeLookup_SYSTEMSyncTable();
            this._exportTypeLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ExportTypeLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._exportTypeLookup_SYSTEMSyncTable);
            this._financialContainerSyncTable = new FinancialContainerSyncTable();
            this._financialContainerSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("FinancialContainerSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._financialContainerSyncTable);
            this._financialDocSyncTable = new FinancialDocSyncTable();
            this._financialDocSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("FinancialDocSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._financialDocSyncTable);
            this._financialDocLineItemSyncTable = new FinancialDocLineItemSyncTable();
            this._financialDocLineItemSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("FinancialDocLineItemSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._financialDocLineItemSyncTable);
            this._formTips_SYSTEMSyncTable = new FormTips_SYSTEMSyncTable();
            this._formTips_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("FormTips_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._formTips_SYSTEMSyncTable);
            this._formTipsUserSettingsSyncTable = new FormTipsUserSettingsSyncTable();
            this._formTipsUserSettingsSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("FormTipsUserSettingsSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._formTipsUserSettingsSyncTable);
            this._fuelCommentSyncTable = new FuelCommentSyncTable();
            this._fuelCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("FuelCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._fuelCommentSyncTable);
            this._generalCommentSyncTable = new GeneralCommentSyncTable();
            this._generalCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("GeneralCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._generalCommentSyncTable);
            this._gridDescriptorSyncTable = new GridDescriptorSyncTable();
            this._gridDescriptorSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("GridDescriptorSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._gridDescriptorSyncTable);
            this._inboxItemSyncTable = new InboxItemSyncTable();
            this._inboxItemSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("InboxItemSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._inboxItemSyncTable);
            this._locationNameLookupSyncTable = new LocationNameLookupSyncTable();
            this._locationNameLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("LocationNameLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._locationNameLookupSyncTable);
            this._lodgingCommentSyncTable = new LodgingCommentSyncTable();
            this._lodgingCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("LodgingCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._lodgingCommentSyncTable);
            this._lookupSynonymsSyncTable = new LookupSynonymsSyncTable();
            this._lookupSynonymsSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("LookupSynonymsSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._lookupSynonymsSyncTable);
            this._lookupTableDeletedUserAccessLinkSyncTable = new LookupTableDeletedUserAccessLinkSyncTable();
            this._lookupTableDeletedUserAccessLinkSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("LookupTableDeletedUserAccessLinkSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._lookupTableDeletedUserAccessLinkSyncTable);
            // LookupTableIdGenerator is synced both ways like the rest; this method sets no option
            // that applies to it alone.
            this._lookupTableIdGeneratorSyncTable = new LookupTableIdGeneratorSyncTable();
            this._lookupTableIdGeneratorSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("LookupTableIdGeneratorSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._lookupTableIdGeneratorSyncTable);
            this._lookupTableLookup_SYSTEMSyncTable = new LookupTableLookup_SYSTEMSyncTable();
            this._lookupTableLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("LookupTableLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._lookupTableLookup_SYSTEMSyncTable);
            this._mealsCommentSyncTable = new MealsCommentSyncTable();
            this._mealsCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("MealsCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._mealsCommentSyncTable);
            this._meetingPointLookupSyncTable = new MeetingPointLookupSyncTable();
            this._meetingPointLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("MeetingPointLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._meetingPointLookupSyncTable);
            this._paymentTypeLookupSyncTable = new PaymentTypeLookupSyncTable();
            this._paymentTypeLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("PaymentTypeLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._paymentTypeLookupSyncTable);
            this._phoneCommentSyncTable = new PhoneCommentSyncTable();
            this._phoneCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("PhoneCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._phoneCommentSyncTable);
            this._phoneTypeLookupSyncTable = new PhoneTypeLookupSyncTable();
            this._phoneTypeLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("PhoneTypeLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._phoneTypeLookupSyncTable);
            this._prefixLookupSyncTable = new PrefixLookupSyncTable();
            this._prefixLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("PrefixLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._prefixLookupSyncTable);
            this._projectNameLookupSyncTable = new ProjectNameLookupSyncTable();
            this._projectNameLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("ProjectNameLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._projectNameLookupSyncTable);
            this._purposeNameLookupSyncTable = new PurposeNameLookupSyncTable();
            this._purposeNameLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("PurposeNameLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._purposeNameLookupSyncTable);
            this._quickenAccountLookupSyncTable = new QuickenAccountLookupSyncTable();
            this._quickenAccountLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("QuickenAccountLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._quickenAccountLookupSyncTable);
            this._ruleValueSyncTable = new RuleValueSyncTable();
            this._ruleValueSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("RuleValueSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._ruleValueSyncTable);
            this._sessionLastViewedDocSyncTable = new SessionLastViewedDocSyncTable();
            this._sessionLastViewedDocSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("SessionLastViewedDocSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._sessionLastViewedDocSyncTable);
            this._sessionValueSyncTable = new SessionValueSyncTable();
            this._sessionValueSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("SessionValueSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._sessionValueSyncTable);
            this._splitCommentSyncTable = new SplitCommentSyncTable();
            this._splitCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("SplitCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._splitCommentSyncTable);
            this._stateLookup_SYSTEMSyncTable = new StateLookup_SYSTEMSyncTable();
            this._stateLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("StateLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._stateLookup_SYSTEMSyncTable);
            this._suffixLookupSyncTable = new SuffixLookupSyncTable();
            this._suffixLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("SuffixLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._suffixLookupSyncTable);
            this._systemSessionSyncTable = new SystemSessionSyncTable();
            this._systemSessionSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("SystemSessionSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._systemSessionSyncTable);
            // The lower-case l in Accesslink carries into the group name,
            // SystemVendorDeletedUserAccesslinkSyncTableSyncGroup.
            this._systemVendorDeletedUserAccesslinkSyncTable = new SystemVendorDeletedUserAccesslinkSyncTable();
            this._systemVendorDeletedUserAccesslinkSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("SystemVendorDeletedUserAccesslinkSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._systemVendorDeletedUserAccesslinkSyncTable);
            this._tableNameLookup_SYSTEMSyncTable = new TableNameLookup_SYSTEMSyncTable();
            this._tableNameLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TableNameLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._tableNameLookup_SYSTEMSyncTable);
            this._taxFormSyncTable = new TaxFormSyncTable();
            this._taxFormSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TaxFormSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._taxFormSyncTable);
            this._taxFormYearlyInfoSyncTable = new TaxFormYearlyInfoSyncTable();
            this._taxFormYearlyInfoSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TaxFormYearlyInfoSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._taxFormYearlyInfoSyncTable);
            this._taxiCommentSyncTable = new TaxiCommentSyncTable();
            this._taxiCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TaxiCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._taxiCommentSyncTable);
            this._taxPrepChildCareCommentSyncTable = new TaxPrepChildCareCommentSyncTable();
            this._taxPrepChildCareCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TaxPrepChildCareCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._taxPrepChildCareCommentSyncTable);
            this._taxPrepStocksBondsSellCommentSyncTable = new TaxPrepStocksBondsSellCommentSyncTable();
            this._taxPrepStocksBondsSellCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TaxPrepStocksBondsSellCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._taxPrepStocksBondsSellCommentSyncTable);
            this._taxScheduleInfoSyncTable = new TaxScheduleInfoSyncTable();
            this._taxScheduleInfoSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TaxScheduleInfoSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._taxScheduleInfoSyncTable);
            this._taxScheduleLookup_SYSTEMSyncTable = new TaxScheduleLookup_SYSTEMSyncTable();
            this._taxScheduleLookup_SYSTEMSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TaxScheduleLookup_SYSTEMSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._taxScheduleLookup_SYSTEMSyncTable);
            this._taxScheduleYearlyInfoSyncTable = new TaxScheduleYearlyInfoSyncTable();
            this._taxScheduleYearlyInfoSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TaxScheduleYearlyInfoSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._taxScheduleYearlyInfoSyncTable);
            this._titleLookupSyncTable = new TitleLookupSyncTable();
            this._titleLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("TitleLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._titleLookupSyncTable);
            this._userAccessSyncTable = new UserAccessSyncTable();
            this._userAccessSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("UserAccessSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._userAccessSyncTable);
            this._userProfileSyncTable = new UserProfileSyncTable();
            this._userProfileSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("UserProfileSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._userProfileSyncTable);
            this._userRuleValueSyncTable = new UserRuleValueSyncTable();
            this._userRuleValueSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("UserRuleValueSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._userRuleValueSyncTable);
            this._userSessionValueSyncTable = new UserSessionValueSyncTable();
            this._userSessionValueSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("UserSessionValueSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._userSessionValueSyncTable);
            this._vendorCommentSyncTable = new VendorCommentSyncTable();
            this._vendorCommentSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("VendorCommentSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._vendorCommentSyncTable);
            this._vendorExpenseCategoryLinkSyncTable = new VendorExpenseCategoryLinkSyncTable();
            this._vendorExpenseCategoryLinkSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("VendorExpenseCategoryLinkSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._vendorExpenseCategoryLinkSyncTable);
            // VendorNameLookup is the 94th and last table added. After its Add, every field is
            // non-null and registered once, which is the state the property setters expect.
            this._vendorNameLookupSyncTable = new VendorNameLookupSyncTable();
            this._vendorNameLookupSyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup("VendorNameLookupSyncTableSyncGroup");
            this.Configuration.SyncTables.Add(this._vendorNameLookupSyncTable);
        }
        
        /// <summary>
        /// Each nested SyncTable class fixes one table name, with bidirectional sync and
        /// UploadExistingOrCreateNewTable creation. Only TableName differs between these classes.
        /// </summary>
        public class ActionItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            /// <summary>
            /// Because the constructor calls InitializeTableOptions, a table created with new is
            /// fully configured before anyone can register it. Its SyncGroup stays unset until
            /// InitializeSyncTables or a caller sets one.
            /// </summary>
            public ActionItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            /// <summary>
            /// The DebuggerNonUserCode attribute marks the option setup as non-user code, so Just
            /// My Code debugging steps over it in every nested table class.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // Must match the table name in both databases exactly. The providers resolve their
                // commands by this name.
                this.TableName = "ActionItem";
                // Bidirectional: changes from either database are uploaded and downloaded in the
                // same Synchronize call.
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                // An existing client table is uploaded as it is. If the table is missing on the
                // client, it is created from the server schema.
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ActionTypeLookup. InitializeSyncTables creates the agent's instance
        /// and puts it in ActionTypeLookupSyncTableSyncGroup.
        /// </summary>
        public class ActionTypeLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ActionTypeLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ActionTypeLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table AirComment. An instance made outside the agent has the same options
        /// but joins the sync only once it is assigned to the AirComment property.
        /// </summary>
        public class AirCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public AirCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "AirComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table AuthorLookup. The three options are plain property writes, so a
        /// caller may change any of them after construction and before the next Synchronize.
        /// </summary>
        public class AuthorLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public AuthorLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "AuthorLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table CabinetNameLookup. Unlike Descriptor, no direct SQL in this agent
        /// names this table, so its name appears only in this class.
        /// </summary>
        public class CabinetNameLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public CabinetNameLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "CabinetNameLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table CarRentalComment. It and the other tables whose names end in Comment
        /// all get the same three options, each in its own class.
        /// </summary>
        public class CarRentalCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public CarRentalCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "CarRentalComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table CityLookup. A new instance is created every time a SynonixSyncAgent
        /// is constructed, so instances are not shared between agents.
        /// </summary>
        public class CityLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public CityLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "CityLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ClientNameLookup. No column list or filter is set, so the table is
        /// described by its name alone.
        /// </summary>
        public class ClientNameLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ClientNameLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ClientNameLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table Contact. The Contact tables that follow each have their own class, so
        /// contact data syncs as several independently grouped tables.
        /// </summary>
        public class ContactSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ContactSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "Contact";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ContactAddress. Like its siblings, it is set up by the parameterless
        /// constructor calling InitializeTableOptions.
        /// </summary>
        public class ContactAddressSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ContactAddressSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactAddress";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ContactComment. InitializeTableOptions is private, so after
        /// construction the options can be changed only through the public SyncTable properties.
        /// </summary>
        public class ContactCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ContactCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ContactEmail. The class adds no members beyond its constructor and
        /// its private setup.
        /// </summary>
        public class ContactEmailSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ContactEmailSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactEmail";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ContactPhone. The class is public and nested, so code outside the
        /// agent can build a replacement for the ContactPhone property.
        /// </summary>
        public class ContactPhoneSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ContactPhoneSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactPhone";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ContactSync. The class name ends in SyncSyncTable because SyncTable
        /// is appended to a table name that already ends in Sync.
        /// </summary>
        public class ContactSyncSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ContactSyncSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactSync";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ContactSyncProductLookup_SYSTEM, suffix included. Despite the suffix,
        /// it is uploaded and downloaded like the user tables.
        /// </summary>
        public class ContactSyncProductLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ContactSyncProductLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactSyncProductLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ContactTypeLookup. The constructor always sets Bidirectional, so
        /// one-way syncing needs SyncDirection changed after construction.
        /// </summary>
        public class ContactTypeLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ContactTypeLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactTypeLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ContactUrl. InitializeTableOptions runs once per construction and is
        /// never called again, so later changes made by a caller are not overwritten.
        /// </summary>
        public class ContactUrlSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ContactUrlSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ContactUrl";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ControlTypeLookup_SYSTEM, one of several _SYSTEM tables that all get
        /// the same options as the user tables.
        /// </summary>
        public class ControlTypeLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ControlTypeLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ControlTypeLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table CountryLookup_SYSTEM. Because it is Bidirectional, client edits to
        /// this table are uploaded like any other table's.
        /// </summary>
        public class CountryLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public CountryLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "CountryLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DatabaseProperty. Its group in InitializeSyncTables is
        /// DatabasePropertySyncTableSyncGroup, separate from DatabasePropertyValues.
        /// </summary>
        public class DatabasePropertySyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DatabasePropertySyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DatabaseProperty";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DatabasePropertyValues. Although its name begins with
        /// DatabaseProperty, it is a separate sync table with a separate group.
        /// </summary>
        public class DatabasePropertyValuesSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DatabasePropertyValuesSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DatabasePropertyValues";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DataTypeLookup_SYSTEM. DBDataTypeLookup_SYSTEM, which follows, is a
        /// different table with its own class.
        /// </summary>
        public class DataTypeLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DataTypeLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DataTypeLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DBDataTypeLookup_SYSTEM. The upper-case DB prefix is kept in the name
        /// string exactly as in the class name.
        /// </summary>
        public class DBDataTypeLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DBDataTypeLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DBDataTypeLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// The IsSystem patch methods alter this table directly, outside the sync framework. Its
        /// schema is expected to include IsSystem, plus IsSistem while a sync is running.
        /// </summary>
        public class DescriptorSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            /// <summary>
            /// Built the same way as the other tables. The agent creates one instance in
            /// InitializeSyncTables and groups it as DescriptorSyncTableSyncGroup.
            /// </summary>
            public DescriptorSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                // This name is also hard-coded in the ALTER and UPDATE statements of the patch
                // methods. Keep the two in step.
                this.TableName = "Descriptor";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                // If the client has no Descriptor table, this option creates it from the server
                // schema. During SafeSync that schema includes the temporary IsSistem column and a
                // nullable IsSystem.
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DescriptorName. Unlike Descriptor, SafeSync does not alter this
        /// table.
        /// </summary>
        public class DescriptorNameSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DescriptorNameSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DescriptorName";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DescriptorTypeLookup_SYSTEM, which is synced with the standard
        /// options and is not involved in the IsSystem patch.
        /// </summary>
        public class DescriptorTypeLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DescriptorTypeLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DescriptorTypeLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigDocConUserLookup1Lookup. The 1 and 2 variants are separate tables,
        /// each with its own class and group.
        /// </summary>
        public class DigDocConUserLookup1LookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigDocConUserLookup1LookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigDocConUserLookup1Lookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigDocConUserLookup2Lookup, with the same options as its 1
        /// counterpart.
        /// </summary>
        public class DigDocConUserLookup2LookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigDocConUserLookup2LookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigDocConUserLookup2Lookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigDocUserLookup1Lookup, whose name lacks the Con of the two classes
        /// above.
        /// </summary>
        public class DigDocUserLookup1LookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigDocUserLookup1LookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigDocUserLookup1Lookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigDocUserLookup2Lookup, the last of the four DigDoc lookup tables.
        /// </summary>
        public class DigDocUserLookup2LookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigDocUserLookup2LookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigDocUserLookup2Lookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigitalDoc. Its comment, container and lookup tables follow as
        /// separate classes.
        /// </summary>
        public class DigitalDocSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigitalDocSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigitalDoc";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigitalDocComment, which is synced in its own group, apart from
        /// DigitalDoc.
        /// </summary>
        public class DigitalDocCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigitalDocCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigitalDocComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigitalDocContainer. DigitalDocContainerComment below is a separate
        /// class.
        /// </summary>
        public class DigitalDocContainerSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigitalDocContainerSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigitalDocContainer";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigitalDocContainerComment. No link to DigitalDocContainer is
        /// declared here; each table is configured on its own.
        /// </summary>
        public class DigitalDocContainerCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigitalDocContainerCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigitalDocContainerComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigitalDocTopicLookup, with the standard three options and the group
        /// DigitalDocTopicLookupSyncTableSyncGroup.
        /// </summary>
        public class DigitalDocTopicLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigitalDocTopicLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigitalDocTopicLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DigitalDocTypeLookup. DocumentTypeLookup_SYSTEM is a different table
        /// with its own class.
        /// </summary>
        public class DigitalDocTypeLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DigitalDocTypeLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DigitalDocTypeLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DocImageLink, configured with the same three settings as every other
        /// class here.
        /// </summary>
        public class DocImageLinkSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DocImageLinkSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DocImageLink";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DocumentTypeLookup_SYSTEM. Only its name distinguishes it from a user
        /// table; its options are identical.
        /// </summary>
        public class DocumentTypeLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DocumentTypeLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DocumentTypeLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table DrawerNameLookup. Like CabinetNameLookup, it has its own class and
        /// group.
        /// </summary>
        public class DrawerNameLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public DrawerNameLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "DrawerNameLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ExcelMap. The name string is fixed, so renaming the class would not
        /// change which table it binds to.
        /// </summary>
        public class ExcelMapSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ExcelMapSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ExcelMap";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ExpenseCategoryLookup. No setting here ties it to
        /// VendorExpenseCategoryLink.
        /// </summary>
        public class ExpenseCategoryLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ExpenseCategoryLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ExpenseCategoryLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ExpenseReportComment, one of the many Comment tables, each configured
        /// separately.
        /// </summary>
        public class ExpenseReportCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ExpenseReportCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ExpenseReportComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ExportDocumentHistory, with no row filter or column restriction set.
        /// </summary>
        public class ExportDocumentHistorySyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ExportDocumentHistorySyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ExportDocumentHistory";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ExportMapping. ExportTypeLookup_SYSTEM, which follows, is a separate
        /// class.
        /// </summary>
        public class ExportMappingSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ExportMappingSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ExportMapping";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ExportTypeLookup_SYSTEM, a table with a system suffix that is given
        /// the user-table options.
        /// </summary>
        public class ExportTypeLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ExportTypeLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ExportTypeLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table FinancialContainer. FinancialDoc and FinancialDocLineItem follow as
        /// separate classes.
        /// </summary>
        public class FinancialContainerSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public FinancialContainerSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FinancialContainer";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }

        /// <summary>
        /// Binds to the table FinancialDoc, configured independently of FinancialDocLineItem.
        /// </summary>
        public class FinancialDocSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public FinancialDocSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FinancialDoc";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table FinancialDocLineItem. Its group in InitializeSyncTables is
        /// FinancialDocLineItemSyncTableSyncGroup and is not shared with FinancialDoc.
        /// </summary>
        public class FinancialDocLineItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public FinancialDocLineItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FinancialDocLineItem";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table FormTips_SYSTEM. The underscore before SYSTEM is part of the name
        /// string.
        /// </summary>
        public class FormTips_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public FormTips_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FormTips_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table FormTipsUserSettings, which has no underscore, unlike FormTips_SYSTEM
        /// above.
        /// </summary>
        public class FormTipsUserSettingsSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public FormTipsUserSettingsSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FormTipsUserSettings";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table FuelComment. The agent puts its instance in
        /// FuelCommentSyncTableSyncGroup.
        /// </summary>
        public class FuelCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public FuelCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "FuelComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table GeneralComment, which has the same options and its own group,
        /// GeneralCommentSyncTableSyncGroup.
        /// </summary>
        public class GeneralCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public GeneralCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "GeneralComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table GridDescriptor. It is not the Descriptor table, and the IsSystem SQL
        /// does not name it.
        /// </summary>
        public class GridDescriptorSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public GridDescriptorSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "GridDescriptor";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table InboxItem. Its CreationOption lets a client with no InboxItem table
        /// receive one from the server.
        /// </summary>
        public class InboxItemSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public InboxItemSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "InboxItem";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table LocationNameLookup, grouped as LocationNameLookupSyncTableSyncGroup
        /// by InitializeSyncTables.
        /// </summary>
        public class LocationNameLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public LocationNameLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "LocationNameLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table LodgingComment, with the same three settings as the other Comment
        /// tables.
        /// </summary>
        public class LodgingCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public LodgingCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "LodgingComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table LookupSynonyms. InitializeSyncTables gives it the group
        /// LookupSynonymsSyncTableSyncGroup.
        /// </summary>
        public class LookupSynonymsSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public LookupSynonymsSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "LookupSynonyms";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table LookupTableDeletedUserAccessLink, which ends in Link with an
        /// upper-case L, unlike SystemVendorDeletedUserAccesslink.
        /// </summary>
        public class LookupTableDeletedUserAccessLinkSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public LookupTableDeletedUserAccessLinkSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "LookupTableDeletedUserAccessLink";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table LookupTableIdGenerator. Nothing in this class treats it differently
        /// from the other tables.
        /// </summary>
        public class LookupTableIdGeneratorSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public LookupTableIdGeneratorSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "LookupTableIdGenerator";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table LookupTableLookup_SYSTEM, which keeps its _SYSTEM suffix and uses the
        /// standard options.
        /// </summary>
        public class LookupTableLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public LookupTableLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "LookupTableLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table MealsComment, which is synced both ways in its own group,
        /// MealsCommentSyncTableSyncGroup.
        /// </summary>
        public class MealsCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public MealsCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "MealsComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table MeetingPointLookup, with the standard options applied by its
        /// constructor.
        /// </summary>
        public class MeetingPointLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public MeetingPointLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "MeetingPointLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table PaymentTypeLookup. Its group name in InitializeSyncTables is
        /// PaymentTypeLookupSyncTableSyncGroup.
        /// </summary>
        public class PaymentTypeLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public PaymentTypeLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "PaymentTypeLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table PhoneComment, which is separate from PhoneTypeLookup below.
        /// </summary>
        public class PhoneCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public PhoneCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "PhoneComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table PhoneTypeLookup, configured the same way as the other lookup tables.
        /// </summary>
        public class PhoneTypeLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public PhoneTypeLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "PhoneTypeLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table PrefixLookup. SuffixLookup and TitleLookup have their own classes
        /// further down.
        /// </summary>
        public class PrefixLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public PrefixLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "PrefixLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table ProjectNameLookup, grouped as ProjectNameLookupSyncTableSyncGroup.
        /// </summary>
        public class ProjectNameLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public ProjectNameLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "ProjectNameLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table PurposeNameLookup, with the standard three options.
        /// </summary>
        public class PurposeNameLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public PurposeNameLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "PurposeNameLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table QuickenAccountLookup. The name string matches the class name with
        /// SyncTable removed, as in every other class.
        /// </summary>
        public class QuickenAccountLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public QuickenAccountLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "QuickenAccountLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table RuleValue. UserRuleValue is a separate class with its own group.
        /// </summary>
        public class RuleValueSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public RuleValueSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "RuleValue";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table SessionLastViewedDoc, which is synced both ways like every table
        /// here.
        /// </summary>
        public class SessionLastViewedDocSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public SessionLastViewedDocSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "SessionLastViewedDoc";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table SessionValue, separate from UserSessionValue and SystemSession.
        /// </summary>
        public class SessionValueSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public SessionValueSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "SessionValue";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table SplitComment, with its own group, SplitCommentSyncTableSyncGroup.
        /// </summary>
        public class SplitCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public SplitCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "SplitComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table StateLookup_SYSTEM, a _SYSTEM table configured like a user table.
        /// </summary>
        public class StateLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public StateLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "StateLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table SuffixLookup, grouped as SuffixLookupSyncTableSyncGroup.
        /// </summary>
        public class SuffixLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public SuffixLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "SuffixLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table SystemSession. The System prefix carries no special handling here.
        /// </summary>
        public class SystemSessionSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public SystemSessionSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "SystemSession";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table SystemVendorDeletedUserAccesslink. The name string keeps the
        /// lower-case l, so the database table must be named exactly this way.
        /// </summary>
        public class SystemVendorDeletedUserAccesslinkSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public SystemVendorDeletedUserAccesslinkSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "SystemVendorDeletedUserAccesslink";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TableNameLookup_SYSTEM, with the standard options.
        /// </summary>
        public class TableNameLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TableNameLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TableNameLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TaxForm. TaxFormYearlyInfo follows as a separate class.
        /// </summary>
        public class TaxFormSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TaxFormSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TaxForm";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TaxFormYearlyInfo, grouped separately from TaxForm.
        /// </summary>
        public class TaxFormYearlyInfoSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TaxFormYearlyInfoSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TaxFormYearlyInfo";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TaxiComment, with the same options as the other Comment tables.
        /// </summary>
        public class TaxiCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TaxiCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TaxiComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TaxPrepChildCareComment, whose group is
        /// TaxPrepChildCareCommentSyncTableSyncGroup.
        /// </summary>
        public class TaxPrepChildCareCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TaxPrepChildCareCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TaxPrepChildCareComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TaxPrepStocksBondsSellComment, the longest plain table name here,
        /// with the standard options.
        /// </summary>
        public class TaxPrepStocksBondsSellCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TaxPrepStocksBondsSellCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TaxPrepStocksBondsSellComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TaxScheduleInfo. TaxScheduleLookup_SYSTEM and TaxScheduleYearlyInfo
        /// follow as separate classes.
        /// </summary>
        public class TaxScheduleInfoSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TaxScheduleInfoSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TaxScheduleInfo";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TaxScheduleLookup_SYSTEM, which is synced both ways despite the
        /// suffix.
        /// </summary>
        public class TaxScheduleLookup_SYSTEMSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TaxScheduleLookup_SYSTEMSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TaxScheduleLookup_SYSTEM";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TaxScheduleYearlyInfo, grouped as
        /// TaxScheduleYearlyInfoSyncTableSyncGroup.
        /// </summary>
        public class TaxScheduleYearlyInfoSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TaxScheduleYearlyInfoSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TaxScheduleYearlyInfo";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table TitleLookup, the last of the Prefix, Suffix and Title lookup classes.
        /// </summary>
        public class TitleLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public TitleLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "TitleLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table UserAccess, with the standard options and its own group.
        /// </summary>
        public class UserAccessSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public UserAccessSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "UserAccess";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table UserProfile. SafeSync's direct SQL does not touch it.
        /// </summary>
        public class UserProfileSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public UserProfileSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "UserProfile";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table UserRuleValue, separate from RuleValue.
        /// </summary>
        public class UserRuleValueSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public UserRuleValueSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "UserRuleValue";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table UserSessionValue, separate from SessionValue.
        /// </summary>
        public class UserSessionValueSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public UserSessionValueSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "UserSessionValue";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table VendorComment, grouped as VendorCommentSyncTableSyncGroup.
        /// </summary>
        public class VendorCommentSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public VendorCommentSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "VendorComment";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table VendorExpenseCategoryLink. Its options are the same as every other
        /// table's, with nothing tying it to ExpenseCategoryLookup.
        /// </summary>
        public class VendorExpenseCategoryLinkSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public VendorExpenseCategoryLinkSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "VendorExpenseCategoryLink";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
        
        /// <summary>
        /// Binds to the table VendorNameLookup, the last nested class. As with the others, a bare
        /// new instance has name and options but no SyncGroup.
        /// </summary>
        public class VendorNameLookupSyncTable : Microsoft.Synchronization.Data.SyncTable {
            
            public VendorNameLookupSyncTable() {
                this.InitializeTableOptions();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            private void InitializeTableOptions() {
                this.TableName = "VendorNameLookup";
                this.SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;
                this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
            }
        }
    }
    
}
#pragma warning restore 1591
