/*
 * Loads and saves user data for the user objects through stored procedures, one store class per
 * kind of object. acUserDataStore holds what the stores share: the ID and data set through setID
 * and setData, and helpers that build commands bound to the current user. Rules and session values
 * are kept as (id, value) rows, where the id is the value's position in the object's row array.
 * LoadUserValues turns those rows into a position-to-value table, and SaveUserValues writes them
 * back one command per value. Profiles use one wide row whose positions match a fixed list of save
 * parameters, and the user manager only lists profile IDs.
 */
using System;
using System.Collections;
using System.Data;
using com.elmeren.io.datasource;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Database;

namespace com.elmeren.user
{
    /// <summary>
    /// Common part of the user data stores: the ID they work on and the data set before a save.
    /// </summary>
    internal abstract class acUserDataStore : inDataStore
    {
        /// <summary>
        /// Only setID and getID use this field; the load and save methods below take their key from
        /// their argument, from the row or from the current user.
        /// </summary>
        private ccID oID;
        /// <summary>
        /// Only the session store reads this list, and it uses it as the name of the save to run.
        /// </summary>
        protected ArrayList alData;

        /// <summary>
        /// Returns the object's rows, each an object array whose positions follow that object's
        /// table columns.
        /// </summary>
        public abstract ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache);
        public abstract void save(ArrayList oDataArray, ccID oID);

        /// <summary>
        /// Users, profiles, rules and sessions are never deleted through their store.
        /// </summary>
        public virtual void delete(bool bHardDelete, ccID oID)
        {
            throw new NotSupportedException(GetType().Name + " cannot delete");
        }

        public virtual void restore(ccID oID)
        {
            throw new NotSupportedException(GetType().Name + " cannot restore");
        }

        public void setData(ArrayList oInputDataList)
        {
            alData = oInputDataList;
        }

        public void setID(ccID oID)
        {
            this.oID = oID;
        }

        public ccID getID()
        {
            return oID;
        }

        /// <summary>
        /// Every command built here carries the current user's ID from ccObjectManager, so methods
        /// that use it work on that user whatever oID they are given.
        /// </summary>
        protected static NeatCommand NewUserCommand(string sProcedure)
        {
            NeatCommand oCommand = new NeatCommand(sProcedure, DBConnection.GetConnection());
            oCommand.Parameters.Add("@UserId", SqlDbType.UniqueIdentifier).Value = ccObjectManager.getCurrentUserID().ToGuid();
            return oCommand;
        }

        /// <summary>
        /// The values of the current user's (id, value) rows (rules or session values), by id.
        /// </summary>
        protected static Hashtable LoadUserValues(string sProcedure)
        {
            Hashtable htValues = new Hashtable();
            using (IDataReader oReader = NewUserCommand(sProcedure).ExecuteReader())
            {
                while (oReader.Read())
                {
                    // Column 0 becomes an int key, so "7" is stored under 7; if an id appears
                    // twice, the later row overwrites the earlier one. A DBNull value becomes
                    // null.
                    htValues[Convert.ToInt32(oReader.GetValue(0))] = oReader.IsDBNull(1) ? null : oReader.GetValue(1).ToString();
                }
            }
            return htValues;
        }

        /// <summary>
        /// Writes each value that is set under its position as id.
        /// </summary>
        protected static void SaveUserValues(string sProcedure, string sIdParameter, string sValueParameter, object[] aoValues)
        {
            // The position is the id: aoValues[5] is written with id 5. Null entries are skipped
            // and write nothing.
            for (int i = 0; i < aoValues.Length; i++)
            {
                if (aoValues[i] == null)
                {
                    continue;
                }
                // Each non-null value gets its own command and its own round trip.
                NeatCommand oCommand = NewUserCommand(sProcedure);
                oCommand.Parameters.Add(sIdParameter, SqlDbType.Int).Value = i;
                oCommand.Parameters.Add(sValueParameter, SqlDbType.NVarChar).Value = ToText(aoValues[i]);
                oCommand.ExecuteNonQuery();
            }
        }

