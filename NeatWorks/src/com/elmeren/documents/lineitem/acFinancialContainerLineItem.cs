/*
 * Represents a financial container as a line item that holds no fields of its own. Both dates
 * report DateTime.MinValue. Serialization writes and reads only what the base class handles.
 * Saving passes the base Save an empty row list, and only while the dirty bit is set. Comment
 * lookup resolves to the base document ID unless a split ID is requested.
 */
using System;

using System.Runtime.Serialization;

using System.Collections;

using com.elmeren.utilities;
using com.elmeren.utilities.events;


using com.elmeren.database.utilities;

using com.elmeren.state;

using com.elmeren.io;

using com.elmeren.datamodel;

using com.elmeren.gui.events;

namespace com.elmeren.documents.lineitem
{
    [Serializable()]
    class acFinancialContainerLineItem : acLineItem, ISerializable
    {
        #region Constructors

        /// <summary>
        /// Passes a null ID to the base, so an item built here carries only the given object type.
        /// </summary>
        public acFinancialContainerLineItem(enumObjectTypes eObjectType) : base(null, eObjectType) { }

        /// <summary>
        /// This serialization constructor does nothing special.
        /// However in doing so derived classes are forced to handle seriazlation themselves.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected acFinancialContainerLineItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion //Constructors

        #region Extra methods that must be overridden

        public override System.DateTime DateCreated
        {
            get { return System.DateTime.MinValue; }
        }

        /// <summary>
        /// Always reports DateTime.MinValue.
        /// </summary>
        public override System.DateTime DateModified
        {
            get
            {
                return System.DateTime.MinValue;
            }
            set
            {
            }
        }

        #endregion // Extra methods that must be overridden

        #region ISerializable Members, VERRRRRRRRY Important
        /// <summary>
        /// This method must be overridden.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        #endregion //ISerializable Members

        #region Other public methods

        public override void save()
        {
            // Writes only when the dirty bit is set. The empty list means no column values of this
            // class reach Save, and the cleared event comes after the write, so a throwing Save
            // leaves the item dirty.
            if (DirtyEvents.getDirtyBitStatus())
            {
                Save(new ArrayList());
                DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
            }
        }

        public override ccID getGuidForCommentRetrieval(bool bReturnSplitIDInstead)
        {
            // This item has no split ID, so a request for one yields null; otherwise comments are
            // keyed by the base document ID.
            if (bReturnSplitIDInstead)
            {
                return null;
            }

            return base.DocumentID;
        }

        public override acLineItem Clear()
        {
            return null;
        }

        public override System.Object Clone()
        {
            return null;
        }

        public override acLineItem Merge(acLineItem oSourceLineItem)
        {
            return null;
        }

        #endregion //Other public methods

        #region Callback

        public override void commentCallBack(ccHasFocus oFocusMePlease)
        {
        }

        #endregion //Callback

    }
}
