using System;
using System.Collections;
using com.elmeren.utilities;

namespace com.elmeren.datamodel
{
    /// <summary>
    /// A row's select box was clicked: the row's ID and the table of rows checked so far.
    /// </summary>
    internal class CBEventArgs : EventArgs
    {
        private readonly ccID _oRowID;
        private readonly Hashtable _htCheckedIDs;

        public CBEventArgs(ccID oRowID, Hashtable htCheckedIDs)
        {
            _oRowID = oRowID;
            _htCheckedIDs = htCheckedIDs;
        }

        public ccID RowID
        {
            get { return _oRowID; }
        }

        public Hashtable CheckedIDs
        {
            get { return _htCheckedIDs; }
        }
    }
}
