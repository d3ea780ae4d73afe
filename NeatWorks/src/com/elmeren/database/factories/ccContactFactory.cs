using System;
using System.Collections;
using System.Text;
using System.Data;



using com.elmeren.utilities;

namespace com.elmeren.database.factories
{
    class ccContactFactory
    {
        const int iTRUE = 1;

        private static bool bCalledFromFavorites = false;

        /// <summary>
        /// Loads contacts for sQuery without deleted records.
        /// </summary>
        public static ArrayList SetupContacts(string sQuery)
        {
            return SetupContacts(sQuery, false);
        }


        /// <summary>
        /// Runs sQuery, loads the matching contacts and their child records into the data cache,
        /// and returns their documents. sQuery must select the contact fields with the ID in column
        /// 0 and the delete flag in column 23. Callers iterate the result as ccContact, so the
        /// documents must be of that type.
        /// </summary>
        public static ArrayList SetupContacts(string sQuery, bool bIncludeDeleted)
        {
            ArrayList alContacts = new ArrayList();
            Hashtable htContacts = new Hashtable();

            // attach the where clause to the subsequent queries to limit number of results
            string whereClauseForSubQuery = GetWhereClauseForSubQuery(sQuery);


            // Sub-queries run only after at least one contact is found; an empty result returns
            // before any of them.
            htContacts = LoadContactHash(sQuery, bIncludeDeleted);

            // if no contact(s) were found, simply return
            if (htContacts.Count == 0)
                return alContacts;

            // List to hold actionitems which are found for that contactID, useful is case of multifind
            ccMultiValueHashTable htActionItemsInContact = new ccMultiValueHashTable();

            // build a query to fetch actionItems which were found to be related
            // to the contacts which were found in the earlier query
            // add the results to the cache
            LoadActionItemsIntoCache(whereClauseForSubQuery, htActionItemsInContact);

            // build a query to fetch contactAddress which were found to be related
            // to the contacts which were found in the earlier query
            // add the results to the cache
            LoadContactAddressIntoCache(whereClauseForSubQuery);

            // build a query to fetch contactPhones which were found to be related
            // to the contacts which were found in the earlier query
            // add the results to the cache
            LoadContactPhoneIntoCache(whereClauseForSubQuery, "1");
            // The view holds five phone columns, PhoneID1 to PhoneID5, so each one needs its own
            // join and query.
            LoadContactPhoneIntoCache(whereClauseForSubQuery, "2");
            LoadContactPhoneIntoCache(whereClauseForSubQuery, "3");
            LoadContactPhoneIntoCache(whereClauseForSubQuery, "4");
            LoadContactPhoneIntoCache(whereClauseForSubQuery, "5");

            // build a query to fetch contactEmails which were found to be related
            // to the contacts which were found in the earlier query
            // add the results to the cache
            LoadContactEmailIntoCache(whereClauseForSubQuery);

            // build a query to fetch contactUrls which were found to be related
            // to the contacts which were found in the earlier query
            // add the results to the cache
            LoadContactUrlIntoCache(whereClauseForSubQuery);

            // run thru the contacts in the contacts found list and add to data cache
            alContacts = CreateContactsAndAddToContactContainer(htContacts, htActionItemsInContact);

            // Add contact to the global "Favorites" contact list.
            AddToFavorites(alContacts);

            return alContacts;
        }

        static void AddToFavorites(ArrayList oContactsList)
        {
            // GetFavorites sets this flag so the contacts it is loading are not re-registered as
            // favorites. The flag is static, so it also applies to any other SetupContacts call
            // made while GetFavorites runs.
            if (!bCalledFromFavorites)
            {
                System.Collections.Generic.List<com.elmeren.utilities.favorites.inFavorite> newFavorites
                        = new System.Collections.Generic.List<com.elmeren.utilities.favorites.inFavorite>(oContactsList.Count);
                foreach (containers.ccContact oContact in oContactsList)
                {
                    // A line item that does not implement inFavorite is added as null.
                    newFavorites.Add(oContact.getLineItem() as com.elmeren.utilities.favorites.inFavorite);
                }

                state.ccObjectManager.GetFavoriteManager().addFavorites(newFavorites);
            }
        }

