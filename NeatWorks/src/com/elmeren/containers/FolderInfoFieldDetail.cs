using System;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.containers
{
    /// <summary>
    /// One field a folder can be described by: its label, the folder kind it belongs to, the grid
    /// descriptor it is edited with (the field's number is the descriptor ID), the list its value
    /// is an ID of (if any), and whether a new folder must have it.
    /// </summary>
    internal class FolderInfoFieldDetail
    {
        private readonly FolderInfoField _field;
        private readonly WorkflowDocumentType _docType;
        private readonly string _labelName;
        private readonly enumObjectTypes _listType;
        private readonly bool _required;

        public FolderInfoFieldDetail(FolderInfoField field, WorkflowDocumentType docType, string labelName,
                                     enumObjectTypes listType, bool required)
        {
            _field = field;
            _docType = docType;
            _labelName = labelName;
            _listType = listType;
            _required = required;
        }

        public FolderInfoField Field
        {
            get { return _field; }
        }

        public WorkflowDocumentType DocType
        {
            get { return _docType; }
        }

        public string LabelName
        {
            get { return _labelName; }
        }

        public bool Required
        {
            get { return _required; }
        }

        public int DescriptorId
        {
            get { return (int)_field; }
        }

        /// <summary>
        /// The object type whose descriptors describe folders of this kind.
        /// </summary>
        public enumObjectTypes FolderType
        {
            get
            {
                return _docType == WorkflowDocumentType.Document
                    ? enumObjectTypes.DigitalDocContainer
                    : enumObjectTypes.ExpenseReport;
            }
        }

        /// <summary>
        /// The descriptor this field is edited with; null for None.
        /// </summary>
        public ccGridDescriptor GetGridDescriptor()
        {
            if (_field == FolderInfoField.None)
            {
                return null;
            }
            return ccObjectManager.getGridDescriptorManager(FolderType).GetDescriptorByID((short)DescriptorId);
        }

        public object GetValue(FolderInfo info)
        {
            return info == null ? null : info[_field];
        }

        /// <summary>
        /// The value as text: a list ID gives the list entry's text, a date its short form (no
        /// text for an unset date), anything else its string.
        /// </summary>
        public string GetDisplayValue(FolderInfo info)
        {
            object oValue = GetValue(info);
            if (oValue == null || oValue == DBNull.Value)
            {
                return "";
            }
            if (_listType != enumObjectTypes.NOTHING)
            {
                int iListItemId = Convert.ToInt32(oValue);
                if (iListItemId == 0)
                {
                    return "";
                }
                ccListItem oItem = ccObjectManager.getListManager().getList(_listType).GetItemById(iListItemId);
                return oItem == null ? "" : oItem.ItemValue;
            }
            if (oValue is DateTime)
            {
                DateTime dtValue = (DateTime)oValue;
                return (dtValue == DateTime.MinValue || ccGeneralUtil.isDateADummy(dtValue)) ? "" : dtValue.ToShortDateString();
            }
            return oValue.ToString();
        }
    }
}