        private static string ToText(object oValue)
        {
            if (oValue is DateTime)
            {
                // The round-trip format "o" keeps the full precision and the DateTime kind, and it
                // does not depend on culture.
                return ((DateTime)oValue).ToString("o");
            }
            // Invariant culture makes 1.5 always become "1.5", whatever the culture of the
            // machine.
            return Convert.ToString(oValue, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The IDs of all user profiles (ccUserManager).
    /// </summary>
    internal class ccUserManagerDataStore : acUserDataStore
    {
        public override ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache)
        {
            ArrayList alProfileIDs = new ArrayList();
            // No user parameter is sent, so every profile's ID is returned. Column 0 of each row
            // is wrapped as a ccID through its string form.
            NeatCommand oCommand = new NeatCommand("DBPSP_GetUserProfilesAll", DBConnection.GetConnection());
            using (IDataReader oReader = oCommand.ExecuteReader())
            {
                while (oReader.Read())
                {
                    alProfileIDs.Add(new ccID(oReader.GetValue(0).ToString()));
                }
            }
            return alProfileIDs;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            throw new NotSupportedException("The user manager saves each profile through its own store");
        }
    }

    /// <summary>
    /// One user profile (ccUserProfile): a row of its 25 columns, in the order of table
    /// USERPROFILE; empty numbers read as 0.
    /// </summary>
    internal class ccUserProfileDataStore : acUserDataStore
    {
        /// <summary>
        /// These 23 names match row positions 0 to 22. The date columns at 23 and 24 have no
        /// parameter, so save never writes them.
        /// </summary>
        private static readonly string[] asSAVE_PARAMETERS = {
            "@UserProfileId", "@UserId", "@FirstName", "@LastName", "@Phone1", "@Phone2", "@CellPhone", "@FAX", "@Email",
            "@Street", "@POBox", "@City", "@StateId", "@CountryId", "@PostalCode", "@Web", "@CompanyName", "@Title",
            "@GroupId", "@LocationNameId", "@EmployeeId", "@SSN", "@MainProfile" };
        /// <summary>
        /// These are the StateId, CountryId and LocationNameId positions in the parameter list.
        /// </summary>
        private static readonly int[] aiINT_COLUMNS = { 12, 13, 19 };
        private const int iMAIN_PROFILE = 22;
        private const int iDATE_CREATED = 23;
        private const int iDATE_MODIFIED = 24;

        public override ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache)
        {
            ArrayList alRows = new ArrayList();
            NeatCommand oCommand = new NeatCommand("DBPSP_GetUserProfile", DBConnection.GetConnection());
            oCommand.Parameters.Add("@UserProfileId", SqlDbType.UniqueIdentifier).Value = oID.ToGuid();
            using (IDataReader oReader = oCommand.ExecuteReader())
            {
                // Only the first row is read. If there is no row, the returned list is empty.
                if (oReader.Read())
                {
                    object[] aoRow = new object[oReader.FieldCount];
                    oReader.GetValues(aoRow);
                    for (int i = 0; i < aoRow.Length; i++)
                    {
                        // DBNull becomes plain null, so the steps below and the callers only need
                        // to test for null.
                        if (aoRow[i] == DBNull.Value)
                        {
                            aoRow[i] = null;
                        }
                    }
                    foreach (int iColumn in aiINT_COLUMNS)
                    {
                        // For example, a null StateId reads as 0, and a stored value such as "12"
                        // becomes the int 12.
                        aoRow[iColumn] = aoRow[iColumn] == null ? 0 : Convert.ToInt32(aoRow[iColumn]);
                    }
                    // A null value reads as false.
                    aoRow[iMAIN_PROFILE] = aoRow[iMAIN_PROFILE] != null && Convert.ToBoolean(aoRow[iMAIN_PROFILE]);
                    // Missing dates read as the current local time.
                    aoRow[iDATE_CREATED] = aoRow[iDATE_CREATED] == null ? DateTime.Now : Convert.ToDateTime(aoRow[iDATE_CREATED]);
                    aoRow[iDATE_MODIFIED] = aoRow[iDATE_MODIFIED] == null ? DateTime.Now : Convert.ToDateTime(aoRow[iDATE_MODIFIED]);
                    alRows.Add(aoRow);
                }
            }
            return alRows;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            // The row is the first element of the list, and its positions follow
            // asSAVE_PARAMETERS.
            object[] aoRow = (object[])oDataArray[0];
            NeatCommand oCommand = new NeatCommand("DBPSP_SaveUserProfile", DBConnection.GetConnection());
            for (int i = 0; i < asSAVE_PARAMETERS.Length; i++)
            {
                object oValue = aoRow[i];
                // ccID values such as the profile and user IDs become Guids, so ToDbType picks
                // UniqueIdentifier for them.
                if (oValue is ccID)
                {
                    oValue = ((ccID)oValue).ToGuid();
                }
                else if (i == iMAIN_PROFILE)
                {
                    // The flag is sent as a tinyint, 1 or 0.
                    oValue = (byte)((bool)oValue ? 1 : 0);
                }
                // The SQL type follows the value's runtime type. A null is sent as DBNull with
                // type NVarChar.
                oCommand.Parameters.Add(asSAVE_PARAMETERS[i], ToDbType(oValue)).Value = oValue ?? DBNull.Value;
            }
            oCommand.ExecuteNonQuery();
        }

        private static SqlDbType ToDbType(object oValue)
        {
            // For example, an int StateId maps to Int. Strings, other types and null map to
            // NVarChar.
            if (oValue is Guid) return SqlDbType.UniqueIdentifier;
            if (oValue is int) return SqlDbType.Int;
            if (oValue is byte) return SqlDbType.TinyInt;
            return SqlDbType.NVarChar;
        }
    }

