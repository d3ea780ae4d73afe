/*
 * Resets which grid columns are shown and renumbers their display order. The collection overload
 * reads "@Country" and delegates to the typed overload, which runs a fixed sequence of Descriptor
 * and GridDescriptor updates, adds a country-dependent visibility step, then, for descriptor types
 * 1, 2, 10 and 11, renumbers visible columns consecutively and appends columns marked -1 after the
 * highest order. It ends by clearing IsSystem flags, adjusting descriptor 110 for one user, and
 * hiding every column of type 6 outside a fixed list. Later steps read the results of earlier
 * ones, so their order matters.
 */
using System.Data;
using MiraTro.Components.Database;

namespace MiraTro.Components.Database.Procedures {
    /// <summary>
    /// Represents the [dbo].[DBPSP_InitializeColumnAvailability] procedure.
    /// </summary>
    internal class DBPSP_InitializeColumnAvailability : IStoredProcedureReplacementNonQuery {
        /// <summary>
        /// Executes [dbo].[DBPSP_InitializeColumnAvailability] with values taken from a parameter collection.
        /// </summary>
        public int Execute(ParameterCollection parameters) {
            int output;
            // A null or unmatched country only skips the country switch; every other step still
            // runs.
            int? @country = DatabaseCalls.GetParameterValue<int?>(parameters["@Country"]);
            output = Execute(@country);
            return output;      // <-- Breakpoint here
        }
        
        /// <summary>
        /// Executes [dbo].[DBPSP_InitializeColumnAvailability].
        /// </summary>
        public int Execute(int? @COUNTRY) {
            // Running total of affected rows; each statement's count is added, so a row touched by
            // several statements is counted several times.
            int output = 0;
            
            output += DatabaseCalls.ExecuteNonQuery("UPDATE Descriptor SET IsSystem = 0 WHERE DescriptorId IN (13, 17, 77, 110, 37, 22, 38, 72, 39, 73, 16, 211, 204, 183)");
            
            // Every GridDescriptor row for descriptor 110 is hidden with order -1 here, so the
            // renumbering passes, which only select visible rows, never touch it.
            output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET IsVisible = 0, ColumnOrder = -1 WHERE DescriptorId IN (110)");
            
            // These columns become visible without a change to ColumnOrder, so any that hold -1
            // are moved to the end by the append passes below.
            output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET IsVisible = 1 WHERE DescriptorId IN (173, 174, 17, 19, 15, 21, 22, 32, 33, 35, 36, 34, 37, 183)");
            
            // Country 1 shows 159; 2 hides 159 and shows 160 and 161; 3 shows all three; any other
            // value, null included, changes none of them.
            switch (@COUNTRY) {
                case 1: {
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET IsVisible = 1 WHERE DescriptorId=159");
                    break;
                }
                case 2: {
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET IsVisible = 0,ColumnOrder = -1 WHERE DescriptorID =159");
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET IsVisible = 1 WHERE DescriptorId IN (160,161)");
                    break;
                }
                case 3: {
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET IsVisible = 1 WHERE DescriptorId IN (159,160,161)");
                    break;
                }
            }
            // Type 1 is renumbered from 4, leaving orders below 4 alone; visible columns at 4 or
            // above keep their relative order but close gaps. Example: orders 4, 7, 9 become 4, 5,
            // 6.
            int columnOrder = 4;
            using (IDataReader dataReader = DatabaseCalls.ExecuteReader("SELECT GridDescriptorId FROM GridDescriptor WHERE DescriptorTypeId = 1 AND IsVisible = 1 AND ColumnOrder >= 4 ORDER BY ColumnOrder")) {
                while (dataReader.Read()) {
                    object gridDescriptorId = dataReader.GetValue(0);
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET ColumnOrder = @ColumnOrder WHERE GridDescriptorId = @GridDescriptorId",
                                                            Parameter.New("@ColumnOrder", columnOrder),
                                                            Parameter.New("@GridDescriptorId", gridDescriptorId));
                    columnOrder++;
                }
            }
            
            // For the remaining ones, put them at the end of the grid.
            using (IDataReader dataReader = DatabaseCalls.ExecuteReader("SELECT GridDescriptorId FROM GridDescriptor WHERE DescriptorTypeId = 1 AND IsVisible = 1 AND ColumnOrder = -1 ORDER BY ColumnOrder")) {
                // Every row here has order -1, so the ORDER BY does not fix the sequence in which
                // they are appended.
                while (dataReader.Read()) {
                    // MAX(ColumnOrder) + 1 is recomputed for each row, so each appended column
                    // lands after the one before. Example: visible orders 4 to 6 plus two -1
                    // columns give 7, then 8. If every visible column of the type is -1, MAX is -1
                    // and the first one gets 0.
                    columnOrder = (int)DatabaseCalls.ExecuteScalar("SELECT MAX(ColumnOrder) + 1 FROM GridDescriptor WHERE DescriptorTypeId = 1 AND IsVisible = 1", null, columnOrder);
                    object gridDescriptorId = dataReader.GetValue(0);
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET ColumnOrder = @ColumnOrder WHERE GridDescriptorId = @GridDescriptorId", Parameter.New("@ColumnOrder", columnOrder), Parameter.New("@GridDescriptorId", gridDescriptorId));
                }
            }
            
