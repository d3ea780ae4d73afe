/*
 * Vendor comment attached to a line item, holding address parts, state and country IDs, two phone
 * numbers and a free note. Each setter marks the comment dirty only when the value changes. save
 * writes a full row to the comment data store only when the comment is dirty, load fills the
 * fields from the row matched by line item ID, and delete removes the row by comment ID. The same
 * fields are carried through binary serialization, XML writing and reading, Clone, equality, text
 * display and the search index.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using com.elmeren.database.utilities;
using com.elmeren.gui.controls.supplimental;
using MiraTro.Components.IO;
using com.elmeren.utilities;

namespace com.elmeren.documents.lineitem.comment
{
	/// <summary>
	/// The comment of the vendor column: the vendor's address and phone numbers and a note,
	/// kept per line item (VENDORCOMMENT).
	/// </summary>
	[Serializable()]
	internal class ccVendorComment : acComment
	{
		/// <summary>
		/// The descriptor of the vendor column.
		/// </summary>
		[NonSerialized]
		public const int iDESCRIPTOR_ID = 32;
		/// <summary>
		/// Decides whether load assigns a new CommentID when no row exists; the one-argument
		/// constructor passes true and Clone passes false.
		/// </summary>
		private readonly bool _bLoadIfNull = true;

		/// <summary>
		/// String fields start as empty strings, which isEmpty, ToString and SearchIndex rely on
		/// when they call Trim or Length.
		/// </summary>
		private string _sPoBox = "";
		private string _sStreet = "";
		private string _sCity = "";
		private int _iStateId;
		private int _iCountryId;
		private string _sPostalCode = "";
		private string _sFAXPhone = "";
		private string _sWorkPhone = "";
		private string _sOther = "";

		/// <summary>
		/// Reads the same keys GetObjectData writes; _bLoadIfNull is not stored, so a deserialized
		/// comment gets the initializer's true.
		/// </summary>
		protected ccVendorComment(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_sPoBox = info.GetString("sPoBox");
			_sStreet = info.GetString("sStreet");
			_sCity = info.GetString("sCity");
			_iStateId = info.GetInt32("iStateId");
			_iCountryId = info.GetInt32("iCountryId");
			_sPostalCode = info.GetString("sPostalCode");
			_sFAXPhone = info.GetString("sFAXPhone");
			_sWorkPhone = info.GetString("sWorkPhone");
			_sOther = info.GetString("sOther");
		}

		public ccVendorComment(ccID oLineItemID) : this(oLineItemID, true)
		{}

		/// <summary>
		/// Every vendor comment takes the vendor column's descriptor ID.
		/// </summary>
		public ccVendorComment(ccID oLineItemID, bool bLoadIfNull) : base(oLineItemID, enumObjectTypes.VendorComment)
		{
			_bLoadIfNull = bLoadIfNull;
			DescriptorID = iDESCRIPTOR_ID;
		}

		public string PoBox
		{
			get { return _sPoBox; }
			set
			{
				// A null current value always counts as a change; otherwise Equals compares, so
				// setting the same text again raises no dirty event.
				if ((_sPoBox == null) || (!_sPoBox.Equals(value)))
				{
					_sPoBox = value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string Street
		{
			get { return _sStreet; }
			set
			{
				if ((_sStreet == null) || (!_sStreet.Equals(value)))
				{
					_sStreet = value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string City
		{
			get { return _sCity; }
			set
			{
				if ((_sCity == null) || (!_sCity.Equals(value)))
				{
					_sCity = value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int StateId
		{
			get { return _iStateId; }
			set
			{
				// Integer IDs compare directly; 0 is what load uses for a NULL column.
				if (_iStateId != value)
				{
					_iStateId = value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public int CountryId
		{
			get { return _iCountryId; }
			set
			{
				if (_iCountryId != value)
				{
					_iCountryId = value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string PostalCode
		{
			get { return _sPostalCode; }
			set
			{
				if ((_sPostalCode == null) || (!_sPostalCode.Equals(value)))
				{
					_sPostalCode = value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string FAXPhone
		{
			get { return _sFAXPhone; }
			set
			{
				if ((_sFAXPhone == null) || (!_sFAXPhone.Equals(value)))
				{
					_sFAXPhone = value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string WorkPhone
		{
			get { return _sWorkPhone; }
			set
			{
				if ((_sWorkPhone == null) || (!_sWorkPhone.Equals(value)))
				{
					_sWorkPhone = value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string Other
		{
			get { return _sOther; }
			set
			{
				if ((_sOther == null) || (!_sOther.Equals(value)))
				{
					_sOther = value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		/// <summary>
		/// The copy gets a fresh CommentID and so saves as a separate record.
		/// </summary>
		public override object Clone()
		{
			// The clone's line item ID is a new ccID built from the string form, or ccID.Empty
			// when there is none, and the clone is built with bLoadIfNull false.
			ccVendorComment oClone = new ccVendorComment((LineItemID != null) ? new ccID(LineItemID.ToString()) : ccID.Empty, false);
			// A fresh CommentID makes the copy's save target a separate record, not the
			// original's.
			oClone.CommentID = new ccID(enumObjectTypes.VendorComment);
			oClone._sPoBox = _sPoBox;
			oClone._sStreet = _sStreet;
			oClone._sCity = _sCity;
			oClone._iStateId = _iStateId;
			oClone._iCountryId = _iCountryId;
			oClone._sPostalCode = _sPostalCode;
			oClone._sFAXPhone = _sFAXPhone;
			oClone._sWorkPhone = _sWorkPhone;
			oClone._sOther = _sOther;
			// Only when MakeDirtyWhenCloned is set does the clone get a dirty event, which save
			// requires before it writes.
			if (MakeDirtyWhenCloned) oClone.DirtyEvents.SendDirtyEventIfClean(this);
			return oClone;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data first, then each field under a fixed key that the serialization
			// constructor reads back.
			base.GetObjectData(info, context);
			info.AddValue("sPoBox", _sPoBox);
			info.AddValue("sStreet", _sStreet);
			info.AddValue("sCity", _sCity);
			info.AddValue("iStateId", _iStateId);
			info.AddValue("iCountryId", _iCountryId);
			info.AddValue("sPostalCode", _sPostalCode);
			info.AddValue("sFAXPhone", _sFAXPhone);
			info.AddValue("sWorkPhone", _sWorkPhone);
			info.AddValue("sOther", _sOther);
		}

		#region SUPERCLASS IMPLEMENTATION

		public override void WriteCommentDataToXml(CustomXmlWriter writer)
		{
			// Element names come from the table column enum, so they match the names
			// ReadCommentDataFromXml registers.
			writer.WriteElement<string>(enumVendorComment_TableColumns.PoBox.ToString(), PoBox);
			writer.WriteElement<string>(enumVendorComment_TableColumns.Street.ToString(), Street);
			writer.WriteElement<string>(enumVendorComment_TableColumns.City.ToString(), City);
			writer.WriteElement<int>(enumVendorComment_TableColumns.StateId.ToString(), StateId);
			writer.WriteElement<int>(enumVendorComment_TableColumns.CountryId.ToString(), CountryId);
			writer.WriteElement<string>(enumVendorComment_TableColumns.PostalCode.ToString(), PostalCode);
			writer.WriteElement<string>(enumVendorComment_TableColumns.FAXPhone.ToString(), FAXPhone);
			writer.WriteElement<string>(enumVendorComment_TableColumns.WorkPhone.ToString(), WorkPhone);
			writer.WriteElement<string>(enumVendorComment_TableColumns.Other.ToString(), Other);
		}

		public override void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
		{
			// Registers one handler per element; values go through the properties, so each value
			// read that differs raises a dirty event.
			reader.SetupRead<string>(enumVendorComment_TableColumns.PoBox.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, object v) { PoBox = (string)v; });
			reader.SetupRead<string>(enumVendorComment_TableColumns.Street.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, object v) { Street = (string)v; });
			reader.SetupRead<string>(enumVendorComment_TableColumns.City.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, object v) { City = (string)v; });
			// Integer elements arrive as object and are converted with Convert.ToInt32.
			reader.SetupRead<int>(enumVendorComment_TableColumns.StateId.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, object v) { StateId = Convert.ToInt32(v); });
			reader.SetupRead<int>(enumVendorComment_TableColumns.CountryId.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, object v) { CountryId = Convert.ToInt32(v); });
			reader.SetupRead<string>(enumVendorComment_TableColumns.PostalCode.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, object v) { PostalCode = (string)v; });
			reader.SetupRead<string>(enumVendorComment_TableColumns.FAXPhone.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, object v) { FAXPhone = (string)v; });
			reader.SetupRead<string>(enumVendorComment_TableColumns.WorkPhone.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, object v) { WorkPhone = (string)v; });
			reader.SetupRead<string>(enumVendorComment_TableColumns.Other.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, object v) { Other = (string)v; });
		}

		public override string getWhoIAm()
		{
			return "Vendor Comment";
		}

		/// <summary>
		/// Finds the row by the line item ID in slot 1; columns follow enumVendorComment_TableColumns.
		/// </summary>
		protected override void load()
		{
			// Query template: a blank row with only the line item ID filled in.
			object[] aoData = _commentDataStore.GetBlankDataArray();
			aoData[(int)enumVendorComment_TableColumns.LineItemId] = _oLineItemID;
			ArrayList alRows = _commentDataStore.Get(aoData);

			// Only the first returned row is read.
			object[] aoRow = alRows != null ? alRows[0] as object[] : null;
			if (aoRow != null)
			{
				// Remembers how many columns the stored row had.
				_iColumnCount = aoRow.Length;
				CommentID = new ccID(aoRow[(int)enumVendorComment_TableColumns.VendorCommentId].ToString());
				LineItemID = new ccID(aoRow[(int)enumVendorComment_TableColumns.LineItemId].ToString());
				// String columns go through ccSanitize.getString; the state and country columns
				// map DBNull to 0.
				_sPoBox = ccSanitize.getString(aoRow[(int)enumVendorComment_TableColumns.PoBox]);
				_sStreet = ccSanitize.getString(aoRow[(int)enumVendorComment_TableColumns.Street]);
				_sCity = ccSanitize.getString(aoRow[(int)enumVendorComment_TableColumns.City]);
				_iStateId = aoRow[(int)enumVendorComment_TableColumns.StateId] == DBNull.Value ? 0 : Convert.ToInt32(aoRow[(int)enumVendorComment_TableColumns.StateId]);
				_iCountryId = aoRow[(int)enumVendorComment_TableColumns.CountryId] == DBNull.Value ? 0 : Convert.ToInt32(aoRow[(int)enumVendorComment_TableColumns.CountryId]);
				_sPostalCode = ccSanitize.getString(aoRow[(int)enumVendorComment_TableColumns.PostalCode]);
				_sFAXPhone = ccSanitize.getString(aoRow[(int)enumVendorComment_TableColumns.FAXPhone]);
				_sWorkPhone = ccSanitize.getString(aoRow[(int)enumVendorComment_TableColumns.WorkPhone]);
				_sOther = ccSanitize.getString(aoRow[(int)enumVendorComment_TableColumns.Other]);
			}
			else if (_bLoadIfNull)
			{
				// With no stored row, a new CommentID is made so a later save creates a record;
				// with bLoadIfNull false, CommentID is left as it was.
				CommentID = new ccID(enumObjectTypes.VendorComment);
			}
		}

		public override void save()
		{
			// A clean comment is not written; otherwise the whole row is sent, keyed by CommentID
			// and LineItemID.
			if (DirtyEvents.getDirtyBitStatus())
			{
				object[] aoData = _commentDataStore.GetBlankDataArray();
				aoData[(int)enumVendorComment_TableColumns.VendorCommentId] = CommentID;
				aoData[(int)enumVendorComment_TableColumns.LineItemId] = LineItemID;
				aoData[(int)enumVendorComment_TableColumns.PoBox] = _sPoBox;
				aoData[(int)enumVendorComment_TableColumns.Street] = _sStreet;
				aoData[(int)enumVendorComment_TableColumns.City] = _sCity;
				aoData[(int)enumVendorComment_TableColumns.StateId] = _iStateId;
				aoData[(int)enumVendorComment_TableColumns.CountryId] = _iCountryId;
				aoData[(int)enumVendorComment_TableColumns.PostalCode] = _sPostalCode;
				aoData[(int)enumVendorComment_TableColumns.FAXPhone] = _sFAXPhone;
				aoData[(int)enumVendorComment_TableColumns.WorkPhone] = _sWorkPhone;
				aoData[(int)enumVendorComment_TableColumns.Other] = _sOther;
				_commentDataStore.Save(aoData);
			}
		}

		public override object delete(bool bHardDelete)
		{
			// Only the comment ID is filled in; bHardDelete is passed on to the data store, and
			// the comment itself is returned.
			object[] aoData = _commentDataStore.GetBlankDataArray();
			aoData[(int)enumVendorComment_TableColumns.VendorCommentId] = CommentID;
			_commentDataStore.Delete(aoData, bHardDelete);
			return this;
		}

		public override void clear()
		{
			_sPoBox = "";
			_sStreet = "";
			_sCity = "";
			_iStateId = 0;
			_iCountryId = 0;
			_sPostalCode = "";
			_sFAXPhone = "";
			_sWorkPhone = "";
			_sOther = "";
			// Fields are reset directly, bypassing the setters, so a single dirty event covers the
			// whole clear.
			DirtyEvents.SendDirtyEventIfClean(this);
		}

		public override bool isEmpty()
		{
			// Strings holding only whitespace count as empty, and state and country must both be
			// 0.
			return (_sPoBox.Trim().Length == 0 && _sStreet.Trim().Length == 0 && _sCity.Trim().Length == 0 && _sPostalCode.Trim().Length == 0 && _sFAXPhone.Trim().Length == 0 && _sWorkPhone.Trim().Length == 0 && _sOther.Trim().Length == 0) && _iStateId == 0 && _iCountryId == 0;
		}

		public override bool Equals(acComment oComment)
		{
			ccVendorComment oOther = oComment as ccVendorComment;
			// Requires the same type and base equality; strings compare with string.Equals, which
			// counts two nulls as equal.
			return oOther != null && base.Equals(oComment) &&
			       string.Equals(_sPoBox, oOther.PoBox) &&
			       string.Equals(_sStreet, oOther.Street) &&
			       string.Equals(_sCity, oOther.City) &&
			       _iStateId == oOther.StateId &&
			       _iCountryId == oOther.CountryId &&
			       string.Equals(_sPostalCode, oOther.PostalCode) &&
			       string.Equals(_sFAXPhone, oOther.FAXPhone) &&
			       string.Equals(_sWorkPhone, oOther.WorkPhone) &&
			       string.Equals(_sOther, oOther.Other);
		}

		public override void ResetMyControl()
		{
			// Reuses the ccVendor already first in the current panel; otherwise a new ccVendor is
			// made.
			if (_oCurrentCommentPanel != null && _oCurrentCommentPanel.Controls.Count > 0 && _oCurrentCommentPanel.Controls[0] is ccVendor)
			{
				MyControl = _oCurrentCommentPanel.Controls[0] as ccVendor;
			}
			else
			{
				MyControl = new ccVendor();
			}
		}

		public override string ToString()
		{
			// The note and PO Box lines appear only when non-empty, while the other labels always
			// appear; with only Street "Main" and City "Oslo" set, the text starts "Street:" tab
			// tab "Main", then a new line "City:" tab tab "Oslo".
			string sText = Other.Length > 0 ? Other + "\n" : "";
			if (PoBox.Length > 0) sText += "PO Box:\t\t" + PoBox + "\n";
			sText += "Street:\t\t" + Street;
			sText += "\nCity:\t\t" + City;
			sText += "\nPostal Code:\t" + PostalCode;
			sText += "\nWork Phone:\t" + WorkPhone;
			sText += "\nFax:\t\t" + FAXPhone;
			return sText;
		}

		public override string SearchIndex
		{
			// Fields joined by single spaces in the order note, PO box, street, city, postal code,
			// work phone, fax; the state and country IDs are left out.
			get { return Other + " " + PoBox + " " + Street + " " + City + " " + PostalCode + " " + WorkPhone + " " + FAXPhone; }
		}
		#endregion
	}
}