        /// <summary>
        /// Returns a map from contact ID string to an ArrayList whose only element is the row
        /// array. Deleted rows are skipped unless bIncludeDeleted is set.
        /// </summary>
        static Hashtable LoadContactHash(string sQuery, bool bIncludeDeleted)
        {
            Hashtable htContacts = new Hashtable();
            // fetch the actual contact(s) here using the query string
            MiraTro.Components.Database.NeatCommand neatCommand = new MiraTro.Components.Database.NeatCommand(sQuery, MiraTro.Components.Database.DBConnection.GetConnection());

            using (IDataReader sqlReader = neatCommand.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    // A fresh array is needed for every row, because the array itself is stored in
                    // the cache rather than copied.
                    object[] values = new object[sqlReader.FieldCount];
                    sqlReader.GetValues(values);

                    // the first column is the contact id, column 23 the record's delete state
                    string strContactId = values[0].ToString();
                    // This cast throws if the column holds DBNull, so column 23 must always be a
                    // non-null bit.
                    bool bRecordDeleted = (bool)values[23];

                    if (bRecordDeleted && !bIncludeDeleted)
                    {
                        // this record is deleted so don't add it to the contacts found list
                        continue;
                    }

                    ArrayList newCompleteContactRecord = new ArrayList();
                    newCompleteContactRecord.Add(values);

                    // Hashtable.Add throws on a duplicate key, so sQuery must return at most one
                    // row per contact ID.
                    htContacts.Add(strContactId, newCompleteContactRecord);
                }
                sqlReader.Close();

            }

            return htContacts;
        }

        /// <summary>
        /// Attaches action items to each record, caches it under its ID, and returns one document
        /// per contact, in hash order rather than query order.
        /// </summary>
        static ArrayList CreateContactsAndAddToContactContainer(Hashtable oContactHash, ccMultiValueHashTable htActionItemsInContact)
        {
            ArrayList oContactsList = new ArrayList();
            // run thru the contacts in the contacts found list; create contacts out of that and add those to the cache
            IDictionaryEnumerator enumerator = oContactHash.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ccID oDocId = new ccID(enumerator.Key.ToString());
                // create the contact
                ArrayList oThisContactRecord = (ArrayList)enumerator.Value;

                // add the actionItems for this contact to the contact record
                if (htActionItemsInContact.Contains(enumerator.Key.ToString()))
                {
                    oThisContactRecord.Add(htActionItemsInContact[enumerator.Key.ToString()]);
                }
                else
                {
                    oThisContactRecord.Add(new ArrayList());
                }

                //create a data element and element for this account, ArrayList of all records containing 
                // i the main account, phone, action items, addressess, etc and add it to cache

                state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(oDocId, oThisContactRecord);

                // check if a document already exists for this contact already
                documents.acDocument oDoc = state.ccObjectManager.getContainerCache(enumObjectTypes.Contact).getDocumentByDocID(oDocId);
                // An existing document is reused, so loading a contact again does not create a
                // second document for the same ID.
                if (oDoc == null)
                {
                    // The contacts screen makes the contact container when it first searches;
                    // contacts loaded before it was opened (the keyword index) get it made here.
                    if (gui.forms.ccContactManagerScreen.ContactContainer == null)
                        gui.forms.ccContactManagerScreen.createContactContainer();
                    // create a doc for this contact
                    oDoc = gui.forms.ccContactManagerScreen.ContactContainer.createDocument(oDocId);
                }

                // add the doc to teh conatct list
                oContactsList.Add(oDoc);
            }

