/*
 * Configures the server half of a Sync Framework session against SQL Server by subclassing
 * DbServerSyncProvider. Both constructors run the same three steps in a fixed order. First a
 * SqlConnection is stored in the base Connection property, then 94 table adapters are created and
 * added to the base SyncAdapters collection, and last a command that reads the server's UTC clock
 * is stored as SelectNewAnchorCommand. Each adapter is also kept in a private field behind a
 * public property, but this class only ever adds to the collection, so field and collection agree
 * only until a setter is used. GetSchema reuses the shared Connection after the base lookup,
 * opening and closing it once per table to pull column defaults from the catalog, so it expects
 * that connection to be closed whenever it is called.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
    using Microsoft.Synchronization.Data.Server;
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Server-side provider for the migration sync. It registers one sync adapter per table, adds
    /// column defaults to the schema it reports, and takes new anchors from the server's UTC clock.
    /// Each adapter has a backing field and a property, and all of them are created and registered
    /// in InitializeSyncAdapters.
    /// </summary>
    public class nrprofessionalServerSyncProvider : DbServerSyncProvider
    {
        /// <summary>
        /// Each field below holds the same instance that InitializeSyncAdapters adds to
        /// SyncAdapters. Reassigning a field does not change the registered collection.
        /// </summary>
        private ActionItemSyncAdapter _actionItemSyncAdapter;

        /// <summary>
        /// Every field from here down follows the pattern of the first one: one field per adapter
        /// type, and no two fields hold the same type.
        /// </summary>
        private ActionTypeLookupSyncAdapter _actionTypeLookupSyncAdapter;

        private AirCommentSyncAdapter _airCommentSyncAdapter;

        private AuthorLookupSyncAdapter _authorLookupSyncAdapter;

        private CabinetNameLookupSyncAdapter _cabinetNameLookupSyncAdapter;

        private CarRentalCommentSyncAdapter _carRentalCommentSyncAdapter;

        private CityLookupSyncAdapter _cityLookupSyncAdapter;

        private ClientNameLookupSyncAdapter _clientNameLookupSyncAdapter;

        private ContactSyncAdapter _contactSyncAdapter;

        private ContactAddressSyncAdapter _contactAddressSyncAdapter;

        private ContactCommentSyncAdapter _contactCommentSyncAdapter;

        private ContactEmailSyncAdapter _contactEmailSyncAdapter;

        private ContactPhoneSyncAdapter _contactPhoneSyncAdapter;

        private ContactSyncSyncAdapter _contactSyncSyncAdapter;

        private ContactSyncProductLookup_SYSTEMSyncAdapter _contactSyncProductLookup_SYSTEMSyncAdapter;

        private ContactTypeLookupSyncAdapter _contactTypeLookupSyncAdapter;

        private ContactUrlSyncAdapter _contactUrlSyncAdapter;

        private ControlTypeLookup_SYSTEMSyncAdapter _controlTypeLookup_SYSTEMSyncAdapter;

        private CountryLookup_SYSTEMSyncAdapter _countryLookup_SYSTEMSyncAdapter;

        private DatabasePropertySyncAdapter _databasePropertySyncAdapter;

        private DatabasePropertyValuesSyncAdapter _databasePropertyValuesSyncAdapter;

        private DataTypeLookup_SYSTEMSyncAdapter _dataTypeLookup_SYSTEMSyncAdapter;

        private DBDataTypeLookup_SYSTEMSyncAdapter _dBDataTypeLookup_SYSTEMSyncAdapter;

        private DescriptorSyncAdapter _descriptorSyncAdapter;

        private DescriptorNameSyncAdapter _descriptorNameSyncAdapter;

        private DescriptorTypeLookup_SYSTEMSyncAdapter _descriptorTypeLookup_SYSTEMSyncAdapter;

        private DigDocConUserLookup1LookupSyncAdapter _digDocConUserLookup1LookupSyncAdapter;

        private DigDocConUserLookup2LookupSyncAdapter _digDocConUserLookup2LookupSyncAdapter;

        private DigDocUserLookup1LookupSyncAdapter _digDocUserLookup1LookupSyncAdapter;

        private DigDocUserLookup2LookupSyncAdapter _digDocUserLookup2LookupSyncAdapter;

        private DigitalDocSyncAdapter _digitalDocSyncAdapter;

        private DigitalDocCommentSyncAdapter _digitalDocCommentSyncAdapter;

        private DigitalDocContainerSyncAdapter _digitalDocContainerSyncAdapter;

        private DigitalDocContainerCommentSyncAdapter _digitalDocContainerCommentSyncAdapter;

        private DigitalDocTopicLookupSyncAdapter _digitalDocTopicLookupSyncAdapter;

        private DigitalDocTypeLookupSyncAdapter _digitalDocTypeLookupSyncAdapter;

        private DocImageLinkSyncAdapter _docImageLinkSyncAdapter;

        private DocumentTypeLookup_SYSTEMSyncAdapter _documentTypeLookup_SYSTEMSyncAdapter;

        private DrawerNameLookupSyncAdapter _drawerNameLookupSyncAdapter;

        private ExcelMapSyncAdapter _excelMapSyncAdapter;

        private ExpenseCategoryLookupSyncAdapter _expenseCategoryLookupSyncAdapter;

        private ExpenseReportCommentSyncAdapter _expenseReportCommentSyncAdapter;

        private ExportDocumentHistorySyncAdapter _exportDocumentHistorySyncAdapter;

        private ExportMappingSyncAdapter _exportMappingSyncAdapter;

        private ExportTypeLookup_SYSTEMSyncAdapter _exportTypeLookup_SYSTEMSyncAdapter;

        private FinancialContainerSyncAdapter _financialContainerSyncAdapter;

        private FinancialDocSyncAdapter _financialDocSyncAdapter;

        private FinancialDocLineItemSyncAdapter _financialDocLineItemSyncAdapter;

        private FormTips_SYSTEMSyncAdapter _formTips_SYSTEMSyncAdapter;

        private FormTipsUserSettingsSyncAdapter _formTipsUserSettingsSyncAdapter;

        private FuelCommentSyncAdapter _fuelCommentSyncAdapter;

        private GeneralCommentSyncAdapter _generalCommentSyncAdapter;

        private GridDescriptorSyncAdapter _gridDescriptorSyncAdapter;

        private InboxItemSyncAdapter _inboxItemSyncAdapter;

        private LocationNameLookupSyncAdapter _locationNameLookupSyncAdapter;

        private LodgingCommentSyncAdapter _lodgingCommentSyncAdapter;

        private LookupSynonymsSyncAdapter _lookupSynonymsSyncAdapter;

        private LookupTableDeletedUserAccessLinkSyncAdapter _lookupTableDeletedUserAccessLinkSyncAdapter;

        private LookupTableIdGeneratorSyncAdapter _lookupTableIdGeneratorSyncAdapter;

        private LookupTableLookup_SYSTEMSyncAdapter _lookupTableLookup_SYSTEMSyncAdapter;

        private MealsCommentSyncAdapter _mealsCommentSyncAdapter;

        private MeetingPointLookupSyncAdapter _meetingPointLookupSyncAdapter;

        private PaymentTypeLookupSyncAdapter _paymentTypeLookupSyncAdapter;

        private PhoneCommentSyncAdapter _phoneCommentSyncAdapter;

        private PhoneTypeLookupSyncAdapter _phoneTypeLookupSyncAdapter;

        private PrefixLookupSyncAdapter _prefixLookupSyncAdapter;

        private ProjectNameLookupSyncAdapter _projectNameLookupSyncAdapter;

        private PurposeNameLookupSyncAdapter _purposeNameLookupSyncAdapter;

        private QuickenAccountLookupSyncAdapter _quickenAccountLookupSyncAdapter;

        private RuleValueSyncAdapter _ruleValueSyncAdapter;

        private SessionLastViewedDocSyncAdapter _sessionLastViewedDocSyncAdapter;

        private SessionValueSyncAdapter _sessionValueSyncAdapter;

        private SplitCommentSyncAdapter _splitCommentSyncAdapter;

        private StateLookup_SYSTEMSyncAdapter _stateLookup_SYSTEMSyncAdapter;

        private SuffixLookupSyncAdapter _suffixLookupSyncAdapter;

        private SystemSessionSyncAdapter _systemSessionSyncAdapter;

        private SystemVendorDeletedUserAccesslinkSyncAdapter _systemVendorDeletedUserAccesslinkSyncAdapter;

        private TableNameLookup_SYSTEMSyncAdapter _tableNameLookup_SYSTEMSyncAdapter;

        private TaxFormSyncAdapter _taxFormSyncAdapter;

        private TaxFormYearlyInfoSyncAdapter _taxFormYearlyInfoSyncAdapter;

        private TaxiCommentSyncAdapter _taxiCommentSyncAdapter;

        private TaxPrepChildCareCommentSyncAdapter _taxPrepChildCareCommentSyncAdapter;

        private TaxPrepStocksBondsSellCommentSyncAdapter _taxPrepStocksBondsSellCommentSyncAdapter;

        private TaxScheduleInfoSyncAdapter _taxScheduleInfoSyncAdapter;

        private TaxScheduleLookup_SYSTEMSyncAdapter _taxScheduleLookup_SYSTEMSyncAdapter;

        private TaxScheduleYearlyInfoSyncAdapter _taxScheduleYearlyInfoSyncAdapter;

        private TitleLookupSyncAdapter _titleLookupSyncAdapter;

        private UserAccessSyncAdapter _userAccessSyncAdapter;

        private UserProfileSyncAdapter _userProfileSyncAdapter;

        private UserRuleValueSyncAdapter _userRuleValueSyncAdapter;

        private UserSessionValueSyncAdapter _userSessionValueSyncAdapter;

        private VendorCommentSyncAdapter _vendorCommentSyncAdapter;

        private VendorExpenseCategoryLinkSyncAdapter _vendorExpenseCategoryLinkSyncAdapter;

        /// <summary>
        /// This is the last of the 94 fields. Adding a table means adding a field like this one, a
        /// matching property and a create-and-Add pair in InitializeSyncAdapters. The field and
        /// property alone change nothing for the sync, because only the Add call puts the adapter
        /// into SyncAdapters.
        /// </summary>
        private VendorNameLookupSyncAdapter _vendorNameLookupSyncAdapter;

        /// <summary>
        /// Returns the schema built by the base provider with two changes per table. A smallint
        /// identity in the first column loses its auto-increment flag, and column defaults are
        /// copied from INFORMATION_SCHEMA.COLUMNS. The Connection must be closed on entry, because
        /// each table opens and closes it once.
        /// </summary>
        public override Microsoft.Synchronization.Data.SyncSchema GetSchema(Collection<string> tableNames, Microsoft.Synchronization.Data.SyncSession syncSession)
        {
            // The base provider builds the table and column list first. The loop below only edits
            // that result in place, so the tables and their column order come from the base call.
            Microsoft.Synchronization.Data.SyncSchema schema = base.GetSchema(tableNames, syncSession);
            // The loop walks schema.Tables rather than the tableNames argument, so the edits reach
            // exactly the tables the base call placed in the schema. When that list is empty the
            // body never runs, no connection is opened, and the base schema is returned unchanged.
            for (int i = 0; i < schema.Tables.Count; i++)
            {
                // SyncSchemaTable is a reference type, so every change made through tableSchema
                // shows up in the schema object returned at the end, with no copy to write back.
                Microsoft.Synchronization.Data.SyncSchemaTable tableSchema = schema.Tables[i];
                // Only the first column is checked, so an identity column in any other position
                // keeps its flag unchanged. Every SQL table has at least one column, so index 0
                // exists.
                if (tableSchema.Columns[0].AutoIncrement)
                {
                  // The type name is compared in lower case, so "SMALLINT" and "smallint" both
                  // match. With the flag cleared, the column is described to the client as a plain
                  // smallint, so values arriving from the server are kept as sent rather than
                  // generated. Identity columns of int or bigint type keep AutoIncrement.
                  if (tableSchema.Columns[0].ProviderDataType.ToLower() == "smallint")
                    tableSchema.Columns[0].AutoIncrement = false;
                }

                // Opened once per table and closed at the bottom of the loop. Opening a connection
                // that is already open throws, so the Open and Close calls must stay paired inside
                // the loop.
                Connection.Open();

                // A new command is built for each table rather than reused across iterations.
                // Because it comes from Connection.CreateCommand, it is already bound to the
                // shared connection that was just opened.
                System.Data.IDbCommand selectCommand = Connection.CreateCommand();
                // Columns without a default are filtered out here, so those schema columns keep
                // whatever DefaultValue the base call gave them. The filter is only on TABLE_NAME.
                // If the same table name exists in more than one schema, rows for all of them come
                // back.
                selectCommand.CommandText = @"select COLUMN_NAME, COLUMN_DEFAULT from INFORMATION_SCHEMA.COLUMNS 
                                    where TABLE_NAME = @tableName and not COLUMN_DEFAULT is null";
                // The table name is passed as a parameter and not pasted into the SQL text. Names
                // containing quotes or brackets therefore need no escaping.
                System.Data.IDbDataParameter tableNameParameter = selectCommand.CreateParameter();
                // The name, including its @ prefix, must match the placeholder in CommandText
                // exactly, or SqlClient cannot bind the value and the server reports an undeclared
                // variable.
                tableNameParameter.ParameterName = "@tableName";
                // TABLE_NAME in INFORMATION_SCHEMA.COLUMNS holds bare names with no schema prefix.
                // If TableName carried a prefix, such as "dbo.Contact", no row would match, and
                // that table would keep the defaults the base call gave it.
                tableNameParameter.Value = tableSchema.TableName;
                // No DbType is set, so SqlClient infers the parameter type from the string value,
                // which gives nvarchar.
                selectCommand.Parameters.Add(tableNameParameter);
                // The using block disposes the reader before Connection.Close runs. Disposing the
                // reader first keeps the connection free of an open reader when it is closed.
                using (System.Data.IDataReader reader = selectCommand.ExecuteReader())
                {
                    // Each row is one column of this table that has a default. A table with no
                    // defaulted columns returns no rows, and the loop ends at once without
                    // touching the schema.
                    while (reader.Read())
                    {
                        // Each row is matched to a schema column by its name, so gaps in the
                        // table's ordinal positions do not affect the mapping.
                        string columnName = reader.GetString(0);
                        // The default is stored as the raw SQL text held by SQL Server, with its
                        // surrounding parentheses. For example, a default of getdate() arrives as
                        // "(getdate())". It is not evaluated or converted to the column's type.
                        for (int c = 0; c < tableSchema.Columns.Count; c++)
                        {
                            // The == comparison on strings is ordinal and case-sensitive, so a
                            // catalog name that differs from the schema column only in letter case
                            // gets no default. The inner loop also keeps scanning after a match,
                            // so every schema column with that exact name receives the value.
                            if (tableSchema.Columns[c].ColumnName == columnName)
                                tableSchema.Columns[c].DefaultValue = reader.GetString(1);
                        }
                    }
                }
                // This closes the connection before the next table's Open. SqlClient pools
                // connections by default, so each Close hands the physical connection back to the
                // pool and the Open for the next table reuses it, which keeps one round of Open
                // and Close per table cheap.
                Connection.Close();
            }
            // The object returned is the one the base call produced, now carrying the cleared
            // identity flags and the copied default texts.
            return schema;
        }

        /// <summary>
        /// Builds a provider with an empty connection string. Connection.ConnectionString has to be
        /// set before any sync or GetSchema call opens the connection.
        /// </summary>
        public nrprofessionalServerSyncProvider()
        {
            // SqlConnection accepts an empty string, so construction succeeds without contacting
            // any server. The first attempt to open the connection is what fails if the string is
            // never filled in.
            string connString = "";
            // The connection is created first, then the adapters, then the anchor command. The
            // anchor command gets no connection of its own here.
            this.InitializeConnection(connString);
            // Each constructor calls this exactly once, which keeps one registration per adapter
            // type in SyncAdapters.
            this.InitializeSyncAdapters();
            // The anchor command is in place before the constructor returns, so no caller can
            // reach a provider that has adapters but no anchor command.
            this.InitializeNewAnchorCommand();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, but uses the given SQL Server connection
        /// string.
        /// </summary>
        public nrprofessionalServerSyncProvider(string connectionString)
        {
            // The connection string is handed on as given. The connection is only created here and
            // stays closed until GetSchema or a sync opens it.
            this.InitializeConnection(connectionString);
            // This is the same single call the parameterless constructor makes, so both
            // constructors end with the same 94 registrations.
            this.InitializeSyncAdapters();
            // As in the other constructor, this comes last, after the connection and the adapters
            // exist.
            this.InitializeNewAnchorCommand();
        }

        /// <summary>
        /// Each property below gets and sets its adapter field. Setting a property replaces only
        /// the field. The adapter already in SyncAdapters stays registered, and the new one is not
        /// added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ActionItemSyncAdapter ActionItemSyncAdapter
        {
            // After either constructor returns, this getter yields the adapter created in
            // InitializeSyncAdapters. It stays non-null unless a caller assigns null through the
            // setter.
            get
            {
                return this._actionItemSyncAdapter;
            }
            set
            {
                // No null check is made. After null is assigned, the getter returns null while the
                // instance added to SyncAdapters is still held by that collection. This property
                // wraps the 1st of the 94 adapters InitializeSyncAdapters creates.
                this._actionItemSyncAdapter = value;
            }
        }

        /// <summary>
        /// DebuggerNonUserCode marks these accessors as non-user code, so with Just My Code on the
        /// debugger steps over them. This property wraps the 2nd of the 94 adapters registered.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ActionTypeLookupSyncAdapter ActionTypeLookupSyncAdapter
        {
            get
            {
                return this._actionTypeLookupSyncAdapter;
            }
            set
            {
                this._actionTypeLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 3rd of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public AirCommentSyncAdapter AirCommentSyncAdapter
        {
            get
            {
                return this._airCommentSyncAdapter;
            }
            set
            {
                this._airCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 4th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public AuthorLookupSyncAdapter AuthorLookupSyncAdapter
        {
            get
            {
                return this._authorLookupSyncAdapter;
            }
            set
            {
                this._authorLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 5th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public CabinetNameLookupSyncAdapter CabinetNameLookupSyncAdapter
        {
            get
            {
                return this._cabinetNameLookupSyncAdapter;
            }
            set
            {
                this._cabinetNameLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 6th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public CarRentalCommentSyncAdapter CarRentalCommentSyncAdapter
        {
            get
            {
                return this._carRentalCommentSyncAdapter;
            }
            set
            {
                this._carRentalCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 7th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public CityLookupSyncAdapter CityLookupSyncAdapter
        {
            get
            {
                return this._cityLookupSyncAdapter;
            }
            set
            {
                this._cityLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 8th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ClientNameLookupSyncAdapter ClientNameLookupSyncAdapter
        {
            get
            {
                return this._clientNameLookupSyncAdapter;
            }
            set
            {
                this._clientNameLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 9th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactSyncAdapter ContactSyncAdapter
        {
            get
            {
                return this._contactSyncAdapter;
            }
            set
            {
                this._contactSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 10th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactAddressSyncAdapter ContactAddressSyncAdapter
        {
            get
            {
                return this._contactAddressSyncAdapter;
            }
            set
            {
                this._contactAddressSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 11th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactCommentSyncAdapter ContactCommentSyncAdapter
        {
            get
            {
                return this._contactCommentSyncAdapter;
            }
            set
            {
                this._contactCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 12th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactEmailSyncAdapter ContactEmailSyncAdapter
        {
            get
            {
                return this._contactEmailSyncAdapter;
            }
            set
            {
                this._contactEmailSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 13th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactPhoneSyncAdapter ContactPhoneSyncAdapter
        {
            get
            {
                return this._contactPhoneSyncAdapter;
            }
            set
            {
                this._contactPhoneSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 14th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactSyncSyncAdapter ContactSyncSyncAdapter
        {
            get
            {
                return this._contactSyncSyncAdapter;
            }
            set
            {
                this._contactSyncSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 15th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactSyncProductLookup_SYSTEMSyncAdapter ContactSyncProductLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._contactSyncProductLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._contactSyncProductLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 16th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactTypeLookupSyncAdapter ContactTypeLookupSyncAdapter
        {
            get
            {
                return this._contactTypeLookupSyncAdapter;
            }
            set
            {
                this._contactTypeLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 17th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ContactUrlSyncAdapter ContactUrlSyncAdapter
        {
            get
            {
                return this._contactUrlSyncAdapter;
            }
            set
            {
                this._contactUrlSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 18th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ControlTypeLookup_SYSTEMSyncAdapter ControlTypeLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._controlTypeLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._controlTypeLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 19th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public CountryLookup_SYSTEMSyncAdapter CountryLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._countryLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._countryLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 20th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DatabasePropertySyncAdapter DatabasePropertySyncAdapter
        {
            get
            {
                return this._databasePropertySyncAdapter;
            }
            set
            {
                this._databasePropertySyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 21st of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DatabasePropertyValuesSyncAdapter DatabasePropertyValuesSyncAdapter
        {
            get
            {
                return this._databasePropertyValuesSyncAdapter;
            }
            set
            {
                this._databasePropertyValuesSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 22nd adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DataTypeLookup_SYSTEMSyncAdapter DataTypeLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._dataTypeLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._dataTypeLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 23rd of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DBDataTypeLookup_SYSTEMSyncAdapter DBDataTypeLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._dBDataTypeLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._dBDataTypeLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 24th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DescriptorSyncAdapter DescriptorSyncAdapter
        {
            get
            {
                return this._descriptorSyncAdapter;
            }
            set
            {
                this._descriptorSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 25th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DescriptorNameSyncAdapter DescriptorNameSyncAdapter
        {
            get
            {
                return this._descriptorNameSyncAdapter;
            }
            set
            {
                this._descriptorNameSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 26th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DescriptorTypeLookup_SYSTEMSyncAdapter DescriptorTypeLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._descriptorTypeLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._descriptorTypeLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 27th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigDocConUserLookup1LookupSyncAdapter DigDocConUserLookup1LookupSyncAdapter
        {
            get
            {
                return this._digDocConUserLookup1LookupSyncAdapter;
            }
            set
            {
                this._digDocConUserLookup1LookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 28th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigDocConUserLookup2LookupSyncAdapter DigDocConUserLookup2LookupSyncAdapter
        {
            get
            {
                return this._digDocConUserLookup2LookupSyncAdapter;
            }
            set
            {
                this._digDocConUserLookup2LookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 29th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigDocUserLookup1LookupSyncAdapter DigDocUserLookup1LookupSyncAdapter
        {
            get
            {
                return this._digDocUserLookup1LookupSyncAdapter;
            }
            set
            {
                this._digDocUserLookup1LookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 30th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigDocUserLookup2LookupSyncAdapter DigDocUserLookup2LookupSyncAdapter
        {
            get
            {
                return this._digDocUserLookup2LookupSyncAdapter;
            }
            set
            {
                this._digDocUserLookup2LookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 31st of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocSyncAdapter DigitalDocSyncAdapter
        {
            get
            {
                return this._digitalDocSyncAdapter;
            }
            set
            {
                this._digitalDocSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 32nd adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocCommentSyncAdapter DigitalDocCommentSyncAdapter
        {
            get
            {
                return this._digitalDocCommentSyncAdapter;
            }
            set
            {
                this._digitalDocCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 33rd of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocContainerSyncAdapter DigitalDocContainerSyncAdapter
        {
            get
            {
                return this._digitalDocContainerSyncAdapter;
            }
            set
            {
                this._digitalDocContainerSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 34th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocContainerCommentSyncAdapter DigitalDocContainerCommentSyncAdapter
        {
            get
            {
                return this._digitalDocContainerCommentSyncAdapter;
            }
            set
            {
                this._digitalDocContainerCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 35th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocTopicLookupSyncAdapter DigitalDocTopicLookupSyncAdapter
        {
            get
            {
                return this._digitalDocTopicLookupSyncAdapter;
            }
            set
            {
                this._digitalDocTopicLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 36th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DigitalDocTypeLookupSyncAdapter DigitalDocTypeLookupSyncAdapter
        {
            get
            {
                return this._digitalDocTypeLookupSyncAdapter;
            }
            set
            {
                this._digitalDocTypeLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 37th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DocImageLinkSyncAdapter DocImageLinkSyncAdapter
        {
            get
            {
                return this._docImageLinkSyncAdapter;
            }
            set
            {
                this._docImageLinkSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 38th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DocumentTypeLookup_SYSTEMSyncAdapter DocumentTypeLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._documentTypeLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._documentTypeLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 39th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public DrawerNameLookupSyncAdapter DrawerNameLookupSyncAdapter
        {
            get
            {
                return this._drawerNameLookupSyncAdapter;
            }
            set
            {
                this._drawerNameLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 40th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExcelMapSyncAdapter ExcelMapSyncAdapter
        {
            get
            {
                return this._excelMapSyncAdapter;
            }
            set
            {
                this._excelMapSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 41st of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExpenseCategoryLookupSyncAdapter ExpenseCategoryLookupSyncAdapter
        {
            get
            {
                return this._expenseCategoryLookupSyncAdapter;
            }
            set
            {
                this._expenseCategoryLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 42nd adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExpenseReportCommentSyncAdapter ExpenseReportCommentSyncAdapter
        {
            get
            {
                return this._expenseReportCommentSyncAdapter;
            }
            set
            {
                this._expenseReportCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 43rd of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExportDocumentHistorySyncAdapter ExportDocumentHistorySyncAdapter
        {
            get
            {
                return this._exportDocumentHistorySyncAdapter;
            }
            set
            {
                this._exportDocumentHistorySyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 44th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExportMappingSyncAdapter ExportMappingSyncAdapter
        {
            get
            {
                return this._exportMappingSyncAdapter;
            }
            set
            {
                this._exportMappingSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 45th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ExportTypeLookup_SYSTEMSyncAdapter ExportTypeLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._exportTypeLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._exportTypeLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 46th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FinancialContainerSyncAdapter FinancialContainerSyncAdapter
        {
            get
            {
                return this._financialContainerSyncAdapter;
            }
            set
            {
                this._financialContainerSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 47th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FinancialDocSyncAdapter FinancialDocSyncAdapter
        {
            get
            {
                return this._financialDocSyncAdapter;
            }
            set
            {
                this._financialDocSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 48th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FinancialDocLineItemSyncAdapter FinancialDocLineItemSyncAdapter
        {
            get
            {
                return this._financialDocLineItemSyncAdapter;
            }
            set
            {
                this._financialDocLineItemSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 49th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FormTips_SYSTEMSyncAdapter FormTips_SYSTEMSyncAdapter
        {
            get
            {
                return this._formTips_SYSTEMSyncAdapter;
            }
            set
            {
                this._formTips_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 50th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FormTipsUserSettingsSyncAdapter FormTipsUserSettingsSyncAdapter
        {
            get
            {
                return this._formTipsUserSettingsSyncAdapter;
            }
            set
            {
                this._formTipsUserSettingsSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 51st of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public FuelCommentSyncAdapter FuelCommentSyncAdapter
        {
            get
            {
                return this._fuelCommentSyncAdapter;
            }
            set
            {
                this._fuelCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 52nd adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public GeneralCommentSyncAdapter GeneralCommentSyncAdapter
        {
            get
            {
                return this._generalCommentSyncAdapter;
            }
            set
            {
                this._generalCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 53rd of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public GridDescriptorSyncAdapter GridDescriptorSyncAdapter
        {
            get
            {
                return this._gridDescriptorSyncAdapter;
            }
            set
            {
                this._gridDescriptorSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 54th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public InboxItemSyncAdapter InboxItemSyncAdapter
        {
            get
            {
                return this._inboxItemSyncAdapter;
            }
            set
            {
                this._inboxItemSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 55th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LocationNameLookupSyncAdapter LocationNameLookupSyncAdapter
        {
            get
            {
                return this._locationNameLookupSyncAdapter;
            }
            set
            {
                this._locationNameLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 56th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LodgingCommentSyncAdapter LodgingCommentSyncAdapter
        {
            get
            {
                return this._lodgingCommentSyncAdapter;
            }
            set
            {
                this._lodgingCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 57th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LookupSynonymsSyncAdapter LookupSynonymsSyncAdapter
        {
            get
            {
                return this._lookupSynonymsSyncAdapter;
            }
            set
            {
                this._lookupSynonymsSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 58th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LookupTableDeletedUserAccessLinkSyncAdapter LookupTableDeletedUserAccessLinkSyncAdapter
        {
            get
            {
                return this._lookupTableDeletedUserAccessLinkSyncAdapter;
            }
            set
            {
                this._lookupTableDeletedUserAccessLinkSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 59th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LookupTableIdGeneratorSyncAdapter LookupTableIdGeneratorSyncAdapter
        {
            get
            {
                return this._lookupTableIdGeneratorSyncAdapter;
            }
            set
            {
                this._lookupTableIdGeneratorSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 60th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public LookupTableLookup_SYSTEMSyncAdapter LookupTableLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._lookupTableLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._lookupTableLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 61st of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public MealsCommentSyncAdapter MealsCommentSyncAdapter
        {
            get
            {
                return this._mealsCommentSyncAdapter;
            }
            set
            {
                this._mealsCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 62nd adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public MeetingPointLookupSyncAdapter MeetingPointLookupSyncAdapter
        {
            get
            {
                return this._meetingPointLookupSyncAdapter;
            }
            set
            {
                this._meetingPointLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 63rd of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PaymentTypeLookupSyncAdapter PaymentTypeLookupSyncAdapter
        {
            get
            {
                return this._paymentTypeLookupSyncAdapter;
            }
            set
            {
                this._paymentTypeLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 64th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PhoneCommentSyncAdapter PhoneCommentSyncAdapter
        {
            get
            {
                return this._phoneCommentSyncAdapter;
            }
            set
            {
                this._phoneCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 65th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PhoneTypeLookupSyncAdapter PhoneTypeLookupSyncAdapter
        {
            get
            {
                return this._phoneTypeLookupSyncAdapter;
            }
            set
            {
                this._phoneTypeLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 66th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PrefixLookupSyncAdapter PrefixLookupSyncAdapter
        {
            get
            {
                return this._prefixLookupSyncAdapter;
            }
            set
            {
                this._prefixLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 67th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public ProjectNameLookupSyncAdapter ProjectNameLookupSyncAdapter
        {
            get
            {
                return this._projectNameLookupSyncAdapter;
            }
            set
            {
                this._projectNameLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 68th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public PurposeNameLookupSyncAdapter PurposeNameLookupSyncAdapter
        {
            get
            {
                return this._purposeNameLookupSyncAdapter;
            }
            set
            {
                this._purposeNameLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 69th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public QuickenAccountLookupSyncAdapter QuickenAccountLookupSyncAdapter
        {
            get
            {
                return this._quickenAccountLookupSyncAdapter;
            }
            set
            {
                this._quickenAccountLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 70th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public RuleValueSyncAdapter RuleValueSyncAdapter
        {
            get
            {
                return this._ruleValueSyncAdapter;
            }
            set
            {
                this._ruleValueSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 71st of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SessionLastViewedDocSyncAdapter SessionLastViewedDocSyncAdapter
        {
            get
            {
                return this._sessionLastViewedDocSyncAdapter;
            }
            set
            {
                this._sessionLastViewedDocSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 72nd adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SessionValueSyncAdapter SessionValueSyncAdapter
        {
            get
            {
                return this._sessionValueSyncAdapter;
            }
            set
            {
                this._sessionValueSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 73rd of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SplitCommentSyncAdapter SplitCommentSyncAdapter
        {
            get
            {
                return this._splitCommentSyncAdapter;
            }
            set
            {
                this._splitCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 74th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public StateLookup_SYSTEMSyncAdapter StateLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._stateLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._stateLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 75th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SuffixLookupSyncAdapter SuffixLookupSyncAdapter
        {
            get
            {
                return this._suffixLookupSyncAdapter;
            }
            set
            {
                this._suffixLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 76th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SystemSessionSyncAdapter SystemSessionSyncAdapter
        {
            get
            {
                return this._systemSessionSyncAdapter;
            }
            set
            {
                this._systemSessionSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 77th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public SystemVendorDeletedUserAccesslinkSyncAdapter SystemVendorDeletedUserAccesslinkSyncAdapter
        {
            get
            {
                return this._systemVendorDeletedUserAccesslinkSyncAdapter;
            }
            set
            {
                this._systemVendorDeletedUserAccesslinkSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 78th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TableNameLookup_SYSTEMSyncAdapter TableNameLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._tableNameLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._tableNameLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 79th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxFormSyncAdapter TaxFormSyncAdapter
        {
            get
            {
                return this._taxFormSyncAdapter;
            }
            set
            {
                this._taxFormSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 80th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxFormYearlyInfoSyncAdapter TaxFormYearlyInfoSyncAdapter
        {
            get
            {
                return this._taxFormYearlyInfoSyncAdapter;
            }
            set
            {
                this._taxFormYearlyInfoSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 81st of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxiCommentSyncAdapter TaxiCommentSyncAdapter
        {
            get
            {
                return this._taxiCommentSyncAdapter;
            }
            set
            {
                this._taxiCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 82nd adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxPrepChildCareCommentSyncAdapter TaxPrepChildCareCommentSyncAdapter
        {
            get
            {
                return this._taxPrepChildCareCommentSyncAdapter;
            }
            set
            {
                this._taxPrepChildCareCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 83rd of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxPrepStocksBondsSellCommentSyncAdapter TaxPrepStocksBondsSellCommentSyncAdapter
        {
            get
            {
                return this._taxPrepStocksBondsSellCommentSyncAdapter;
            }
            set
            {
                this._taxPrepStocksBondsSellCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 84th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxScheduleInfoSyncAdapter TaxScheduleInfoSyncAdapter
        {
            get
            {
                return this._taxScheduleInfoSyncAdapter;
            }
            set
            {
                this._taxScheduleInfoSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 85th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxScheduleLookup_SYSTEMSyncAdapter TaxScheduleLookup_SYSTEMSyncAdapter
        {
            get
            {
                return this._taxScheduleLookup_SYSTEMSyncAdapter;
            }
            set
            {
                this._taxScheduleLookup_SYSTEMSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 86th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TaxScheduleYearlyInfoSyncAdapter TaxScheduleYearlyInfoSyncAdapter
        {
            get
            {
                return this._taxScheduleYearlyInfoSyncAdapter;
            }
            set
            {
                this._taxScheduleYearlyInfoSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 87th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public TitleLookupSyncAdapter TitleLookupSyncAdapter
        {
            get
            {
                return this._titleLookupSyncAdapter;
            }
            set
            {
                this._titleLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 88th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public UserAccessSyncAdapter UserAccessSyncAdapter
        {
            get
            {
                return this._userAccessSyncAdapter;
            }
            set
            {
                this._userAccessSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 89th of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public UserProfileSyncAdapter UserProfileSyncAdapter
        {
            get
            {
                return this._userProfileSyncAdapter;
            }
            set
            {
                this._userProfileSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 90th adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public UserRuleValueSyncAdapter UserRuleValueSyncAdapter
        {
            get
            {
                return this._userRuleValueSyncAdapter;
            }
            set
            {
                this._userRuleValueSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 91st of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public UserSessionValueSyncAdapter UserSessionValueSyncAdapter
        {
            get
            {
                return this._userSessionValueSyncAdapter;
            }
            set
            {
                this._userSessionValueSyncAdapter = value;
            }
        }

        /// <summary>
        /// After construction this returns the 92nd adapter added to SyncAdapters, until a caller
        /// assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public VendorCommentSyncAdapter VendorCommentSyncAdapter
        {
            get
            {
                return this._vendorCommentSyncAdapter;
            }
            set
            {
                this._vendorCommentSyncAdapter = value;
            }
        }

        /// <summary>
        /// Reads and writes the field filled by the 93rd of 94 create-and-Add pairs in
        /// InitializeSyncAdapters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public VendorExpenseCategoryLinkSyncAdapter VendorExpenseCategoryLinkSyncAdapter
        {
            get
            {
                return this._vendorExpenseCategoryLinkSyncAdapter;
            }
            set
            {
                this._vendorExpenseCategoryLinkSyncAdapter = value;
            }
        }

        /// <summary>
        /// This is the last property. After construction it returns the 94th and final adapter
        /// added to SyncAdapters, until a caller assigns another instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public VendorNameLookupSyncAdapter VendorNameLookupSyncAdapter
        {
            get
            {
                return this._vendorNameLookupSyncAdapter;
            }
            set
            {
                this._vendorNameLookupSyncAdapter = value;
            }
        }

        /// <summary>
        /// Always creates a SqlClient connection, so this provider targets SQL Server on the server
        /// side. The string is not checked here. An empty or bad string only fails later, when the
        /// connection is opened.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeConnection(string connectionString)
        {
            // Assigning Connection replaces whatever connection the base provider held. The new
            // SqlConnection starts closed, which is the state GetSchema needs for its first Open.
            this.Connection = new System.Data.SqlClient.SqlConnection(connectionString);
        }

        /// <summary>
        /// Creates one adapter per table and adds it to SyncAdapters in alphabetical order by table
        /// name. The framework finds an adapter for a table through that adapter's table name. A
        /// table with no registered adapter cannot be synced through this provider. Calling this
        /// method twice would register every table twice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeSyncAdapters()
        {
            // Each pair of lines from here on creates an adapter, stores it in its field, then
            // adds that same reference to SyncAdapters. Keeping both steps together means the
            // field and the collection start out pointing at one object.
            this._actionItemSyncAdapter = new ActionItemSyncAdapter();
            // This is the first of 94 Add calls. When the method finishes, this class has added 94
            // entries to the base collection.
            this.SyncAdapters.Add(this._actionItemSyncAdapter);
            this._actionTypeLookupSyncAdapter = new ActionTypeLookupSyncAdapter();
            this.SyncAdapters.Add(this._actionTypeLookupSyncAdapter);
            this._airCommentSyncAdapter = new AirCommentSyncAdapter();
            this.SyncAdapters.Add(this._airCommentSyncAdapter);
            this._authorLookupSyncAdapter = new AuthorLookupSyncAdapter();
            this.SyncAdapters.Add(this._authorLookupSyncAdapter);
            this._cabinetNameLookupSyncAdapter = new CabinetNameLookupSyncAdapter();
            this.SyncAdapters.Add(this._cabinetNameLookupSyncAdapter);
            this._carRentalCommentSyncAdapter = new CarRentalCommentSyncAdapter();
            this.SyncAdapters.Add(this._carRentalCommentSyncAdapter);
            this._cityLookupSyncAdapter = new CityLookupSyncAdapter();
            this.SyncAdapters.Add(this._cityLookupSyncAdapter);
            this._clientNameLookupSyncAdapter = new ClientNameLookupSyncAdapter();
            this.SyncAdapters.Add(this._clientNameLookupSyncAdapter);
            this._contactSyncAdapter = new ContactSyncAdapter();
            this.SyncAdapters.Add(this._contactSyncAdapter);
            this._contactAddressSyncAdapter = new ContactAddressSyncAdapter();
            this.SyncAdapters.Add(this._contactAddressSyncAdapter);
            this._contactCommentSyncAdapter = new ContactCommentSyncAdapter();
            this.SyncAdapters.Add(this._contactCommentSyncAdapter);
            this._contactEmailSyncAdapter = new ContactEmailSyncAdapter();
            this.SyncAdapters.Add(this._contactEmailSyncAdapter);
            this._contactPhoneSyncAdapter = new ContactPhoneSyncAdapter();
            this.SyncAdapters.Add(this._contactPhoneSyncAdapter);
            this._contactSyncSyncAdapter = new ContactSyncSyncAdapter();
            this.SyncAdapters.Add(this._contactSyncSyncAdapter);
            // The ContactSync adapter is added just before the ContactSyncProductLookup_SYSTEM
            // adapter, as the 14th and 15th entries. A new adapter added here shifts the position
            // of every adapter added after it.
            this._contactSyncProductLookup_SYSTEMSyncAdapter = new ContactSyncProductLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._contactSyncProductLookup_SYSTEMSyncAdapter);
            this._contactTypeLookupSyncAdapter = new ContactTypeLookupSyncAdapter();
            this.SyncAdapters.Add(this._contactTypeLookupSyncAdapter);
            this._contactUrlSyncAdapter = new ContactUrlSyncAdapter();
            this.SyncAdapters.Add(this._contactUrlSyncAdapter);
            this._controlTypeLookup_SYSTEMSyncAdapter = new ControlTypeLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._controlTypeLookup_SYSTEMSyncAdapter);
            this._countryLookup_SYSTEMSyncAdapter = new CountryLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._countryLookup_SYSTEMSyncAdapter);
            this._databasePropertySyncAdapter = new DatabasePropertySyncAdapter();
            this.SyncAdapters.Add(this._databasePropertySyncAdapter);
            this._databasePropertyValuesSyncAdapter = new DatabasePropertyValuesSyncAdapter();
            this.SyncAdapters.Add(this._databasePropertyValuesSyncAdapter);
            this._dataTypeLookup_SYSTEMSyncAdapter = new DataTypeLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._dataTypeLookup_SYSTEMSyncAdapter);
            this._dBDataTypeLookup_SYSTEMSyncAdapter = new DBDataTypeLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._dBDataTypeLookup_SYSTEMSyncAdapter);
            this._descriptorSyncAdapter = new DescriptorSyncAdapter();
            this.SyncAdapters.Add(this._descriptorSyncAdapter);
            this._descriptorNameSyncAdapter = new DescriptorNameSyncAdapter();
            this.SyncAdapters.Add(this._descriptorNameSyncAdapter);
            this._descriptorTypeLookup_SYSTEMSyncAdapter = new DescriptorTypeLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._descriptorTypeLookup_SYSTEMSyncAdapter);
            this._digDocConUserLookup1LookupSyncAdapter = new DigDocConUserLookup1LookupSyncAdapter();
            this.SyncAdapters.Add(this._digDocConUserLookup1LookupSyncAdapter);
            this._digDocConUserLookup2LookupSyncAdapter = new DigDocConUserLookup2LookupSyncAdapter();
            this.SyncAdapters.Add(this._digDocConUserLookup2LookupSyncAdapter);
            this._digDocUserLookup1LookupSyncAdapter = new DigDocUserLookup1LookupSyncAdapter();
            this.SyncAdapters.Add(this._digDocUserLookup1LookupSyncAdapter);
            this._digDocUserLookup2LookupSyncAdapter = new DigDocUserLookup2LookupSyncAdapter();
            this.SyncAdapters.Add(this._digDocUserLookup2LookupSyncAdapter);
            // The four DigDoc lookup adapters above and the DigitalDoc adapters from here are
            // added as the 27th through 36th entries, each through its own field.
            this._digitalDocSyncAdapter = new DigitalDocSyncAdapter();
            this.SyncAdapters.Add(this._digitalDocSyncAdapter);
            this._digitalDocCommentSyncAdapter = new DigitalDocCommentSyncAdapter();
            this.SyncAdapters.Add(this._digitalDocCommentSyncAdapter);
            this._digitalDocContainerSyncAdapter = new DigitalDocContainerSyncAdapter();
            this.SyncAdapters.Add(this._digitalDocContainerSyncAdapter);
            this._digitalDocContainerCommentSyncAdapter = new DigitalDocContainerCommentSyncAdapter();
            this.SyncAdapters.Add(this._digitalDocContainerCommentSyncAdapter);
            this._digitalDocTopicLookupSyncAdapter = new DigitalDocTopicLookupSyncAdapter();
            this.SyncAdapters.Add(this._digitalDocTopicLookupSyncAdapter);
            this._digitalDocTypeLookupSyncAdapter = new DigitalDocTypeLookupSyncAdapter();
            this.SyncAdapters.Add(this._digitalDocTypeLookupSyncAdapter);
            this._docImageLinkSyncAdapter = new DocImageLinkSyncAdapter();
            this.SyncAdapters.Add(this._docImageLinkSyncAdapter);
            this._documentTypeLookup_SYSTEMSyncAdapter = new DocumentTypeLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._documentTypeLookup_SYSTEMSyncAdapter);
            this._drawerNameLookupSyncAdapter = new DrawerNameLookupSyncAdapter();
            this.SyncAdapters.Add(this._drawerNameLookupSyncAdapter);
            this._excelMapSyncAdapter = new ExcelMapSyncAdapter();
            this.SyncAdapters.Add(this._excelMapSyncAdapter);
            this._expenseCategoryLookupSyncAdapter = new ExpenseCategoryLookupSyncAdapter();
            this.SyncAdapters.Add(this._expenseCategoryLookupSyncAdapter);
            this._expenseReportCommentSyncAdapter = new ExpenseReportCommentSyncAdapter();
            this.SyncAdapters.Add(this._expenseReportCommentSyncAdapter);
            this._exportDocumentHistorySyncAdapter = new ExportDocumentHistorySyncAdapter();
            this.SyncAdapters.Add(this._exportDocumentHistorySyncAdapter);
            this._exportMappingSyncAdapter = new ExportMappingSyncAdapter();
            this.SyncAdapters.Add(this._exportMappingSyncAdapter);
            this._exportTypeLookup_SYSTEMSyncAdapter = new ExportTypeLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._exportTypeLookup_SYSTEMSyncAdapter);
            this._financialContainerSyncAdapter = new FinancialContainerSyncAdapter();
            this.SyncAdapters.Add(this._financialContainerSyncAdapter);
            this._financialDocSyncAdapter = new FinancialDocSyncAdapter();
            this.SyncAdapters.Add(this._financialDocSyncAdapter);
            this._financialDocLineItemSyncAdapter = new FinancialDocLineItemSyncAdapter();
            this.SyncAdapters.Add(this._financialDocLineItemSyncAdapter);
            this._formTips_SYSTEMSyncAdapter = new FormTips_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._formTips_SYSTEMSyncAdapter);
            this._formTipsUserSettingsSyncAdapter = new FormTipsUserSettingsSyncAdapter();
            this.SyncAdapters.Add(this._formTipsUserSettingsSyncAdapter);
            this._fuelCommentSyncAdapter = new FuelCommentSyncAdapter();
            this.SyncAdapters.Add(this._fuelCommentSyncAdapter);
            this._generalCommentSyncAdapter = new GeneralCommentSyncAdapter();
            this.SyncAdapters.Add(this._generalCommentSyncAdapter);
            this._gridDescriptorSyncAdapter = new GridDescriptorSyncAdapter();
            this.SyncAdapters.Add(this._gridDescriptorSyncAdapter);
            // This marks the midpoint of the list: the InboxItem adapter is the 54th of the 94 Add
            // calls.
            this._inboxItemSyncAdapter = new InboxItemSyncAdapter();
            this.SyncAdapters.Add(this._inboxItemSyncAdapter);
            this._locationNameLookupSyncAdapter = new LocationNameLookupSyncAdapter();
            this.SyncAdapters.Add(this._locationNameLookupSyncAdapter);
            this._lodgingCommentSyncAdapter = new LodgingCommentSyncAdapter();
            this.SyncAdapters.Add(this._lodgingCommentSyncAdapter);
            this._lookupSynonymsSyncAdapter = new LookupSynonymsSyncAdapter();
            this.SyncAdapters.Add(this._lookupSynonymsSyncAdapter);
            this._lookupTableDeletedUserAccessLinkSyncAdapter = new LookupTableDeletedUserAccessLinkSyncAdapter();
            this.SyncAdapters.Add(this._lookupTableDeletedUserAccessLinkSyncAdapter);
            this._lookupTableIdGeneratorSyncAdapter = new LookupTableIdGeneratorSyncAdapter();
            this.SyncAdapters.Add(this._lookupTableIdGeneratorSyncAdapter);
            this._lookupTableLookup_SYSTEMSyncAdapter = new LookupTableLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._lookupTableLookup_SYSTEMSyncAdapter);
            this._mealsCommentSyncAdapter = new MealsCommentSyncAdapter();
            this.SyncAdapters.Add(this._mealsCommentSyncAdapter);
            this._meetingPointLookupSyncAdapter = new MeetingPointLookupSyncAdapter();
            this.SyncAdapters.Add(this._meetingPointLookupSyncAdapter);
            this._paymentTypeLookupSyncAdapter = new PaymentTypeLookupSyncAdapter();
            this.SyncAdapters.Add(this._paymentTypeLookupSyncAdapter);
            this._phoneCommentSyncAdapter = new PhoneCommentSyncAdapter();
            this.SyncAdapters.Add(this._phoneCommentSyncAdapter);
            this._phoneTypeLookupSyncAdapter = new PhoneTypeLookupSyncAdapter();
            this.SyncAdapters.Add(this._phoneTypeLookupSyncAdapter);
            this._prefixLookupSyncAdapter = new PrefixLookupSyncAdapter();
            this.SyncAdapters.Add(this._prefixLookupSyncAdapter);
            this._projectNameLookupSyncAdapter = new ProjectNameLookupSyncAdapter();
            this.SyncAdapters.Add(this._projectNameLookupSyncAdapter);
            this._purposeNameLookupSyncAdapter = new PurposeNameLookupSyncAdapter();
            this.SyncAdapters.Add(this._purposeNameLookupSyncAdapter);
            this._quickenAccountLookupSyncAdapter = new QuickenAccountLookupSyncAdapter();
            this.SyncAdapters.Add(this._quickenAccountLookupSyncAdapter);
            this._ruleValueSyncAdapter = new RuleValueSyncAdapter();
            this.SyncAdapters.Add(this._ruleValueSyncAdapter);
            this._sessionLastViewedDocSyncAdapter = new SessionLastViewedDocSyncAdapter();
            this.SyncAdapters.Add(this._sessionLastViewedDocSyncAdapter);
            this._sessionValueSyncAdapter = new SessionValueSyncAdapter();
            this.SyncAdapters.Add(this._sessionValueSyncAdapter);
            this._splitCommentSyncAdapter = new SplitCommentSyncAdapter();
            this.SyncAdapters.Add(this._splitCommentSyncAdapter);
            this._stateLookup_SYSTEMSyncAdapter = new StateLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._stateLookup_SYSTEMSyncAdapter);
            this._suffixLookupSyncAdapter = new SuffixLookupSyncAdapter();
            this.SyncAdapters.Add(this._suffixLookupSyncAdapter);
            this._systemSessionSyncAdapter = new SystemSessionSyncAdapter();
            this.SyncAdapters.Add(this._systemSessionSyncAdapter);
            this._systemVendorDeletedUserAccesslinkSyncAdapter = new SystemVendorDeletedUserAccesslinkSyncAdapter();
            this.SyncAdapters.Add(this._systemVendorDeletedUserAccesslinkSyncAdapter);
            this._tableNameLookup_SYSTEMSyncAdapter = new TableNameLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._tableNameLookup_SYSTEMSyncAdapter);
            // The tax adapters from here through TaxScheduleYearlyInfo are the 79th to 86th
            // entries, with the TaxiComment adapter as the 81st among them.
            this._taxFormSyncAdapter = new TaxFormSyncAdapter();
            this.SyncAdapters.Add(this._taxFormSyncAdapter);
            this._taxFormYearlyInfoSyncAdapter = new TaxFormYearlyInfoSyncAdapter();
            this.SyncAdapters.Add(this._taxFormYearlyInfoSyncAdapter);
            this._taxiCommentSyncAdapter = new TaxiCommentSyncAdapter();
            this.SyncAdapters.Add(this._taxiCommentSyncAdapter);
            this._taxPrepChildCareCommentSyncAdapter = new TaxPrepChildCareCommentSyncAdapter();
            this.SyncAdapters.Add(this._taxPrepChildCareCommentSyncAdapter);
            this._taxPrepStocksBondsSellCommentSyncAdapter = new TaxPrepStocksBondsSellCommentSyncAdapter();
            this.SyncAdapters.Add(this._taxPrepStocksBondsSellCommentSyncAdapter);
            this._taxScheduleInfoSyncAdapter = new TaxScheduleInfoSyncAdapter();
            this.SyncAdapters.Add(this._taxScheduleInfoSyncAdapter);
            this._taxScheduleLookup_SYSTEMSyncAdapter = new TaxScheduleLookup_SYSTEMSyncAdapter();
            this.SyncAdapters.Add(this._taxScheduleLookup_SYSTEMSyncAdapter);
            this._taxScheduleYearlyInfoSyncAdapter = new TaxScheduleYearlyInfoSyncAdapter();
            this.SyncAdapters.Add(this._taxScheduleYearlyInfoSyncAdapter);
            this._titleLookupSyncAdapter = new TitleLookupSyncAdapter();
            this.SyncAdapters.Add(this._titleLookupSyncAdapter);
            this._userAccessSyncAdapter = new UserAccessSyncAdapter();
            this.SyncAdapters.Add(this._userAccessSyncAdapter);
            this._userProfileSyncAdapter = new UserProfileSyncAdapter();
            this.SyncAdapters.Add(this._userProfileSyncAdapter);
            this._userRuleValueSyncAdapter = new UserRuleValueSyncAdapter();
            this.SyncAdapters.Add(this._userRuleValueSyncAdapter);
            this._userSessionValueSyncAdapter = new UserSessionValueSyncAdapter();
            this.SyncAdapters.Add(this._userSessionValueSyncAdapter);
            this._vendorCommentSyncAdapter = new VendorCommentSyncAdapter();
            this.SyncAdapters.Add(this._vendorCommentSyncAdapter);
            this._vendorExpenseCategoryLinkSyncAdapter = new VendorExpenseCategoryLinkSyncAdapter();
            this.SyncAdapters.Add(this._vendorExpenseCategoryLinkSyncAdapter);
            this._vendorNameLookupSyncAdapter = new VendorNameLookupSyncAdapter();
            // After this last Add, every one of the 94 fields holds the same instance that
            // SyncAdapters holds for its type.
            this.SyncAdapters.Add(this._vendorNameLookupSyncAdapter);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeNewAnchorCommand()
        {
            // The command is built once per provider instance and kept in the base provider's
            // SelectNewAnchorCommand property. No Connection is assigned to it in this method.
            this.SelectNewAnchorCommand = new System.Data.SqlClient.SqlCommand();
            // GETUTCDATE keeps anchors independent of the server's local time zone and
            // daylight-saving changes. The datetime type holds the value to about 3 ms, so changes
            // closer together than that share an anchor value.
            this.SelectNewAnchorCommand.CommandText = "Select @sync_new_received_anchor = GETUTCDATE()";
            // With CommandType.Text, SqlClient sends the text as a parameterized batch with
            // @sync_new_received_anchor declared. That declaration is what lets the SELECT assign
            // into the variable.
            this.SelectNewAnchorCommand.CommandType = System.Data.CommandType.Text;
            // The name must equal the variable in CommandText. sync_new_received_anchor is the
            // Sync Framework session variable for the new received anchor, which the framework
            // reads from this parameter after the command runs. SqlDbType.DateTime matches the
            // type GETUTCDATE returns.
            System.Data.SqlClient.SqlParameter prm = new System.Data.SqlClient.SqlParameter(
                    "@sync_new_received_anchor",
                    System.Data.SqlDbType.DateTime
                    );
            // The value is returned through an output parameter, not a result set, so the command
            // returns no rows.
            prm.Direction = System.Data.ParameterDirection.Output;
            // Without this Add, the SELECT would refer to an undeclared variable and the server
            // would reject the batch, so no new anchor could be read.
            this.SelectNewAnchorCommand.Parameters.Add(prm);
        }
    }
}