    /// <summary>
    /// The current user's rules (ccUserRules): one row of 42 values, value n stored as rule
    /// value n; a value never stored is null, so the rule keeps its default.
    /// </summary>
    internal class ccUserRulesDataStore : acUserDataStore
    {
        private const int iRULE_COUNT = 42;

        public override ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache)
        {
            // Rows with an id outside 0 to 41 are ignored. Positions that have no row stay null.
            Hashtable htValues = LoadUserValues("DBPSP_GetUserRuleValuesByUserId");
            object[] aoRow = new object[iRULE_COUNT];
            foreach (DictionaryEntry oEntry in htValues)
            {
                int i = (int)oEntry.Key;
                if (i >= 0 && i < iRULE_COUNT)
                {
                    aoRow[i] = oEntry.Value;
                }
            }
            ArrayList alRows = new ArrayList();
            alRows.Add(aoRow);
            return alRows;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            // The nulls in the row are skipped, so rules that are still at their default are not
            // written.
            SaveUserValues("DBPSP_SaveUserRuleValue", "@RuleValueId", "@RuleValue", (object[])oDataArray[0]);
        }
    }

    /// <summary>
    /// The current user's session values (ccUserSession): (id, value) rows, the id being the
    /// value's position. setData names the save: "SaveUserSession" writes every value,
    /// "SaveUserSessionSplitCounter" only the split counter.
    /// </summary>
    internal class ccUserSessionDataStore : acUserDataStore
    {
        private const string sSAVE_SPLIT_COUNTER = "SaveUserSessionSplitCounter";

        public override ArrayList load(ccID oID, enumObjectTypes ObjectTypeDataCache)
        {
            ArrayList alRows = new ArrayList();
            // Each entry becomes {id, value}. Hashtable enumeration order is unspecified, so the
            // rows come back in no set order.
            foreach (DictionaryEntry oEntry in LoadUserValues("DBPSP_GetUserSessionValuesByUserId"))
            {
                alRows.Add(new object[] { oEntry.Key, oEntry.Value });
            }
            return alRows;
        }

        public override void save(ArrayList oDataArray, ccID oID)
        {
            object[] aoValues = (object[])oDataArray[0];
            // The first element of the list given to setData decides the save. For example,
            // setData(new ArrayList { "SaveUserSessionSplitCounter" }) takes this branch, while
            // any other value, or no setData call, writes every value.
            if (alData != null && alData.Count > 0 && sSAVE_SPLIT_COUNTER.Equals(alData[0]))
            {
                NeatCommand oCommand = NewUserCommand("DBPSP_SaveUserSessionSplitCounter");
                // Only the value at the SplitCounter position is sent, and it is passed as it is,
                // without conversion.
                oCommand.Parameters.Add("@SplitCounter", SqlDbType.Int).Value = aoValues[(int)enumUserSession_TableColumns.SplitCounter];
                oCommand.ExecuteNonQuery();
                return;
            }
            SaveUserValues("DBPSP_SaveUserSessionValue", "@SessionValueId", "@SessionValue", aoValues);
        }
    }
}
