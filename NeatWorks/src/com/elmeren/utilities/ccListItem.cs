using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.documents;

namespace com.elmeren.utilities
{
    /// <summary>
    /// One entry of a pick list (a vendor, a category, a payment type...): its ID and the text
    /// shown. An entry of a list type is read from and saved to the database through the data
    /// store of its object type: load gives one row { item value (string), deleted (bool) }, save
    /// gets the same two values, and after a save the store's ID is the one the entry was saved
    /// under (a new entry with a GUID key gets its number there). Entries made with only an ID
    /// and a text ("None", "MISSING DATA") live in memory only.
    /// </summary>
    [Serializable()]
    internal class ccListItem : acNRBase, ICloneable
    {
        private const int iITEM_VALUE = 0;
        private const int iDELETED = 1;

        private string sItemValue = "";

        /// <summary>
        /// Loads the entry with this ID from the database.
        /// </summary>
        public ccListItem(ccID oID, enumObjectTypes eObjectType)
            : base(oID, eObjectType)
        {
            ArrayList alData = load(eObjectType);
            if (alData != null && alData.Count > 0)
            {
                object[] aoRow = (object[])alData[0];
                sItemValue = aoRow[iITEM_VALUE] as string ?? "";
                base.Deleted = Convert.ToBoolean(aoRow[iDELETED]);
                DirtyEvents.ClearDirtyBit();
            }
        }

        /// <summary>
        /// An entry that only lives in memory.
        /// </summary>
        public ccListItem(ccID oID, string sItemValue)
            : base(oID, enumObjectTypes.NOTHING)
        {
            this.sItemValue = sItemValue ?? "";
        }

        /// <summary>
        /// A new entry of a list type; it is written by save.
        /// </summary>
        public ccListItem(ccID oID, enumObjectTypes eObjectType, string sItemValue)
            : base(oID, eObjectType)
        {
            this.sItemValue = sItemValue ?? "";
            DirtyEvents.SendDirtyEventIfClean(this);
        }

        protected ccListItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            sItemValue = info.GetString("sItemValue");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("sItemValue", sItemValue);
        }

        public string ItemValue
        {
            get { return sItemValue; }
            set
            {
                if (!String.Equals(sItemValue, value))
                {
                    sItemValue = value ?? "";
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        #region public override void save()
        /// <summary>
        /// Writes the entry when it has changed; the ID may change to the one it was saved under.
        /// </summary>
        public override void save()
        {
            if (!DirtyEvents.getDirtyBitStatus())
            {
                return;
            }
            ArrayList alData = new ArrayList();
            alData.Add(sItemValue);
            alData.Add(Deleted);
            DataStore.save(alData, ID);
            ID = DataStore.getID();
            DirtyEvents.ClearDirtyBit();
        }
        #endregion

        /// <summary>
        /// A copy under the same ID; it is dirty when this entry is, or when MakeDirtyWhenCloned is
        /// set.
        /// </summary>
        public object Clone()
        {
            ccListItem oClone = new ccListItem(ID, ObjectType, sItemValue);
            oClone.Deleted = Deleted;
            oClone.UserID = UserID;
            if (!DirtyEvents.getDirtyBitStatus() && !MakeDirtyWhenCloned)
            {
                oClone.DirtyEvents.ClearDirtyBit();
            }
            return oClone;
        }

        #region Equality: by the text, without regard to case or surrounding spaces
        /// <summary>
        /// True for another entry or a string with the same text, whatever its case or the spaces
        /// around it.
        /// </summary>
        public override bool Equals(object obj)
        {
            string sOther;
            if (obj is ccListItem)
            {
                sOther = ((ccListItem)obj).ItemValue;
            }
            else if (obj is string)
            {
                sOther = (string)obj;
            }
            else
            {
                return false;
            }
            return String.Equals(sItemValue.Trim(), sOther.Trim(), StringComparison.CurrentCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            return sItemValue.Trim().ToUpper().GetHashCode();
        }
        #endregion

        public override string ToString()
        {
            return sItemValue;
        }

        #region Comparers
        /// <summary>
        /// The last selected entry first, then by text, without regard to case.
        /// </summary>
        internal class ccListItemComparer : IComparer
        {
            private readonly ccID oLastSelectedID;

            public ccListItemComparer(ccID oLastSelectedID)
            {
                this.oLastSelectedID = oLastSelectedID;
            }

            public int Compare(object x, object y)
            {
                ccListItem oX = (ccListItem)x;
                ccListItem oY = (ccListItem)y;
                if (oLastSelectedID != null)
                {
                    bool bXIsLast = oLastSelectedID.Equals(oX.ID);
                    bool bYIsLast = oLastSelectedID.Equals(oY.ID);
                    if (bXIsLast != bYIsLast)
                    {
                        return bXIsLast ? -1 : 1;
                    }
                }
                return CompareValues(oX.ItemValue, oY.ItemValue);
            }

            protected virtual int CompareValues(string sX, string sY)
            {
                return String.Compare(sX, sY, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Tax categories are "form::category": by form, then by category, the last selected first.
        /// </summary>
        internal class ccTaxCategoryListItemComparer : ccListItemComparer
        {
            public ccTaxCategoryListItemComparer(ccID oLastSelectedID)
                : base(oLastSelectedID)
            {
            }

            protected override int CompareValues(string sX, string sY)
            {
                string[] asX = sX.Split(new string[] { ccList.FORM_ITEM_SEPERATOR }, 2, StringSplitOptions.None);
                string[] asY = sY.Split(new string[] { ccList.FORM_ITEM_SEPERATOR }, 2, StringSplitOptions.None);
                int iResult = String.Compare(asX[0], asY[0], StringComparison.CurrentCultureIgnoreCase);
                if (iResult == 0)
                {
                    iResult = String.Compare(asX[asX.Length - 1], asY[asY.Length - 1], StringComparison.CurrentCultureIgnoreCase);
                }
                return iResult;
            }
        }
        #endregion
    }
}