            // Type 2 uses the same renumber-then-append pattern as type 1 but starts at 3, so
            // orders below 3 stay fixed.
            columnOrder = 3;
            using (IDataReader dataReader = DatabaseCalls.ExecuteReader("SELECT GridDescriptorId FROM GridDescriptor WHERE DescriptorTypeId = 2 AND IsVisible = 1 AND ColumnOrder >= 3 ORDER BY ColumnOrder")) {
                while (dataReader.Read()) {
                    object gridDescriptorId = dataReader.GetValue(0);
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET ColumnOrder = @ColumnOrder WHERE GridDescriptorId = @GridDescriptorId", Parameter.New("@ColumnOrder", columnOrder), Parameter.New("@GridDescriptorId", gridDescriptorId));
                    columnOrder++;
                }
            }
            
            // For the remaining ones, put them at the end of the grid.
            using (IDataReader dataReader = DatabaseCalls.ExecuteReader("SELECT GridDescriptorId FROM GridDescriptor WHERE DescriptorTypeId = 2 AND IsVisible = 1 AND ColumnOrder = -1 ORDER BY ColumnOrder")) {
                while (dataReader.Read()) {
                    // Same per-row MAX + 1 append as for type 1, limited to type 2.
                    columnOrder = (int)DatabaseCalls.ExecuteScalar("SELECT MAX(ColumnOrder) + 1 FROM GridDescriptor WHERE DescriptorTypeId = 2 AND IsVisible = 1", null, columnOrder);
                    object gridDescriptorId = dataReader.GetValue(0);
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET ColumnOrder = @ColumnOrder WHERE GridDescriptorId = @GridDescriptorId", Parameter.New("@ColumnOrder", columnOrder), Parameter.New("@GridDescriptorId", gridDescriptorId));
                }
            }
            
            // Type 10 is renumbered from 3, like type 2.
            columnOrder = 3;
            using (IDataReader dataReader = DatabaseCalls.ExecuteReader("SELECT GridDescriptorId FROM GridDescriptor WHERE DescriptorTypeId = 10 AND IsVisible = 1 AND ColumnOrder >= 3 ORDER BY ColumnOrder")) {
                while (dataReader.Read()) {
                    object gridDescriptorId = dataReader.GetValue(0);
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET ColumnOrder = @ColumnOrder WHERE GridDescriptorId = @GridDescriptorId", Parameter.New("@ColumnOrder", columnOrder), Parameter.New("@GridDescriptorId", gridDescriptorId));
                    columnOrder++;
                }
            }
            
            // For the remaining ones, put them at the end of the grid.
            using (IDataReader dataReader = DatabaseCalls.ExecuteReader("SELECT GridDescriptorId FROM GridDescriptor WHERE DescriptorTypeId = 10 AND IsVisible = 1 AND ColumnOrder = -1 ORDER BY ColumnOrder")) {
                while (dataReader.Read()) {
                    // Per-row MAX + 1 append, limited to type 10.
                    columnOrder = (int)DatabaseCalls.ExecuteScalar("SELECT MAX(ColumnOrder) + 1 FROM GridDescriptor WHERE DescriptorTypeId = 10 AND IsVisible = 1", null, columnOrder);
                    object gridDescriptorId = dataReader.GetValue(0);
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET ColumnOrder = @ColumnOrder WHERE GridDescriptorId = @GridDescriptorId", Parameter.New("@ColumnOrder", columnOrder), Parameter.New("@GridDescriptorId", gridDescriptorId));
                }
            }
            // Type 11 is renumbered from 2, so only orders 0 and 1 stay fixed.
            columnOrder = 2;
            using (IDataReader dataReader = DatabaseCalls.ExecuteReader("SELECT GridDescriptorId FROM GridDescriptor WHERE DescriptorTypeId = 11 AND IsVisible = 1 AND ColumnOrder >= 2 ORDER BY ColumnOrder")) {
                while (dataReader.Read()) {
                    object gridDescriptorId = dataReader.GetValue(0);
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET ColumnOrder = @ColumnOrder WHERE GridDescriptorId = @GridDescriptorId", Parameter.New("@ColumnOrder", columnOrder), Parameter.New("@GridDescriptorId", gridDescriptorId));
                    columnOrder++;
                }
            }
            