            return oContactsList;
        }

        /// <summary>
        /// Child rows are cached under their own first-column ID in the Contact data cache; no link
        /// to the contact is made here.
        /// </summary>
        static void LoadContactUrlIntoCache(string whereClauseForSubQuery)
        {
            string sqlContactUrl = "SELECT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.ContactUrl, false) +
                                         " FROM CompleteContactView " +
                                         "INNER JOIN    ContactUrl " +
                                         "ON CompleteContactView.UrlID = ContactUrl.ContactUrlID " +
                                         whereClauseForSubQuery;

            MiraTro.Components.Database.NeatCommand neatCommand = new MiraTro.Components.Database.NeatCommand(sqlContactUrl, MiraTro.Components.Database.DBConnection.GetConnection());

            using (IDataReader sqlReader = neatCommand.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    object[] values = new object[sqlReader.FieldCount];
                    sqlReader.GetValues(values);

                    // get the ID
                    ccID oID = new ccID(values[0].ToString());

                    // create the AL to be put into the datacache for cumulative retrieval
                    ArrayList oCompleteContactRecord = new ArrayList();
                    oCompleteContactRecord.Add(values);

                    // add the url record to the cache
                    state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(oID, oCompleteContactRecord);
                }
                sqlReader.Close();
            }
        }

        static void LoadContactEmailIntoCache(string whereClauseForSubQuery)
        {
            string sqlContactEmail = "SELECT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.ContactEmail, false) +
                                         " FROM CompleteContactView " +
                                         "INNER JOIN    ContactEmail " +
                                         "ON CompleteContactView.EmailID = ContactEmail.ContactEmailID " +
                                         whereClauseForSubQuery;

            MiraTro.Components.Database.NeatCommand neatCommand = new MiraTro.Components.Database.NeatCommand(sqlContactEmail, MiraTro.Components.Database.DBConnection.GetConnection());

            using (IDataReader sqlReader = neatCommand.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    object[] values = new object[sqlReader.FieldCount];
                    sqlReader.GetValues(values);

                    // get the ID
                    ccID oID = new ccID(values[0].ToString());

                    // create the AL to be put into the datacache for cumulative retrieval
                    ArrayList oCompleteContactRecord = new ArrayList();
                    oCompleteContactRecord.Add(values);

                    // add the email record to the cache
                    state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(oID, oCompleteContactRecord);
                }
                sqlReader.Close();
            }
        }

        /// <summary>
        /// Besides caching each item under its own ID, this collects the items per contact in
        /// htActionItemsInContact.
        /// </summary>
        static void LoadActionItemsIntoCache(string whereClauseForSubQuery, ccMultiValueHashTable htActionItemsInContact)
        {
            string sqlActionItems = "SELECT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.ActionItem, false) +
                                    " FROM CompleteContactView " +
                                    "INNER JOIN      ActionItem " +
                                    "ON CompleteContactView.ContactID = ActionItem.DocID " +
                                    whereClauseForSubQuery;

            MiraTro.Components.Database.NeatCommand neatCommand = new MiraTro.Components.Database.NeatCommand(sqlActionItems, MiraTro.Components.Database.DBConnection.GetConnection());

            using (IDataReader sqlReader = neatCommand.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    object[] values = new object[sqlReader.FieldCount];
                    sqlReader.GetValues(values);

                    // get the ID
                    ccID oID = new ccID(values[0].ToString());

                    // create the AL to be put into the datacache for cumulative retrieval
                    ArrayList oCompleteContactRecord = new ArrayList();
                    oCompleteContactRecord.Add(values);

                    // add the action item record to the cache
                    state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(oID, oCompleteContactRecord);

                    // add to act it hashtable so that it can be added to alcon hashtable
                    htActionItemsInContact.Add(values[1].ToString(), values);
                }
                sqlReader.Close();
            }
        }

        static void LoadContactAddressIntoCache(string whereClauseForSubQuery)
        {
            string sqlContactAddress = "SELECT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.ContactAddress, false) +
                                         " FROM CompleteContactView " +
                                         "INNER JOIN    ContactAddress " +
                                         "ON CompleteContactView.AddressID = ContactAddress.ContactAddressID " +
                                         whereClauseForSubQuery;

            MiraTro.Components.Database.NeatCommand neatCommand = new MiraTro.Components.Database.NeatCommand(sqlContactAddress, MiraTro.Components.Database.DBConnection.GetConnection());

            using (IDataReader sqlReader = neatCommand.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    object[] values = new object[sqlReader.FieldCount];
                    sqlReader.GetValues(values);

                    // get the ID
                    ccID oID = new ccID(values[0].ToString());

                    // create the AL to be put into the datacache for cumulative retrieval
                    ArrayList oCompleteContactRecord = new ArrayList();
                    oCompleteContactRecord.Add(values);

                    // add the address record to the cache
                    state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(oID, oCompleteContactRecord);
                }
                sqlReader.Close();
            }
        }

        /// <summary>
        /// phoneIDnum is appended to the column name, so it must be one of "1" to "5".
        /// </summary>
        static void LoadContactPhoneIntoCache(string whereClauseForSubQuery, string phoneIDnum)
        {
            string sqlContactPhone = "SELECT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.ContactPhone, false) +
                                         " FROM CompleteContactView " +
                                         "INNER JOIN    ContactPhone " +
                                         "ON CompleteContactView.PhoneID" + phoneIDnum + " = ContactPhone.ContactPhoneID " +
                                         whereClauseForSubQuery;

            MiraTro.Components.Database.NeatCommand neatCommand = new MiraTro.Components.Database.NeatCommand(sqlContactPhone, MiraTro.Components.Database.DBConnection.GetConnection());

            using (IDataReader sqlReader = neatCommand.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    object[] values = new object[sqlReader.FieldCount];
                    sqlReader.GetValues(values);

                    // get the ID
                    ccID oID = new ccID(values[0].ToString());

                    // create the AL to be put into the datacache for cumulative retrieval
                    ArrayList oCompleteContactRecord = new ArrayList();
                    oCompleteContactRecord.Add(values);

                    // add the phone record to the data cache
                    state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(oID, oCompleteContactRecord);
                }
                sqlReader.Close();
            }
        }

        /// <summary>
        /// Gets all contacts which have been marked as Favorites
        /// </summary>
        public static System.Collections.Generic.List<com.elmeren.utilities.favorites.inFavorite> GetFavorites()
        {
            try
            {
                // The finally block resets the flag even when the load throws; otherwise later
                // loads would never add favorites.
                bCalledFromFavorites = true;

                // create a where clause conditions where we ask all contacts marked as favorites
                // get the contacts
                com.elmeren.utilities.ccMultiValueHashTable htSQLCriteria = new com.elmeren.utilities.ccMultiValueHashTable();
                gui.forms.ccGridDescriptor favoriteDescriptor = state.ccObjectManager.getGridDescriptorManager(com.elmeren.utilities.enumObjectTypes.CMGridDescriptorManager).GetDescriptor("Favorite");
                database.sql.ccSearchConditionCriteria objCriteria = new database.sql.ccSearchConditionCriteria();
                objCriteria.Comparator = " (@col = @value) ";
                objCriteria.DBOperations = database.sql.enumDBOperations.DBPStandardFindQuery;
                objCriteria.Descriptor = favoriteDescriptor;
                // The favorite column is matched against the value 1 through the "@col = @value"
                // template.
                objCriteria.setNextValue(1);
                htSQLCriteria.Add(favoriteDescriptor, objCriteria);

                string queryString = database.sql.ccSQLFactory.getSQLSelectStatement(
                                                               database.sql.ccSQLFactory.getListOfFieldsToSelect(database.sql.ccSQLFactory.enumTables.Contact, false),
                                                               htSQLCriteria);

                System.Collections.Generic.List<com.elmeren.utilities.favorites.inFavorite> newFavorites
                        = new System.Collections.Generic.List<com.elmeren.utilities.favorites.inFavorite>();
                // The flag is set, so AddToFavorites is skipped here, and the caller gets the list
                // instead.
                ArrayList oContactsList = SetupContacts(queryString);

                foreach (containers.ccContact oContact in oContactsList)
                {
                    newFavorites.Add(oContact.getLineItem() as com.elmeren.utilities.favorites.inFavorite);
                }

                return newFavorites;
            }
            finally
            {
                bCalledFromFavorites = false;
            }
        }

        public static ArrayList getUsingModificationDate(DateTime dtLastModified, bool bBeforeModification)
        {
            return getUsingModificationDate(dtLastModified, bBeforeModification, false);
        }
        /// <summary>
        /// bBeforeModification selects rows modified at or before dtLastModified; otherwise only
        /// later ones are selected.
        /// </summary>
        public static ArrayList getUsingModificationDate(DateTime dtLastModified, bool bBeforeModification, bool bIncludeDeleted)
        {
            StringBuilder criteriaBuilder = new StringBuilder();

            if (bBeforeModification)
            {
                // Style 120 renders yyyy-mm-dd hh:mi:ss, which drops fractional seconds on both
                // sides. A row modified at 10:15:30.700 therefore counts as 10:15:30 and matches
                // "<=" a cutoff of 10:15:30. The "<=" and ">" branches split the rows at the
                // cutoff with no overlap. Date parts are written without zero padding, and one
                // fixed contact ID is always excluded.
                criteriaBuilder.Append(" WHERE ( CompleteContactView.ContactID != '{744E380B-400C-4269-BAD7-030FA4BD4AC0}'"
                                        + " AND (CONVERT(DateTime, CONVERT(VARCHAR(19), CompleteContactView.DateModified, 120)) <= "
                                        + "CONVERT(DateTime, '" + dtLastModified.Year + "-" + dtLastModified.Month + "-" + dtLastModified.Day + " " + dtLastModified.Hour + ":" + dtLastModified.Minute + ":" + dtLastModified.Second + "')) )");
            }
            else
            {
                criteriaBuilder.Append(" WHERE ( CompleteContactView.ContactID != '{744E380B-400C-4269-BAD7-030FA4BD4AC0}'"
                                        + " AND (CONVERT(DateTime, CONVERT(VARCHAR(19), CompleteContactView.DateModified, 120)) > "
                                        + "CONVERT(DateTime, '" + dtLastModified.Year + "-" + dtLastModified.Month + "-" + dtLastModified.Day + " " + dtLastModified.Hour + ":" + dtLastModified.Minute + ":" + dtLastModified.Second + "')) )");
            }
            string sCriteria = criteriaBuilder.ToString();
            // The LEFT OUTER JOIN can give a contact several rows. DISTINCT merges them only while
            // the selected fields are identical; a leftover duplicate ID makes LoadContactHash
            // throw. The sub-queries reuse this WHERE clause without the join, so it may refer
            // only to CompleteContactView columns.
            string queryString = "SELECT DISTINCT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.Contact, false) + " FROM CompleteContactView LEFT OUTER JOIN DocImageLink" +
                                     " ON CompleteContactView.ContactID = DocImageLink.DocId " + sCriteria;

            return SetupContacts(queryString, bIncludeDeleted);
        }

        public static ArrayList getUsingDateAndContactType(DateTime dtLastModified, bool bBeforeModification, ArrayList olstContactTypeIDs)
        {
            StringBuilder criteriaBuilder = new StringBuilder();
            // The test is the inverse of the one in getUsingModificationDate, but it gives the
            // same split. Deleted rows are always excluded here.
            if (!bBeforeModification)
            {
                criteriaBuilder.Append(" WHERE (CompleteContactView.ContactID != '{744E380B-400C-4269-BAD7-030FA4BD4AC0}'"
                                       + " AND (CONVERT(DateTime, CONVERT(VARCHAR(19), CompleteContactView.DateModified, 120)) > CONVERT(DateTime, '" + dtLastModified.Year + "-" + dtLastModified.Month + "-" + dtLastModified.Day + " " + dtLastModified.Hour + ":" + dtLastModified.Minute + ":" + dtLastModified.Second + "')) )");
            }
            else	// For deletion
            {
                criteriaBuilder.Append(" WHERE ( CompleteContactView.ContactID != '{744E380B-400C-4269-BAD7-030FA4BD4AC0}'"
                                       + " AND (CONVERT(DateTime, CONVERT(VARCHAR(19), CompleteContactView.DateModified, 120)) <= CONVERT(DateTime, '" + dtLastModified.Year + "-" + dtLastModified.Month + "-" + dtLastModified.Day + " " + dtLastModified.Hour + ":" + dtLastModified.Minute + ":" + dtLastModified.Second + "')) )");
            }

            int lstCount = olstContactTypeIDs.Count;
            // An empty type list adds no type filter. The IDs are written unquoted, so each one
            // must render as a SQL number through ToString.
            if (lstCount > 0)
            {
                // The opening "( (" and "IN (" are balanced by the closing ")) )".
                criteriaBuilder.Append(" AND ( (CompleteContactView.ContactTypeId IN (");
                for (int iTemp = 0; iTemp < lstCount; ++iTemp)
                {
                    if (iTemp == 0)
                    {
                        criteriaBuilder.Append(olstContactTypeIDs[iTemp]);
                    }
                    else
                    {
                        criteriaBuilder.Append(", ");
                        criteriaBuilder.Append(olstContactTypeIDs[iTemp]);
                    }
                }
                criteriaBuilder.Append(")) )");
            }
            string sCriteria = criteriaBuilder.ToString();

            string queryString = "SELECT DISTINCT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.Contact, false) + " FROM CompleteContactView LEFT OUTER JOIN DocImageLink" +
                                 " ON CompleteContactView.ContactID = DocImageLink.DocId " + sCriteria;

            return SetupContacts(queryString);
        }

        public static ArrayList getContactsUsingIDs(ArrayList olstContactIDs)
        {
            com.elmeren.utilities.ccMultiValueHashTable htSQLCriteria = new com.elmeren.utilities.ccMultiValueHashTable();
            gui.forms.ccGridDescriptor gdNRIDDescriptor = state.ccObjectManager.getGridDescriptorManager(com.elmeren.utilities.enumObjectTypes.CMGridDescriptorManager).GetDescriptor("ContactID");
            database.sql.ccSearchConditionCriteria objCriteria = new database.sql.ccSearchConditionCriteria();
            // Every ID in olstContactIDs goes into a single IN list.
            objCriteria.Comparator = " (@col IN (@value)) ";
            objCriteria.DBOperations = database.sql.enumDBOperations.DBPStandardFindQuery;
            objCriteria.Descriptor = gdNRIDDescriptor;
            objCriteria.ValueList = olstContactIDs;
            htSQLCriteria.Add(gdNRIDDescriptor, objCriteria);

            string queryString = database.sql.ccSQLFactory.getSQLSelectStatement(
                                                           database.sql.ccSQLFactory.getListOfFieldsToSelect(database.sql.ccSQLFactory.enumTables.Contact, false),
                                                           htSQLCriteria);

            ArrayList oContactsList = SetupContacts(queryString);

            return oContactsList;
        }

        /// <summary>
        /// Returns sync entries for the given contacts and product, caching each row under its
        /// first-column value.
        /// </summary>
        public static ArrayList getContactSyncTable(System.Collections.Generic.List<com.elmeren.utilities.ccID> olstNRIDs, enumProductToSyncWith eProductToSyncWith)
        {
            ArrayList oContactSyncList = new ArrayList();
            Hashtable oContactHashTable = new Hashtable();
            int iCounter;

            StringBuilder strBuilder = new StringBuilder();
            int iTotalRecords = olstNRIDs.Count;
            for (iCounter = 0; iCounter < iTotalRecords; ++iCounter)
            {
                // Each ID is quoted with its single quotes doubled, for example O'Neil becomes
                // 'O''Neil'. The trailing comma is removed below.
                strBuilder.Append("'" + EscapeSqlLiteral(Convert.ToString(olstNRIDs[iCounter])) + "',");
            }

            if (strBuilder.Length > 0)
            {
                strBuilder.Remove(strBuilder.Length - 1, 1);
            }

            string sqlContactSync = "SELECT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.ContactSync, false) + " FROM ContactSync " +
                                    "WHERE ContactId IN (" + strBuilder + ") AND ContactSyncProductId = " + (int)eProductToSyncWith;

            MiraTro.Components.Database.NeatCommand neatCommand = new MiraTro.Components.Database.NeatCommand(sqlContactSync, MiraTro.Components.Database.DBConnection.GetConnection());

            using (IDataReader sqlReader = neatCommand.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    object[] values = new object[sqlReader.FieldCount];
                    sqlReader.GetValues(values);

                    // create the AL to be put into the datacache for cumulative retrieval
                    ArrayList oContactSyncRecord = new ArrayList();
                    oContactSyncRecord.Add(values);

                    // Get the contact id
                    string value = values[0].ToString();

                    // Add throws if two sync rows share the same first column.
                    oContactHashTable.Add(value, oContactSyncRecord);
                }
                sqlReader.Close();
            }

            // if no contact(s) were found, simply return
            if (oContactHashTable.Count == 0)
                return oContactSyncList;


            // run thru the contacts in the Contact Found List; create contacts out of that and add those to the cache
            IDictionaryEnumerator enumerator = oContactHashTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ccID oContactID = new ccID(enumerator.Key.ToString());
                // create the contact
                ArrayList oContactSyncRecord = (ArrayList)enumerator.Value;

                state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(oContactID, oContactSyncRecord);

                com.elmeren.utilities.export.ccContactSync cContactSync = new com.elmeren.utilities.export.ccContactSync(oContactID);

                // add the doc to the contact list
                oContactSyncList.Add(cContactSync);
            }

            return oContactSyncList;
        }

        /// <summary>
        /// No product filter is applied, so rows for every product match. Duplicate first-column
        /// values would throw at Add.
        /// </summary>
        public static ArrayList getContactSyncTable(System.Collections.Generic.List<string> olstExternalIDs)
        {
            ArrayList oContactSyncList = new ArrayList();
            Hashtable oContactHashTable = new Hashtable();
            int iCounter;

            StringBuilder strBuilder = new StringBuilder();
            int iTotalRecords = olstExternalIDs.Count;
            for (iCounter = 0; iCounter < iTotalRecords; ++iCounter)
            {
                strBuilder.Append("'" + EscapeSqlLiteral(olstExternalIDs[iCounter]) + "',");
            }

            if (strBuilder.Length > 0)
            {
                strBuilder.Remove(strBuilder.Length - 1, 1);
            }

            string sqlContactSync = "SELECT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.ContactSync, false) + " FROM ContactSync " +
                                    "WHERE ExternalID IN (" + strBuilder + ")";

            MiraTro.Components.Database.NeatCommand neatCommand = new MiraTro.Components.Database.NeatCommand(sqlContactSync, MiraTro.Components.Database.DBConnection.GetConnection());

            using (IDataReader sqlReader = neatCommand.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    object[] values = new object[sqlReader.FieldCount];
                    sqlReader.GetValues(values);

                    // create the AL to be put into the datacache for cumulative retrieval
                    ArrayList oContactSyncRecord = new ArrayList();
                    oContactSyncRecord.Add(values);

                    // Get the contact id
                    string value = values[0].ToString();

                    oContactHashTable.Add(value, oContactSyncRecord);
                }
                sqlReader.Close();
            }

            // if no contact(s) were found, simply return
            if (oContactHashTable.Count == 0)
                return oContactSyncList;


            // run thru the contacts in the Contact Found List; create contacts out of that and add those to the cache
            IDictionaryEnumerator enumerator = oContactHashTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ccID oContactID = new ccID(enumerator.Key.ToString());
                // create the contact
                ArrayList oContactSyncRecord = (ArrayList)enumerator.Value;

                state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(oContactID, oContactSyncRecord);

                com.elmeren.utilities.export.ccContactSync cContactSync = new com.elmeren.utilities.export.ccContactSync(oContactID);

                // add the doc to the contact list
                oContactSyncList.Add(cContactSync);
            }

            return oContactSyncList;
        }

        /// <summary>
        /// Only sync rows flagged DELETED = 1 for the given product are returned.
        /// </summary>
        public static ArrayList getDeletedContactsSyncTable(enumProductToSyncWith eProductToSyncWith)
        {
            ArrayList oContactSyncList = new ArrayList();
            Hashtable oContactHashTable = new Hashtable();

            string sqlContactSync = "SELECT " + database.sql.ccSQLFactory.getListOfFieldsToSelectAsSQLString(database.sql.ccSQLFactory.enumTables.ContactSync, false) + " FROM ContactSync "
                                    + "WHERE DELETED = 1 AND ContactSyncProductId = " + (int)eProductToSyncWith;

            MiraTro.Components.Database.NeatCommand neatCommand = new MiraTro.Components.Database.NeatCommand(sqlContactSync, MiraTro.Components.Database.DBConnection.GetConnection());

            using (IDataReader sqlReader = neatCommand.ExecuteReader())
            {
                while (sqlReader.Read())
                {
                    object[] values = new object[sqlReader.FieldCount];
                    sqlReader.GetValues(values);

                    // create the AL to be put into the datacache for cumulative retrieval
                    ArrayList oContactSyncRecord = new ArrayList();
                    oContactSyncRecord.Add(values);

                    // Get the contact id
                    string value = values[0].ToString();

                    oContactHashTable.Add(value, oContactSyncRecord);
                }
                sqlReader.Close();
            }

            // if no contact(s) were found, simply return
            if (oContactHashTable.Count == 0)
                return oContactSyncList;


            // run thru the contacts in the Contact Found List; create contacts out of that and add those to the cache
            IDictionaryEnumerator enumerator = oContactHashTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ccID oContactID = new ccID(enumerator.Key.ToString());
                // create the contact
                ArrayList oContactSyncRecord = (ArrayList)enumerator.Value;

                state.ccObjectManager.getDataCache(enumObjectTypes.Contact).addData(oContactID, oContactSyncRecord);

                com.elmeren.utilities.export.ccContactSync cContactSync = new com.elmeren.utilities.export.ccContactSync(oContactID);

                // add the doc to the contact list
                oContactSyncList.Add(cContactSync);
            }

            return oContactSyncList;
        }

        private static string GetWhereClauseForSubQuery(string sQuery)
        {
            string whereClauseForSubQuery = "";
            // Contains and IndexOf here are case-sensitive, so a lowercase " where " is not found
            // and the sub-queries then run with no filter at all. The clause is taken from the
            // first " WHERE " to the end of the string, so any ORDER BY or GROUP BY after it is
            // carried along too. For example, "SELECT a FROM CompleteContactView WHERE x = 1"
            // gives " WHERE x = 1".
            if (sQuery.Contains(" WHERE "))
            {
				whereClauseForSubQuery = sQuery.Substring(sQuery.IndexOf(" WHERE "));
            }
			return whereClauseForSubQuery;
        }

        /// <summary>
        /// Doubles single quotes so that the value stays one SQL string literal. Null is returned
        /// unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string sValue)
        {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }

    }
}
