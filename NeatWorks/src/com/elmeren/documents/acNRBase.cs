/*
 * Common base for persistent objects. It holds an ID, an object type, a deleted flag and a user
 * ID, and it binds to a data store that the factory chooses by object type. The data store and the
 * dirty-event holder are not serialized. The data store is rebuilt from the type on
 * deserialization, and the object is flagged dirty on load. load, delete and restore pass straight
 * to the store with this object's ID. The grid-editing methods read and write properties by name
 * through reflection, converting list text, integers and strings into ccID where the target
 * property needs it.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using com.elmeren.datamodel;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.io.datasource;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using MiraTro.Components.Logging;

namespace com.elmeren.documents
{
    /// <summary>
    /// Summary description for acNRBase.
    /// </summary>
    [Serializable()]
    internal abstract class acNRBase : ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// The initializer runs in both constructors, so a deserialized object gets a fresh event
        /// holder with no subscribers.
        /// </summary>
        [NonSerialized]
        private readonly acDirtyEvents oDirtyEvents = new ccDirtyEvents();
        [NonSerialized]
        private static bool bMakeDirtyWhenCloned = false;
        [NonSerialized]
        private inDataStore oDataStore;
        private bool bDeleted;
        private enumObjectTypes eObjectTypes; // also has Get Accessor method
        private ccID oID;
        private ccID oUserID;

        public abstract void save();

        /// <summary>
        /// Reads the type from its string form first. If that entry is absent or does not parse,
        /// the exception sends it to the older enum-valued entry. GetObjectData writes both
        /// entries, so either path works for data it produced.
        /// </summary>
        protected acNRBase(SerializationInfo info, StreamingContext context)
        {
            oID = info.GetValue("oID", typeof(ccID)) as ccID;
            try
            {
                string typeString = info.GetString("sObjectType");
                eObjectTypes = (enumObjectTypes)Enum.Parse(typeof(enumObjectTypes), typeString, true);
            }
            catch (Exception)
            {
                //if we can't get the enum as a string then lets get it the old way
                eObjectTypes = (enumObjectTypes)info.GetValue("eObjectTypes", typeof(enumObjectTypes));
            }
            bDeleted = info.GetBoolean("bDeleted");
            oUserID = info.GetValue("oUserID", typeof(ccID)) as ccID;
            // Rebinds the non-serialized data store for the restored type and ID.
            GetDataStore(eObjectTypes);
            // A freshly deserialized object is flagged dirty so that it will be saved again.
            oDirtyEvents.SendDirtyEventIfClean(this);
        }

        /// <summary>
        /// Unlike the constructor, this does not skip NOTHING or check for a null store before
        /// calling setID.
        /// </summary>
        protected virtual void GetDataStore(enumObjectTypes eObjectType)
        {
            DataStore = acDataStoreFactory.getDataStore(eObjectType);
            DataStore.setID(oID);
        }

        /// <summary>
        /// A null ID is replaced by a new ccID generated for the type. No store is bound for
        /// NOTHING, and a null store from the factory is tolerated.
        /// </summary>
        protected acNRBase(ccID oMyID, enumObjectTypes eObjectTypes)
        {
            this.eObjectTypes = eObjectTypes;
            if (oMyID != null)
                oID = oMyID;
            else
                oID = new ccID(eObjectTypes);
            if (!eObjectTypes.Equals(enumObjectTypes.NOTHING))
            {
                oDataStore = acDataStoreFactory.getDataStore(eObjectTypes);

                if (oDataStore != null)
                    oDataStore.setID(oID);
            }
        }

        public static bool MakeDirtyWhenCloned
        {
            get { return bMakeDirtyWhenCloned; }
            set { bMakeDirtyWhenCloned = value; }
        }

        /// <summary>
        /// Any object without a user counts as a sample, as does any object owned by the system
        /// user.
        /// </summary>
        public virtual bool IsSample
        {
            get
            {
                if (UserID == null)
                    return true;

                return UserID.Equals(ccObjectManager.getSystemUserID());
            }
        }

        public virtual enumObjectTypes ObjectType
        {
            get
            {
                return eObjectTypes;
            }
            // Setting the same type does nothing. Switching to NOTHING leaves the previous type's
            // store bound.
            set
            {
                if (eObjectTypes.Equals(value)) return;
                eObjectTypes = value;
                if (!eObjectTypes.Equals(enumObjectTypes.NOTHING))
                {
                    DataStore = acDataStoreFactory.getDataStore(eObjectTypes);
                    DataStore.setID(ID);
                }
            }
        }

        public virtual ccID ID
        {
            get
            {
                return oID;
            }
            set
            {
                oID = value;
            }
        }

        public virtual acDirtyEvents DirtyEvents
        {
            get { return oDirtyEvents; }
        }

        protected inDataStore DataStore
        {
            get
            {
                return oDataStore;
            }
            set
            {
                oDataStore = value;
            }
        }

        public virtual ccID UserID
        {
            get { return oUserID; }
            set
            {
                // Skips the assignment only when the current ID is non-null and equal to the new
                // one.
                if (!(oUserID != null && oUserID.Equals(value)))
                    oUserID = value;
            }
        }

        public virtual bool Deleted
        {
            get
            {
                return bDeleted;
            }
            set
            {
                // Only a real change raises the dirty event, so repeated sets to the same value
                // are silent.
                if (bDeleted != value)
                {
                    bDeleted = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public virtual void OnDeserialization(object sender)
        {
            DirtyEvents.SendDirtyEventIfClean(this);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("oID", oID);
            info.AddValue("eObjectTypes", eObjectTypes);
            info.AddValue("sObjectType", eObjectTypes.ToString());
            info.AddValue("bDeleted", bDeleted);
            info.AddValue("oUserID", oUserID);
        }

        #region inData Interface

        protected virtual ArrayList load(enumObjectTypes objectType)
        {
            return oDataStore.load(ID, objectType);
        }

        public virtual object delete(bool bHardDelete)
        {
            oDataStore.delete(bHardDelete, ID);
            return this;
        }

        public virtual object restore()
        {
            oDataStore.restore(ID);
            return this;
        }
        #endregion

        #region focusable interface

        /// <summary>
        /// Procedure for updating base data objects.
        /// </summary>
        /// <param name="oIAmOutOfFocus">PassedParameters</param>
        public virtual bool CallBack(ccHasFocus oIAmOutOfFocus)
        {
            // Resolves the property name from the grid descriptor, found by the focus event's
            // object type and descriptor ID. A property that is missing or read-only makes the
            // callback return false.
            PropertyInfo PI = GetType().GetProperty(
                ccObjectManager.getGridDescriptorManager(oIAmOutOfFocus.ObjectTypes).GetDescriptorByID(oIAmOutOfFocus.DescriptorID).FieldName);
            if (PI != null && PI.CanWrite)
            {
                try
                {
                    ccList ccL = ccObjectManager.getListManager().getList(
                        ccObjectManager.getGridDescriptorManager(oIAmOutOfFocus.ObjectTypes).GetDescriptorByID(oIAmOutOfFocus.DescriptorID).FieldName);
                    // A pick-list field: the typed text is mapped to a list item ID. A deleted
                    // list item is revived and saved before it is used.
                    if (ccL != null)
                    {
                        ccID ccIDV = ccL.GetIDByValue((string)oIAmOutOfFocus.getFieldValue(), true);
                        ccListItem ccLI = ccL.getValueById(ccIDV);
                        if (ccLI.Deleted)
                        {
                            ccLI.Deleted = false;
                            ccLI.save();
                        }
                        // The property gets a ccID when the ID is not integral or the property is
                        // declared as ccID. Otherwise it gets the integer form, for example an int
                        // property with an integral ID receives ToInt().
                        if (!ccIDV.IsInt() || PI.PropertyType.Name.Equals("ccID"))
                            PI.SetValue(this, ccIDV, null);
                        else
                        {
                            PI.SetValue(this, ccIDV.ToInt(), null);
                        }
                        return true;
                    }
                    else
                    {
                        // A free-text field is converted to the property's type, for example "12"
                        // to 12 for an int property. A failed conversion throws, is logged, and
                        // the callback returns false.
                        object oFieldValue = Convert.ChangeType(oIAmOutOfFocus.getFieldValue(), PI.PropertyType);
                        PI.SetValue(this, oFieldValue, null);
                        return true;
                    }
                }
                catch (Exception e)
                {
                    ccErrorLogger.logError("acNRBase", "callback", e);
                }
                return false;
            }
            else
                return false;
        }

        public virtual void setValue(ccGridDescriptor gridDescriptor, object value)
        {
            // Null values are ignored.
            if (value == null)
            {
                return;
            }

            // List-backed fields must hold an integer ID. "7" becomes 7, while "abc" is silently
            // dropped.
            if (gridDescriptor.IsList)
            {
                int intval;

                if (!int.TryParse(value.ToString(), out intval))
                {
                    return;
                }

                value = intval;
            }
            this.setValue(gridDescriptor.FieldName, value);
        }

        public virtual void setValue(string propertyName, object value)
        {
            PropertyInfo ccPI = GetType().GetProperty(propertyName);

            // An unknown property name is silently ignored.
            if (ccPI != null)
            {
                // ccID properties accept a string or an int, which are wrapped in a new ccID.
                // Other types are passed through to SetValue unchanged.
                if (ccPI.PropertyType == typeof(ccID))
                {
                    if (value is string)
                    {
                        value = new ccID((string)value);
                    }
                    else if (value is int)
                    {
                        value = new ccID((int)value);
                    }
                }

                ccPI.SetValue(this, value, null);
            }
        }

        public virtual object getValue(ccGridDescriptor oGridDescriptor)
        {
            return getValue(oGridDescriptor.FieldName);
        }

        public virtual object getValue(string sPropertyName)
        {
            // The spelling "UserId" is mapped onto the UserID property. Any other name with no
            // matching public property yields null.
            if (sPropertyName.Equals("UserId"))
                sPropertyName = "UserID";
            PropertyInfo ccPI =
                GetType().GetProperty(sPropertyName);
            if (ccPI != null)
                return ccPI.GetValue(this, null);
            else
                return null;
        }
        #endregion
    }
}
