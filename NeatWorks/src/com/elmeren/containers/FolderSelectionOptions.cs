using System.Collections.Generic;

namespace com.elmeren.containers
{
    /// <summary>
    /// Every field a folder can be described by, keyed by field, None included.
    /// </summary>
    internal class FolderSelectionOptions : Dictionary<FolderInfoField, FolderInfoFieldDetail>
    {
        public void Add(FolderInfoFieldDetail detail)
        {
            Add(detail.Field, detail);
        }
    }
}
