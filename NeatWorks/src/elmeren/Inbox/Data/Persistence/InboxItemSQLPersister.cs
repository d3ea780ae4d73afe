/*
 * Stores each inbox item as one row holding its ID and its serialized text, using SQL text kept in
 * the project resources. Loading deserializes every row. A row that fails is logged, deleted by ID
 * without touching page images, and reported through InboxItemLoadingFailed, and reading then
 * moves on to the next row. Saving runs the update or insert statement as the caller chooses, and
 * a full delete removes the item's images from storage before the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ElmeRen.Inbox.Data.Persistence;
using MiraTro.Components.Database;
using MiraTro.Components.Logging;

namespace ElmeRen.Inbox.Data.Persistence
{
    internal class InboxItemSQLPersister :IInboxItemPersister
    {
        public event InboxItemLoadingFailDelegate InboxItemLoadingFailed = delegate { };

        public List<IInboxItem> LoadAllInboxItems()
        {
            List<IInboxItem> items = new List<IInboxItem>();

            NeatCommand cmd = new NeatCommand(Properties.Resources.SQL_InboxItemLoad, DBConnection.GetConnection());
            using (IDataReader reader = cmd.ExecuteReader())
            {
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // Column 0 is read as the item ID and column 1 as the serialized item
                        // text.
                        object[] rowValues = new object[reader.FieldCount];
                        reader.GetValues(rowValues);
                        try
                        {
                            IInboxItem item = BaseInboxItem.Deserialize((String)rowValues[1]);
                            items.Add(item);
                        }
                        catch (Exception e)
                        {
                            ccErrorLogger.logError("InboxItemSQLPersister", "LoadAllInboxItems", e,
                                            "Error while loading inbox item", false, true);

                            // The cleanup delete has its own catch so a failure there cannot stop
                            // the loop; the event is still raised for this row.
                            try
                            {
                                if (rowValues[0] != null)
                                {
                                    DeleteInboxItemWithoutPages((Guid)rowValues[0]);
                                }
                            }
                            catch(Exception)
                            {
                                //Ignore
                            }
                            InboxItemLoadingFailed();
                        }
                    }
                    reader.Close();
                }
            }

            return items;
        }

        public void SaveInboxItem(IInboxItem item, bool itemAlreadyExists)
        {
            string cmdText;
            // The caller chooses insert or update; both statements take the same two parameters.
            if (itemAlreadyExists)
            {
                cmdText = Properties.Resources.SQL_InboxItemUpdate;
            }
            else
            {
                cmdText = Properties.Resources.SQL_InboxItemInsert;
            }
            NeatCommand cmd = new NeatCommand(cmdText, DBConnection.GetConnection());
            cmd.Parameters.Add("InboxItemId", SqlDbType.UniqueIdentifier).Value = item.ID;
            cmd.Parameters.Add("InboxItemData", SqlDbType.NText).Value = item.Serialize();
            cmd.ExecuteNonQuery();
        }

        public void DeleteInboxItem(IInboxItem item)
        {
            // Images go first, then the row; the load path calls only the row delete, since a row
            // that failed to deserialize yields no item whose images could be removed.
            item.RemoveImagesFromPersistentStorage();
            DeleteInboxItemWithoutPages(item.ID);
        }

        private static void DeleteInboxItemWithoutPages(Guid id)
        {
            NeatCommand cmd = new NeatCommand(Properties.Resources.SQL_InboxItemDelete, DBConnection.GetConnection());
            cmd.Parameters.Add("InboxItemId", SqlDbType.UniqueIdentifier).Value = id;
            cmd.ExecuteNonQuery();
        }
    }
}
