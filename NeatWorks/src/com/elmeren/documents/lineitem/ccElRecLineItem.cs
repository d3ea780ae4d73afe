/*
 * Holds one expense line item and moves its fields between three forms: typed properties, a
 * 23-slot object array shared by load, save and the ExpenseReport data cache, and a
 * SerializationInfo for the native file format. Each property setter stores a new value and
 * notifies DirtyEvents only when the value actually changes. save writes only while the dirty bit
 * is set, then clears it. Constructing with an id pre-fills fields from user rules and then loads
 * the stored row for that id. Clone copies the item and its live comments into another document,
 * but setNewFinDocIDForClone must be called on the source first.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Runtime.CompilerServices;

using com.elmeren.state;
using com.elmeren.datamodel;
using com.elmeren.utilities;
using com.elmeren.database.utilities;
using com.elmeren.gui.events;
using com.elmeren.io;
using com.elmeren.utilities.events;
using com.elmeren.documents.lineitem.comment;

namespace com.elmeren.documents.lineitem
{
	/// <summary>
	/// Field ids for vendor, category, client, project and tax schedule are NonSerialized. The
	/// serialization constructor and GetObjectData carry them instead as list items and names, so
	/// they can be matched again when a file is opened.
	/// </summary>
	[Serializable]
	internal class ccElRecLineItem : acLineItem
	{
		public delegate void DocDateChangedDelegate(object docDate);
		public delegate void PaymentTypeIdChangedDelegate(int paymentTypeId);
		/// <summary>
		/// Fallback tax schedule id. The constructor uses it when AutoPopLastValue is off,
		/// deserialization uses it as the starting value, and GetObjectData uses it in place of ids
		/// at or below -2389.
		/// </summary>
		public const int NON_DEDUCTABLE_TAX_SCHEDULE_ID = -2367;

		/// <summary>
		/// Both dates start at construction time. load and deserialization overwrite them with
		/// stored values.
		/// </summary>
		private DateTime dtDateCreated = DateTime.Now;
		private DateTime dtDateModified = DateTime.Now;

        [NonSerialized()]
		private int iExpenseCategoryId;

        [NonSerialized()]
		private int iVendorNameId;

        [NonSerialized()]
		private int iClientNameId;

        [NonSerialized()]
		private int iProjectNameId;

		[NonSerialized()]
		private int iTaxScheduleId;

        private decimal dTotalAmount;
		private string sTransactionId;
		private bool bPersonal;
		private bool bReimbursable;
		private bool bBillable;
		private bool bPaidByCo;
		private bool bTaxable;
		/// <summary>
		/// oSplitID and sVisibleSplitId are set together by load and Clone. oSplitID doubles as the
		/// comment lookup key when getGuidForCommentRetrieval is asked for the split id.
		/// </summary>
		private ccID oSplitID;
		private string sVisibleSplitId = "";
	    /// <summary>
	    /// Target document id for the next Clone. It is set only through setNewFinDocIDForClone,
	    /// and Clone throws while it is null.
	    /// </summary>
	    [NonSerialized()] private ccID _oNewFinDocIDForClone;

		private decimal dSalesTax;
		private decimal dGST;
		private decimal dPST;

		/// <summary>
		/// Calls the base directly rather than the two-argument constructor, so there is no
		/// auto-population and no load. The tax schedule stays 0 and both dates are the current
		/// time. Clone relies on this blank starting point.
		/// </summary>
		public ccElRecLineItem()
			: base(null, enumObjectTypes.ElRecLineItem)
		{
		}

		/// <summary>
		/// The user rules decide the starting values. Afterwards a non-null oId triggers a load of
		/// the stored row, which replaces every field it reads.
		/// </summary>
		public ccElRecLineItem(ccID oId, enumObjectTypes eObjectType)
			: base(oId, eObjectType)
		{

			// Reuses the last selected project, client and tax schedule, skipping any that has
			// since been deleted. If a list has no last selection, that id stays 0. In particular,
			// the tax schedule is then 0, not the fallback constant.
			if (ccObjectManager.getUserRules().AutoPopLastValue)
			{

				ccID oLastProjectUsed = ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).GetLastItemSelectedID();

				ccID oLastClientUsed = ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).GetLastItemSelectedID();

				ccID oLastTaxScheduleUsed = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId).GetLastItemSelectedID();

				if (oLastProjectUsed != null && !ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).IsItemDeleted(oLastProjectUsed))
				{
					iProjectNameId = oLastProjectUsed.ToInt();
				}

				if (oLastClientUsed != null && !ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).IsItemDeleted(oLastClientUsed))
				{
					iClientNameId = oLastClientUsed.ToInt();
				}

				if (oLastTaxScheduleUsed != null && !ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId).IsItemDeleted(oLastTaxScheduleUsed))
				{
					iTaxScheduleId = oLastTaxScheduleUsed.ToInt();
				}
			}
			else
			{
				// The fallback tax schedule is applied only when last values are not reused.
				iTaxScheduleId = NON_DEDUCTABLE_TAX_SCHEDULE_ID;
			}
			
			// Check boxes are copied from the user rules independently of AutoPopLastValue.
			if(ccObjectManager.getUserRules().AutoPopChecks)
			{
				bBillable = ccObjectManager.getUserRules().Billable;
				bPaidByCo = ccObjectManager.getUserRules().PaidByCo;
				bPersonal = ccObjectManager.getUserRules().Personal;
				bReimbursable = ccObjectManager.getUserRules().Reimbursable;
				bTaxable = ccObjectManager.getUserRules().Taxable;
			}

			// A null id means a brand new item with nothing stored yet, so the load below is
			// skipped.
			if (oId == null)
			{
				return;
			}

			//this is here to prep the object for a population. The base item does not know what it is when it loads
			//if it can't load this then things get pretty screwed up
			//like ccFinDoc: ccCompDoc: ccCompLineItem: ccLineItem: ccElRecLineItem
			//when the base goes and loads, it does not know that it is actually a cel object. unless it is parameterized
			//it will try to load out of the db CompBaseLineItem, and it fails, because it is actually a aCELLine item
			this.load(enumObjectTypes.ExpenseReport);
		}

		/// <summary>
		/// Restores the item from the native file format. The keys read here must match the ones
		/// written by GetObjectData.
		/// </summary>
		protected ccElRecLineItem(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			#region <cEL>
			this.dTotalAmount = info.GetDecimal("dTotalAmount");

			// Defaults are set before the helpers run because the ids are passed by ref. Whatever
			// value the helpers leave in place is the one kept.
			this.iVendorNameId = 0;
			this.iExpenseCategoryId = 0;
			this.iClientNameId = 0;
			this.iProjectNameId = 0;
			this.iTaxScheduleId = NON_DEDUCTABLE_TAX_SCHEDULE_ID;

			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ClientName, info, "oClient", "sClientName", ref this.iClientNameId);
			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ProjectName, info, "oProject", "sProjectName", ref this.iProjectNameId);
			NativeFileFormatManager.DeserializeTaxCategory(info, "oTaxSchedule", "iTaxScheduleId", ref this.iTaxScheduleId);

			bool bVendorExists = NativeFileFormatManager.DeserializeListItem(enumObjectTypes.VendorName, info, "oVendor", "sVendorName", ref this.iVendorNameId);
			NativeFileFormatManager.DeserializeListItem(enumObjectTypes.ExpenseCategory, info, "oExpenseCategory", "sExpenseCategory", ref this.iExpenseCategoryId);

			// The vendor-to-category link is verified only when the vendor helper reports success
			// and a category id was obtained.
			if (bVendorExists && iExpenseCategoryId != 0)
			{
				ccObjectManager.getVendorExpenseCategoryLinkManager().verifyVendorsExpenseCategoryLink(new ccID(iVendorNameId.ToString()), new ccID(iExpenseCategoryId.ToString()));
			}

			this.sTransactionId = info.GetString("sTransactionId");
			this.bPersonal = info.GetBoolean("bPersonal");
			this.bReimbursable = info.GetBoolean("bReimbursable");
			this.bBillable = info.GetBoolean("bBillable");
			this.bPaidByCo = info.GetBoolean("bPaidByCo");
			this.bTaxable = info.GetBoolean("bTaxable");
			this.dtDateCreated = info.GetDateTime("dtDateCreated");
			this.dtDateModified = info.GetDateTime("dtDateModified");
			this.oSplitID = info.GetValue("oSplitID", typeof(ccID)) as ccID;
			this.sVisibleSplitId = info.GetString("sVisibleSplitId");
			#endregion

			#region <sales taxes>
			dSalesTax = info.GetDecimal("dSalesTax");
			dGST = info.GetDecimal("dGST");
			dPST = info.GetDecimal("dPST");
			#endregion
		}

		#region <properties>
		/// <summary>
		/// All setters below follow one pattern: compare with the current value, and only on a
		/// difference store it and call SendDirtyEventIfClean. Assigning the same value again sends
		/// nothing.
		/// </summary>
		public decimal TotalAmount
		{
			get 
			{ 
				return this.dTotalAmount; 
			}
			set 
			{
				if(!this.dTotalAmount.Equals(value))
				{
					this.dTotalAmount = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int VendorNameId
		{
			get
			{
				return this.iVendorNameId;
			}
			set
			{
				if (!iVendorNameId.Equals(value))
				{
					this.iVendorNameId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int ExpenseCategoryId
		{
			get
			{
				return this.iExpenseCategoryId;
			}
			set
			{
				if (!iExpenseCategoryId.Equals(value))
				{
					this.iExpenseCategoryId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int ClientNameId
		{
			get
			{
				return iClientNameId;
			}
			set
			{
				if(!iClientNameId.Equals(value))
				{
					iClientNameId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int ProjectNameId
		{
			get
			{
				return iProjectNameId;
			}
			set
			{
				if(!iProjectNameId.Equals(value))
				{
					iProjectNameId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		/// <summary>
		/// Initialising with an empty delegate lets the DocDate setter invoke the event without a
		/// null check when nobody is subscribed.
		/// </summary>
		private event DocDateChangedDelegate _docDateChanged = delegate { };
		public event DocDateChangedDelegate DocDateChanged
		{
			add
			{
				_docDateChanged += value;
			}
			remove
			{
				_docDateChanged -= value;
			}
		}

		/// <summary>
		/// Write-only and stores nothing. Each assignment simply raises DocDateChanged with the
		/// value, whether or not it differs from the previous one.
		/// </summary>
		public Object DocDate
		{
			set
			{
				_docDateChanged(value);
			}
		}

		/// <summary>
		/// Same empty-delegate setup as _docDateChanged. It lets PaymentTypeId raise the event with
		/// no subscribers attached.
		/// </summary>
		private event PaymentTypeIdChangedDelegate _paymentTypeIdChanged = delegate { };
		public event PaymentTypeIdChangedDelegate PaymentTypeIdChanged
		{
			add
			{
				_paymentTypeIdChanged += value;
			}
			remove
			{
				_paymentTypeIdChanged -= value;
			}
		}

		/// <summary>
		/// Write-only pass-through. Every assignment raises PaymentTypeIdChanged and no value is
		/// kept on the item.
		/// </summary>
		public int PaymentTypeId
		{
			set
			{
				_paymentTypeIdChanged(value);
			}
		}

		/// <summary>
		/// Besides storing the id, the setter keeps attached tax-prep comments in step with it.
		/// </summary>
		public int TaxScheduleId
		{
			get
			{
				return iTaxScheduleId;
			}
			set
			{
				if(!this.iTaxScheduleId.Equals(value))
				{
					iTaxScheduleId = value;

					// Finds the grid descriptor for the TaxScheduleId column of the ElRec grid.
					// Every ccTaxPrepGeneralComment stored under that descriptor gets its
					// TaxPrepId set to the new id. Other comment types are skipped by the as-cast.
					short descriptorId = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ElRec).GetDescriptor(enumObjectTypes.TaxScheduleId.ToString()).DescriptorId;
					System.Collections.Generic.List<acComment> commentList = this.GetCommentsByDescriptorId(descriptorId);
					ccTaxPrepGeneralComment copiedComment;
					foreach (acComment comment in commentList)
					{
						copiedComment = comment as ccTaxPrepGeneralComment;
						if (copiedComment != null)
						{
							copiedComment.TaxPrepId = this.TaxScheduleId;
						}
					}

					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string TransactionId
		{
			get
			{
				return sTransactionId;
			}
			set
			{
				// When the current value is null, assignment always stores and marks dirty, even
				// if the new value is also null. VisibleSplitId and SplitID behave the same way.
				if(sTransactionId == null || !sTransactionId.Equals(value))
				{
					sTransactionId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool Personal
		{
			get
			{
				return bPersonal;
			}
			set
			{
				if(bPersonal != value)
				{
					bPersonal = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool Reimbursable
		{
			get
			{
				return bReimbursable;
			}
			set
			{
				if(bReimbursable != value)
				{
					bReimbursable = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool Billable
		{
			get
			{
				return bBillable;
			}
			set
			{
				if(bBillable != value)
				{
					bBillable = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool PaidByCo
		{
			get
			{
				return bPaidByCo;
			}
			set
			{
				if(bPaidByCo != value)
				{
					bPaidByCo = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool Taxable
		{
			get
			{
				return bTaxable;
			}
			set
			{
				if(bTaxable != value)
				{
					bTaxable = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		/// <summary>
		/// Read-only. The created date changes only through load or deserialization.
		/// </summary>
		public override DateTime DateCreated
		{
			get
			{
				return this.dtDateCreated;
			}
		}

		public override DateTime DateModified
		{
			get
			{
				return this.dtDateModified;
			}
			set
			{
				if(!dtDateModified.Equals(value))
				{
					dtDateModified = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public ccID SplitID
		{
			get
			{
				return oSplitID;
			}
			set
			{
				if(oSplitID == null || !oSplitID.Equals(value))
				{
					oSplitID = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string VisibleSplitId
		{
			get
			{
				return sVisibleSplitId;
			}
			set
			{
				if(sVisibleSplitId == null || !sVisibleSplitId.Equals(value))
				{
					sVisibleSplitId = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public decimal SalesTax
		{
			get
			{
				return dSalesTax;
			}
			set
			{
				if(!dSalesTax.Equals(value))
				{
					dSalesTax = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public decimal GST
		{
			get
			{
				return dGST;
			}
			set
			{
				if(!dGST.Equals(value))
				{
					dGST = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public decimal PST
		{
			get
			{
				return dPST;
			}
			set
			{
				if(!dPST.Equals(value))
				{
					dPST = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}
		#endregion

		#region <serialization>
		/// <summary>
		/// For each list-backed id, writes both the item's display text and the list item object,
		/// with null as the object when the id is 0. The deserialization constructor reads them
		/// back in pairs such as oVendor/sVendorName.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("dTotalAmount", this.dTotalAmount);

			var vendorList = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId.ToString());
			info.AddValue("sVendorName", vendorList.GetItemById(this.iVendorNameId).ToString());
			if (this.iVendorNameId != 0)
			{
				info.AddValue("oVendor", vendorList.GetItemById(this.iVendorNameId));
			}
			else
			{
				info.AddValue("oVendor", null);
			}

			var categoryList = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId.ToString());
			info.AddValue("sExpenseCategory", categoryList.GetItemById(this.iExpenseCategoryId).ToString());
			if (this.iExpenseCategoryId != 0)
			{
				info.AddValue("oExpenseCategory", categoryList.GetItemById(this.iExpenseCategoryId));
			}
			else
			{
				info.AddValue("oExpenseCategory", null);
			}

			var clientList = ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId.ToString());
			info.AddValue("sClientName", clientList.GetItemById(this.iClientNameId).ToString());
			if (this.iClientNameId != 0)
			{
				info.AddValue("oClient", clientList.GetItemById(this.iClientNameId));
			}
			else
			{
				info.AddValue("oClient", null);
			}

			var projectList = ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId.ToString());
			info.AddValue("sProjectName", projectList.GetItemById(this.iProjectNameId).ToString());
			if (this.iProjectNameId != 0)
			{
				info.AddValue("oProject", projectList.GetItemById(this.iProjectNameId));
			}
			else
			{
				info.AddValue("oProject", null);
			}

			// Ids above -2389 are written as they are; for example the fallback -2367 passes
			// through unchanged. Lower ids are replaced by the fallback constant.
			if (this.iTaxScheduleId > -2389)
			{
				info.AddValue("iTaxScheduleId", this.iTaxScheduleId);
			}
			else
			{
				info.AddValue("iTaxScheduleId", NON_DEDUCTABLE_TAX_SCHEDULE_ID);
			}

			if (this.iTaxScheduleId != 0)
			{
				// A clone of the tax schedule list item is edited, so the shared list entry keeps
				// its full value. Only the part after the first "::" is stored in the file.
				ccListItem oTaxSchedule = (ccListItem)ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId.ToString()).GetItemById(this.iTaxScheduleId).Clone();
				string[] taxScheduleParts = oTaxSchedule.ItemValue.Split(new string[] { "::" }, StringSplitOptions.None);
				oTaxSchedule.ItemValue = taxScheduleParts[1];
				info.AddValue("oTaxSchedule", oTaxSchedule);
			}
			else
			{
				info.AddValue("oTaxSchedule", null);
			}

			info.AddValue("sTransactionId", this.sTransactionId);
			info.AddValue("bPersonal", this.bPersonal);
			info.AddValue("bReimbursable", this.bReimbursable);
			info.AddValue("bBillable", this.bBillable);
			info.AddValue("bPaidByCo", this.bPaidByCo);
			info.AddValue("bTaxable", this.bTaxable);
			info.AddValue("dtDateCreated", this.dtDateCreated);
			info.AddValue("dtDateModified", this.dtDateModified);
			info.AddValue("oSplitID", this.oSplitID);
			info.AddValue("sVisibleSplitId", this.sVisibleSplitId);
			info.AddValue("dSalesTax", this.dSalesTax);
			info.AddValue("dGST", this.dGST);
			info.AddValue("dPST", this.dPST);
		}
		#endregion

		#region <private/protected methods>
		/// <summary>
		/// Takes the first row from the base loader and unpacks it by position. The slot order must
		/// stay identical to the arrays built in save and getDataInDataCache.
		/// </summary>
		protected override ArrayList load(enumObjectTypes objectType)
		{
			ArrayList alParams = base.load(objectType);

			// Slot 0 holds the item's own id and is not read here. The document id and deleted
			// flag come from slots 1 and 2.
			object[] foo = (object[])alParams[0];

			DocumentID = new ccID(foo[1].ToString());
			Deleted = (bool)foo[2];

			this.dTotalAmount = (decimal)foo[3];
			this.iVendorNameId = (int)foo[4];
			this.iExpenseCategoryId = (int)foo[5];
			this.iClientNameId = (int)foo[6];
			this.iProjectNameId = (int)foo[7];
			this.iTaxScheduleId = (int)foo[8];
			this.sTransactionId = ccSanitize.getString(foo[9]);
			this.bPersonal = (bool)foo[10];
			this.bReimbursable = (bool)foo[11];
			this.bBillable = (bool)foo[12];
			this.bPaidByCo = (bool)foo[13];
			this.bTaxable = (bool)foo[14];
			this.dtDateCreated = (DateTime)foo[15];
			this.dtDateModified = (DateTime)foo[16];
			this.dSalesTax = (decimal)foo[20];
			this.dGST = (decimal)foo[21];
			this.dPST = (decimal)foo[22];

			// Slot 17 holds the concatenated comment markers, which are handed to
			// ReloadGridCommentMarkers to rebuild the grid markers. Slots 20 to 22 are the taxes
			// read above.
			ReloadGridCommentMarkers(ccSanitize.getString(foo[17]));
			// A split exists only when slot 18 is neither DBNull nor null. Otherwise oSplitID and
			// sVisibleSplitId keep their current values.
			if(foo [18] != System.DBNull.Value && foo[18] != null)
			{
				oSplitID = new ccID(foo[18].ToString());
				sVisibleSplitId = (string)foo[19];
			}
			return alParams;
		}


		#endregion

		#region <public methods>
		/// <summary>
		/// Does nothing unless the dirty bit is set.
		/// </summary>
		public override void save()
		{
			if(DirtyEvents.getDirtyBitStatus())
			{
				// 23 slots, laid out exactly as load reads them. Slot 17 gathers the row's
				// comments through GridCellDrawManager using the item's own id.
				object[] oInfo = new object[23];

				oInfo[0] = ID;
				oInfo[1] = DocumentID;
				oInfo[2] = Deleted;
				oInfo[3] = this.dTotalAmount;
				oInfo[4] = this.iVendorNameId;
				oInfo[5] = this.iExpenseCategoryId;
				oInfo[6] = this.iClientNameId;
				oInfo[7] = this.iProjectNameId;
				oInfo[8] = this.iTaxScheduleId;
				oInfo[9] = this.sTransactionId;
				oInfo[10] = this.bPersonal;
				oInfo[11] = this.bReimbursable;
				oInfo[12] = this.bBillable;
				oInfo[13] = this.bPaidByCo;
				oInfo[14] = this.bTaxable;
				oInfo[15] = this.dtDateCreated;
				oInfo[16] = this.dtDateModified;
				oInfo[17] = ccObjectManager.GridCellDrawManager.GetConcatenatedRowComments(getGuidForCommentRetrieval (false));
				oInfo[18] = this.oSplitID;
				oInfo[19] = this.sVisibleSplitId;
				oInfo[20] = dSalesTax;
				oInfo[21] = dGST;
				oInfo[22] = dPST;

				ArrayList alParams = new ArrayList();
				alParams.Add(oInfo);

				base.Save(alParams);
				// The modified time is refreshed after base.Save. The stored row therefore keeps
				// the earlier value until the next save, and the dirty bit is then cleared.
				dtDateModified = DateTime.Now;
				DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
			}
		}

		/// <summary>
		/// True selects the split id as the comment key and false the item's own id. save and
		/// getDataInDataCache both pass false.
		/// </summary>
		public override ccID getGuidForCommentRetrieval (bool bReturnSplitIDInstead)
		{
			if (bReturnSplitIDInstead)
				return SplitID;
			else
				return ID;
		}

		/// <summary>
		/// Builds a copy attached to the document given to setNewFinDocIDForClone. Values are set
		/// through the clone's property setters, so the clone raises its own dirty notifications.
		/// </summary>
		public override object Clone()
		{
			if (_oNewFinDocIDForClone == null)
			{
				throw new Exception("ccElRecLineItem.Clone call error - You must call the ccElRecLineItem.setNewFinDocIDForClone(ccID) method before you can clone this object!");
			}

			// The parameterless constructor is used so that no user-rule defaults or database load
			// interfere with the copied values.
			ccElRecLineItem oClone = new ccElRecLineItem();

			oClone.DocumentID = this._oNewFinDocIDForClone;
			
			oClone.Deleted = this.Deleted;
			oClone.UserID = this.UserID;
			oClone.TotalAmount = this.dTotalAmount;
			oClone.VendorNameId = this.iVendorNameId;
			oClone.ExpenseCategoryId = this.iExpenseCategoryId;
			oClone.ClientNameId = this.iClientNameId;
			oClone.ProjectNameId = this.iProjectNameId;
			oClone.TaxScheduleId = this.iTaxScheduleId;
			
			if(this.sTransactionId != null)
			{
				oClone.TransactionId = (string)sTransactionId.Clone();
			}

			oClone.Personal = this.bPersonal;
			oClone.Reimbursable = this.bReimbursable;
			oClone.Billable = this.bBillable;
			oClone.PaidByCo = this.bPaidByCo;
			oClone.Taxable = this.bTaxable;
			// The copy gets the current time as modified date, while its created date is the time
			// it was constructed.
			oClone.DateModified = System.DateTime.Now;

			// The split id is rebuilt from its string form and the visible split text is copied
			// only when a split id exists.
			if(this.oSplitID != null)
			{
				oClone.SplitID = new ccID(this.oSplitID.ToString());
				oClone.VisibleSplitId = (string)sVisibleSplitId.Clone();
			}

			oClone.SalesTax = this.dSalesTax;
			oClone.GST = this.dGST;
			oClone.PST = this.dPST;

			//----Clone all comments-----------------------------------
			ArrayList alClonedComments = new ArrayList();
			// getAllComments is called before base.CommentList is read.
			getAllComments ();

			int iCommentCount = base.CommentList.Count;
			acComment oClonedComment;
			acComment oCurrentComment;

			for(int i = 0; i < iCommentCount; i++)
			{
				oCurrentComment = (acComment)base.CommentList[i];
								
				// Only comments that are neither empty nor deleted are copied; the rest are left
				// behind.
				if(!oCurrentComment.isEmpty() && !oCurrentComment.IsDeleted)
				{
					oClonedComment = (acComment)((ICloneable)oCurrentComment).Clone();
			
					// Each copied comment reports dirty changes to the clone, points at the
					// clone's id, and is forced dirty. It is also registered as a grid cell of the
					// clone under its descriptor.
					oClonedComment.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(oClone.DirtyBitSet);
					oClonedComment.LineItemID = oClone.ID;
					oClonedComment.DirtyEvents.forceDirtyBitSetEvent(this);

					alClonedComments.Add(oClonedComment);
					ccObjectManager.GridCellDrawManager.AddCell(oClone.ID, oClonedComment.DescriptorID);
				}
			}		

			oClone.CommentList = alClonedComments;
			//----Clone all comments-----------------------------------

			oClone._oNewFinDocIDForClone = null;

			return oClone;
		}

		/// <summary>
		/// Returns this same item without changing any field.
		/// </summary>
		public override acLineItem Clear()
		{
			return this;
		}

		/// <summary>
		/// Ignores oSourceLineItem and returns this item unchanged.
		/// </summary>
		public override acLineItem Merge(acLineItem oSourceLineItem)
		{
			return this;
		}

		/// <summary>
		/// Reacts only to CommentCallBack events. The field value is converted to decimal and
		/// becomes TotalAmount, then the row is redrawn and the document's container is told a cell
		/// changed.
		/// </summary>
		public override void commentCallBack(ccHasFocus oFocusMePlease)
		{
			if(oFocusMePlease.EventType == enumEventType.CommentCallBack)
			{
				TotalAmount = Convert.ToDecimal(oFocusMePlease.getFieldValue());
				this.populateVisualDisplay();
				ccObjectManager.getERContainerCache().getContainerByDocID(base.DocumentID).documentCellChangeHandler(null);
			}
		}

		/// <summary>
		/// Prepares the split comment, hooks its dirty notifications to this item, and builds its
		/// panel. It then replaces any existing split comment in the list.
		/// </summary>
		public void setNewSplitComment(ccSplitComment oBanannaSplitComment, decimal dOriginalAmount, int iNumberOfSplits)
		{
			oBanannaSplitComment.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(base.DirtyBitSet);
			oBanannaSplitComment.OriginalAmount = dOriginalAmount;
			oBanannaSplitComment.NumberOfSplits = iNumberOfSplits;
			oBanannaSplitComment.DateOfSplit = DateTime.Now;
			oBanannaSplitComment.SplitID = this.oSplitID;
			oBanannaSplitComment.MyControl = new gui.controls.supplimental.ccSplitsVille();
			oBanannaSplitComment.MyControl.populateCommentPanel(oBanannaSplitComment);

			// Removes only the first ccSplitComment found, then stops. This keeps one split
			// comment per item as long as each goes through this method.
			for(int j = 0;j < base.commentList.Count;j++)
			{	
				ccSplitComment existingSplitComment = base.commentList[j] as ccSplitComment;
				if (existingSplitComment != null)
				{
					base.commentList.Remove (existingSplitComment);
					break;
				}
			}

			// The grid cell is registered under the fixed split-comment descriptor id so that it
			// shows on the item's row.
			base.commentList.Add(oBanannaSplitComment);
			ccObjectManager.GridCellDrawManager.AddCell(base.ID, ccSplitComment.iDESCRIPTOR_ID);
		}

		/// <summary>
		/// Refreshes the item's grid row from its current property values.
		/// </summary>
		public void populateVisualDisplay()
		{
			IDataRow oDataRow = TableDataRow;
			oDataRow.populateDataRow(this);
		}

		/// <summary>
		/// Must be called before Clone, which throws otherwise.
		/// </summary>
		public void setNewFinDocIDForClone(ccID oNewFinDocIDForClone)
		{
			_oNewFinDocIDForClone = oNewFinDocIDForClone;
		}

		public void putInDataCache()
		{
			// Adds the row only when the cache has no entry for this id yet. A later change is not
			// pushed to an existing entry unless clearInDataCache runs first.
			if(!ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).isObjectExists(ID))
			{
				object[] oData = getDataInDataCache();

				// Wrapped in an ArrayList whose first element is the row array. This is the same
				// shape load takes from alParams[0].
				ArrayList foo = new ArrayList();
				foo.Add(oData);

				ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).addData(ID, foo);
			}
		}

		/// <summary>
		/// Removes this item's row from the ExpenseReport data cache, keyed by its id.
		/// </summary>
		public void clearInDataCache()
		{
			ccObjectManager.getDataCache(enumObjectTypes.ExpenseReport).removeData(ID);
		}

		/// <summary>
		/// Same 23-slot order as save, including the comment markers in slot 17.
		/// </summary>
		public object[] getDataInDataCache()
		{
			return new object[]{ID, DocumentID, this.Deleted, 
					this.dTotalAmount,
					this.iVendorNameId,
					this.iExpenseCategoryId,
					this.iClientNameId,
					this.iProjectNameId,
					this.iTaxScheduleId,
					this.sTransactionId,
					this.bPersonal,
					this.bReimbursable,
					this.bBillable,
					this.bPaidByCo,
					this.bTaxable,
					this.dtDateCreated,
					this.dtDateModified,
					ccObjectManager.GridCellDrawManager.GetConcatenatedRowComments(getGuidForCommentRetrieval (false)),
					this.oSplitID,
					this.sVisibleSplitId,
					this.dSalesTax,
					this.dGST,
					this.dPST
			};
		}
		#endregion
	}
}
