/*
 * Turns a caller's SQL query into document folder objects by running it, then running follow-up
 * queries for the related folder and document rows. Each row is stored as an object array in the
 * ccObjectManager data cache for DigitalDocContainer, keyed by id. Folders are then made by id
 * through ccDigitalDocManagerScreen.DDContainer.createDocument. A folder query is widened to its
 * documents. A document query is widened to the folders holding those documents, and only the
 * matched documents are shown. Both paths reuse the caller's WHERE and ORDER BY text through two
 * string helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Text;

using MiraTro.Components.Database;

using com.elmeren.utilities;
using com.elmeren.containers;
using com.elmeren.database.sql;
using com.elmeren.state;
using com.elmeren.gui.forms;

namespace com.elmeren.database.factories
{
    class QueriedDocumentFolderFactory : IDocumentFolderFactory
    {
        private readonly string _query;
        private readonly enumObjectTypes _objectType;

        public QueriedDocumentFolderFactory(string query, enumObjectTypes objectType)
        {
            _query = query;
            _objectType = objectType;
        }

        public List<ccDigitalDocContainer> LoadDocumentFolders()
        {
            // The type tells what column 0 of the query holds: a folder id for
            // DigitalDocContainer, a document id for DigitalDoc.
            if (_objectType.Equals(enumObjectTypes.DigitalDocContainer))
            {
                return setupDigitalDocContainers(_query);
            }
            else if (_objectType.Equals(enumObjectTypes.DigitalDoc))
            {
                return setupDigitalDocContainersUsingDigitalDocs(_query);
            }

            throw new Exception("Unsupported folder type " + _objectType);
        }

        /// <summary>
        /// Loads the folders selected by sQuery together with their documents. sQuery needs the
        /// folder id in column 0 and a bool deleted flag in column 21; DBNull or a non-bool there
        /// makes the cast throw. Unlike the document-driven path, it does not clear the caches or
        /// recreate DDContainer first.
        /// </summary>
        public static List<ccDigitalDocContainer> setupDigitalDocContainers(string sQuery)
        {
           
            List<ccDigitalDocContainer> ccDigitalDocContainers = new List<ccDigitalDocContainer>();

            // OrderedDictionary keeps insertion order, so the result follows the row order of
            // sQuery.
            OrderedDictionary hashTable = new OrderedDictionary();
            // Take sQuery "... FROM DigitalDocContainer WHERE Deleted = 0 ORDER BY ContainerName
            // DESC". This gives " WHERE Deleted = 0 ORDER BY ContainerName DESC" here and ",
            // ContainerName" below. That column is added to the DISTINCT select list because SQL
            // requires an ORDER BY column to be selected there.
            string whereClause = GetWhereClauseForSubQuery(sQuery);

            string OrderBy = GetOrderByColumns(sQuery);

            StringBuilder keyList = new StringBuilder();

            //load up the initial selection
            NeatCommand objNC = new NeatCommand(sQuery, DBConnection.GetConnection());
            using (IDataReader dataReader = objNC.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    //setup the object
                    object[] container = new object[dataReader.FieldCount];
                    dataReader.GetValues(container);
                    string key = container[0].ToString();

                    // Rows flagged deleted are not kept as folders, but their id still goes into
                    // keyList below.
                    if (!(bool)container[21])
                    {
                        ArrayList alData = new ArrayList { container };
                        // OrderedDictionary.Add throws on a duplicate key, so the query must return each
                        // folder id only once.
                        hashTable.Add(key, alData);
                    }

                    keyList.Append("'" + key + "',");
                }
                dataReader.Close();
            }

            // Returning here skips the document query, so nothing is cached when no row matched or
            // every row was deleted.
            if (hashTable.Count == 0)
            {
                return ccDigitalDocContainers;
            }

            //If the selection of the document folders is capping the number of 
            //selected folders, we need to modify the where clause to select all the documents 
            //from the client side that are in the selected folders.
            if (sQuery.Contains(" TOP "))
            {
                // With keys 12 and 15, keyList is "'12','15'," and the clause becomes " WHERE
                // DigitalDocContainer.DigitalDocContainerId IN ('12','15')". OrderBy is cleared
                // because the new clause carries no ORDER BY.
                whereClause = " WHERE DigitalDocContainer.DigitalDocContainerId IN (" + keyList.Remove(keyList.Length - 1, 1) + ")";

                OrderBy = "";
            }

            ccMultiValueHashTable ccHashDocFile = new ccMultiValueHashTable();
            
            // OrderBy follows the DigitalDoc field list, so columns 0 and 1 stay the document id
            // and folder id read below. The left join keeps documents with no DocImageLink row.
            string docFilesQuery = "SELECT DISTINCT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.DigitalDoc, false) + OrderBy +
                " FROM DigitalDoc INNER JOIN  DigitalDocContainer ON DigitalDoc.DigitalDocContainerID = DigitalDocContainer.DigitalDocContainerID" +
                " LEFT OUTER JOIN  DocImageLink ON DigitalDoc.DigitalDocID = DocImageLink.DocId " + whereClause;

            NeatCommand docFileCommand = new NeatCommand(docFilesQuery, DBConnection.GetConnection());
            using (IDataReader docFileReader = docFileCommand.ExecuteReader())
            {
                while (docFileReader.Read())
                {
                    //setup the object
                    object[] doc_item = new object[docFileReader.FieldCount];
                    docFileReader.GetValues(doc_item);

                    ccID objDocId = new ccID(doc_item[0].ToString());
                    ArrayList doc_container = new ArrayList();
                    doc_container.Add(doc_item);
                    // Each document is cached under its own id as a one-element list, in the same
                    // cache the folders use.
                    ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).addData(objDocId, doc_container);
                    // Documents are grouped by column 1, the folder id that the loop below looks
                    // up.
                    ccHashDocFile.Add(doc_item[1].ToString(), doc_item);
                }

                docFileReader.Close();
            }
            
            IDictionaryEnumerator dicEnumerator = hashTable.GetEnumerator(); // Created DictionaryEnumerator to iterate through all records..
            while (dicEnumerator.MoveNext())
            {
                ccID objDocId = new ccID(dicEnumerator.Key.ToString());

                ArrayList doc_container = (ArrayList)dicEnumerator.Value;

                // A folder without documents gets an empty list, so each cached folder entry has
                // the shape [folder row, documents].
                if (ccHashDocFile.Contains(dicEnumerator.Key.ToString()))
                {
                    doc_container.Add(ccHashDocFile[dicEnumerator.Key.ToString()]);
                }
                else
                {
                    //Set a blank file for the file section.
                    doc_container.Add(new ArrayList());
                }

                ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).addData(objDocId, doc_container);

                ccDigitalDocContainer cr = (ccDigitalDocContainer)ccDigitalDocManagerScreen.DDContainer.createDocument(objDocId);

                ccDigitalDocContainers.Add(cr);
            }

            return ccDigitalDocContainers;
        }

        /// <summary>
        /// Loads the folders holding the documents selected by sQuery, whose column 0 must be a
        /// document id. It first clears the DigitalDocContainer caches and recreates DDContainer,
        /// so earlier folders are dropped even when nothing matches.
        /// </summary>
        public static List<ccDigitalDocContainer> setupDigitalDocContainersUsingDigitalDocs(string sQuery)
        {
            List<ccDigitalDocContainer> ccDigitalDocContainers = new List<ccDigitalDocContainer>();
            ArrayList alSelectedDocuments = new ArrayList();

            string whereClause = GetWhereClauseForSubQuery(sQuery);

            string OrderBy = GetOrderByColumns(sQuery);

            StringBuilder keyList = new StringBuilder();

            ccObjectManager.getContainerCache(enumObjectTypes.DigitalDocContainer).clearCache();
            ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).clearCache();

            ccDigitalDocManagerScreen.createDDContainer();

            //load up the initial selection
            NeatCommand objNC = new NeatCommand(sQuery, DBConnection.GetConnection());

            using (IDataReader dataReader = objNC.ExecuteReader())
            {
                while (dataReader.Read())
                {
                    //setup the object
                    object[] doc_item = new object[dataReader.FieldCount];
                    dataReader.GetValues(doc_item);

                    ccID docIDReport = new ccID(doc_item[0].ToString());

                    alSelectedDocuments.Add(docIDReport);

                    keyList.Append("'" + docIDReport + "',");
                }
                dataReader.Close();
            }

            if (alSelectedDocuments.Count == 0)
            {
                return ccDigitalDocContainers;
            }

            //If the selection of the documents is capping the number of 
            //selected documents, we need to modify the where clause to select all
            //the documents that are in the given document folders.
            if (sQuery.Contains(" TOP "))
            {
                // The IN list holds document ids, e.g. " WHERE DigitalDoc.DigitalDocId IN
                // ('7','9')". Both follow-up queries are then limited to those documents and the
                // folders holding them.
                whereClause = " WHERE DigitalDoc.DigitalDocId IN (" + keyList.Remove(keyList.Length - 1, 1) + ")";

                OrderBy = "";
            }

            ccMultiValueHashTable ccHashDocFile = new ccMultiValueHashTable();
            ArrayList alDocContainers = new ArrayList();

            // Without TOP, the caller's WHERE tail is reused as is. It may name DigitalDoc or
            // DigitalDocContainer columns, since both tables are joined.
            string docFilesQuery = "SELECT DISTINCT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.DigitalDoc, false) +
                " FROM DigitalDoc INNER JOIN   DigitalDocContainer ON DigitalDoc.DigitalDocContainerID = DigitalDocContainer.DigitalDocContainerID" +
                " LEFT OUTER JOIN  DocImageLink ON DigitalDoc.DigitalDocID = DocImageLink.DocId " + whereClause;

            NeatCommand docFileCommand = new NeatCommand(docFilesQuery, DBConnection.GetConnection());

            using (IDataReader docFileReader = docFileCommand.ExecuteReader())
            {
                while (docFileReader.Read())
                {
                    //setup the object
                    object[] doc_item = new object[docFileReader.FieldCount];
                    docFileReader.GetValues(doc_item);

                    ccID docId = new ccID(doc_item[0].ToString());
                    ArrayList alDocFile = new ArrayList();
                    alDocFile.Add(doc_item);
                    ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).addData(docId, alDocFile);
                    string containerId = doc_item[1].ToString();
                    // Grouping by folder id in column 1 lets each folder row below pick up its own
                    // documents.
                    ccHashDocFile.Add(containerId, doc_item);
                    if (!alDocContainers.Contains(containerId))
                    {
                        alDocContainers.Add(containerId);
                    }
                }

                docFileReader.Close();
            }

            //Now add the DigitalDocContainers... 
            ArrayList alDDContainers = new ArrayList();

            // Joining DigitalDoc under the same WHERE tail returns only folders holding at least
            // one matching document. DISTINCT folds the repeats the join makes.
            string sql = "SELECT DISTINCT " + ccSQLFactory.getListOfFieldsToSelectAsSQLString(ccSQLFactory.enumTables.DigitalDocContainer, false) + OrderBy +
                " FROM DigitalDoc INNER JOIN    DigitalDocContainer ON DigitalDoc.DigitalDocContainerID = DigitalDocContainer.DigitalDocContainerID " +
                whereClause;

            NeatCommand objNC2 = new NeatCommand(sql, DBConnection.GetConnection());

            using (IDataReader dataReader2 = objNC2.ExecuteReader())
            {
                while (dataReader2.Read())
                {
                    //setup the object
                    object[] dd_container = new object[dataReader2.FieldCount];
                    dataReader2.GetValues(dd_container);

                    ccID objDocId = new ccID(dd_container[0].ToString());

                    ArrayList doc_container = new ArrayList();
                    doc_container.Add(dd_container);
                    
                    if (ccHashDocFile.Contains(dd_container[0].ToString()))
                    {
                        doc_container.Add(ccHashDocFile[dd_container[0].ToString()]);
                    }
                    else
                    {
                        //Set a blank file for the file section.
                        doc_container.Add(new ArrayList());
                    }

                    ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).addData(objDocId, doc_container);

                    // The order of alDDContainers follows the folder query and sets the order of
                    // the result.
                    alDDContainers.Add(objDocId);
                }

                dataReader2.Close();
            }

            foreach (ccID objAFD in alDDContainers)
            {
                ccDigitalDocContainer cr = (ccDigitalDocContainer)ccDigitalDocManagerScreen.DDContainer.createDocument(objAFD);

                // All documents are hidden first. Then only those from the first selection that
                // this folder holds are shown again.
                cr.setElRecsVisibility(false);
                for (int j = alSelectedDocuments.Count, i = 0; i < j; i++)
                {
                    if (cr.getDocument((ccID)alSelectedDocuments[i]) != null)
                    {
                        cr.setElRecVisibility((ccID)alSelectedDocuments[i], true);
                    }
                }

                // Folders left with no visible document are left out of the result, but their
                // cache entries remain.
                if (cr.VisibleDocuments > 0)
                {
                    ccDigitalDocContainers.Add(cr);
                }
            }

            return ccDigitalDocContainers;
        }

        /// <summary>
        /// Returns everything after the first " ORDER BY ", prefixed with ", " and with " DESC" and
        /// " ASC" removed. For example, "... ORDER BY DocDate DESC, DocTitle" gives ", DocDate,
        /// DocTitle". Matching is case-sensitive, and a query without ORDER BY yields "".
        /// </summary>
        private static string GetOrderByColumns(string sQuery)
        {
            string orderByColumns = "";

            if (sQuery.Contains(" ORDER BY "))
            {
                orderByColumns = ", " + sQuery.Substring(sQuery.IndexOf(" ORDER BY ") + " ORDER BY ".Length).Replace(" DESC", "").Replace(" ASC", "");
            }

            return orderByColumns;
        }

        /// <summary>
        /// Returns sQuery from the first " WHERE " to its end, leading space included, so any ORDER
        /// BY comes along. Without " WHERE " it returns "", and the follow-up queries run
        /// unfiltered.
        /// </summary>
        private static string GetWhereClauseForSubQuery(string sQuery)
        {
            string where = "";
            if (sQuery.Contains(" WHERE "))
            {
                where = sQuery.Substring(sQuery.IndexOf(" WHERE "));
            }
            return where;
        }
    }
}
