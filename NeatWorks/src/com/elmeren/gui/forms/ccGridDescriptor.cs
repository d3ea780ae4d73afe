/*
 * Describes one grid column: its database field and table, data type, width, order, visibility and
 * a link to a ccDescriptorName that supplies the shown title. A descriptor is built either from a
 * stored row via load(), from explicit values, or as a new user column whose field name is copied
 * from the UserProfileDescriptorManager. While bound to a ccGridColumn, the column's width and
 * visible-index changes flow back through columnChangedCallBack, update the fields and raise dirty
 * events. save() writes the fields as one object-array row only when the dirty bit is set. Custom
 * serialization stores the current display name, and OnDeserialization uses it to re-link the
 * descriptor to the loaded one and reconcile the descriptor name.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;

using MiraTro.Components.Database;

using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.gui.controls;
using com.elmeren.state;
using com.elmeren.utilities;


namespace com.elmeren.gui.forms
{
	#region ccGridDescriptor
	
    //ccGridDescriptors are owned by ccGridDescriptorManagers
    [Serializable()]
	internal class ccGridDescriptor : acNRBase,IComparable
	{
		#region data members

		private bool						bIsList;
		private bool						bIsPrintable;
        private bool                        bIsSystem;
        private bool                        bIsVisible;
        private bool                        bIsVisibleInVisibiltyContextMenu;
        private bool						bReadOnly;
        private byte                        byControlTypeId;
        private byte                        byDataTypeId;
        private byte                        byDescriptorTypeId;
        private ccID				        oDescriptorNameID;
        /// <summary>
        /// Optional listener set through setDelegate; columnChangedCallBack calls it after updating
        /// this descriptor.
        /// </summary>
        private columnChangedDelegate       ocolumnChangedDelegate;
        /// <summary>
        /// Column whose change events are routed to columnChangedCallBack once assigned through
        /// Grid_Column.
        /// </summary>
        private ccGridColumn		        oGridColumn;
        /// <summary>
        /// Not serialized; OnDeserialization rebuilds it from the user profile or an empty ID.
        /// </summary>
        [NonSerialized]
        private ccID				        oGroupID;
        private short                       shColumnOrder;
        private short                       shColumnWidth;
        private short                       shDescriptorId;
		private short						shFieldLength;
        private object                      oValue;		//holds something associated with this gridDescriptor.. for ex, in the
                                                        //transaction categories grid, the value holds the amount.
		private string						sDBDataTypeName;
        private string                      sFieldName;
		private string						sTableName;
        /// <summary>
        /// Controls whose Visible flag follows IsVisible whenever that setter changes the value.
        /// </summary>
        private List<Control> associatedControls = new List<Control>();

        /// <summary>
        /// Display name captured at serialization time and read back by the serialization
        /// constructor; OnDeserialization compares it with the current name.
        /// </summary>
        [NonSerialized]
        private readonly string sTempName = "";

        #endregion


        #region construction
        /// <summary>
        /// Creates an empty descriptor with a null ID; Clone uses it and then copies every field
        /// across.
        /// </summary>
        public ccGridDescriptor(enumObjectTypes eObjectTypes)
			:base(null,eObjectTypes)
		{
		}
        // Someone passes in the grid descriptor ID to pull information from an existing grid descriptions grid descriptor.. 
		public ccGridDescriptor(ccID oGridDescriptorID, enumObjectTypes eObjectTypes) :
            base(oGridDescriptorID, eObjectTypes)
		{
			// The data store must be pointed at this ID before load(), which returns the rows for
			// it.
			DataStore.setID(oGridDescriptorID);
			ArrayList oList=load(enumObjectTypes.SYSTEM);

			// Only the first row is used, and an empty result makes the index throw; the columns
			// are read by enumDescriptor_TableColumns position, so each cast must match the stored
			// type.
			var saryColumnDesciption=(object[])oList[0];
			shDescriptorId=(short)saryColumnDesciption[(int)enumDescriptor_TableColumns.DescriptorId];
			sFieldName=(string)saryColumnDesciption[(int)enumDescriptor_TableColumns.FieldName];
			sTableName=(string)saryColumnDesciption[(int)enumDescriptor_TableColumns.TableName];
			sDBDataTypeName=(string)saryColumnDesciption[(int)enumDescriptor_TableColumns.DBDataTypeName];
			bReadOnly=(bool)saryColumnDesciption[(int)enumDescriptor_TableColumns.ReadOnly];
			shFieldLength=(short)saryColumnDesciption[(int)enumDescriptor_TableColumns.FieldLength];
			byControlTypeId=(byte)saryColumnDesciption[(int)enumDescriptor_TableColumns.ControlTypeId];
			byDataTypeId=(byte)saryColumnDesciption[(int)enumDescriptor_TableColumns.DataTypeId];
			bIsSystem=(bool)saryColumnDesciption[(int)enumDescriptor_TableColumns.IsSystem];
			byDescriptorTypeId=(byte)saryColumnDesciption[(int)enumDescriptor_TableColumns.DescriptorTypeId];
			// UserId is always converted through ToString, while GroupId below is only wrapped
			// when present and otherwise stays null.
			UserID=new ccID(saryColumnDesciption[(int)enumDescriptor_TableColumns.UserId].ToString());
			if (saryColumnDesciption[(int)enumDescriptor_TableColumns.GroupId]!=null)
				oGroupID=new ccID(saryColumnDesciption[(int)enumDescriptor_TableColumns.GroupId].ToString());

			shColumnWidth=(short)saryColumnDesciption[(int)enumDescriptor_TableColumns.ColumnWidth];
			shColumnOrder=(short)saryColumnDesciption[(int)enumDescriptor_TableColumns.ColumnOrder];
			bIsVisible=(bool)saryColumnDesciption[(int)enumDescriptor_TableColumns.IsVisible];
			bIsPrintable=(bool)saryColumnDesciption[(int)enumDescriptor_TableColumns.IsPrintable];
			bIsList=(bool)saryColumnDesciption[(int)enumDescriptor_TableColumns.IsList];
			oDescriptorNameID=new ccID(saryColumnDesciption[(int)enumDescriptor_TableColumns.DescriptorNameID].ToString());
		}

        /// <summary>
        /// Takes every value directly and raises no dirty event, so save() writes nothing until a
        /// property setter marks it dirty.
        /// </summary>
        public ccGridDescriptor(enumObjectTypes eObjectTypes, ccID oGridDescriptorID, short shDescriptorId, string sFieldName, string sTableName, string sDBDataTypeName, bool bReadOnly, short shFieldLength, byte byControlTypeId, byte byDataTypeId, bool bIsSystem, byte byDescriptorTypeId, ccID oUserID, ccID oGroupID, short shColumnWidth, short shColumnOrder, bool bIsVisible, bool bIsPrintable, bool bIsList, ccID oDescriptorNameID)
			:base(oGridDescriptorID, eObjectTypes)
		{
			this.shDescriptorId=shDescriptorId;
			this.sFieldName=sFieldName;
			this.sTableName=sTableName;
			this.sDBDataTypeName=sDBDataTypeName;
			this.bReadOnly=bReadOnly;
			this.shFieldLength=shFieldLength;
			this.byControlTypeId=byControlTypeId;
			this.byDataTypeId=byDataTypeId;
			this.bIsSystem=bIsSystem;
			this.byDescriptorTypeId=byDescriptorTypeId;
			this.UserID=oUserID;
			this.oGroupID=oGroupID;
			this.shColumnWidth=shColumnWidth;
			this.shColumnOrder=shColumnOrder;
			this.bIsVisible=bIsVisible;
			this.bIsPrintable=bIsPrintable;
			this.bIsList=bIsList;
			this.oDescriptorNameID=oDescriptorNameID;
		}
        // Add method for new user defined column
        public ccGridDescriptor(short shDescriptorId, byte byDescriptorTypeId, ccID oUserID, ccID oGroupID, short shColumnWidth, short shColumnOrder, bool bIsVisible, ccID oDescriptorNameID) :
            base(null, enumObjectTypes.UserProfileDescriptor)
        {
        // NOTE ::: If this name/implementation ever needs to change the SortingByColumn in the userdefinedcolumngridmanager
        // will have to change also, for now its not worth the effort
            this.shDescriptorId = shDescriptorId;
            // The field name comes from the registered user-profile descriptor with the same
            // DescriptorId, so that descriptor must already be loaded.
            sFieldName =
                ccObjectManager.getGridDescriptorManager(enumObjectTypes.UserProfileDescriptorManager).GetDescriptorByID(
                    this.shDescriptorId).sFieldName;
            // Current setting table name to null for a UserProfileDescriptor
            this.byDescriptorTypeId = byDescriptorTypeId;
            // Table name and data type name are not assigned here and stay null; getDBTarget would
            // then yield only ".FieldName".
            this.UserID = oUserID;
            this.oGroupID = oGroupID;
            this.shColumnWidth = shColumnWidth;
            this.shColumnOrder = shColumnOrder;
            this.bIsVisible = bIsVisible;
            this.oDescriptorNameID = oDescriptorNameID;

            // We are to assume its a new user created field.. make dirty so that it is recognized upon save
            // We must force here because the UserID is set after the dirty event, after construction of object is complete
            DirtyEvents.forceDirtyBitSetEvent(this);
        }

        #endregion

		#region properties
        public List<Control> AssociatedControls
        {
            get { return associatedControls; }
        }

        /// <summary>
        /// The setter registers columnChangedCallBack on the new column, so the value must not be
        /// null.
        /// </summary>
        public ccGridColumn Grid_Column
		{
            get { return oGridColumn; }
            set
            {
                oGridColumn = value;
                oGridColumn.setColumnChanged(columnChangedCallBack);
            }
		}

        public short DescriptorId
        {
            get { return shDescriptorId; }
        }

        public string FieldName
		{
            get { return sFieldName; }
        }

        public string TableName
        {
            get { return sTableName; }
        }

		public string DBDataTypeName
		{
            get { return sDBDataTypeName; }
		}

        //ReadOnly controls whether the value the grid within a column may be edited.
        public bool ReadOnly
        {
            // Unlike ColumnWidth or ColumnOrder, setting ReadOnly raises no dirty event.
            get { return bReadOnly; }
            set { bReadOnly = value; }
        }

		public short FieldLength
		{
            get { return shFieldLength; }
		}

		public byte ControlTypeId
		{
            get { return byControlTypeId; }
		}

		public byte DataTypeId
		{
			get{return byDataTypeId;}
		}

		public bool IsSystem
		{
			get{return bIsSystem;}
		}

		public byte DescriptorTypeId
		{
			get{return byDescriptorTypeId;}
		}

		public ccID GroupID
		{
            get { return this.oGroupID; }
            set { this.oGroupID = value; }
		}
        
        public ccID DescriptorNameID
		{
            get { return oDescriptorNameID; }
		}

        /// <summary>
        /// Looks the name up through the descriptor name manager, which reads its working copy
        /// during a transaction, so uncommitted renames already show here.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (oDescriptorNameID == null)
                {
                    return null;
                }
                else
                {
                    // An ID the manager does not hold throws from its dictionary indexer.
                    return ccObjectManager.getDescriptorNameManager().getDescriptorName(oDescriptorNameID).DisplayName;
                }
            }
        }

		/// <summary>
		/// Raises a dirty event only when the width actually changes, so re-applying the same value
		/// leaves the dirty bit alone.
		/// </summary>
		public short ColumnWidth
		{
            get { return shColumnWidth; }
            set
            {
                if (shColumnWidth != value)
                {
                    this.shColumnWidth = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
		}

		public short ColumnOrder
		{
            get { return shColumnOrder; }
            set
            {
                if (this.shColumnOrder != value)
                {
                    this.shColumnOrder = value;
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
		}

		/// <summary>
		/// Besides marking dirty, a real change sets Visible on every associated control; the
		/// descriptor name manager relies on this when it re-shows columns after a rename.
		/// </summary>
		public bool IsVisible
		{
            get { return bIsVisible; }
            set
            {
                if (this.bIsVisible != value)
                {
                    this.bIsVisible = value;
                    // Propagate to controls so that user can see a change
                    foreach (Control control in AssociatedControls)
                    {
                        control.Visible = value;
                    }
                    this.DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
		}

		/// <summary>
		/// IsPrintable, IsList and the context-menu flag change without any dirty event, so they
		/// are only written when some other change marks the object dirty.
		/// </summary>
		public bool IsPrintable
		{
            get { return bIsPrintable; }
            set
            {
                this.bIsPrintable = value;
            }
		}

		public bool IsList
		{
            get { return bIsList; }
            set
            {
                this.bIsList = value;
            }
		}

		public bool IsVisibleInVisibilityContextMenu
		{
            get { return bIsVisibleInVisibiltyContextMenu; }
            set{this.bIsVisibleInVisibiltyContextMenu = value;}
		}
        public object ValueAssociation
        {
            get { return oValue; }
            set {this.oValue = value;}
        }
		#endregion

        #region ICustomComparer
        /// <summary>
        /// Shared by all instances and set through setSortType; CompareTo reads it, so one caller's
        /// choice affects every later Sort.
        /// </summary>
        private static enumGridDescriptor_SortTypes eSortType;

        // This public sorter class supports comparing grid
        // descriptors ascending and descending by display name or by order
        public class ccGridDescriptorSorter : IComparer, IComparer<ccGridDescriptor> 
        {
            /// <summary>
            /// Fixed per sorter instance, independent of the static sort type used by CompareTo.
            /// </summary>
            private readonly bool bAscendingSortOrder;
            private readonly enumGridDescriptor_SortTypes eSortType;
            // Constructor
            public ccGridDescriptorSorter(enumGridDescriptor_SortTypes eSortType, bool bAscendingSortOrder)
            {
                this.eSortType = eSortType;
                this.bAscendingSortOrder = bAscendingSortOrder;
            }

            /// <summary>
            /// Objects that are not descriptors become null through the as cast and sort as nulls.
            /// </summary>
            public int Compare(object oData1, object oData2)
            {
                return this.Compare(oData1 as ccGridDescriptor, oData2 as ccGridDescriptor);
            }

            /// <summary>
            /// A null sorts before a non-null in ascending mode, e.g. (null, x) gives -1 and (x,
            /// null) gives 1.
            /// </summary>
            public int Compare(ccGridDescriptor oName1, ccGridDescriptor oName2)
            {
                int returnValue;
                if (oName1 == null && oName2 == null)
                {
                    returnValue = 0;
                }
                else if (oName1 == null)
                {
                    returnValue = -1;
                }
                else if (oName2 == null)
                {
                    returnValue = 1;
                }
                else
                {
                    returnValue = 0;
                    // An unrecognised sort type leaves the result at 0, treating the pair as
                    // equal.
                    switch (this.eSortType)
                    {
                        case enumGridDescriptor_SortTypes.BY_VISIBLENAME:
                            returnValue = oName1.DisplayName.CompareTo(oName2.DisplayName);
                            break;
                        case enumGridDescriptor_SortTypes.BY_ORDER:
                            returnValue = oName1.shColumnOrder.CompareTo(oName2.shColumnOrder);
                            break;
                    }
                }

                // Invert results if descending - Note, compare with null gets priority
                if (!bAscendingSortOrder)
                {
                    // The sign flip also applies to the null cases, so in descending mode (null,
                    // x) returns 1.
                    returnValue = -returnValue;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Passes true, so the clone does not receive this descriptor's ID.
        /// </summary>
        public ccGridDescriptor Clone()
        {
            return Clone(true);
        }

		// Compares the visible names or orders..
		public int CompareTo(object oToCompare)
		{
			// Sort mode comes from the static eSortType, not from the arguments; BY_VISIBLENAME
			// is the default.
			if( !(oToCompare is ccGridDescriptor) )
				throw new ArgumentException("Argument is not a ccGridDescriptor");

			// Any sort type other than BY_ORDER falls through to the display-name comparison.
			if(eSortType == enumGridDescriptor_SortTypes.BY_ORDER)
				return this.OrderCompareTo((ccGridDescriptor)oToCompare);
			else
				return this.VisibleNameCompareTo((ccGridDescriptor)oToCompare);
		}

		/// <summary>
		/// Runs after the serialization constructor, when the managers are available for lookups.
		/// </summary>
		public override void OnDeserialization(object sender)
		{
            base.OnDeserialization(this);
			//Check to see if the all grid columns (gridDescriptors) that belong to the new grid descriptor manager.
			enumObjectTypes eManagerType = enumObjectTypes.NOTHING;

			// Only the three listed object types map to a manager; any other type keeps NOTHING
			// and is looked up under that key.
			if (this.ObjectType.Equals(enumObjectTypes.ERMDocumentDescriptor))   
			{
                eManagerType = enumObjectTypes.ERMDocumentDescriptorManager;
			}
            else if (this.ObjectType.Equals(enumObjectTypes.ERMContainerDescriptor))
            {
                eManagerType = enumObjectTypes.ERMContainerDescriptorManager;
            }
			else if  (this.ObjectType.Equals(enumObjectTypes.UserProfileDescriptor))   
			{
				eManagerType = enumObjectTypes.UserProfileDescriptorManager;
			}
			
			//Get the grid descriptor to use as the reference.
			ccGridDescriptor oLoadedGridDesc = ccObjectManager.getGridDescriptorManager(eManagerType).GetDescriptorByID(DescriptorId);
			// Without a matching loaded descriptor the object keeps its serialized ID and user and
			// has no group.
			if (oLoadedGridDesc != null)
			{
				// Adopts the loaded descriptor's ID and the current user, so the restored column
				// refers to the row already held by the manager.
				ID=oLoadedGridDesc.ID;
				UserID = ccObjectManager.getCurrentUserID();
                // User-profile columns join the default user profile; other types get an empty ID
                // of type NOTHING.
                if (this.ObjectType.Equals(enumObjectTypes.UserProfileDescriptor))
                    oGroupID = ccObjectManager.getUserManager().GetDefaultUserProfile().ID;
                else
                    oGroupID = new ccID("", enumObjectTypes.NOTHING);  // => setting GroupId to null
				// Only acts when the serialized name differs from the name currently resolved for
				// the descriptor name ID.
				if (!sTempName.Equals(ccObjectManager.getDescriptorNameManager().getDescriptorName(oDescriptorNameID).DisplayName))
				{
					//We will attempt to determine whether the customName had been set based on the saved user Profile or
					//if the name has been changed by the system.  If the savedName wasn't the default then we will save
					//the client only (the local object.. do not use datastore!) descriptorName as custom.
					//if the saved name was the default name .. we will the existing.. (which could be default or custom) 
					//descriptor name to used.
					
					if (sTempName.Equals(ccObjectManager.getDescriptorNameManager().getDescriptorName(oDescriptorNameID).DefaultName))
					{
						// The saved name matched the default, so the descriptor name is switched
						// back to its default name.
						ccObjectManager.getDescriptorNameManager().getDescriptorName(oDescriptorNameID).UseDefault = true;
					}
					else
					{
						// Any other saved name is kept as the custom name, e.g. saved "Vendor"
						// with default "Payee" sets CustomName to "Vendor" and UseDefault to
						// false.
						ccObjectManager.getDescriptorNameManager().getDescriptorName(oDescriptorNameID).CustomName = sTempName;
						ccObjectManager.getDescriptorNameManager().getDescriptorName(oDescriptorNameID).UseDefault = false;
					}
					// Saves the descriptor name directly through its own save(), not through the
					// manager's transaction copy.
					ccObjectManager.getDescriptorNameManager().getDescriptorName(oDescriptorNameID).save();
				}
			}
		}
        #endregion

		#region Implement ISerializable
		/// <summary>
		/// Each key read here must match the key written by GetObjectData, including "shOrder" for
		/// the column order.
		/// </summary>
		protected ccGridDescriptor(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			this.shDescriptorId = info.GetInt16("shDescriptorId");
			this.sFieldName = info.GetString("sFieldName");
			this.sTableName = info.GetString("sTableName");
			this.sDBDataTypeName = info.GetString("sDBDataTypeName");
			this.bReadOnly = info.GetBoolean("bReadOnly");
			this.shFieldLength = info.GetInt16("shFieldLength");
			this.byControlTypeId = info.GetByte("byControlTypeId");
			this.byDataTypeId = info.GetByte("byDataTypeId");
			this.bIsSystem = info.GetBoolean("bIsSystem");
			this.byDescriptorTypeId = info.GetByte("byDescriptorTypeId");
			this.shColumnWidth = info.GetInt16("shColumnWidth");
			this.shColumnOrder = info.GetInt16("shOrder");
			this.bIsVisible = info.GetBoolean("bIsVisible");
			this.bIsPrintable = info.GetBoolean("bIsPrintable");
			this.bIsList = info.GetBoolean("bIsList");
			this.oDescriptorNameID = info.GetValue("oDescriptorNameID", typeof(ccID)) as ccID;
			this.oValue = info.GetValue("oValue", typeof(object));
			// Assigning the readonly field is allowed because this is a constructor.
			this.sTempName = info.GetString("sDescriptorName");
		}

		/// <summary>
		/// The group ID, grid column, delegate and associated controls are not written here.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			base.GetObjectData (info,context);
			info.AddValue("shDescriptorId",this.shDescriptorId);
			info.AddValue("sFieldName",this.sFieldName);
			info.AddValue("sTableName",this.sTableName);
			info.AddValue("sDBDataTypeName",this.sDBDataTypeName);
			info.AddValue("bReadOnly",this.bReadOnly);
			info.AddValue("shFieldLength",this.shFieldLength);
			info.AddValue("byControlTypeId",this.byControlTypeId);
			info.AddValue("byDataTypeId",this.byDataTypeId);
			info.AddValue("bIsSystem",this.bIsSystem);
			info.AddValue("byDescriptorTypeId",this.byDescriptorTypeId);
			info.AddValue("shColumnWidth",this.shColumnWidth);
			// Written under "shOrder", the key the serialization constructor reads back.
			info.AddValue("shOrder",this.shColumnOrder);   
			info.AddValue("bIsVisible",this.bIsVisible);
			info.AddValue("bIsPrintable",this.bIsPrintable);   
			info.AddValue("bIsList",this.bIsList);
			info.AddValue("oDescriptorNameID", this.oDescriptorNameID);
            info.AddValue("oValue", this.oValue);
			// Stores the resolved display name rather than the custom name, so the descriptor name
			// must resolve at serialization time.
			info.AddValue("sDescriptorName", ccObjectManager.getDescriptorNameManager().getDescriptorName(oDescriptorNameID).DisplayName);
		}
		#endregion

		#region Save and Delete

		/// <summary>
		/// Writes this descriptor inside its own database transaction; on any exception the
		/// transaction is rolled back and the exception rethrown.
		/// </summary>
		public override void save()
		{
			try
			{
				// A clean descriptor is not written and no transaction is opened.
				if (DirtyEvents.getDirtyBitStatus())
				{
					DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

					var oList= new ArrayList();
					DataStore.setID(ID);
					// The row begins with the ID and lists the fields in a fixed order that
					// DataStore.save receives as one record.
					oList.Add(
						new object[]{ID,shDescriptorId,	sFieldName,	sTableName,	sDBDataTypeName,bReadOnly,shFieldLength, byControlTypeId,byDataTypeId,bIsSystem,byDescriptorTypeId,UserID,oGroupID,shColumnWidth,shColumnOrder,	bIsVisible,	bIsPrintable, bIsList,oDescriptorNameID});
					DataStore.save(oList,ID);
					// Clears the dirty bit before the commit; an exception during the commit rolls
					// back the database work while the bit stays cleared.
					DirtyEvents.produceDirtyBitClearedEvent(this);

					DBConnection.CommitCurrentTransaction();
				}
			}
			catch (Exception)
			{
				DBConnection.RollBackCurrentTransaction();
				throw;
			} 
		}

        //Deletion from cache
        public override object delete(bool bHardDelete)
        {
            // Wraps the base deletion in a database transaction, rolling back and rethrowing on
            // failure.
            try
            {
                DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

                DataStore.setID(ID);
                // The data store ID is set just before so the base delete acts on this descriptor.
                object oDeletedID = base.delete(bHardDelete);

                DBConnection.CommitCurrentTransaction();

                return oDeletedID;
            }
            catch (Exception)
            {
                DBConnection.RollBackCurrentTransaction();
                throw;
            }
        }

        #endregion

		#region Private Functions
		/// <summary>
		/// With false the clone reuses a copy of this ID; with true it keeps whatever ID the empty
		/// constructor gives it.
		/// </summary>
		public ccGridDescriptor Clone(bool bGenerateNewGridDescriptorID)
		{
			var oNewGridDesc= new ccGridDescriptor(ObjectType);
			if (bGenerateNewGridDescriptorID == false)
				oNewGridDesc.ID = new ccID(this.ID.ToString());
			oNewGridDesc.shDescriptorId=this.shDescriptorId;
			oNewGridDesc.sFieldName=(string)this.sFieldName.Clone();
			if (this.sTableName != null)
			{
				oNewGridDesc.sTableName = (string)this.sTableName.Clone();
			}
			else
			{
				// A null table name or data type name becomes an empty string in the clone.
				oNewGridDesc.sTableName = string.Empty;
			}

			if (this.sDBDataTypeName != null)
			{
				oNewGridDesc.sDBDataTypeName = (string)this.sDBDataTypeName.Clone();
			}
			else
			{
				oNewGridDesc.sDBDataTypeName = string.Empty;
			}
			oNewGridDesc.bReadOnly=this.bReadOnly;
			oNewGridDesc.shFieldLength=this.shFieldLength;
			oNewGridDesc.byControlTypeId=this.byControlTypeId;
			oNewGridDesc.byDataTypeId=this.byDataTypeId;
			oNewGridDesc.bIsSystem=this.bIsSystem;
			oNewGridDesc.byDescriptorTypeId=this.byDescriptorTypeId;

			// IDs are rebuilt from their string form, so the clone holds its own ccID instances;
			// UserID and the descriptor name ID must not be null here.
			oNewGridDesc.UserID = new ccID(this.UserID.ToString());

			if (this.oGroupID != null)
            {
                oNewGridDesc.oGroupID = new ccID(this.oGroupID.ToString());
            }
			else
			{
				oNewGridDesc.oGroupID = null;
			}
			oNewGridDesc.shColumnWidth=this.shColumnWidth;
			oNewGridDesc.shColumnOrder=this.shColumnOrder;
			oNewGridDesc.bIsVisible=this.bIsVisible;
			oNewGridDesc.bIsPrintable=this.bIsPrintable;
			oNewGridDesc.bIsList=this.bIsList;
			oNewGridDesc.oDescriptorNameID = new ccID(this.oDescriptorNameID.ToString());
			oNewGridDesc.oValue = this.oValue;
            // Signals the clone's dirty tracker, passing this source descriptor as the sender.
            oNewGridDesc.DirtyEvents.SendDirtyEventIfClean(this);
			
			return oNewGridDesc;
		}
	
		//Hmm.. this seems strange.. an object's member is dictating to the object
		//what we do it when is control's property changes..
		public void GridDescriptorControlChangedCallback(enumGridDescriptorControlChangeType eGridDescriptorControlChangeType, inGridDescriptorControl oGridDescriptorControl)
		{
		}

        /// <summary>
        /// Called by the bound ccGridColumn; a visible index of -1 means the column is hidden, e.g.
        /// index 3 sets ColumnOrder 3 and marks the column visible.
        /// </summary>
        public void columnChangedCallBack(enumColumnChangeType eColumnChangeType, ccGridColumn oGridColumn)
        {
            if (eColumnChangeType == enumColumnChangeType.VisibleIndexChanged)
            {
                this.ColumnOrder = (short)oGridColumn.VisibleIndex;
                if (this.ColumnOrder == -1)
                {
                    // Visibility is set on the field, so associated controls are not toggled as
                    // the IsVisible setter would.
                    this.bIsVisible = false;
                }
                else
                {
                    this.bIsVisible = true;
                }
            }
            else if (eColumnChangeType == enumColumnChangeType.WidthChanged)
            {
                // The width is narrowed to short before assignment.
                this.ColumnWidth = (short)oGridColumn.Width;
            }
            // Raised for every change type, including types other than the two handled above.
            this.DirtyEvents.SendDirtyEventIfClean(this);

            // The external delegate is called after this descriptor's state is updated.
            if (ocolumnChangedDelegate != null)
            {
                ocolumnChangedDelegate(eColumnChangeType, oGridColumn);
            }
        }
        // This function is used to re-sync the column order with the grid column
        public void resetVisibleIndex()
        {
            // Requires a bound grid column; returns early when the order already matches, avoiding
            // a needless dirty event.
            if (ColumnOrder == (short)oGridColumn.VisibleIndex)
            {
                return; // Nothing to update
            }
            // A negative index such as -1 gives a negative order and a hidden column.
            ColumnOrder = (short)oGridColumn.VisibleIndex;
            if (ColumnOrder < 0)
            {
                bIsVisible = false;
            }
            else
            {
                bIsVisible = true;
            }
            DirtyEvents.SendDirtyEventIfClean(this);
        }
        # region Util
        /// <summary>
        /// Joins table and field names with a dot, e.g. table "T" and field "F" give "T.F".
        /// </summary>
        public string getDBTarget()
        {
            return TableName + "." + FieldName;
        }

        /// <summary>
        /// Sets the shared sort mode read by CompareTo for every descriptor.
        /// </summary>
        public static void setSortType(enumGridDescriptor_SortTypes eSortType2)
        {
            eSortType = eSortType2;
        }

        /// <summary>
        /// Returns the system flag; the descriptor name manager likewise skips system columns when
        /// re-showing them.
        /// </summary>
        public bool isNeverVisibleFlagSet()
        {
            return bIsSystem;
        }

        public void setValueAssociation(object oValue)
        {
            this.oValue = oValue;
        }

        public object getValueAssociation()
        {
            return this.oValue;
        }

        public void setDelegate(columnChangedDelegate ocolumnChangedDelegate)
        {
            this.ocolumnChangedDelegate = ocolumnChangedDelegate;
        }
        #endregion
        #region Compare
        /// <summary>
        /// Compares the stored orders numerically, returning only -1, 0 or 1.
        /// </summary>
        public int OrderCompareTo(ccGridDescriptor oArgumentDescriptor)
        {
            if (shColumnOrder < oArgumentDescriptor.shColumnOrder)
            {
                return -1;
            }
            else if (shColumnOrder > oArgumentDescriptor.shColumnOrder)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Two null display names are equal; the result of the string comparison is reduced to -1,
        /// 0 or 1.
        /// </summary>
        public int VisibleNameCompareTo(ccGridDescriptor oArgumentDescriptor)
        {
            if (this.DisplayName == null && oArgumentDescriptor.DisplayName == null)
            {
                return 0;
            }
            else
            {
                // A non-null name compared with a null one gives a positive result, so nulls sort
                // first.
                int result = this.DisplayName.CompareTo(oArgumentDescriptor.DisplayName);
                if (result < 0)
                {
                    return -1;
                }
                else if (result > 0)
                {
                    return 1;
                }
                return 0;
            }
        }
	#endregion


       
		#endregion
	}
	#endregion
}
