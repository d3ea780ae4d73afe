/*
 * Receipt-folder master container whose folders are expense reports. Each folder is typed as a
 * recycle-bin expense report or an ordinary one according to IsRecycleBin. Lookups go to the
 * shared ER container cache held by the object manager.
 */
using System;
using System.Runtime.Serialization;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.containers
{
    /// <summary>
    /// The receipt folders of the receipts screen (or of the recycle bin).
    /// </summary>
    [Serializable]
    internal class ccERContainer : acMasterContainer
    {
        public ccERContainer(enumObjectTypes eObjectType) : base(eObjectType)
        {
        }

        protected ccERContainer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override ccContainerCache ContainerCache
        {
            get { return ccObjectManager.getERContainerCache(); }
        }

        /// <summary>
        /// A null ID builds a folder with a fresh identity; any other ID builds the folder for that
        /// existing ID. Both take the recycle-bin type when this container is the bin's.
        /// </summary>
        protected override acContainer newFolder(ccID oID)
        {
            if (oID == null)
            {
                return new ccExpenseReport(IsRecycleBin ? enumObjectTypes.RecycleBinExpenseReport : enumObjectTypes.ExpenseReport);
            }
            return new ccExpenseReport(oID, IsRecycleBin ? enumObjectTypes.RecycleBinExpenseReport : enumObjectTypes.ExpenseReport);
        }
    }
}
