using System;
using System.Collections.Generic;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.containers
{
    /// <summary>
    /// What the inbox shows of a receipt or document folder: its ID, kind and name, and the
    /// values of the fields a folder can be described by (list IDs, dates, text), read from the
    /// folder's row. It is a snapshot; the folder itself is opened by its ID.
    /// </summary>
    internal class FolderInfo
    {
        private readonly Guid _id;
        private readonly WorkflowDocumentType _documentType;
        private readonly Dictionary<FolderInfoField, object> _values = new Dictionary<FolderInfoField, object>();

        public FolderInfo(Guid id, WorkflowDocumentType documentType)
        {
            _id = id;
            _documentType = documentType;
        }

        public Guid ID
        {
            get { return _id; }
        }

        public WorkflowDocumentType DocumentType
        {
            get { return _documentType; }
        }

        /// <summary>
        /// The folder's name field, empty when it has none.
        /// </summary>
        public string Name
        {
            get
            {
                object oName = this[_documentType == WorkflowDocumentType.Document
                    ? FolderInfoField.DocumentFolderName
                    : FolderInfoField.ReceiptFolderName];
                return oName == null ? "" : oName.ToString();
            }
        }

        /// <summary>
        /// The value of a field, or null when the folder has none.
        /// </summary>
        public object this[FolderInfoField field]
        {
            get
            {
                object oValue;
                return _values.TryGetValue(field, out oValue) ? oValue : null;
            }
            set { _values[field] = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
