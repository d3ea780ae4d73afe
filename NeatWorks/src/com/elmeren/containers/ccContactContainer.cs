/*
 * A master container of contacts that reads and keeps them through the contact container cache and
 * makes each entry a ccContact.
 */
using System;
using System.Runtime.Serialization;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.containers
{
    /// <summary>
    /// The contacts of the contacts screen (or of the recycle bin).
    /// </summary>
    [Serializable]
    internal class ccContactContainer : acMasterContainer
    {
        public ccContactContainer(enumObjectTypes eObjectType) : base(eObjectType)
        {
        }

        protected ccContactContainer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override ccContainerCache ContainerCache
        {
            get { return ccObjectManager.getContactContainerCache(); }
        }

        protected override acContainer newFolder(ccID oID)
        {
            // A null ID makes a new, empty contact; any other ID opens the stored contact, typed
            // as a recycle bin contact when this container is the recycle bin.
            if (oID == null)
            {
                return new ccContact();
            }
            return new ccContact(oID, IsRecycleBin ? enumObjectTypes.RecycleBinContact : enumObjectTypes.Contact);
        }
    }
}
