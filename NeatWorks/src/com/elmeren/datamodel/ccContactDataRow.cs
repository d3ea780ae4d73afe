using System.Data;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.utilities;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// A row of the contacts grid; its image columns show whether the card has an image.
    /// </summary>
    internal class ccContactDataRow : acDataRow
    {
        public ccContactDataRow(DataRow oDataRow, int iLineNumber)
            : base(oDataRow, iLineNumber)
        {
        }

        /// <summary>
        /// The name and address columns are worked out from other fields; the contact's line
        /// item hands them the new text when one of those fields changes. A grid without the
        /// column ignores them.
        /// </summary>
        public void populateFullName(string sFullName)
        {
            setColumnValue("FullName", sFullName);
        }

        public void populateDisplayName(string sDisplayName)
        {
            setColumnValue("DisplayName", sDisplayName);
        }

        public void populateFullAddress(string sFullAddress)
        {
            setColumnValue("FullAddress", sFullAddress);
        }

        public void populateFavorite(bool bFavorite)
        {
            setColumnValue("Favorite", bFavorite);
        }

        protected override void populateSpecialColumns(acNRBase oDocument)
        {
            ccContactLineItem oLineItem = oDocument as ccContactLineItem;
            if (oLineItem == null && oDocument is ccContact)
                oLineItem = ((ccContact)oDocument).getLineItem() as ccContactLineItem;
            if (oLineItem != null)
            {
                setColumnValue(SystemColumnNames.NR_IMAGE_COLUMN, oLineItem.getAttachedStatus());
                setColumnValue(SystemColumnNames.NR_ATTACHED_TEXT_COLUMN, oLineItem.getAttachedText());
            }
        }
    }
}
