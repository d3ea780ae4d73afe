/*
 * Action-item document holding exactly one ccActionItemLineItem, which carries most of the data
 * and the grid row. The one-argument constructor creates a new item tied to another document,
 * optionally presetting the action type from the list's last selection, and caches it. The
 * two-argument constructor builds the line item for an existing ID. Property reads fall back from
 * the document to its line item, and grid edits are tried on the line item before the reflection
 * path in the base class. save writes the line items only while dirty, then stamps the
 * modification time and clears the dirty state.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.containers;
using com.elmeren.datamodel;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.utilities;
using com.elmeren.utilities.events;

namespace com.elmeren.documents
{
    /// <summary>
    /// Summary description for ccActionItem.
    /// </summary>
    [Serializable()]
    internal class ccActionItem : acDocument, IFocusCallBack, ISerializable
    {
        [NonSerialized] private const string sBASE_NAME = "CON";
        [NonSerialized] private const string sFILE_EXTENSION = "nrt";
        [NonSerialized] private IDataRow _dataRow;

        /// <summary>
        /// Passing null to the base makes it generate a new ID and create line item 0. The line
        /// item then takes that same ID as both its own ID and its DocumentID, and oDocID links it
        /// to the owning document.
        /// </summary>
        public ccActionItem(ccID oDocID) : base(null, enumObjectTypes.ActionItem)
        {
            var oLineItems = LineItemList;
            var oAI = (lineitem.ccActionItemLineItem) oLineItems[0];
            oAI.ID = ID;
            oAI.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            oAI.DocumentID = ID;
            oAI.UserID = UserID;
            oAI.DocID = oDocID;
            ccList apiList =
                ccObjectManager.getListManager().
                    getList(enumObjectTypes.ActionTypeId);
            // The preset is applied only when the user rule is on and the last selected action
            // type still exists and is not deleted.
            if (ccObjectManager.getUserRules().AutoPopLastValue)
            {
                ccID apiID = apiList.GetLastItemSelectedID();
                if (apiID != null && !apiList.IsItemDeleted(apiID))
                    oAI.ActionTypeId = apiID.ToInt();
            }
            oAI.putInDataCache();
            if (bLOAD_INTO_GRID)
                populateVisualDisplay();
        }

        public ccActionItem(ccID oId, 
                            enumObjectTypes eObjectType)
            : base(oId, eObjectType)
        {
            // The override creates the line item through createLineItem, which appends it to
            // LineItemList, and subscribes this document to its dirty events.
            load(enumObjectTypes.Contact);
            if (bLOAD_INTO_GRID)
                populateVisualDisplay();
        }

        protected ccActionItem(SerializationInfo info,
                               StreamingContext context) : base(info, context)
        { }

        public override bool CallBack(ccHasFocus outOfFocus)
        {
            // Leaving a cell saves the whole contact container. A NEW_FOCUS event is accepted with
            // no action. Any other event is offered to the line item first, and the
            // reflection-based base callback runs only if the line item declines.
            if (outOfFocus.EventType == enumEventType.CellFocusChange)
            {
                ccContactManagerScreen.ContactContainer.save();
                return true;
            }
            else if (outOfFocus.EventType != enumEventType.NEW_FOCUS)
            {
                outOfFocus.ObjectTypes = enumObjectTypes.ActionItem;
                if (!getLineItem().CallBack(outOfFocus))
                {
                    if (base.CallBack(outOfFocus))
                        return true;
                    else
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Requires populateVisualDisplay to have run first, since that call is what caches
        /// _dataRow.
        /// </summary>
        public override void SetLineNumber(int lineNumber)
        {
            _dataRow.setLineNumber(lineNumber);
        }

        public override void GetObjectData(SerializationInfo info,
                                           StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The document's own property is tried first. A null result, from a missing property or a
        /// null value, falls back to the line item's property of the same name.
        /// </summary>
        public override object getValue(string sPropertyName)
        {
            object o = base.getValue(sPropertyName);
            if (o == null)
                return this.getLineItem().getValue(sPropertyName);
            return o;
        }

        public override object getValue(ccGridDescriptor oGridDescriptor)
        {
            return getValue(oGridDescriptor.FieldName);
        }

        protected override ArrayList load(enumObjectTypes objectType)
        {
            var oLineItems = new ArrayList();
            var oAI =
                (lineitem.ccActionItemLineItem) createLineItem(ID);
            oAI.DirtyEvents.onDirtyBitSet += DirtyBitSet;
            oLineItems.Add(oAI);
            return oLineItems;
        }

        public override void save()
        {
            // Nothing is written unless the dirty bit is set. The loop bound is captured once
            // before iterating.
            if (DirtyEvents.getDirtyBitStatus())
            {
                for (int i = LineItemList.Count, j = 0; j < i; j++)
                {
                    lineitem.acLineItem li =
                        (lineitem.acLineItem) LineItemList[j];
                    li.save();
                }
                DateModified = DateTime.Now;
                DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
            }
        }

        public override string getSourceInfo()
        {
            return "";
        }

        public override string GetBasicInfo()
        {
            return "";
        }

        public override object Clone()
        {
            // The new item builds, caches and possibly displays its own default line item. That
            // line item is then replaced by a clone of this one, re-pointed at the new document
            // and wired to its dirty handler. The user ID is copied through its string form.
            var oAI = new ccActionItem(null);
            oAI.UserID = new ccID(UserID.ToString());
            oAI.Deleted = Deleted;
            var oLI = (lineitem.ccActionItemLineItem) getLineItem().Clone();
            oLI.DocumentID = oAI.ID;
            oLI.DirtyEvents.onDirtyBitSet += oAI.DirtyBitSet;

            var oLineItemList = new ArrayList();
            oLineItemList.Add(oLI);
            oAI.LineItemList = oLineItemList;
            return oAI;
        }

        public override string getFileExtention()
        {
            return sFILE_EXTENSION;
        }

        public override string getFileNameMinusExtension()
        {
            ccUserProfile oUP = ccObjectManager.getUserManager().
                GetDefaultUserProfile();
            // Joins the prefix with the default profile's names, for example first name A and last
            // name B give "CONA_B".
            return sBASE_NAME + oUP.FirstName + "_" + oUP.LastName;
        }

        public override string getFileFilter()
        {
            // Builds a file-dialog filter of the form "Contact Files (*.nrt)|*.nrt|All Files
            // (*.*)|*.*".
            return "Contact Files (*." + getFileExtention() + ")|*." +
                   getFileExtention() + "|All Files (*.*)|*.*";
        }

        public override void populateVisualDisplay()
        {
            var contactActionItem = ((lineitem.ccActionItemLineItem) getLineItem());
            contactActionItem.populateVisualDisplay();
            // The line item's data row is fetched on the first call only. Later calls refill and
            // re-add the same cached row.
            if (_dataRow == null)
                _dataRow = getLineItem().TableDataRow;
            _dataRow.populateDataRow(this);
            _dataRow.addToTable();
        }

        public string getValueAsString(string sPropertyName)
        {
            object o = getValue(sPropertyName);
            // A null or missing value becomes an empty string.
            if (o == null)
                return "";
            return o.ToString();
        }
    }
}
