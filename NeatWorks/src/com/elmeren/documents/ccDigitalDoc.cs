/*
 * Holds a digital document made of one line item plus a set of images stored in one of several
 * numbered image databases, and keeps it in step with the data cache, the grid and the search
 * index. A new document is built from a fresh line item, while an existing one is read through
 * load, which decodes the cached record and picks the database name. The record is a single object
 * array: loadInArray writes slots 0–2 and 26–29 over the line item's cache data, and load reads
 * slots 0, 1, 2, 28 and 29 back. Dirty events from the line item and the image manager feed this
 * document's DirtyBitSet, and save acts only when a dirty bit is set.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Runtime.Serialization;
using com.elmeren.documents;
using com.elmeren.documents.image;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.datamodel;

namespace com.elmeren.documents
{
	/// <summary>
	/// Summary description for ccDigitalDoc.
	/// </summary>
	[Serializable()] 
	internal class ccDigitalDoc : acDocument, ISerializable, IFocusCallBack, IDocumentWithImage, IDeserializationCallback
	{
    
		[NonSerialized()]
		public const string sBASE_NAME = "DigitalDoc";
		[NonSerialized()]
		public const string sFILE_EXTENSION = "nrd";
    
		/// <summary>
		/// Image database name, stored in record slot 29; while it is empty, the
		/// DocumentImageManager getter picks one in rotation.
		/// </summary>
		private string		sDatabaseName = "";
		/// <summary>
		/// Cached image flag; the HasImage getter refreshes it only when an image manager already
		/// exists.
		/// </summary>
		private bool		bHasImage;
		[NonSerialized()]
		private int		iCurrentLineNumber;
		[NonSerialized()]
		private IDataRow	_dataRow;
		private ccDocumentImageManager oDocumentImageManager;

		#region Constructors
		/// <summary>
		/// Builds a new document whose ID is taken from the line item created by the base
		/// constructor. Because sDatabaseName starts empty, reading HasImages creates the image
		/// manager and advances the session's database counter.
		/// </summary>
		public ccDigitalDoc(ccID myDigitalDocContainerID, ccID myUserID)
			:base(null, enumObjectTypes.DigitalDoc)
		{
			this.ID = getLineItem().ID;
			this.ContainerID = myDigitalDocContainerID;
			this.UserID = myUserID;
			base.Deleted = false;
			
			bHasImage = DocumentImageManager.HasImages;

      		ArrayList lineItems = this.LineItemList;
      		// Assumes the first entry of the list is the digital-doc line item.
      		ccDigitalDocLineItem lineItem = (ccDigitalDocLineItem) lineItems[0];
			lineItem.DirtyEvents.onDirtyBitSet +=new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);

			lineItem.DocumentID = this.ID;
			
			// Adds the record to the cache only if no entry with this ID exists yet.
			putInDataCache();
			if(acDocument.bLOAD_INTO_GRID)
			{
					populateVisualDisplay();
			}
		}

		public ccDigitalDoc(ccID oId, enumObjectTypes eObjectType)
			: base(oId, eObjectType)
		{
			this.load(enumObjectTypes.DigitalDocContainer);
			if(acDocument.bLOAD_INTO_GRID)
			{
					populateVisualDisplay();
			}
		}
		
		/// <summary>
		/// Loads like the constructor above, then swaps in the given manager; the setter hooks its
		/// dirty events.
		/// </summary>
		public ccDigitalDoc(ccID oId, enumObjectTypes eObjectType,ccDocumentImageManager oDocImageManager)
			: base(oId, eObjectType)
		{
			this.load(enumObjectTypes.DigitalDocContainer);
			this.DocumentImageManager = oDocImageManager;
			if(acDocument.bLOAD_INTO_GRID)
			{
					populateVisualDisplay();
			}
		}
		
		/// <summary>
		/// Sets only the ID; CloneWithoutImage fills in the remaining state.
		/// </summary>
		public ccDigitalDoc() : base(null, enumObjectTypes.DigitalDoc)
		{
			this.ID = getLineItem().ID;
		}
		#endregion
		
		#region Accessors
		public int RowCounter
		{
			get
			{
				return iCurrentLineNumber;
			}
		}
		public override bool Deleted
		{
			get
			{
				return base.Deleted;
			}
			set
			{
				// Acts only on a real change, so setting the same value sends no dirty event.
				if (this.Deleted != value)
				{
					base.Deleted = value;

					// The flag is copied to every line item so they are saved as deleted too.
					for (int i = 0, Ubound = this.LineItemList.Count; i < Ubound; i++)
					{
						acLineItem lineItem = (acLineItem) LineItemList[i];
						lineItem.Deleted = value;
					}
					this.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}
		
		public string DatabaseName
		{
			get
			{
				return this.sDatabaseName;
			}
			set
			{
				// The null check keeps Equals from being called on a null name.
				if(this.sDatabaseName == null || !this.sDatabaseName.Equals(value))
				{
					this.sDatabaseName = value;          
					this.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}
		
		public bool HasImage
		{
			get
			{
				if(oDocumentImageManager != null)
				{
					bHasImage = this.DocumentImageManager.HasImages;
				}
				return bHasImage;
			}
			set
			{
				bHasImage = value;
			}
		}
		#endregion
    
		/// <summary>
		/// After the base restore, the user ID becomes the current user's unless this is a sample.
		/// It then looks up the stored record with the same ID to reuse its database name, and a
		/// missing record or a null name falls into the catch, which picks the next database in
		/// rotation.
		/// </summary>
		public override void OnDeserialization(Object sender)
		{
			base.OnDeserialization(this);
			if (!this.IsSample)
			{
				this.UserID = ccObjectManager.getCurrentUserID();
			}

			byte currentDBNumber = 0;

			try
			{
				// Grid loading is off so the temporary document is not shown; finally sets it back
				// to true whatever the outcome.
				acDocument.bLOAD_INTO_GRID = false;

				ccDigitalDoc docTmp = new ccDigitalDoc(this.ID, this.ObjectType);
				sDatabaseName = docTmp.DatabaseName;
				if (sDatabaseName == null)
				{
					throw new ApplicationException();
				}
			}
			catch(Exception)
			{
				currentDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
				sDatabaseName = "ImageDB" + currentDBNumber;
				if(currentDBNumber == 10)
				{
					currentDBNumber = 1;
				}
				else
				{
					++currentDBNumber;
				}
				ccObjectManager.getUserSession().ImageDBNumber = currentDBNumber;
			}
			finally
			{
			 acDocument.bLOAD_INTO_GRID = true;
			}

			// Each deserialized image is pointed at the chosen database and this ID before the new
			// manager takes over the list.
			ccDocumentImageManager tempImageManager = new ccDocumentImageManager(this.ID, sDatabaseName, enumObjectTypes.DigitalDocContainer);
			ArrayList tempList = new ArrayList();
			for(int i = 0; i < this.DocumentImageManager.getImageList().Count;i++)
			{
				ccImageData instance = (ccImageData)this.DocumentImageManager.getImageList()[i];
					
				instance.DatabaseName = sDatabaseName;
				instance.DocID = this.ID;
				tempList.Add(instance);
			}
			tempImageManager.setImageList(tempList);
			this.DocumentImageManager = tempImageManager;
			
			DocumentImageManager.DirtyEvents.onDirtyBitSet +=new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);

		}

		#region Implmentation of IFocusCallBack
		/// <summary>
		/// The line item gets the focus event first. On a cell focus change the screen's container
		/// is saved whatever the result, and the event counts as handled if either the child or the
		/// base handles it.
		/// </summary>
		public override bool CallBack(ccHasFocus outOfFocus)
		{
			outOfFocus.ObjectTypes = enumObjectTypes.DigitalDoc;
			bool bResultChild = this.getLineItem().CallBack(outOfFocus);
			
			if(outOfFocus.EventType == enumEventType.CellFocusChange)
			{
				ccDigitalDocManagerScreen.DDContainer.save();
			}
			if(bResultChild)
			{
				return true;
			}
			else
			{
				 bool bCallBackResult = base.CallBack(outOfFocus);
				
				 if(bCallBackResult)
				 {
					 return true;
				 }
				return false;

			}
		}
		#endregion
		/// <summary>
		/// The number is also pushed to the line item's data row so the grid shows it.
		/// </summary>
		public override void SetLineNumber(int lineNumber)
		{
			iCurrentLineNumber = lineNumber;
			if (_dataRow == null)
			{
				_dataRow = this.getLineItem().TableDataRow;
			}
			_dataRow.setLineNumber(lineNumber);
		}

		public ccDocumentImageManager DocumentImageManager
		{
			get
			{
				if (oDocumentImageManager == null)
				{
					// Example: counter 3 gives "ImageDB3" and the counter becomes 4; counter 10
					// gives "ImageDB10" and it wraps to 1.
					if(sDatabaseName == null || sDatabaseName.Length == 0)
					{
						byte currentDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
						sDatabaseName = "ImageDB" + currentDBNumber;
						if(currentDBNumber == 10)
						{
							currentDBNumber = 1;
						}
						else
						{
							++currentDBNumber;
						}
						ccObjectManager.getUserSession().ImageDBNumber = currentDBNumber;
					}
					oDocumentImageManager = new ccDocumentImageManager(base.ID, sDatabaseName, enumObjectTypes.DigitalDocContainer);
					oDocumentImageManager.DirtyEvents.onDirtyBitSet +=new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
				}
				return oDocumentImageManager;
			}
			set
			{
				oDocumentImageManager = value;
				if(value != null)
				{
					oDocumentImageManager.DirtyEvents.onDirtyBitSet +=new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
				}
			}
		}


		/// <summary>
		/// The line item fills its own display first; then the row is filled from this document and
		/// added to the table.
		/// </summary>
		public override void populateVisualDisplay()
		{
			((ccDigitalDocLineItem)this.getLineItem()).populateVisualDisplay();
			if (_dataRow == null)
			{
				_dataRow = this.getLineItem().TableDataRow;
			}
			_dataRow.populateDataRow(this);
			_dataRow.addToTable();
		}
    
		public ccDocumentImageManager getDocumentImageManager()
		{
			return this.DocumentImageManager;
		}

		//SERIALIZATION
		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			base.GetObjectData (info,context);
			info.AddValue("oDocumentImageManager",DocumentImageManager);
			info.AddValue("sDatabaseName",sDatabaseName);
			// The manager stays in place after it has been written, so its images are kept.
		}

		protected ccDigitalDoc(SerializationInfo info,StreamingContext context) : base(info, context)
		{
			this.oDocumentImageManager = info.GetValue("oDocumentImageManager",typeof(ccDocumentImageManager)) as ccDocumentImageManager;
			this.sDatabaseName = info.GetString("sDatabaseName");
			// A missing manager is treated as having images.
			if (this.oDocumentImageManager == null || this.oDocumentImageManager.HasImages)
			{
				bHasImage = true;
			}
			else
			{
				bHasImage = false;
			}
		}

		/// <summary>
		/// Letter code by container and image: no container gives "N" or "I", a container gives "E"
		/// or "B", the second of each pair when an image exists.
		/// </summary>
		public string getAttachedText()
		{
			if (ContainerID == null)
			{
				if (!this.HasImage)
					return "N";
				else
					return "I";
			}
			else
			{
				if (!this.HasImage)
					return "E";
				else
					return "B";
			}
		}
        
		/// <summary>
		/// Returns a blank 10×10 bitmap when there is no image and the paper-clip resource
		/// otherwise, in both container cases.
		/// </summary>
		public object getAttachedStatus()
		{
			if(ContainerID == null)
			{
				if(!this.HasImage)
				{
					return new Bitmap(10, 10);
				}
				else
				{
					return Properties.Resources.OrangePaperClip;
				}
			}
			else
			{
				if(!this.HasImage)
				{
					return new Bitmap(10, 10);
				}
				else
				{
					return Properties.Resources.OrangePaperClip;
				}
			}			
		}

		public override object getValue(string sPropertyName)
		{
			// A null from the base means the property belongs to the line item, so the lookup
			// falls back to it.
			object valueobject = base.getValue(sPropertyName);
			if (valueobject == null)
			{
				return getLineItem().getValue(sPropertyName);
			}
			else
			{
				return valueobject;
			}
		}
		public override object getValue(ccGridDescriptor oGridDescriptor)
		{
			return this.getValue(oGridDescriptor.FieldName);
		}
		protected override ArrayList load(enumObjectTypes objectType)
		{
			ArrayList list =base.load(objectType);
			object[] records = (object[])list[0];
			// DBNull in slot 29 means no database name was stored, so one is picked in rotation
			// and the document counts as imageless; a stored name counts as having images.
			if(records[29] == DBNull.Value)
			{
				byte currentDBNumber = ccObjectManager.getUserSession().ImageDBNumber;
				sDatabaseName = "ImageDB" + currentDBNumber;
				if(currentDBNumber == 10)
				{
					currentDBNumber = 1;
				}
				else
				{						
					++currentDBNumber;
				}
				ccObjectManager.getUserSession().ImageDBNumber = currentDBNumber;
				this.bHasImage = false;
			}
			else
			{
				this.sDatabaseName = (string)records[29];
				bHasImage = true;
			}
		
			// The line item is created with the document's own ID, as the new-document constructor
			// also keeps them equal.
			ccDigitalDocLineItem lineItem = (ccDigitalDocLineItem)createLineItem(new ccID(records[0].ToString()));
			this.ID = new ccID(records[0].ToString());
			this.UserID = new ccID(records[2].ToString());
			this.Deleted = (Boolean)records[28];
			lineItem.DocumentID = this.ID;
			lineItem.UserID = this.UserID;
			this.oContainerID = new ccID(records[1].ToString());
			lineItem.DirtyEvents.onDirtyBitSet +=new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
			return list;
		}
		public override string getSourceInfo()
		{
			return ((ccDigitalDocLineItem)getLineItem()).DocTitle;
		}

		public override string GetBasicInfo()
		{
			return((ccDigitalDocLineItem) getLineItem()).DocTitle;
		}
    
		public override void save()
		{
			// Nothing is written unless the document or its line item is dirty.
			if (this.DirtyEvents.getDirtyBitStatus() || this.getLineItem().DirtyEvents.getDirtyBitStatus())
			{
				object[] objects =  loadInArray();
				ArrayList objectList = new ArrayList();
				objectList.Add(objects);
				base.Save(objectList);
				// Images are saved only if a manager was already created, so a save never creates
				// one.
				if (this.oDocumentImageManager != null)
				{
					this.DocumentImageManager.save();
				}
        		
				// A live document is indexed and a deleted one is removed from the index; samples
				// touch neither.
				if (!this.Deleted && !IsSample)
				{
					ccObjectManager.GetIndexManager().SaveDocument(this);
				}

				if (this.Deleted && !IsSample)
				{
					ccObjectManager.GetIndexManager().RemoveDocument(ID.ToGuid());
				}

				this.DateModified = DateTime.Now;
				this.getLineItem().DateModified = this.DateModified;
				this.getLineItem().DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
				this.DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
				// The entry is removed before being re-added because putInDataCache skips IDs
				// already cached.
				this.clearInDataCache();
				this.putInDataCache();
			}
		}

		/// <summary>
		/// Builds the clone without images, then copies each image under the clone's ID, forwards
		/// its dirty events to the clone's manager, marks it dirty and saves it at once.
		/// </summary>
		public override object Clone()
		{
			ccDigitalDoc digClone = (ccDigitalDoc)this.CloneWithoutImage();
			if(HasImage)
			{
				ArrayList imageClonedList = digClone.DocumentImageManager.getImageList();
				ArrayList imageList = this.DocumentImageManager.getImageList();
				foreach (ccImageData image in imageList)
				{
          					using (ccImageData clonedDoc = (ccImageData)image.Clone())
					{
						//disposing original image
						image.Dispose();
						clonedDoc.DirtyEvents.onDirtyBitSet  += new  acDirtyEvents.DirtyBitSet( digClone.DocumentImageManager.DirtyBitSet);
						clonedDoc.DocID = digClone.ID;
						clonedDoc.DirtyEvents.SendDirtyEventIfClean(this);
						clonedDoc.save();
						imageClonedList.Add(clonedDoc);
					}
					GC.Collect();
				}
			}
			return digClone;
		}
		
		/// <summary>
		/// The clone gets a fresh ID from its own new line item. The IDs are rebuilt from strings
		/// so no ccID instance is shared, and each cloned line is forced dirty so the clone will be
		/// saved.
		/// </summary>
		public override object CloneWithoutImage()
		{
			ccDigitalDoc clone = new ccDigitalDoc();
			clone.ContainerID = this.ContainerID == null ? null : new ccID(this.ContainerID.ToString());
			clone.UserID = new ccID(this.UserID.ToString());
			clone.Deleted = base.Deleted;
			clone.DateModified = DateTime.Now;
			clone.iCurrentLineNumber = this.iCurrentLineNumber;
			clone.DatabaseName = (string) sDatabaseName.Clone();
			
			ArrayList lineList = new ArrayList();
			for (int i = 0, Ubound = this.LineItemList.Count; i < Ubound; i++)
			{
				((ccDigitalDocLineItem)LineItemList[i]).setNewDigDocIDForClone(clone.ID);
				ccDigitalDocLineItem line = (ccDigitalDocLineItem) ((ccDigitalDocLineItem)LineItemList[i]).Clone();
				line.DateModified = clone.DateModified;
				line.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(clone.DirtyBitSet);
				line.DirtyEvents.forceDirtyBitSetEvent(this);
				lineList.Add(line);
			}
			clone.LineItemList = lineList;
			// The clone's manager, created by the getter here, is tied to the clone's ID.
			clone.DocumentImageManager.resetDocID(clone.ID);

			return clone;
		}
    
		public override string getFileExtention()
		{
			return sFILE_EXTENSION;
		}
    
		public override string getFileNameMinusExtension()
		{
			return sBASE_NAME;
		}
    
		public override string getFileFilter()
		{
			// Gives "Document Files (*.nrd)|*.nrd|All Files (*.*)|*.*".
			return "Document Files (*."+getFileExtention()+")|*."+getFileExtention()+"|All Files (*.*)|*.*";
		}
    
		public string getValueAsString(string sPropertyName)
		{
			// A null value becomes an empty string instead of being passed on.
			object valueobject = getValue(sPropertyName);
			if (valueobject == null)
			{
				return "";
			}
			else
			{
				return valueobject.ToString();
			}
		}
    
		public void putInDataCache()
		{
			if (!ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).isObjectExists(this.ID))
			{
				ArrayList objectList = new ArrayList();
				objectList.Add(loadInArray());
				ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).addData(this.ID, objectList);
			}
		}
    
		/// <summary>
		/// Starts from the line item's cache array and overwrites the slots owned by the document;
		/// load reads the same positions back.
		/// </summary>
		public object[] loadInArray()
		{
			object[] records = ((ccDigitalDocLineItem)this.getLineItem()).getDataInDataCache();
			records[0] = this.ID;
			records[1] = this.ContainerID;
			records[2] = this.UserID;
			records[26] = this.DateCreated;
			records[27] = this.DateModified;
			records[28] = this.Deleted;
			records[29] = sDatabaseName;
			return records;
		}
		public void clearInDataCache()
		{
			ccObjectManager.getDataCache(enumObjectTypes.DigitalDocContainer).removeData(this.ID);
		}
	}
}
