/*
 * Holds a free-text note attached to a line item under a given descriptor ID, and moves that note
 * between memory, a comment data store, binary serialization and XML. Building it with a line item
 * and a positive descriptor ID loads the matching stored row at once. The Other setter and clear()
 * raise a dirty event, and save() writes to the store only while that dirty bit is set. isThisMe
 * decides whether a focused field belongs to this comment. ResetMyControl picks the editing
 * control, reusing the one already in the shared comment panel when it is a ccGeneral.
 */
#region

using System;
using System.Runtime.Serialization;
using System.Text;
using com.elmeren.database.utilities;
using com.elmeren.gui;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.gui.events;
using com.elmeren.io.datasource.comments;
using com.elmeren.utilities;
using MiraTro.Components.IO;

#endregion

namespace com.elmeren.documents.lineitem.comment {
	[Serializable]
	internal class ccGeneralComment : acComment {
		/// <summary>
		/// isThisMe rejects focus on 32 in every case. It accepts 33, the value ccLodgingComment
		/// and ccMealsComment use as their descriptor ID, only when the field value passes
		/// isAcceptableExpenseCategory.
		/// </summary>
		[NonSerialized] private const int iWHO_SHOULD_I_NOT_BE1 = 32;
		[NonSerialized] private const int iWHO_SHOULD_I_NOT_BE2 = 33;
		/// <summary>
		/// Defaults to true. The public constructors overwrite it from their argument, and the
		/// deserialization constructor sets it to false.
		/// </summary>
		private readonly bool _bIAmADummy = true;
		/// <summary>
		/// When the store returns no row, load() assigns a new comment ID and an empty note only if
		/// this is true; otherwise the fields keep their current values.
		/// </summary>
		private readonly bool _bLoadIfNull = true;
		private string _sOther;

		protected ccGeneralComment(SerializationInfo info, StreamingContext context)
			: base(info, context) {
			_sOther = info.GetString("sOther");
			_bIAmADummy = false;
		}

		public ccGeneralComment(ccID oLineItemID, short iDescriptorID, bool bIAmADummy)
			: this(oLineItemID, iDescriptorID, bIAmADummy, true) {
		}

		public ccGeneralComment(ccID oLineItemID, short iDescriptorID, bool bIAmADummy, bool bLoadIfNull)
			: base(oLineItemID, enumObjectTypes.GeneralComment) {
			DescriptorID = iDescriptorID;
			LineItemID = oLineItemID;
			_bIAmADummy = bIAmADummy;
			_bLoadIfNull = bLoadIfNull;
			// The store must be assigned before the load() call below, because load() reads
			// through it.
			_commentDataStore = ccCommentDataStoreFactory.GetDataStore(enumObjectTypes.GeneralComment);

			// Loading is skipped for a null line item or a descriptor ID of zero or less, which
			// leaves _sOther null.
			if (oLineItemID != null && iDescriptorID > 0) {
				load();
			}
		}

