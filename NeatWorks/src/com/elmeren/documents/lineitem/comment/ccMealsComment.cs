/*
 * Holds meal details for one line item (a meal type stored as a byte, the attending parties and a
 * note) and moves them between memory, a comment data store, binary serialization and XML. The
 * constructor fixes the descriptor ID. Setters and clear() raise a dirty event that save() checks
 * before writing. load() fills the fields from the first stored row for the line item. ToString
 * and SearchIndex render the meal type through enumMealType.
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
	internal class ccMealsComment : acComment {
		/// <summary>
		/// Same value as ccLodgingComment's descriptor ID; the constructor assigns it to every
		/// meals comment.
		/// </summary>
		[NonSerialized] public const int iDESCRIPTOR_ID = 33;
		/// <summary>
		/// Backing store for MealType. It can hold any byte, including values with no enumMealType
		/// member.
		/// </summary>
		private byte _byMealType;
		/// <summary>
		/// load() reads this when no row comes back: true assigns a new comment ID, meal type 0 and
		/// empty strings.
		/// </summary>
		private readonly bool _bLoadIfNull = true;
		private string _sOther;
		private string _sParties;

		protected ccMealsComment(SerializationInfo info, StreamingContext context)
			: base(info, context) {
			_byMealType = info.GetByte("byMealType");
			_sParties = info.GetString("sParties");
			_sOther = info.GetString("sOther");
		}

		public ccMealsComment(ccID oLineItemID)
			: this(oLineItemID, true) {
		}

		public ccMealsComment(ccID oLineItemID, bool bLoadIfNull)
			: base(oLineItemID, enumObjectTypes.MealsComment) {
			_bLoadIfNull = bLoadIfNull;
			DescriptorID = iDESCRIPTOR_ID;
		}

		public enumMealType MealType {
			// Casting a byte with no matching member yields an unnamed enum value rather than
			// throwing.
			get { return (enumMealType) _byMealType; }
			set {
				// Compared as bytes, so assigning the current type sends no dirty event.
				if (_byMealType != (byte) value) {
					_byMealType = (byte) value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string Parties {
			get { return _sParties; }
			set {
				// A null current value always takes the new one and fires the dirty event;
				// otherwise only a different string fires it.
				if ((_sParties == null) || !_sParties.Equals(value)) {
					_sParties = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string Other {
			get { return _sOther; }
			set {
				if ((_sOther == null) || !_sOther.Equals(value)) {
					_sOther = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public override object Clone() {
			// The copy gets a fresh comment ID, and values pass through setters. Only values that
			// differ from the clone's current ones fire its dirty event.
			var oClone = new ccMealsComment(LineItemID != null ? new ccID(LineItemID.ToString()) : ccID.Empty);
			oClone.CommentID = new ccID(enumObjectTypes.MealsComment);
			oClone.MealType = MealType;

			if (_sParties != null) {
				oClone.Parties = (string) _sParties.Clone();
			}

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
			info.AddValue("byMealType", _byMealType);
			info.AddValue("sParties", _sParties);
			info.AddValue("sOther", _sOther);
		}

		public override void WriteCommentDataToXml(CustomXmlWriter writer) {
			// The meal type is written as its numeric byte rather than its enum name, and
			// byte.Parse reads it back.
			writer.WriteElement<string>(enumMealsComment_TableColumns.MealType.ToString(), _byMealType.ToString());
			writer.WriteElement<string>(enumMealsComment_TableColumns.Parties.ToString(), Parties);
			writer.WriteElement<string>(enumMealsComment_TableColumns.Other.ToString(), Other);
		}

		public override void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader) {
			reader.SetupRead<string>(enumMealsComment_TableColumns.MealType.ToString(), delegate(
				ref ccCommentFactory.CommentDataEntry p, object v) {
				// This assigns the field directly, unlike the two string callbacks, so reading a
				// meal type raises no dirty event.
				_byMealType = byte.Parse(v.ToString());
			});

			reader.SetupRead<string>(enumMealsComment_TableColumns.Parties.ToString(), delegate(
				ref ccCommentFactory.CommentDataEntry p, object v) {
				Parties = (string) v;
			});

			reader.SetupRead<string>(enumMealsComment_TableColumns.Other.ToString(), delegate(
				ref ccCommentFactory.CommentDataEntry p, object v) {
				Other = (string) v;
			});
		}

		public override string getWhoIAm() {
			return lookupCommentName(ObjectType);
		}

		protected override void load() {
			var oVals = _commentDataStore.GetBlankDataArray();
			// Lookup uses the line item alone, and only the first returned row is read.
			oVals[(int) enumComment_TableColumns.LineItemID] = _oLineItemID;
			var oReturn = _commentDataStore.Get(oVals);

			if (oReturn != null) {
				var oValues = oReturn[0] as object[];

				if (oValues != null) {
					_iColumnCount = oValues.Length;
					CommentID = new ccID(oValues[(int) enumComment_TableColumns.CommentID].ToString());
					LineItemID = new ccID(oValues[(int) enumComment_TableColumns.LineItemID].ToString());
					_byMealType = ccSanitize.getByte(oValues[(int) enumMealsComment_TableColumns.MealType]);
					_sParties = ccSanitize.getString(oValues[(int) enumMealsComment_TableColumns.Parties]);
					_sOther = ccSanitize.getString(oValues[(int) enumMealsComment_TableColumns.Other]);
				}
			} else if (_bLoadIfNull) {
				CommentID = new ccID(enumObjectTypes.MealsComment);
				_byMealType = 0;
				_sParties = "";
				_sOther = "";
			}
		}

		public override void save() {
			// Writes nothing unless the dirty bit is set; the descriptor column is not saved.
			if (DirtyEvents.getDirtyBitStatus()) {
				var oSaveVals = _commentDataStore.GetBlankDataArray();

				oSaveVals[(int) enumComment_TableColumns.CommentID] = CommentID;
				oSaveVals[(int) enumComment_TableColumns.LineItemID] = LineItemID;
				oSaveVals[(int) enumMealsComment_TableColumns.MealType] = _byMealType;
				oSaveVals[(int) enumMealsComment_TableColumns.Parties] = _sParties;
				oSaveVals[(int) enumMealsComment_TableColumns.Other] = _sOther;

				_commentDataStore.Save(oSaveVals);
			}
		}

		public override void clear() {
			_byMealType = 0;
			_sParties = "";
			_sOther = "";
			DirtyEvents.SendDirtyEventIfClean(this);
		}

		public override bool isEmpty() {
			// Empty means blank parties, meal type 0 and a blank note, so setting only a meal type
			// makes the comment non-empty.
			if ((_sParties.Trim().Length == 0) &&
				(_byMealType == 0) &&
				(_sOther.Trim().Length == 0)) {
				return true;
			}

			return false;
		}

		public override bool Equals(acComment oComment) {
			if (oComment is ccMealsComment) {
				var oMealsComment = oComment as ccMealsComment;

				// Requires base equality plus the same meal type, parties and note.
				if (base.Equals(oComment) &&
					MealType == oMealsComment.MealType &&
					_sParties.Equals(oMealsComment.Parties) &&
					_sOther.Equals(oMealsComment.Other)) {
					return true;
				}
			}

			return false;
		}

		public override object delete(bool bHardDelete) {
			var oVals = _commentDataStore.GetBlankDataArray();
			oVals[(int) enumComment_TableColumns.CommentID] = CommentID;

			_commentDataStore.Delete(oVals, bHardDelete);
			return this;
		}

		public override void ResetMyControl() {
			// Reuses a ccMeals already in the first slot of the shared static panel; otherwise it
			// makes a new one.
			if (IsCurrentCommentPanelHarboringSimilarControlAsMe()) {
				MyControl = _oCurrentCommentPanel.Controls[0] as ccMeals;
			}
			else {
				MyControl = new ccMeals();
			}
		}

		private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe() {
			return _oCurrentCommentPanel != null && _oCurrentCommentPanel.Controls.Count > 0 &&
			       _oCurrentCommentPanel.Controls[0] as ccMeals != null;
		}

		public override string ToString() {
			var oBuilder = new StringBuilder();

			if (Other.Length > 0) {
				oBuilder.Append(Other + "\n");
			}

			// OtherMeal gets a spaced label. Every other type prints its enum name, or its number
			// when the byte has no named member. For example, an empty note and parties "A, B"
			// yield only the meal type line and "Attendees:\tA, B".
			if (((enumMealType) _byMealType).Equals(enumMealType.OtherMeal)) {
				oBuilder.Append("Meal Type:\tOther Meal");
			}
			else {
				oBuilder.Append("Meal Type:\t" + (enumMealType) _byMealType);
			}

			oBuilder.Append("\nAttendees:\t" + _sParties);

			return oBuilder.ToString();
		}

		public override string SearchIndex {
			// Joins the note, meal type and parties with single spaces, so an empty note leaves a
			// leading space.
			get { return Other + " " + (enumMealType) _byMealType + " " + _sParties; }
		}
	}
}
