/*
 * Moves tax form and category reference data between the database and a TaxDataSet. Read walks
 * TAXFORM rows in ID order and, for each form, runs further queries for its yearly instructions
 * and its categories, and for each category its yearly line and tip rows, then attaches the stored
 * version. Write replaces all of that data in one transaction: it records the new version, drops
 * two foreign keys, snapshots which old category IDs are in use by name and which users hid them,
 * deletes every row, then recreates categories while re-pointing documents and hidden flags to the
 * new IDs. DoesTaxCategoryExist matches an item against category names in memory only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MiraTro.Components.Database;
using MiraTro.Components.Logging;

namespace PeltaBex.SynoNix.TaxUpdate
{
    class TaxDataDbAccess : ITaxDataDbAccess
    {
        /// <summary>
        /// Key shared by DATABASEPROPERTY and DATABASEPROPERTYVALUES; every version query and write
        /// filters or inserts on this one ID, so the version lives in at most the row that carries
        /// it.
        /// </summary>
        private const int                     TAX_DATA_VERSION_PROPERTY_ID          = 3;
        private const string                  TAX_DATA_VERSION_PROPERTY_NAME        = "TaxDataVersion";
        private const string                  GET_TAX_DATA_VERSION_PROPERTY         = "SELECT COUNT(*) FROM DATABASEPROPERTY WHERE PROPERTYID = @PropertyId";
        /// <summary>
        /// The INSERT statements in this block give no column list, so their parameters must match
        /// each table's column order exactly; reordering a table's columns silently puts values in
        /// the wrong fields.
        /// </summary>
        private const string                  CREATE_TAX_DATA_VERSION_PROPERTY      = "INSERT INTO DATABASEPROPERTY VALUES (@PropertyId, @PropertyName)";
        private const string                  GET_TAX_DATA_VERSION_VALUE            = "SELECT PROPERTYVALUE FROM DATABASEPROPERTYVALUES WHERE PROPERTYID = @PropertyId";
        private const string                  CREATE_TAX_DATA_VERSION_VALUE         = "INSERT INTO DATABASEPROPERTYVALUES VALUES (@PropertyId, @PropertyValue)";
        private const string                  UPDATE_TAX_DATA_VERSION_VALUE         = "UPDATE DATABASEPROPERTYVALUES SET PROPERTYVALUE = @PropertyValue WHERE PROPERTYID = @PropertyId";
        private const string                  GET_TAX_FORMS                         = "SELECT TAXFORMID, TAXFORMNAME, TAXFORMDESCRIPTION FROM TAXFORM ORDER BY TAXFORMID ASC";
        private const string                  GET_INSTRUCTIONS_FOR_FORM             = "SELECT TAXYEAR, INSTRUCTIONSLINK FROM TAXFORMYEARLYINFO WHERE TAXFORMID = @TaxFormId ORDER BY TAXYEAR ASC";
        private const string                  GET_CATEGORIES_FOR_FORM               = "SELECT TSI.TAXSCHEDULEID, TSL.NRTAXPREPCATEGORYNAME, TSI.TXFCATEGORYID, TSI.TXFRECORDFORMATID, TSI.EXPORTSIGN FROM TAXSCHEDULEINFO AS TSI INNER JOIN TAXSCHEDULELOOKUP_SYSTEM AS TSL ON TSI.TAXSCHEDULEID = TSL.TAXSCHEDULEID WHERE (TSI.TAXFORMID = @TaxFormId) ORDER BY TSI.TAXSCHEDULEID DESC";
        private const string                  GET_YEARLY_INFO_FOR_CATEGORY          = "SELECT YI.TAXYEAR, YI.LINE, YI.QUICKTIP FROM TAXSCHEDULEYEARLYINFO AS YI WHERE (YI.TAXSCHEDULEID = @TaxCategoryId) ORDER BY YI.TAXYEAR ASC";
        /// <summary>
        /// The DELETE statements have no WHERE clause and empty the whole table, not just the rows
        /// for forms present in the incoming data.
        /// </summary>
        private const string                  DELETE_TAX_CATEGORIES                 = "DELETE TAXSCHEDULELOOKUP_SYSTEM";
        private const string                  DELETE_TAX_FORMS                      = "DELETE TAXFORM";
        private const string                  DELETE_INSTRUCTIONS_FOR_FORM          = "DELETE TAXFORMYEARLYINFO";
        private const string                  DELETE_CATEGORIES_FOR_FORM            = "DELETE TAXSCHEDULEINFO";
        private const string                  DELETE_YEARLY_INFO_FOR_CATEGORY       = "DELETE TAXSCHEDULEYEARLYINFO";
        private const string                  CREATE_TAX_FORM                       = "INSERT INTO TAXFORM VALUES (@FormId, @FormName, @FormDescription)";
        private const string                  CREATE_INSTRUCTIONS_FOR_FORM          = "INSERT INTO TAXFORMYEARLYINFO VALUES (@FormId, @Year, @FormLink, @InstructionsLink)";
        private const string                  CREATE_CATEGORY_FOR_FORM              = "INSERT INTO TAXSCHEDULEINFO VALUES (@CategoryId, @FormId, @TxfId, @TxfFormatId, @ExportSign)";
        private const string                  CREATE_YEARLY_INFO_FOR_CATEGORY       = "INSERT INTO TAXSCHEDULEYEARLYINFO VALUES (@CategoryId, @Year, @Line, @Tip)";
        private const string                  GET_TAX_CATEGORY_ID_BY_NAME           = "SELECT TAXSCHEDULEID FROM TAXSCHEDULELOOKUP_SYSTEM WHERE NRTAXPREPCATEGORYNAME = @CategoryName";
        private const string                  CREATE_TAX_CATEGORY                   = "INSERT INTO TAXSCHEDULELOOKUP_SYSTEM VALUES (@CategoryId, @CategoryName)";
        private const string                  UPDATE_FINANCIAL_DOC_LINE_ITEM_TAX_CATEGORY_ID = "UPDATE FINANCIALDOCLINEITEM SET TAXSCHEDULEID = @NewCategoryId WHERE TAXSCHEDULEID = @OldCategoryId";
        private const string                  UPDATE_DIGITAL_DOC_TAX_CATEGORY_ID    = "UPDATE DIGITALDOC SET TAXSCHEDULEID = @NewCategoryId WHERE TAXSCHEDULEID = @OldCategoryId";
        /// <summary>
        /// The same fixed LookupTableId value appears in all three of these statements, so reading,
        /// clearing and re-inserting hidden-category links all act on the same set of rows.
        /// </summary>
        private const string                  GET_HIDDEN_TAX_CATEGORIES             = "SELECT LookupNameId, UserId FROM LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LookupTableId = 35";
        private const string                  DELETE_HIDDEN_TAX_CATEGORY_RECORDS    = "DELETE FROM LOOKUPTABLEDELETEDUSERACCESSLINK WHERE LookupTableId = 35";
        private const string                  MARK_CATEGORY_DELETED_FOR_USER        = "INSERT INTO LOOKUPTABLEDELETEDUSERACCESSLINK VALUES (35, @CategoryId, @UserId)";

        /// <summary>
        /// Dropped before the old lookup rows are deleted. The FinancialDocLineItem key is re-added
        /// with ON DELETE CASCADE, so leaving it in place would make the delete remove line items;
        /// the DigitalDoc key would block the delete while documents still reference old IDs.
        /// </summary>
        private readonly List<string>         _disableConstraintsStatements         = new List<string>()
            {
                "ALTER TABLE FinancialDocLineItem DROP CONSTRAINT FK_FinancialDocLineItem_TaxScheduleLookup",
                "ALTER TABLE DigitalDoc DROP CONSTRAINT FK_DigitalDoc_TaxScheduleLookup_SYSTEM"
            };
        /// <summary>
        /// Re-adds both keys under the same names they were dropped with; only the
        /// FinancialDocLineItem key cascades deletes, the DigitalDoc key does not.
        /// </summary>
        private readonly List<string>         _enableConstraintsStatements          = new List<string>()
            {
                "ALTER TABLE FinancialDocLineItem  ADD  CONSTRAINT FK_FinancialDocLineItem_TaxScheduleLookup FOREIGN KEY(TaxScheduleId) REFERENCES TaxScheduleLookup_SYSTEM (TaxScheduleId) ON DELETE CASCADE",
                "ALTER TABLE DigitalDoc  ADD  CONSTRAINT FK_DigitalDoc_TaxScheduleLookup_SYSTEM FOREIGN KEY(TaxScheduleId) REFERENCES TaxScheduleLookup_SYSTEM (TaxScheduleId)",
            };
        /// <summary>
        /// Passed only as the UserId argument of DBPSP_GetTaxSchedules when collecting the
        /// categories currently in use.
        /// </summary>
        private readonly Guid                 _systemUserId                         = new Guid("00000000-0000-0000-0000-000000000001");


        public Version GetCurrentVersionInUse()
        {
            var command = new NeatCommand(GET_TAX_DATA_VERSION_VALUE, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("PropertyId", TAX_DATA_VERSION_PROPERTY_ID));
            using (IDataReader reader = command.ExecuteReader())
            {
                // The return inside the loop means only the first row is used even if several rows
                // share the property ID.
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    
                    return new Version((string)values[0]);
                }
            }

            return TaxDataFileInfo.NoVersion;
        }

        /// <summary>
        /// Builds the whole in-memory set: forms in ascending ID order, each with instructions
        /// keyed by year and categories keyed by ID, and the version read last. Nested queries run
        /// per form and per category, so a set with 10 forms of 20 categories each issues 1 + 10×2
        /// + 200 queries, plus one for the version.
        /// </summary>
        public TaxDataSet Read()
        {
            var taxData = new TaxDataSet();
            
            var command = new NeatCommand(GET_TAX_FORMS, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);

                    var form = new TaxForm()
                    {
                        Id = (int)values[0],
                        Name = (string)values[1],
                        Description = (string)values[2]
                    };
                    form.Instructions = GetInstructionsForForm(form.Id);
                    form.Categories = GetCategoriesForForm(form.Id);
                    // Keyed by form ID, so a repeated ID would overwrite the earlier form rather
                    // than add a second one.
                    taxData.Forms[form.Id] = form;
                }
            }

            taxData.Version = GetCurrentVersionInUse();

            return taxData;
        }

        /// <summary>
        /// Replaces all stored tax data with taxData inside one transaction; any exception rolls
        /// back, is logged, and is rethrown to the caller. The order of steps matters: the
        /// category-in-use and hidden-user snapshots must be taken before DeleteOldTaxData erases
        /// the lookup and hidden-link rows they are read from, and the constraints must stay
        /// dropped until categories are recreated and references re-pointed.
        /// </summary>
        public void Write(TaxDataSet taxData)
        {
            var conn = DBConnection.GetConnection();

            // NOTE: Did not include custom action in rollback delegate.
            DBConnection.StartTransaction(() => { });

            try
            {
                // The version is written first but still inside the transaction, so a later
                // failure undoes it as well.
                WriteTaxDataVersion(taxData.Version);

                RunConstraintModificationStatements(_disableConstraintsStatements);

                var categoriesCurrentlyInUse = GetCategoriesCurrentlyInUse();
                var hiddenCategoriesForUsers = GetHiddenCategoriesForUsers();
                // Categories from every form, deduplicated and in ID order as TaxDataSet returns
                // them; this is the list whose IDs are inserted into the lookup table.
                var uniqueCategories = taxData.GetAllTaxCategoriesOrderedById();

                DeleteOldTaxData();

                // Lookup rows are recreated before any TAXSCHEDULEINFO rows are inserted below,
                // and document references are re-pointed here while the foreign keys are still
                // dropped.
                RestoreTaxCategoryData(taxData, uniqueCategories, categoriesCurrentlyInUse, hiddenCategoriesForUsers);

                foreach (var form in taxData.Forms.Values)
                {
                    CreateTaxForm(form);
                    foreach (var instructions in form.Instructions.Values)
                    {
                        CreateTaxFormInstructions(instructions);
                    }

                    foreach (var category in form.Categories.Values)
                    {
                        CreateCategoryFormEntry(category);
                        foreach (var yearlyInfo in category.YearSpecificInfo.Values)
                        {
                            CreateTaxCategoryYearSpecificInfo(yearlyInfo);
                        }
                    }
                }

                // Re-adding the keys happens after all inserts, so document rows must by now
                // reference category IDs that exist in the rebuilt lookup table for this step to
                // succeed.
                RunConstraintModificationStatements(_enableConstraintsStatements);

                DBConnection.CommitCurrentTransaction();
            }
            catch (Exception ex)
            {
                DBConnection.RollBackCurrentTransaction();
                ccErrorLogger.logError("TaxDataDbAccess", "Write", ex, "There was an error writing tax data to the database.", false, false);
                throw;
            }
        }

        /// <summary>
        /// Groups hidden-category links by category ID. Rows (12, A), (12, B), (40, A) give {12:
        /// [A, B], 40: [A]}. A user listed twice for the same category appears twice in that list.
        /// </summary>
        private static IDictionary<int, IList<Guid>> GetHiddenCategoriesForUsers()
        {
            var hiddenCategoryUsers = new Dictionary<int, IList<Guid>>();
            var command = new NeatCommand(GET_HIDDEN_TAX_CATEGORIES, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);

                    IList<Guid> userIds = new List<Guid>();
                    var categoryId = (int)values[0];
                    if (hiddenCategoryUsers.ContainsKey(categoryId))
                    {
                        userIds = hiddenCategoryUsers[categoryId];
                    }
                    userIds.Add((Guid)values[1]);
                    hiddenCategoryUsers[categoryId] = userIds;
                }
            }
            return hiddenCategoryUsers;
        }

        /// <summary>
        /// Groups the category IDs returned by DBPSP_GetTaxSchedules under their names, taking
        /// column 0 as the ID and column 1 as the name. Two rows named "Charity" with IDs 12 and 40
        /// give {"Charity": [12, 40]}, so one name can map to several old IDs.
        /// </summary>
        private IDictionary<string, IList<int>> GetCategoriesCurrentlyInUse()
        {
            var categoriesCurrentlyInUse = new Dictionary<string, IList<int>>();
            var command = new NeatCommand("DBPSP_GetTaxSchedules", DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("UserId", _systemUserId));
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);

                    IList<int> ids = new List<int>();
                    var name = (string) values[1];
                    if (categoriesCurrentlyInUse.ContainsKey(name))
                    {
                        ids = categoriesCurrentlyInUse[name];
                    }
                    ids.Add((int)values[0]);
                    categoriesCurrentlyInUse[name] = ids;
                }
            }
            return categoriesCurrentlyInUse;
        }

        /// <summary>
        /// Runs each statement in list order on the current transaction; a failing statement throws
        /// and leaves the ones after it unrun.
        /// </summary>
        private static void RunConstraintModificationStatements(IEnumerable<string> batchStatements)
        {
            foreach (var statement in batchStatements)
            {
                var command = new NeatCommand(statement, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
                command.ExecuteNonQuery();
            }
        }

        private static void CreateTaxForm(TaxForm form)
        {
            var command = new NeatCommand(CREATE_TAX_FORM, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("FormId", form.Id));
            command.Parameters.Add(new Parameter("FormName", form.Name));
            command.Parameters.Add(new Parameter("FormDescription", form.Description));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// The FormLink column is always written as an empty string; only the instructions URI is
        /// taken from the object and stored as INSTRUCTIONSLINK.
        /// </summary>
        private static void CreateTaxFormInstructions(TaxFormInstructions instructions)
        {
            var command = new NeatCommand(CREATE_INSTRUCTIONS_FOR_FORM, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("FormId", instructions.TaxFormId));
            command.Parameters.Add(new Parameter("Year", instructions.Year));
            command.Parameters.Add(new Parameter("FormLink", string.Empty));
            command.Parameters.Add(new Parameter("InstructionsLink", instructions.Uri));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// For each incoming category, gathers every old ID that was in use under any of the names
        /// TaxDataSet returns for it, inserts the category into the lookup table, and, when old IDs
        /// were found, moves document references and per-user hidden state onto the new ID. With
        /// new category 40 whose names match old IDs [12, 40], documents on 12 move to 40 and
        /// hidden state is rebuilt for 40. Categories with no matching old ID are just inserted.
        /// </summary>
        private static void RestoreTaxCategoryData(TaxDataSet taxData, IList<TaxCategory> currentOrderedCategories, 
                                            IDictionary<string, IList<int>> categoryIdsInUseByName,
                                            IDictionary<int, IList<Guid>> userIdsByHiddenCategoryId)
        {
            for (var i = 0; i < currentOrderedCategories.Count; i++)
            {
                var currentCategory = currentOrderedCategories[i];
                var existingCategoryNames = taxData.GetUniqueNamesForCategory(currentCategory, true);

                var existingIds = new List<int>();
                foreach (var name in existingCategoryNames)
                {
                    // Names with no entry in the snapshot contribute nothing; if no name matches,
                    // the category is treated as new.
                    if (categoryIdsInUseByName.ContainsKey(name))
                    {
                        existingIds.AddRange(categoryIdsInUseByName[name]);
                    }
                }

                CreateTaxCategory(currentCategory);
                if (existingIds.Count > 0)
                {
                    UpdateDataReferencingCategory(currentCategory.Id, existingIds);
                    RecreateVisibilityStateForUsers(currentCategory.Id, existingIds, userIdsByHiddenCategoryId);
                }
            }
        }

        /// <summary>
        /// Counts, per user, how many of the old IDs that user had hidden, and marks the new
        /// category hidden only for users whose count equals the number of old IDs. With
        /// existingIds [12, 40], a user who hid both reaches 2 and is marked; a user who hid only
        /// 12 reaches 1 and is not, so a merged category stays visible unless it was hidden under
        /// every old ID.
        /// </summary>
        private static void RecreateVisibilityStateForUsers(int currentCategoryId, IList<int> existingIds, IDictionary<int, IList<Guid>> userIdsByHiddenCategory)
        {
            IDictionary<Guid, int> visibilityCountByUser = new Dictionary<Guid, int>();
            foreach (var id in existingIds)
            {
                if (userIdsByHiddenCategory.ContainsKey(id))
                {
                    IList<Guid> userIds = userIdsByHiddenCategory[id];
                    foreach (var userId in userIds)
                    {
                        var visibilityCount = 0;
                        if (visibilityCountByUser.ContainsKey(userId))
                        {
                            visibilityCount = visibilityCountByUser[userId];
                        }
                        visibilityCount++;
                        visibilityCountByUser[userId] = visibilityCount;
                    }
                }
            }

            // Users who hid none of the old IDs never get a count entry, so they are never marked
            // here.
            foreach (var userId in visibilityCountByUser.Keys)
            {
                if (visibilityCountByUser[userId] == existingIds.Count)
                {
                    // User had hidden every one of the matching categories.
                    var command = new NeatCommand(MARK_CATEGORY_DELETED_FOR_USER, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
                    command.Parameters.Add(new Parameter("CategoryId", currentCategoryId));
                    command.Parameters.Add(new Parameter("UserId", userId));
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Links a category to its form in TAXSCHEDULEINFO with its TXF IDs and export sign; the
        /// lookup row for the same ID is inserted earlier by RestoreTaxCategoryData.
        /// </summary>
        private static void CreateCategoryFormEntry(TaxCategory category)
        {
            var command = new NeatCommand(CREATE_CATEGORY_FOR_FORM, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("CategoryId", category.Id));
            command.Parameters.Add(new Parameter("FormId", category.TaxFormId));
            command.Parameters.Add(new Parameter("TxfId", category.TxfId));
            command.Parameters.Add(new Parameter("TxfFormatId", category.TxfFormatId));
            command.Parameters.Add(new Parameter("ExportSign", category.ExportSign));
            command.ExecuteNonQuery();
        }

        private static void CreateTaxCategory(TaxCategory category)
        {
            var command = new NeatCommand(CREATE_TAX_CATEGORY, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("CategoryId", category.Id));
            command.Parameters.Add(new Parameter("CategoryName", category.Name));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites FinancialDocLineItem and DigitalDoc rows from each old ID to the new one. An
        /// old ID equal to the new ID is skipped since its rows already point at the right value:
        /// new 40 with old [12, 40] issues updates only for 12.
        /// </summary>
        private static void UpdateDataReferencingCategory(int currentCategoryId, IEnumerable<int> existingIds)
        {
            foreach (var id in existingIds)
            {
                if (id != currentCategoryId)
                {
                    var command = new NeatCommand(UPDATE_FINANCIAL_DOC_LINE_ITEM_TAX_CATEGORY_ID, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
                    command.Parameters.Add(new Parameter("NewCategoryId", currentCategoryId));
                    command.Parameters.Add(new Parameter("OldCategoryId", id));
                    command.ExecuteNonQuery();

                    command = new NeatCommand(UPDATE_DIGITAL_DOC_TAX_CATEGORY_ID, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
                    command.Parameters.Add(new Parameter("NewCategoryId", currentCategoryId));
                    command.Parameters.Add(new Parameter("OldCategoryId", id));
                    command.ExecuteNonQuery();
                }
            }
        }

        private static void CreateTaxCategoryYearSpecificInfo(TaxCategoryYearSpecificInfo info)
        {
            var command = new NeatCommand(CREATE_YEARLY_INFO_FOR_CATEGORY, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("CategoryId", info.TaxCategoryId));
            command.Parameters.Add(new Parameter("Year", info.Year));
            command.Parameters.Add(new Parameter("Line", info.LineInfo));
            command.Parameters.Add(new Parameter("Tip", info.Tip));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Empties the yearly info, instructions, form-category, form, hidden-link and lookup
        /// tables in that order; the lookup table goes last, and the hidden links it owns are
        /// already captured by GetHiddenCategoriesForUsers at this point.
        /// </summary>
        private static void DeleteOldTaxData()
        {
            var command = new NeatCommand(DELETE_YEARLY_INFO_FOR_CATEGORY, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.ExecuteNonQuery();

            command = new NeatCommand(DELETE_INSTRUCTIONS_FOR_FORM, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.ExecuteNonQuery();

            command = new NeatCommand(DELETE_CATEGORIES_FOR_FORM, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.ExecuteNonQuery();

            command = new NeatCommand(DELETE_TAX_FORMS, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.ExecuteNonQuery();

            command = new NeatCommand(DELETE_HIDDEN_TAX_CATEGORY_RECORDS, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.ExecuteNonQuery();

            command = new NeatCommand(DELETE_TAX_CATEGORIES, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts the version value when none is stored, first creating the DATABASEPROPERTY row
        /// if it is missing; otherwise updates the existing value. The comparison reuses
        /// GetCurrentVersionInUse, so a stored value that fails to parse throws here too.
        /// </summary>
        private void WriteTaxDataVersion(Version version)
        {
            // Is this the first version of the database, in which case is the version missing?
            if (0 == GetCurrentVersionInUse().CompareTo(TaxDataFileInfo.NoVersion))
            {
                if (!DoesTaxDataVersionPropertyExist()) 
                    CreateTaxDataVersionProperty();

                CreateTaxDataVersionValue(version);
            }
            else
            {
                UpdateTaxDataVersionValue(version);
            }
        }

        /// <summary>
        /// Counts DATABASEPROPERTY rows for the version property ID; the result is cast straight to
        /// int, so it relies on COUNT(*) coming back as a 32-bit integer.
        /// </summary>
        private static bool DoesTaxDataVersionPropertyExist()
        {
            var command = new NeatCommand(GET_TAX_DATA_VERSION_PROPERTY, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("PropertyId", TAX_DATA_VERSION_PROPERTY_ID));

            return (int)command.ExecuteScalar() > 0;
        }

        private static void CreateTaxDataVersionProperty()
        {
            var command = new NeatCommand(CREATE_TAX_DATA_VERSION_PROPERTY, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("PropertyId", TAX_DATA_VERSION_PROPERTY_ID));
            command.Parameters.Add(new Parameter("PropertyName", TAX_DATA_VERSION_PROPERTY_NAME));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Stores the version as its ToString text, the same form GetCurrentVersionInUse parses
        /// back with the Version constructor.
        /// </summary>
        private static void CreateTaxDataVersionValue(Version version)
        {
            var command = new NeatCommand(CREATE_TAX_DATA_VERSION_VALUE, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("PropertyId", TAX_DATA_VERSION_PROPERTY_ID));
            command.Parameters.Add(new Parameter("PropertyValue", version.ToString()));
            command.ExecuteNonQuery();
        }

        private static void UpdateTaxDataVersionValue(Version version)
        {
            var command = new NeatCommand(UPDATE_TAX_DATA_VERSION_VALUE, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("PropertyId", TAX_DATA_VERSION_PROPERTY_ID));
            command.Parameters.Add(new Parameter("PropertyValue", version.ToString()));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads one form's categories with their yearly info, keyed by category ID; the query's
        /// descending order has no effect on the returned dictionary. Each cast expects a non-null
        /// value, so a NULL in any selected column throws.
        /// </summary>
        private static IDictionary<int, TaxCategory> GetCategoriesForForm(int formId)
        {
            var command = new NeatCommand(GET_CATEGORIES_FOR_FORM, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("TaxFormId", formId));

            var taxCatories = new Dictionary<int, TaxCategory>();
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);

                    var category = new TaxCategory()
                    {
                        Id = (int) values[0],
                        TaxFormId = formId,
                        Name = (string) values[1],
                        TxfId = (int) values[2],
                        TxfFormatId = (int) values[3],
                        ExportSign = (int) values[4]
                    };

                    category.YearSpecificInfo = GetYearlySpecificInfoForCategory(category.Id);
                    // The database holds no previous names, so categories read back always carry
                    // an empty list, and DoesTaxCategoryExist can then match them by current name
                    // only.
                    category.PreviousNames = new List<string>();

                    taxCatories[category.Id] = category;
                }
            }

            return taxCatories;
        }

        /// <summary>
        /// Returns one entry per tax year for the category. Rows come back in ascending year order,
        /// so if two rows share a year the later one replaces the earlier in the dictionary.
        /// </summary>
        private static IDictionary<int, TaxCategoryYearSpecificInfo> GetYearlySpecificInfoForCategory(int categoryId)
        {
            var command = new NeatCommand(GET_YEARLY_INFO_FOR_CATEGORY, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("TaxCategoryId", categoryId));

            var yearlyInfo = new Dictionary<int, TaxCategoryYearSpecificInfo>();
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);

                    var info = new TaxCategoryYearSpecificInfo()
                    {
                        TaxCategoryId = categoryId,
                        Year = (int)values[0],
                        LineInfo = (string)values[1],
                        Tip = (string)values[2]
                    };

                    yearlyInfo[info.Year] = info;
                }
            }

            return yearlyInfo;
        }

        /// <summary>
        /// Returns one instructions entry per year for the form; like the yearly category info, a
        /// repeated year keeps the last row read.
        /// </summary>
        private static IDictionary<int, TaxFormInstructions> GetInstructionsForForm(int formId)
        {
            var command = new NeatCommand(GET_INSTRUCTIONS_FOR_FORM, DBConnection.GetConnection()) { Transaction = DBConnection.GetCurrentTransaction() };
            command.Parameters.Add(new Parameter("TaxFormId", formId));
            var taxInstructions = new Dictionary<int, TaxFormInstructions>();
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);

                    var instructions = new TaxFormInstructions()
                    {
                        TaxFormId = formId,
                        Year = (int)values[0],
                        Uri = (string)values[1]
                    };

                    taxInstructions[instructions.Year] = instructions;
                }
            }

            return taxInstructions;
        }

        /// <summary>
        /// Looks for a category in taxData whose current or previous name equals the item's value
        /// and reports the best matching category ID through existingId. When several categories
        /// match, the one whose ID is closest to the item's own ID wins. No query is run.
        /// existingId is always overwritten, and set to 0 when nothing matches.
        /// </summary>
        public bool DoesTaxCategoryExist(com.elmeren.utilities.ccListItem item, ref int existingId, TaxDataSet taxData)
        {
            var currentSuggestion = 0;

            foreach (var form in taxData.Forms.Values)
            {
                foreach (var category in form.Categories.Values)
                {
                    // A category can be offered twice, by its name and by a previous name;
                    // offering the same ID again never changes the choice.
                    if (item.ItemValue == category.Name)
                    {
                        UpdateSuggestedIdIfNecessary(ref currentSuggestion, item.ID.ToInt(), category.Id);
                    }

                    foreach (var previousName in category.PreviousNames)
                    {
                        if (item.ItemValue == previousName)
                        {
                            UpdateSuggestedIdIfNecessary(ref currentSuggestion, item.ID.ToInt(), category.Id);
                        }
                    }
                }
            }

            existingId = currentSuggestion;
            // Zero doubles as "no match yet" throughout, so the method returns true only when some
            // matching category had a non-zero ID.
            return currentSuggestion != 0;
        }

        /// <summary>
        /// Keeps the candidate nearest to importedId, breaking ties by the lower ID. With
        /// importedId 50, candidates 52 then 48 both have offset 2 and 48 replaces 52 because it is
        /// lower; in the other order 48 is kept. Either way the result is 48.
        /// </summary>
        private static void UpdateSuggestedIdIfNecessary(ref int currentSuggestedId, int importedId, int possibleMatchId)
        {
            if (0 == currentSuggestedId)
            {
                currentSuggestedId = possibleMatchId;
                return;
            }

            var i1 = GetOffset(importedId, possibleMatchId);
            var i2 = GetOffset(importedId, currentSuggestedId);

            if (i1 < i2 || 
                (i1 == i2 && possibleMatchId < currentSuggestedId))
            {
                currentSuggestedId = possibleMatchId;
            }
        }

        /// <summary>
        /// Absolute distance between two IDs; the subtraction is unchecked, so IDs far enough apart
        /// to overflow int would give a wrong distance.
        /// </summary>
        private static int GetOffset(int id1, int id2)
        {
            return Math.Abs(id1 - id2);
        }
    }
}
