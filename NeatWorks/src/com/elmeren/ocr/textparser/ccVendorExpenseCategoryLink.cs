/*
 * Holds one association from a vendor ID to an expense category ID for a user, as a persistent
 * object that tracks changes through dirty events. The setters raise a dirty event only on a real
 * change. Save writes a three-value record through the data store only while dirty, then clears
 * that status. For the native file format the vendor and category are serialized as list items and
 * the IDs are rebuilt from them on load. After deserialization the link is registered with the
 * link manager and saved there.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.utilities.interfaces;
using com.elmeren.documents;
using com.elmeren.io.datasource;
using com.elmeren.io;
using com.elmeren.state;
using MiraTro.Components.Database;
using com.elmeren.gui.forms;

namespace com.elmeren.ocr.textparser
{
    /// <summary>
    /// Summary description for ccVendorExpenseCategoryLink.
    /// </summary>
    [Serializable]
    internal class ccVendorExpenseCategoryLink : acNRBase, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Constructor with parameters passed in.
        /// </summary>
        public ccVendorExpenseCategoryLink(ccID myVendorNameID, ccID myExpenseCategoryID, ccID myUserID) : base((ccID) null, enumObjectTypes.VendorExpenseCategoryLink)
        {
            // The base gets a null ID, and the fields are set directly here, so constructing a
            // link raises no dirty event; the manager raises it itself on new links.
            oVendorNameID = myVendorNameID;
            oExpenseCategoryID = myExpenseCategoryID;
            this.UserID = myUserID;
        }

        #endregion // Constructors

        #region Public properties

        public ccID VendorNameID
        {
            get { return this.oVendorNameID; }
            set
            {
                // Equals is called on the stored ID, so this expects a non-null current value; an
                // equal value returns and leaves the dirty state untouched.
                if (this.oVendorNameID.Equals(value)) return;
                this.oVendorNameID = value;
                this.DirtyEvents.SendDirtyEventIfClean(this);
            }
        }

        public ccID ExpenseCategoryID
        {
            get
            {
                return this.oExpenseCategoryID;
            }

            set
            {
                if (this.oExpenseCategoryID.Equals(value)) return;
                this.oExpenseCategoryID = value;
                this.DirtyEvents.SendDirtyEventIfClean(this);
            }

        }

        public override ccID UserID
        {
            get { return base.UserID; }
            set { base.UserID = value; }
        }

        #endregion

        #region save method

        /// <summary>
        /// Calls the switcher.  The DataStore may be changed by the user so
        /// it can't be hard-wired in.  The save will produce a clean event if/when it is done.
        /// </summary>
        public override void save()
        {
            // Only save if it has been changed
            if (this.DirtyEvents.getDirtyBitStatus())
            {
                // Record order is vendor, category, user; the manager's constructor reads loaded
                // rows back in this same order as record[0], record[1] and record[2].
                object[] record = new object[]{ oVendorNameID, oExpenseCategoryID, UserID};
                ArrayList recordsToBeSaved = new ArrayList();
                recordsToBeSaved.Add(record);

                DataStore.save(recordsToBeSaved, this.ID);
                // Clearing the dirty status afterwards means a second save with no changes in
                // between writes nothing.
                this.DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
            }
        }

        #endregion // save method

        #region delete

        public override object delete(bool bHardDelete)
        {
            // The same three-value record is handed to the data store through setData before the
            // base delete runs with the given hard-delete flag.
            object[] record = new object[]{ oVendorNameID, oExpenseCategoryID, UserID};
            ArrayList recordsToBeSaved = new ArrayList();
            recordsToBeSaved.Add(record);
            DataStore.setData(recordsToBeSaved);
            return base.delete (bHardDelete);
        }

        #endregion // delete

        #region ICloneable Members

        public object Clone()
        {
            // The clone holds the same ccID references; the manager uses such clones as its
            // working copy during a transaction.
            return new ccVendorExpenseCategoryLink(oVendorNameID, this.ExpenseCategoryID, this.UserID);
        }

        #endregion // ICloneable Members


        #region Serialization Support

        // Add the members that need to be saved to the info set
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Stores the vendor list item found by VendorNameID under sVendorName, then again
            // under oVendorNameID when the ID is set; the list is looked up once by enum and once
            // by its string name.
            info.AddValue("sVendorName", 
                ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId).getValueById(this.VendorNameID));

            if(oVendorNameID != null)
            {
                info.AddValue("oVendorNameID", 
                    ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId.ToString()).getValueById(oVendorNameID));
            }
            else
            {
                info.AddValue("oVendorNameID", null);
            }

            // The category name comes from the link manager's lookup for this vendor, which checks
            // user links before system links, not from this link's own category ID.
            info.AddValue("sExpenseCategoryName",
                ccObjectManager.getVendorExpenseCategoryLinkManager().getVendorsExpenseCategoryName(this.VendorNameID));

            if(oExpenseCategoryID != null)
            {
                info.AddValue("oExpenseCategory", 
                    ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId.ToString()).getValueById(oExpenseCategoryID));
            }
            else
            {
                info.AddValue("oExpenseCategory", null);
            }
        }

        // The serialization constructor
        protected ccVendorExpenseCategoryLink(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            int iVendorNameID = 0;
            // Each ID is rebuilt from a stored list item and name pair; the integer starts at 0
            // and the helper may overwrite it through ref before it becomes the ccID string.
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.VendorName, info, "oVendorNameID", "sVendorName", ref iVendorNameID);
            oVendorNameID = new ccID(iVendorNameID.ToString());

            int iExpenseCategoryID = 0;
            NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ExpenseCategory, info, "oExpenseCategory", "sExpenseCategoryName", ref iExpenseCategoryID);
            oExpenseCategoryID = new ccID(iExpenseCategoryID.ToString());
        }

        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(this);

            // Only a link with both IDs set is registered. setNewVendorAssociation puts it in the
            // manager's user table unless that vendor already maps to the same category, and the
            // manager's current link for the vendor is then saved.
            if (null != this.VendorNameID && null != oExpenseCategoryID)
            {
                ccObjectManager.getVendorExpenseCategoryLinkManager().setNewVendorAssociation(oVendorNameID, oExpenseCategoryID); 
                ccObjectManager.getVendorExpenseCategoryLinkManager().getVendorsExpenseCategoryLink(oVendorNameID).save();
            }
        }

        #endregion // Serialization Support

        #region Private Data

        private ccID oVendorNameID = null;
        private ccID oExpenseCategoryID = null;

        #endregion // Private Data
    }
}
