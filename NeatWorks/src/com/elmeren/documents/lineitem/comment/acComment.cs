/*
 * Keeps the shared state and behaviour of comments tied to a line item: the comment ID (the base
 * ID), the line item ID, a descriptor ID and a deleted flag. The constructor picks a data store by
 * object type and calls the subclass's load for most types when a line item ID is given. activate
 * lets the subclass pick its control, puts that control into the static current comment panel,
 * retitles the owning tab and hands the comment and focus to the control. saveDataToObject reads
 * the control back into the object and compares the result with a clone taken just before.
 * CompareTo and getCommentLabel need the static descriptor manager, which
 * setCurrentoDescriptorManager must set first.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

using com.elmeren.gui.controls.supplimental;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.io.datasource.comments;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.documents.lineitem.comment
{
	/// <summary>
	/// Base class of all comments attached to a line item.
	/// </summary>
	[ Serializable()]
	internal abstract class acComment : acNRBase, ICloneable, IComparable
	{
		/// <summary>
		/// Descriptor ID that ccAirComment assigns to itself and that activate tests when choosing
		/// the tab title format.
		/// </summary>
		public const int EXPENSE_CATEGORY_DESCRIPTOR_ID = 33;

		[NonSerialized]
		public static ccSupplimentalPanel _oPreviousCommentPanel;
		/// <summary>
		/// One panel shared by every comment. activate fills it, GetTabForCommentPanel expects its
		/// Parent to be a DotNetBar TabControl, and its Tag is used as tab title text and as a
		/// match key.
		/// </summary>
		[NonSerialized]
		protected static Panel _oCurrentCommentPanel;
		/// <summary>
		/// Not serialized; ccAirComment's load sets it to the width of the row it read.
		/// </summary>
		[NonSerialized]
		protected int _iColumnCount;
		protected ccID _oLineItemID;
		/// <summary>
		/// Static, so one manager serves all instances; it stays null until
		/// setCurrentoDescriptorManager is called.
		/// </summary>
		private static ccGridDescriptorManager _oDescriptorManager;
		private bool _bIsDeleted;
		private short _iDescriptorID;
		/// <summary>
		/// Not serialized, so it is null after deserialization until ResetMyControl assigns it.
		/// </summary>
		[NonSerialized]
		private ccSupplimentalPanel _oMyControl;
		/// <summary>
		/// Chosen from the object type; subclasses use it in load, save and delete.
		/// </summary>
		protected ICommentDataStore _commentDataStore;

		public abstract object Clone();
		public abstract void clear();
		public abstract bool isEmpty();
		public abstract string getWhoIAm();
		/// <summary>
		/// load is called from this class's constructor, so it runs before the subclass constructor
		/// body and sees only the subclass's field initializers.
		/// </summary>
		protected abstract void load();

		/// <summary>
		/// Restores only the line item ID and descriptor ID; the deleted flag is not among the
		/// saved keys and starts false.
		/// </summary>
		protected acComment( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
			_oLineItemID = info.GetValue( "oLineItemID", typeof(ccID) ) as ccID;
			_iDescriptorID = info.GetInt16( "iDescriptorID" );
		}

		/// <summary>
		/// The data store is assigned before load is called, because load queries it.
		/// </summary>
		protected acComment(ccID oLineItemID, enumObjectTypes oObjectType) : base((ccID)null, oObjectType)
		{
			_oLineItemID = oLineItemID;
			_commentDataStore = ccCommentDataStoreFactory.GetDataStore(oObjectType);

			// The listed comment types never load here, and the others load only when a line item
			// ID is given. For example, an AirComment with a non-null line item ID loads its row,
			// but a GeneralComment does not.
			if (oObjectType != enumObjectTypes.GeneralComment &&
				oObjectType != enumObjectTypes.ExpenseReportComment &&
				oObjectType != enumObjectTypes.DigitalDocContainerComment &&
				oObjectType != enumObjectTypes.DigitalDocComment &&
				oObjectType != enumObjectTypes.ContactComment &&
				oObjectType != enumObjectTypes.TaxPrepGeneralComment &&
				oObjectType != enumObjectTypes.TaxPrepChildCareComment &&
				oObjectType != enumObjectTypes.TaxPrepStocksBondsSellComment &&
				oLineItemID != null)
			{
				load();
			}
		}

		public ccSupplimentalPanel MyControl
		{
			get
			{
				return _oMyControl;
			}
			set
			{
				_oMyControl = value;
			}
		}

		public ccID CommentID
		{
			get
			{
				return base.ID;
			}
			set
			{
				base.ID = value;
			}
		}

		public short DescriptorID
		{
			get
			{
				return _iDescriptorID;
			}
			set
			{
				_iDescriptorID = value;
			}
		}

		public ccID LineItemID
		{
			get
			{
				return _oLineItemID;
			}
			set
			{
				_oLineItemID = value;
			}
		}

		public static Panel CurrentCommentPanel
		{
			get
			{
				return _oCurrentCommentPanel;
			}
			set
			{
				_oCurrentCommentPanel = value;
			}
		}

		public bool IsDeleted
		{
			get
			{
				return _bIsDeleted;
			}
			set
			{
				// Acts only on a real change, so setting true twice clears once. Marking deleted
				// also wipes the data through clear, and either change raises the dirty event.
				if (_bIsDeleted != value)
				{
					_bIsDeleted = value;
					if (_bIsDeleted)
					{
						clear();
					}
					this.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		/// <summary>
		/// By default the search text is the display text; subclasses override this with a shorter
		/// field list.
		/// </summary>
		public virtual string SearchIndex
		{
			get
			{
				return ToString();
			}
		}

		/// <summary>
		/// Orders comments by the ColumnOrder of their descriptors. For example, ColumnOrder 2
		/// against 5 gives -1, and equal orders give 0. An argument that is not an acComment throws
		/// ArgumentException.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (_oDescriptorManager == null)
			{
				throw new ArgumentNullException("You must call setCurrentoDescriptorManager with a valid DescriptorManager before calling this method", new Exception());
			}

			if (obj is acComment)
			{
				// A comment with descriptor 0 sorts after any comment with a non-zero descriptor,
				// and two comments with descriptor 0 compare as equal.
				if (_iDescriptorID == 0)
				{
					return ((acComment)obj).DescriptorID == 0 ? 0 : 1;
				}

				acComment oOther = obj as acComment;
				if (oOther.DescriptorID == 0)
				{
					return -1;
				}
				ccGridDescriptor oMyDescriptor = _oDescriptorManager.GetDescriptorByID(_iDescriptorID);
				ccGridDescriptor oOtherDescriptor = _oDescriptorManager.GetDescriptorByID(oOther.DescriptorID);

				if (oMyDescriptor.ColumnOrder < oOtherDescriptor.ColumnOrder)
				{
					return -1;
				}
				if (oMyDescriptor.ColumnOrder == oOtherDescriptor.ColumnOrder)
				{
					return 0;
				}
				return 1;
			}

			throw new ArgumentException("Object passed in is not a acComment object");
		}

		/// <summary>
		/// These keys must match the ones read in the deserialization constructor.
		/// </summary>
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			info.AddValue( "oLineItemID", _oLineItemID );
			info.AddValue( "iDescriptorID", _iDescriptorID );
		}

		/// <summary>
		/// Subclasses that support XML export must override this, because the base version throws.
		/// </summary>
		public virtual void WriteCommentDataToXml(MiraTro.Components.IO.CustomXmlWriter writer)
		{
			throw new NotSupportedException("Call this from the parent implementing class");
		}

		/// <summary>
		/// Same rule as WriteCommentDataToXml: only subclass overrides can read.
		/// </summary>
		public virtual void ReadCommentDataFromXml(MiraTro.Components.IO.CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
		{
			throw new NotSupportedException("Call this from the parent implementing class");
		}

		/// <summary>
		/// Each subclass must override this to set MyControl before activate uses it.
		/// </summary>
		public virtual void ResetMyControl()
		{
			throw new NotSupportedException("Call this from the parent implementing class");
		}

		/// <summary>
		/// The default never matches, so only subclasses that override it can claim a value.
		/// </summary>
		public virtual bool isThisMe(object oValue, ccGridDescriptor oGridDescriptor)
		{
			return false;
		}

		/// <summary>
		/// Matches when the focus has this comment's descriptor. If that descriptor is the ElRec
		/// expense category descriptor, the focused field text must also equal getWhoIAm exactly,
		/// which tells apart comments that share that descriptor.
		/// </summary>
		public virtual bool isThisMe(ccHasFocus oHasFocus)
		{
			if (oHasFocus.DescriptorID == _iDescriptorID)
			{
				if (_iDescriptorID.Equals(ccObjectManager.getGridDescriptorManager(enumObjectTypes.ElRec).GetDescriptor(enumObjectTypes.ExpenseCategoryId.ToString()).DescriptorId))
				{
					string sFieldValue = oHasFocus.getFieldValue() as string;
					if (sFieldValue != null && sFieldValue.CompareTo(getWhoIAm()) == 0)
					{
						return true;
					}
				}
				else
				{
					return true;
				}
			}

			return false;
		}

		public virtual void activate(commentCallBackDelegate ocommentCallBackDelegate, ccHasFocus oFocus)
		{
			// Must run first, so that _oMyControl is set. If the subclass reuses the control
			// already in the panel, the Contains check below is false and the panel is left as it
			// is.
			ResetMyControl();

			if (_oCurrentCommentPanel != null && !_oCurrentCommentPanel.Controls.Contains(_oMyControl))
			{
				// Disposes and removes whatever another comment left in the panel, then docks this
				// comment's control to fill it.
				foreach (Control oControl in _oCurrentCommentPanel.Controls)
				{
					oControl.Dispose();
					_oCurrentCommentPanel.Controls.Remove(oControl);
				}

				_oMyControl.Dock = DockStyle.Fill;
				_oMyControl.Width = _oCurrentCommentPanel.Width;
				_oCurrentCommentPanel.Controls.Add(_oMyControl);
			}

			// The tab is retitled only for panels whose Tag is not one of the listed names, and
			// only when the focused descriptor exists. Tag must be non-null, because ToString is
			// called on it.
			if (_oCurrentCommentPanel != null &&
				!_oCurrentCommentPanel.Tag.ToString().Equals("User Profile") &&
				!_oCurrentCommentPanel.Tag.ToString().Equals("DigitalDocContainer") &&
				!_oCurrentCommentPanel.Tag.ToString().Equals("DigitalDoc") &&
				!_oCurrentCommentPanel.Tag.ToString().Equals("Inspector") &&
				ccObjectManager.getGridDescriptorManager(oFocus.ObjectTypes).GetDescriptorByID(oFocus.DescriptorID) != null)
			{
				ccGridDescriptor oDescriptor = ccObjectManager.getGridDescriptorManager(oFocus.ObjectTypes).GetDescriptorByID(oFocus.DescriptorID);
				string sDisplayName = oDescriptor.DisplayName;
				DevComponents.DotNetBar.TabControl oTabControl = _oCurrentCommentPanel.Parent as DevComponents.DotNetBar.TabControl;

				if (oTabControl != null && !oTabControl.SelectedTab.Text.Equals("User Profile"))
				{
					// For these two descriptors the focused value is added to the title. Example:
					// Tag "Receipts", display name "Category" and value "Food & Drink" give
					// "Receipts - Category: Food && Drink", and the same text goes to the expense
					// report manager screen header.
					if (oDescriptor.DescriptorId == EXPENSE_CATEGORY_DESCRIPTOR_ID || oDescriptor.DescriptorId == 172)
					{
						if (oFocus.getFieldValue() != null && !string.IsNullOrEmpty(oFocus.getFieldValue().ToString()))
						{
							GetTabForCommentPanel().Text = _oCurrentCommentPanel.Tag + " - " + sDisplayName + ": " + oFocus.getFieldValue().ToString().Replace("&", "&&");
							((ccExpenseReportManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ExpenseReportManagerScreen)).SetCommentBoxHeaderText(GetTabForCommentPanel().Text);
						}
						else
						{
							GetTabForCommentPanel().Text = _oCurrentCommentPanel.Tag + " - " + sDisplayName;
						}
					}
					else
					{
						GetTabForCommentPanel().Text = _oCurrentCommentPanel.Tag + " - " + sDisplayName;
					}
				}
			}

			// The callback is set before populateCommentPanel, so the control has it while it
			// loads this comment.
			_oMyControl.setCallBackDelegate(ocommentCallBackDelegate);
			_oMyControl.populateCommentPanel(this, oFocus);
		}

		/// <summary>
		/// Returns the tab whose attached PanelEx has the same Tag text as the current panel, or
		/// null if none matches. The cast throws if the panel's parent is not a DotNetBar
		/// TabControl.
		/// </summary>
		public static DevComponents.DotNetBar.TabItem GetTabForCommentPanel()
		{
			DevComponents.DotNetBar.TabControl oTabControl = (DevComponents.DotNetBar.TabControl)CurrentCommentPanel.Parent;

			for (int i = 0; i < oTabControl.Tabs.Count; i++)
			{
				DevComponents.DotNetBar.TabItem oTab = oTabControl.Tabs[i];
				DevComponents.DotNetBar.PanelEx oPanel = oTab.AttachedControl as DevComponents.DotNetBar.PanelEx;

				if (oPanel != null && oPanel.Tag.ToString().Equals(CurrentCommentPanel.Tag.ToString()))
				{
					return oTab;
				}
			}

			return null;
		}

		/// <summary>
		/// Calls the acComment Equals overload on the original. Unchanged data wins first;
		/// otherwise a comment that is now empty counts as deleted and anything else as changed.
		/// </summary>
		public enumChangeStatus getCommentChangeStatus(acComment oOriginalComment)
		{
			if (oOriginalComment.Equals(this))
			{
				return enumChangeStatus.CommentDataNotChanged;
			}

			if (isEmpty())
			{
				return enumChangeStatus.CommentDataDeleted;
			}

			return enumChangeStatus.CommentDataChanged;
		}

		public virtual enumChangeStatus saveDataToObject(ccHasFocus oLastHasFocus)
		{
			// The clone is taken before the control writes back, so the comparison is between the
			// old values and the new ones.
			acComment oOriginal = Clone() as acComment;
			MyControl.populateCommentObject(this);
			enumChangeStatus eStatus = getCommentChangeStatus(oOriginal);

			// CommentDataNotChanged leaves IsDeleted as it was. A deleted result sets IsDeleted,
			// which also clears the fields.
			switch (eStatus)
			{
				case enumChangeStatus.CommentDataChanged:
					IsDeleted = false;
					break;
				case enumChangeStatus.CommentDataDeleted:
					IsDeleted = true;
					break;
			}

			return eStatus;
		}

		/// <summary>
		/// Returns an empty string when the descriptor ID is unknown to the manager.
		/// </summary>
		public virtual string getCommentLabel()
		{
			if (_oDescriptorManager == null)
			{
				throw new ArgumentNullException("You must call setCurrentoDescriptorManager with a valid DescriptorManager before calling this method", new Exception());
			}

			ccGridDescriptor oDescriptor = _oDescriptorManager.GetDescriptorByID(_iDescriptorID);
			if (oDescriptor == null)
			{
				return "";
			}

			return oDescriptor.DisplayName;
		}

		/// <summary>
		/// Two comments are equal here when their line item and descriptor match; the comment ID is
		/// not compared. LineItemID must be non-null.
		/// </summary>
		public virtual bool Equals(acComment oComment)
		{
			if (LineItemID.Equals(oComment.LineItemID))
			{
				if (DescriptorID.Equals(oComment.DescriptorID))
				{
					return true;
				}
			}

			return false;
		}

		public static void setCurrentoDescriptorManager(ccGridDescriptorManager oDescriptorManager2)
		{
			_oDescriptorManager = oDescriptorManager2;
		}

		/// <summary>
		/// Picks the store again for the given type, the same way the constructor does.
		/// </summary>
		protected override void GetDataStore(enumObjectTypes eObjectType)
		{
			_commentDataStore = ccCommentDataStoreFactory.GetDataStore(eObjectType);
		}

		/// <summary>
		/// Several names come from the expense category list by fixed item IDs. Container and
		/// expense report comments share a name built from the container name, the tax prep and
		/// contact names are prefixed with a descriptor's display name, and any other type gets
		/// "Abstract Comment".
		/// </summary>
		public static string lookupCommentName(enumObjectTypes eCommentType)
		{
			switch (eCommentType)
			{
				case enumObjectTypes.AirComment:
					return ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(-595).ItemValue;
				case enumObjectTypes.CarRentalComment:
					return ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(-596).ItemValue;
				case enumObjectTypes.DigitalDocContainerComment:
				case enumObjectTypes.ExpenseReportComment:
					return ccObjectManager.getContainerName() + " Comment";
				case enumObjectTypes.DigitalDocComment:
					return "Document Comment";
				case enumObjectTypes.FuelComment:
					return ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(-598).ItemValue;
				case enumObjectTypes.GeneralComment:
					return "General Comment";
				case enumObjectTypes.LodgingComment:
					return ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(-601).ItemValue;
				case enumObjectTypes.MealsComment:
					return ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(-602).ItemValue;
				case enumObjectTypes.PhoneComment:
					return ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(-605).ItemValue;
				case enumObjectTypes.SplitComment:
					return "Split Comment";
				case enumObjectTypes.TaxiComment:
					return ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).GetItemById(-609).ItemValue;
				case enumObjectTypes.TaxPrepGeneralComment:
					return ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("TaxScheduleId").DisplayName + " General Comment";
				case enumObjectTypes.TaxPrepChildCareComment:
					return ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("TaxScheduleId").DisplayName + " Child Care Expenses Comment";
				case enumObjectTypes.TaxPrepStocksBondsSellComment:
					return ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("TaxScheduleId").DisplayName + " Stocks & Bonds Sale Comment";
				case enumObjectTypes.ContactComment:
					return ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor("VendorNameId").DisplayName + " Comment";
				default:
					return "Abstract Comment";
			}
		}
	}
}
