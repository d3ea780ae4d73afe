/*
 * Access to a user's lookup lists: checks whether an object type's list is manageable, fetches a
 * list by name or by type, finds a list's auto-populate id, and saves. It also carries the id,
 * user, deleted and generic getValue/setValue members that IUserAccess has.
 */
using System.Runtime.Serialization;
using com.elmeren.gui.forms;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Provides access to the lookup lists of a user.
    /// </summary>
    internal interface IListManager
    {
        bool isListManageable(enumObjectTypes eObjectType);
        void save();
        ccList getList(string sListName);
        /// <summary>
        /// The return type is nullable, so a caller must handle a list name that yields no object
        /// type.
        /// </summary>
        enumObjectTypes? CanHaveListOfThatType(string sListName);
        ccList getList(enumObjectTypes eObjectTypes);
        ccID GetListAutoPopulateID(enumObjectTypes eListObjectType);
        /// <summary>
        /// iListId is passed by ref, so this call can change the caller's value.
        /// </summary>
        void GetObjectListValueForExport(SerializationInfo info, string sObjectName, ref int iListId, enumObjectTypes eObjectType, string sListItemName);

        bool IsSample { get; }
        enumObjectTypes ObjectType { get; set; }
        ccID ID { get; set; }
        ccID UserID { get; set; }
        bool Deleted { get; set; }

        object delete(bool bHardDelete);
        void setValue(ccGridDescriptor gridDescriptor, object value);
        void setValue(string propertyName, object value);
        object getValue(ccGridDescriptor oGridDescriptor);
        object getValue(string sPropertyName);
    }
}
