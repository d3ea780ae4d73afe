using System;
using System.Collections;
using com.elmeren.database.utilities;
using com.elmeren.documents;
using com.elmeren.user;
using com.elmeren.utilities;

namespace com.elmeren.utilities.export
{
    /// <summary>
    /// Links a contact (NRID) to its copy in another program (its ID there, the program, and when
    /// they were last synchronised). A deleted link is kept with its flag set until it is removed.
    /// </summary>
    internal class ccContactSync : acNRBase
    {
        private const int iCONTACT_ID = 1;
        private const int iEXTERNAL_ID = 2;
        private const int iPRODUCT_ID = 3;
        private const int iDELETED = 4;
        private const int iLAST_SYNC_DATE = 5;

        private ccID oNRID;
        private string sExternalID;
        private int iProductID;
        private DateTime dtLastSyncDate;

        /// <summary>
        /// Opens the stored link with this ID.
        /// </summary>
        public ccContactSync(ccID oID)
            : base(oID, enumObjectTypes.ContactSync)
        {
            object[] aoRow = (object[])load(enumObjectTypes.Contact)[0];
            oNRID = new ccID(aoRow[iCONTACT_ID].ToString());
            sExternalID = ccSanitize.getString(aoRow[iEXTERNAL_ID]);
            iProductID = ccSanitize.getInt(aoRow[iPRODUCT_ID], 0);
            base.Deleted = ccSanitize.getBool(aoRow[iDELETED], false);
            dtLastSyncDate = ccSanitize.getDateTime(aoRow[iLAST_SYNC_DATE]);
            DirtyEvents.ClearDirtyBit();
        }

        /// <summary>
        /// A new link of the contact to its copy in the program.
        /// </summary>
        public ccContactSync(ccID oNRID, string sExternalID, enumProductToSync eProduct)
            : base(null, enumObjectTypes.ContactSync)
        {
            this.oNRID = oNRID;
            this.sExternalID = sExternalID ?? "";
            iProductID = (int)eProduct;
            dtLastSyncDate = DateTime.Now;
            DirtyEvents.SendDirtyEventIfClean(this);
        }

        public ccID NRID
        {
            get { return oNRID; }
        }

        public string ExternalID
        {
            get { return sExternalID; }
            set
            {
                if (sExternalID != value)
                {
                    sExternalID = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public DateTime LastSyncDate
        {
            get { return dtLastSyncDate; }
            set
            {
                if (dtLastSyncDate != value)
                {
                    dtLastSyncDate = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Writes the link when it has changed.
        /// </summary>
        public override void save()
        {
            if (!DirtyEvents.getDirtyBitStatus())
                return;
            object[] aoRow = new object[] { ID, oNRID, sExternalID, iProductID, Deleted, dtLastSyncDate };
            DataStore.save(new ArrayList { aoRow }, ID);
            DirtyEvents.ClearDirtyBit();
        }
    }
}