		public string Other {
			get { return _sOther; }
			set {
				// A null current note always takes the new value and fires the dirty event, even
				// when the new value is also null. A non-null note fires only on a real change, so
				// setting "abc" over "abc" does nothing.
				if ((_sOther == null) || !_sOther.Equals(value)) {
					_sOther = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool IAmADummy {
			get { return _bIAmADummy; }
		}

		public override object Clone() {
			// This constructor may load the stored row for the same line item and descriptor. The
			// next lines then give the copy a fresh comment ID, so it does not carry the source's
			// ID.
			var oClone =
				new ccGeneralComment(LineItemID != null ? new ccID(LineItemID.ToString()) : ccID.Empty, DescriptorID,
					IAmADummy);

			oClone.CommentID = new ccID(enumObjectTypes.GeneralComment);

			if (_sOther != null) {
				oClone.Other = (string) _sOther.Clone();
			}

			if (MakeDirtyWhenCloned) {
				oClone.DirtyEvents.SendDirtyEventIfClean(this);
			}

			return oClone;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("sOther", _sOther);
		}

		public override void WriteCommentDataToXml(CustomXmlWriter writer) {
			writer.WriteElement<string>(enumGeneralComment_TableColumns.Comment.ToString(), Other);
		}

		public override void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader) {
			// Registers a callback keyed by the Comment column name. It assigns through the Other
			// setter, so a value read from XML raises the dirty event.
			reader.SetupRead<string>(enumGeneralComment_TableColumns.Comment.ToString(), delegate(
				ref ccCommentFactory.CommentDataEntry p, object v) {
				Other = (string) v;
			});
		}

		public override string getWhoIAm() {
			return lookupCommentName(ObjectType);
		}

		public override bool isThisMe(ccHasFocus oHasFocus) {
			// Trace: focus on 32 returns false. Focus on 33 returns true only if DescriptorID is
			// 33 and the field text is none of the seven category names. Any other focused ID
			// returns true exactly when it equals DescriptorID.
			if (oHasFocus.DescriptorID != iWHO_SHOULD_I_NOT_BE1) {
				if (oHasFocus.DescriptorID != iWHO_SHOULD_I_NOT_BE2 ||
				    (oHasFocus.DescriptorID == iWHO_SHOULD_I_NOT_BE2 &&
				     isAcceptableExpenseCategory(oHasFocus.getFieldValue().ToString()))) {
					if (oHasFocus.DescriptorID == DescriptorID) {
						return true;
					}
				}
			}

			return false;
		}

		private static bool isAcceptableExpenseCategory(object sCategory) {
			// Returns true when the text matches none of the seven listed comment names. For
			// example, text equal to the lodging comment's name makes it return false.
			if (!(sCategory.Equals(lookupCommentName(enumObjectTypes.AirComment)) ||
			      sCategory.Equals(lookupCommentName(enumObjectTypes.CarRentalComment)) ||
			      sCategory.Equals(lookupCommentName(enumObjectTypes.FuelComment)) ||
			      sCategory.Equals(lookupCommentName(enumObjectTypes.LodgingComment)) ||
			      sCategory.Equals(lookupCommentName(enumObjectTypes.MealsComment)) ||
			      sCategory.Equals(lookupCommentName(enumObjectTypes.PhoneComment)) ||
			      sCategory.Equals(lookupCommentName(enumObjectTypes.TaxiComment)))) {
				return true;
			}

			return false;
		}

		public override object delete(bool bHardDelete) {
			var oVals = _commentDataStore.GetBlankDataArray();
			// The comment ID alone identifies the row to delete, and the method returns this
			// object.
			oVals[(int) enumComment_TableColumns.CommentID] = CommentID;

			_commentDataStore.Delete(oVals, bHardDelete);
			return this;
		}

		protected override void load() {
			var oVals = _commentDataStore.GetBlankDataArray();
			// Rows are matched on both line item and descriptor, and only the first returned row
			// is read.
			oVals[(int) enumComment_TableColumns.LineItemID] = _oLineItemID;
			oVals[(int) enumComment_TableColumns.DescriptorID] = DescriptorID;
			var oReturn = _commentDataStore.Get(oVals);

			if (oReturn != null) {
				var oValues = oReturn[0] as object[];

				if (oValues != null) {
					_iColumnCount = oValues.Length;
					CommentID = new ccID(oValues[(int) enumComment_TableColumns.CommentID].ToString());
					LineItemID = new ccID(oValues[(int) enumComment_TableColumns.LineItemID].ToString());
					_sOther = ccSanitize.getString(oValues[(int) enumGeneralComment_TableColumns.Comment]);
					// The stored descriptor must be boxed as a short; unboxing any other numeric
					// type throws InvalidCastException.
					DescriptorID = (short) oValues[(int) enumComment_TableColumns.DescriptorID];
				}
			} else if (_bLoadIfNull) {
				CommentID = new ccID(enumObjectTypes.GeneralComment);
				_sOther = "";
			}
		}

		public override void save() {
			// Nothing is written unless the dirty bit is set.
			if (DirtyEvents.getDirtyBitStatus()) {
				var oSaveVals = _commentDataStore.GetBlankDataArray();

				oSaveVals[(int) enumComment_TableColumns.CommentID] = CommentID;
				oSaveVals[(int) enumComment_TableColumns.LineItemID] = LineItemID;
				oSaveVals[(int) enumComment_TableColumns.DescriptorID] = DescriptorID;
				oSaveVals[(int) enumGeneralComment_TableColumns.Comment] = _sOther;

				_commentDataStore.Save(oSaveVals);
			}
		}

		public override void clear() {
			_sOther = "";
			DirtyEvents.SendDirtyEventIfClean(this);
		}

		public override bool isEmpty() {
			// A null note, for example after a constructor that skipped loading, counts as empty.
			if (_sOther == null || _sOther.Trim().Length == 0) {
				return true;
			}

			return false;
		}

		public override bool Equals(acComment oComment) {
			if (oComment is ccGeneralComment) {
				var oGeneralComment = oComment as ccGeneralComment;

				// A null note matches only a null note.
				if ((base.Equals(oComment)) && (string.Equals(_sOther, oGeneralComment.Other))) {
					return true;
				}
			}

			return false;
		}

		public override void ResetMyControl() {
			if (IsCurrentCommentPanelHarboringSimilarControlAsMe()) {
				// _oCurrentCommentPanel is static, so all comments share it. An existing ccGeneral
				// in its first slot is reused instead of building a new control.
				MyControl = _oCurrentCommentPanel.Controls[0] as ccGeneral;
			}
			else {
				MyControl = new ccGeneral();
			}
		}

		private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe() {
			return _oCurrentCommentPanel != null && _oCurrentCommentPanel.Controls.Count > 0 &&
			       _oCurrentCommentPanel.Controls[0] as ccGeneral != null;
		}

		/// <summary>
		/// Returns the raw note, which stays null when construction skipped loading.
		/// </summary>
		public override string ToString() {
			return Other;
		}
	}
}
