/*
 * Holds lodging details for one line item (nightly rate, number of nights, other charges and a
 * note) and moves them between memory, a comment data store, binary serialization and XML. The
 * constructor fixes the descriptor ID. Setters and clear() raise a dirty event that save() checks
 * before writing. load() fills the fields from the first stored row for the line item, or resets
 * them to defaults. ToString builds a multi-line summary, while SearchIndex exposes only the note.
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
	internal class ccLodgingComment : acComment {
		/// <summary>
		/// The constructor assigns this to DescriptorID, so every lodging comment carries the same
		/// value.
		/// </summary>
		[NonSerialized] public const int iDESCRIPTOR_ID = 33;
		/// <summary>
		/// A byte, so the night count ranges from 0 to 255; byte.Parse in the XML reader throws
		/// OverflowException for larger numbers.
		/// </summary>
		private byte _byNumberNights;
		private decimal _dNightlyRate;
		private decimal _dOtherCharges;
		/// <summary>
		/// load() reads this when the store returns no row: true resets every field to zero or
		/// empty and assigns a new comment ID.
		/// </summary>
		private readonly bool _bLoadIfNull = true;
		private string _sOther;

		protected ccLodgingComment(SerializationInfo info, StreamingContext context)
			: base(info, context) {
			// SerializationInfo looks values up by name, so these keys must match the ones written
			// in GetObjectData; the order of the reads does not matter.
			_dNightlyRate = info.GetDecimal("dNightlyRate");
			_byNumberNights = info.GetByte("byNumberNights");
			_sOther = info.GetString("sOther");
			_dOtherCharges = info.GetDecimal("dOtherCharges");
		}

		public ccLodgingComment(ccID oLineItemID)
			: this(oLineItemID, true) {
		}

		public ccLodgingComment(ccID oLineItemID, bool bLoadIfNull)
			: base(oLineItemID, enumObjectTypes.LodgingComment) {
			_bLoadIfNull = bLoadIfNull;
			// Unlike ccGeneralComment, this constructor neither fetches a data store nor calls
			// load() itself.
			DescriptorID = iDESCRIPTOR_ID;
		}

		public decimal NightlyRate {
			get { return _dNightlyRate; }
			set {
				// decimal.Equals compares value and ignores scale, so 100.0 and 100.00 count as
				// the same rate and fire no dirty event.
				if (!_dNightlyRate.Equals(value)) {
					_dNightlyRate = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public byte NumberNights {
			get { return _byNumberNights; }
			set
			{
				if (!_byNumberNights.Equals(value)) {
					_byNumberNights = value;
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

		public decimal OtherCharges {
			get { return _dOtherCharges; }
			set {
				if (!_dOtherCharges.Equals(value)) {
					_dOtherCharges = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public override object Clone() {
			// The copy gets a fresh comment ID and receives each value through its setter. A
			// setter fires the clone's dirty event only when the value differs from what the clone
			// already holds.
			var oClone = new ccLodgingComment(LineItemID != null ? new ccID(LineItemID.ToString()) : ccID.Empty);

			oClone.CommentID = new ccID(enumObjectTypes.LodgingComment);
			oClone.NightlyRate = _dNightlyRate;
			oClone.NumberNights = _byNumberNights;

			if (_sOther != null) {
				oClone.Other = (string) _sOther.Clone();
			}

			oClone.OtherCharges = _dOtherCharges;

			if (MakeDirtyWhenCloned) {
				oClone.DirtyEvents.SendDirtyEventIfClean(this);
			}

			return oClone;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("dNightlyRate", _dNightlyRate);
			info.AddValue("byNumberNights", _byNumberNights);
			info.AddValue("sOther", _sOther);
			info.AddValue("dOtherCharges", _dOtherCharges);
		}

		public override void WriteCommentDataToXml(CustomXmlWriter writer) {
			// Numbers are written with the current culture's ToString and parsed back under the
			// current culture. A file therefore round-trips only when the reader formats numbers
			// the way the writer did.
			writer.WriteElement<string>(enumLodgingComment_TableColumns.NightlyRate.ToString(),
				NightlyRate.ToString());
			writer.WriteElement<string>(enumLodgingComment_TableColumns.NumberNights.ToString(),
				NumberNights.ToString());
			writer.WriteElement<string>(enumLodgingComment_TableColumns.Other.ToString(), Other);
			writer.WriteElement<string>(enumLodgingComment_TableColumns.OtherCharges.ToString(),
				OtherCharges.ToString());
		}

		public override void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader) {
			// Each callback runs when the reader reaches its element and assigns through the
			// property, so parsed values that differ raise the dirty event.
			reader.SetupRead<string>(enumLodgingComment_TableColumns.NightlyRate.ToString(),
				delegate(ref ccCommentFactory.CommentDataEntry p, object v) {
					NightlyRate = decimal.Parse(v.ToString());
				});
			reader.SetupRead<string>(enumLodgingComment_TableColumns.NumberNights.ToString(),
				delegate(ref ccCommentFactory.CommentDataEntry p, object v) {
					NumberNights = byte.Parse(v.ToString());
				});
			reader.SetupRead<string>(enumLodgingComment_TableColumns.Other.ToString(),
				delegate(ref ccCommentFactory.CommentDataEntry p, object v) {
					Other = (string) v;
				});
			reader.SetupRead<string>(enumLodgingComment_TableColumns.OtherCharges.ToString(),
				delegate(ref ccCommentFactory.CommentDataEntry p, object v) {
					OtherCharges = decimal.Parse(v.ToString());
				});
		}

		public override string getWhoIAm() {
			return lookupCommentName(ObjectType);
		}

		protected override void load() {
			var oVals = _commentDataStore.GetBlankDataArray();
			// Rows are looked up by line item only, not by descriptor, and only the first returned
			// row is read.
			oVals[(int) enumComment_TableColumns.LineItemID] = _oLineItemID;
			var oReturn = _commentDataStore.Get(oVals);

			if (oReturn != null) {
				var oValues = oReturn[0] as object[];

				if (oValues != null) {
					_iColumnCount = oValues.Length;
					CommentID = new ccID(oValues[(int) enumComment_TableColumns.CommentID].ToString());
					LineItemID = new ccID(oValues[(int) enumComment_TableColumns.LineItemID].ToString());
					_dNightlyRate = ccSanitize.getDecimal(oValues[(int) enumLodgingComment_TableColumns.NightlyRate]);
					_byNumberNights = ccSanitize.getByte(oValues[(int) enumLodgingComment_TableColumns.NumberNights]);
					_sOther = ccSanitize.getString(oValues[(int) enumLodgingComment_TableColumns.Other]);
					_dOtherCharges = ccSanitize.getDecimal(oValues[(int) enumLodgingComment_TableColumns.OtherCharges]);
				}
			} else if (_bLoadIfNull) {
				CommentID = new ccID(enumObjectTypes.LodgingComment);
				_dNightlyRate = 0M;
				_byNumberNights = 0;
				_sOther = "";
				_dOtherCharges = 0M;
			}
		}

		public override void save() {
			// Writes nothing unless the dirty bit is set, and the descriptor column is not among
			// the saved values.
			if (DirtyEvents.getDirtyBitStatus()) {
				var oSaveVals = _commentDataStore.GetBlankDataArray();

				oSaveVals[(int) enumComment_TableColumns.CommentID] = CommentID;
				oSaveVals[(int) enumComment_TableColumns.LineItemID] = LineItemID;
				oSaveVals[(int) enumLodgingComment_TableColumns.NightlyRate] = _dNightlyRate;
				oSaveVals[(int) enumLodgingComment_TableColumns.NumberNights] = _byNumberNights;
				oSaveVals[(int) enumLodgingComment_TableColumns.Other] = _sOther;
				oSaveVals[(int) enumLodgingComment_TableColumns.OtherCharges] = _dOtherCharges;

				_commentDataStore.Save(oSaveVals);
			}
		}

		public override void clear() {
			_dNightlyRate = 0M;
			_byNumberNights = 0;
			_sOther = "";
			_dOtherCharges = 0M;
			DirtyEvents.SendDirtyEventIfClean(this);
		}

		public override bool isEmpty() {
			// True only when all three numbers are zero and the note is blank or whitespace. One
			// night at a rate of 0 still counts as non-empty.
			if ((_dNightlyRate == 0M) &&
				(_byNumberNights == 0) &&
				(_dOtherCharges == 0M) &&
				(_sOther.Trim().Length == 0)) {
				return true;
			}

			return false;
		}

		public override bool Equals(acComment oComment) {
			if (oComment is ccLodgingComment) {
				var oLodgingComment = oComment as ccLodgingComment;

				// Requires base equality plus equal rate, nights, other charges and note; the
				// decimal comparison ignores trailing zeros.
				if (base.Equals(oComment) &&
					_dNightlyRate.Equals(oLodgingComment.NightlyRate) &&
					_byNumberNights.Equals(oLodgingComment.NumberNights) &&
					_dOtherCharges.Equals(oLodgingComment.OtherCharges) &&
					_sOther.Equals(oLodgingComment.Other)) {
					return true;
				}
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

		public override void ResetMyControl() {
			// Reuses the ccLodging already in the first slot of the shared static panel; otherwise
			// it creates a new one.
			if (IsCurrentCommentPanelHarboringSimilarControlAsMe()) {
				MyControl = _oCurrentCommentPanel.Controls[0] as ccLodging;
			}
			else {
				MyControl = new ccLodging();
			}
		}

		private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe() {
			return _oCurrentCommentPanel != null && _oCurrentCommentPanel.Controls.Count > 0 &&
			       _oCurrentCommentPanel.Controls[0] as ccLodging != null;
		}

		public override string ToString() {
			// Example: note "Hotel", rate 120, 3 nights and charges 15 give "Hotel", then
			// tab-separated lines for rate, nights and charges. The amounts use the current
			// culture's currency format, such as $120.00 under en-US. An empty note adds no
			// leading line.
			var oBuilder = new StringBuilder();

			if (Other.Length > 0) {
				oBuilder.Append(Other + "\n");
			}

			oBuilder.Append("Nightly Rate:\t" + _dNightlyRate.ToString("c"));
			oBuilder.Append("\nNumber Nights:\t" + _byNumberNights);
			oBuilder.Append("\nOther Charges:\t" + _dOtherCharges.ToString("c"));

			return oBuilder.ToString();
		}

		public override string SearchIndex {
			// Only the note is searchable; rate, nights and charges are left out.
			get { return Other; }
		}
	}
}