            // For the remaining ones, put them at the end of the grid.
            using (IDataReader dataReader = DatabaseCalls.ExecuteReader("SELECT GridDescriptorId FROM GridDescriptor WHERE DescriptorTypeId = 11 AND IsVisible = 1 AND ColumnOrder = -1 ORDER BY ColumnOrder")) {
                while (dataReader.Read()) {
                    // Per-row MAX + 1 append, limited to type 11.
                    columnOrder = (int)DatabaseCalls.ExecuteScalar("SELECT MAX(ColumnOrder) + 1 FROM GridDescriptor WHERE DescriptorTypeId = 11 AND IsVisible = 1", null, columnOrder);
                    object gridDescriptorId = dataReader.GetValue(0);
                    output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor SET ColumnOrder = @ColumnOrder WHERE GridDescriptorId = @GridDescriptorId", Parameter.New("@ColumnOrder", columnOrder), Parameter.New("@GridDescriptorId", gridDescriptorId));
                }
            }
            
            // These five updates together cover exactly the ids of the first Descriptor update, so
            // their matched rows are added to output a second time.
            output += DatabaseCalls.ExecuteNonQuery("UPDATE Descriptor SET IsSystem = 0 WHERE DescriptorId IN (17, 13, 72, 73, 22,16)");
            
            output += DatabaseCalls.ExecuteNonQuery("UPDATE Descriptor SET IsSystem = 0 WHERE DescriptorId IN (38, 77, 39, 37)");
            
            output += DatabaseCalls.ExecuteNonQuery("UPDATE Descriptor SET IsSystem = 0 WHERE DescriptorId IN (183)");
            
            output += DatabaseCalls.ExecuteNonQuery("UPDATE Descriptor SET IsSystem = 0 WHERE DescriptorId IN (211, 204)");
            
            output += DatabaseCalls.ExecuteNonQuery("UPDATE Descriptor SET IsSystem = 0 WHERE DescriptorId = 110");
            
            // Runs after renumbering: for descriptor 110, the fixed user's rows with no group are
            // hidden in type 6 and shown in type 7, and the type 7 row keeps the -1 order set
            // earlier because no pass renumbers type 7.
            output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor set IsVisible = 0 WHERE DescriptorId = 110 AND UserId = '00000000-0000-0000-0000-000000000001' AND GroupID IS NULL AND DescriptorTypeId = 6");
            output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor set IsVisible = 1 WHERE DescriptorId = 110 AND UserId = '00000000-0000-0000-0000-000000000001' AND GroupID IS NULL AND DescriptorTypeId = 7");
            
            const int WORKSHEET_9M_DAYBOOK = 6;
            // Descriptor ids that the final update leaves untouched within the type given by
            // WORKSHEET_9M_DAYBOOK.
            const int ID = 29;
            const int TIMEZONEOFFSET = 165;
            const int CREATEDBY = 94;
            const int DATECREATED = 96;
            const int MODIFIEDBY = 99;
            const int DATEMODIFIED = 100;
            const int TRANSACTIONTYPECODE = 107;
            const int ISDELETED = 118;
            const int ISPAYMENT = 119;
            const int ISDOWNLOAD = 120;
            const int ISUNREAD = 121;
            const int WORKSHEET_D = 123;
            const int EXPENSECATEGORYID = 102;
            const int VENDORNAMEID = 103;
            const int COUNTRYID = 104;
            // The integer constants are joined into the SQL text. In that type, every column
            // outside the list is hidden with order -1, while listed columns keep their visibility
            // and order; type 6 is never renumbered.
            output += DatabaseCalls.ExecuteNonQuery("UPDATE GridDescriptor set IsVisible = 0, ColumnOrder=-1 WHERE DescriptorId NOT IN (" + ID + ", " + TIMEZONEOFFSET + ", " + CREATEDBY + ", " + DATECREATED + ", " + MODIFIEDBY + ", " + DATEMODIFIED + ", " + TRANSACTIONTYPECODE + ", " + ISDELETED + ", " + ISPAYMENT + ", " + ISDOWNLOAD + ", " + ISUNREAD + ", " + WORKSHEET_D + ", " + EXPENSECATEGORYID + ", " + VENDORNAMEID + ", " + COUNTRYID + ") AND DescriptorTypeId = " + WORKSHEET_9M_DAYBOOK);
            
            // Sum of affected rows from every statement, including each per-column update inside
            // the loops.
            return output;      // <-- Breakpoint here
        }
    }
}
