/*
 * A master container of document folders that reads and keeps them through the document container
 * cache and makes each entry a ccDigitalDocContainer.
 */
using System;
using System.Runtime.Serialization;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.containers
{
    /// <summary>
    /// The document folders of the documents screen (or of the recycle bin).
    /// </summary>
    [Serializable]
    internal class ccDDContainer : acMasterContainer
    {
        public ccDDContainer(enumObjectTypes eObjectType) : base(eObjectType)
        {
        }

        protected ccDDContainer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override ccContainerCache ContainerCache
        {
            get { return ccObjectManager.getDDContainerCache(); }
        }

        protected override acContainer newFolder(ccID oID)
        {
            // A null ID makes a new, empty folder; any other ID opens the stored folder, typed as
            // a recycle bin folder when this container is the recycle bin.
            if (oID == null)
            {
                return new ccDigitalDocContainer();
            }
            return new ccDigitalDocContainer(oID, IsRecycleBin ? enumObjectTypes.RecycleBinDigitalDocContainer : enumObjectTypes.DigitalDocContainer);
        }
    }
}
