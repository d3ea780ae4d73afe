/*
 * Holds the car rental details for one line item (pick-up and return dates, a daily rate, other
 * charges and free text) and moves them between memory, the comment data store, XML and binary
 * serialization. Each property setter compares against the current value and raises the dirty
 * event only on a change, and save() writes only when the dirty bit is set, so edits must go
 * through the properties or clear() to be persisted. load() and save() share one row layout:
 * positions 0 to 6 hold comment id, line item id, return date, pick-up date, daily rate, other
 * text and other charges. ResetMyControl supplies the ccCarRental editor, reusing one already in
 * the shared comment panel.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;
using MiraTro.Components.IO;
using com.elmeren.io.datasource.comments;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.database.utilities;
using MiraTro.Components.Utilities;


namespace com.elmeren.documents.lineitem.comment
{
	[Serializable]
	internal class ccCarRentalComment: acComment
	{
		/// <summary>
		/// Descriptor id that the two-argument constructor assigns to every instance as its
		/// DescriptorID.
		/// </summary>
		[NonSerialized] 
		public const int iDESCRIPTOR_ID=33;

		/// <summary>
		/// instance variable definitions
		/// </summary>
		private DateTime _dtReturnDate = ccGeneralUtil.DummyDate;
		/// <summary>
		/// Both dates start at ccGeneralUtil.DummyDate, the same value clear() restores and
		/// isEmpty() treats as no date.
		/// </summary>
		private DateTime _dtPickUpDate = ccGeneralUtil.DummyDate;
		private decimal _dOtherCharges;
		private decimal _dRatePerDay;
		private string _sOther;
		/// <summary>
		/// Decides in load() what happens when the store returns no rows: true assigns a new
		/// comment id and blank values, false leaves every field as it was. The one-argument
		/// constructor passes true.
		/// </summary>
		private readonly bool _bLoadIfNull = true;

		/// <summary>
		/// class constructor
		/// </summary>
		public ccCarRentalComment (ccID oLineItemID): this (oLineItemID, true)
		{
		}

		/// <summary>
		/// class constructor
		/// </summary>
		/// <param name="oLineItemID">primary key of the line item object</param>
		/// <param name="bLoadIfNull">load the line item if we don't find one in the database.</param>
		public ccCarRentalComment (ccID oLineItemID, bool bLoadIfNull): base (oLineItemID, enumObjectTypes.CarRentalComment)
		{
			// This constructor does not call load() itself; it only records the flag and fixes
			// DescriptorID.
			_bLoadIfNull = bLoadIfNull;
			//descriptor_id for the comment
			DescriptorID= ccCarRentalComment.iDESCRIPTOR_ID;
		}

		public DateTime ReturnDate
		{
			get { return _dtReturnDate; }
			set 
			{
				// SendDirtyEventIfClean is reached only when the date actually changes, so
				// reassigning the same value never marks the comment dirty.
				if (!_dtReturnDate.Equals(Convert.ToDateTime(value)))
				{
					try
					{
						_dtReturnDate = Convert.ToDateTime(value);
					}
					catch (Exception)
					{
						// If the conversion throws, the date becomes Convert.ToDateTime of a null
						// string, which is DateTime.MinValue rather than the DummyDate used for
						// blank comments.
						_dtReturnDate = Convert.ToDateTime((string)null);
					}  
					DirtyEvents.SendDirtyEventIfClean (this);
				}
			}
		}

		public DateTime PickUpDate
		{
			get { return _dtPickUpDate; }
			set 
			{
				// Same change check and MinValue fallback as ReturnDate.
				if (!_dtPickUpDate.Equals(Convert.ToDateTime(value)))
				{
					try
					{
						_dtPickUpDate = Convert.ToDateTime(value);
					}
					catch (Exception)
					{
						_dtPickUpDate = Convert.ToDateTime((string)null);
					}
					DirtyEvents.SendDirtyEventIfClean (this);
				}
			}
		}
	
		public decimal RatePerDay
		{
			get { return _dRatePerDay; }
			set 
			{
				// Decimal equality ignores scale, so 45 and 45.00 count as equal and do not dirty
				// the comment.
				if (!_dRatePerDay.Equals(value))
				{
					_dRatePerDay = value;
					DirtyEvents.SendDirtyEventIfClean (this);
				}
			}
		}

		public string Other
		{
			get { return _sOther; }
			set 
			{
                // A null current value always counts as a change, so even assigning null over null
                // raises the dirty event; otherwise ordinal string equality decides.
                if (_sOther == null || !_sOther.Equals(value))
				{
					_sOther = value;
					DirtyEvents.SendDirtyEventIfClean (this);
				}
			}
		}

		public decimal OtherCharges
		{
			get { return _dOtherCharges; }
			set 
			{
                if (_dOtherCharges != value)
				{
					_dOtherCharges = value;
					DirtyEvents.SendDirtyEventIfClean (this);
				}
			}
		}

		#region serialization
		/// <summary>
		/// This constructor is used for serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ccCarRentalComment(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Keys read here must match the ones GetObjectData writes; a key that is not present
			// makes the SerializationInfo getter throw.
			_dtReturnDate = info.GetDateTime("dtReturnDate");
			_dtPickUpDate = info.GetDateTime("dtPickUpDate");
			_dRatePerDay = info.GetDecimal("dRatePerDay");
			_sOther = info.GetString("sOther");
			_dOtherCharges = info.GetDecimal("dOtherCharges");
		}

		/// <summary>
		/// used during serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data goes first, matching the base constructor call in the deserializing
			// constructor.
			base.GetObjectData(info, context);
			info.AddValue("dtReturnDate", _dtReturnDate);
			info.AddValue("dtPickUpDate", _dtPickUpDate);
			info.AddValue("dRatePerDay", _dRatePerDay);
			info.AddValue("sOther",_sOther);
			info.AddValue("dOtherCharges",_dOtherCharges);
		}
		#endregion serialization

        public override void WriteCommentDataToXml(CustomXmlWriter writer)
        {
            // Values are written as text through the getters. DateTime and decimal ToString use
            // the current culture, so the parsing in ReadCommentDataFromXml reads them back
            // correctly only under the same culture settings.
            writer.WriteElement(enumCarRentalComment_TableColumns.ReturnDate.ToString(),
                                ReturnDate.ToString());
            writer.WriteElement(enumCarRentalComment_TableColumns.PickUpDate.ToString(),
                                PickUpDate.ToString());
            writer.WriteElement(enumCarRentalComment_TableColumns.RatePerDay.ToString(),
                                RatePerDay.ToString());
            writer.WriteElement(enumCarRentalComment_TableColumns.Other.ToString(),
                                Other);
            writer.WriteElement(enumCarRentalComment_TableColumns.OtherCharges.ToString(),
                                OtherCharges.ToString());
        }
        public override void ReadCommentDataFromXml(
            CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
        {
            // Each delegate assigns through the property setter, so an XML value that differs from
            // the current one marks the comment dirty. The CommentDataEntry argument is not used.
            // DateTime.Parse and decimal.Parse throw on malformed text.
            reader.SetupRead<string>(enumCarRentalComment_TableColumns.ReturnDate.ToString(),
                             delegate(ref ccCommentFactory.CommentDataEntry p, object v)
                                 {
                                     ReturnDate = DateTime.Parse(v.ToString());
                                 });
            reader.SetupRead<string>(enumCarRentalComment_TableColumns.PickUpDate.ToString(),
                             delegate(ref ccCommentFactory.CommentDataEntry p, object v)
                                 {
                                     PickUpDate = DateTime.Parse(v.ToString());
                                 });
            reader.SetupRead<string>(enumCarRentalComment_TableColumns.RatePerDay.ToString(),
                             delegate(ref ccCommentFactory.CommentDataEntry p, object v)
                                 {
                                     RatePerDay = decimal.Parse(v.ToString());
                                 });

            reader.SetupRead<string>(enumCarRentalComment_TableColumns.Other.ToString(),
                             delegate(ref ccCommentFactory.CommentDataEntry p, object v)
                                 {
                                     Other = (string)v;
                                 });
            reader.SetupRead<string>(enumCarRentalComment_TableColumns.OtherCharges.ToString(),
                             delegate(ref ccCommentFactory.CommentDataEntry p, object v)
                                 {
                                     OtherCharges = decimal.Parse(v.ToString());
                                 });
        }
			
		#region database methods
		/// <summary>
		/// load data from the database.
		/// </summary>
		protected override void load()
		{
			//get an empty array so we can set the line item id.
			object [] myArray = _commentDataStore.GetBlankDataArray();
			// Only position 1, the line item id, is filled in, so the lookup is by line item
			// alone; if several rows come back, only the first is used.
			myArray[1] = _oLineItemID;
			ArrayList alRows = _commentDataStore.Get(myArray);
			if (alRows!=null)
			{
				// A first row that is not an object array is skipped and leaves every field
				// unchanged.
				object [] aRow = alRows[0] as object [];
				//make sure it's valid.
                if (aRow != null)
                {
                    _iColumnCount = aRow.Length;

                    CommentID = new ccID(aRow[0].ToString());
                    LineItemID = new ccID(aRow[1].ToString());
                    // Fields are assigned directly rather than through the properties, so loading
                    // raises no dirty event. The ccSanitize helpers convert each raw column value.
                    _dtReturnDate = ccSanitize.getDateTime(aRow[2]);
                    _dtPickUpDate = ccSanitize.getDateTime(aRow[3]);
                    _dRatePerDay = ccSanitize.getDecimal(aRow[4]);
                    _sOther = ccSanitize.getString(aRow[5]);
                    _dOtherCharges = ccSanitize.getDecimal(aRow[6]);
                }
			}
			else
			{
				// Without a row and with _bLoadIfNull set, the comment gets a fresh comment id and
				// the same blank values clear() uses.
				if (_bLoadIfNull)
				{
					CommentID = new ccID(enumObjectTypes.CarRentalComment);
					_dtReturnDate = ccGeneralUtil.DummyDate;
					_dtPickUpDate = ccGeneralUtil.DummyDate;
					_dRatePerDay = 0;
					_sOther = "";
					_dOtherCharges = 0;
				}
			}
		}

		/// <summary>
		/// concrete saving implementation 
		/// </summary>
		public override void save()
		{
			// Nothing is written unless the dirty bit is set, for example by a setter or clear().
			if (DirtyEvents.getDirtyBitStatus())
			{
				object [] myArray = _commentDataStore.GetBlankDataArray();
				// Positions mirror those read in load(); changing one side without the other puts
				// values in the wrong columns.
				myArray[0] = CommentID;
				myArray[1] = LineItemID;
				myArray[2] = _dtReturnDate;
				myArray[3] = _dtPickUpDate;
				myArray[4] = _dRatePerDay;
				myArray[5] = _sOther;
				myArray[6] = _dOtherCharges;

				_commentDataStore.Save(myArray);   

			}
		}
	
		/// <summary>
		/// concrete deleting implementation
		/// </summary>
		/// <param name="bHardDelete"></param>
		/// <returns></returns>
		public override object delete(bool bHardDelete)
		{
			object [] myArray = _commentDataStore.GetBlankDataArray();
			// Only the comment id is set to identify the row. bHardDelete is passed straight to
			// the store, and this same instance is returned.
			myArray[0] = CommentID;
			_commentDataStore.Delete(myArray, bHardDelete);
			return this;
		}

		#endregion database methods

		/// <summary>
		/// when asked to identify myself, simply return the value of my object type.
		/// </summary>
		/// <returns></returns>
		public override string getWhoIAm()
		{
			return lookupCommentName(ObjectType);
		}

		public override void clear ()
		{
			// Restores the blank values that isEmpty() checks for, and raises the dirty event even
			// when nothing had been set.
			_dtReturnDate = ccGeneralUtil.DummyDate;
			_dtPickUpDate = ccGeneralUtil.DummyDate;
			_dRatePerDay = 0;
			_sOther = "";
			_dOtherCharges = 0;
			DirtyEvents.SendDirtyEventIfClean (this);
		}

		public override bool isEmpty ()
		{
			// Empty means every field is blank: both dates are dummies, both amounts are zero and
			// the other text is whitespace only, so "  " counts as empty.
			if (ccGeneralUtil.isDateADummy(_dtReturnDate) &&
				ccGeneralUtil.isDateADummy(_dtPickUpDate) &&
				_dRatePerDay == 0 &&
				_sOther.Trim().Length == 0 &&
				_dOtherCharges == 0)
			{
				return true;
			}
			return false;
		}

		public override bool Equals(acComment oComment)
		{
			if (oComment is ccCarRentalComment)
			{

				ccCarRentalComment myComment = oComment as ccCarRentalComment;
				// base.Equals runs first; the remaining fields of this instance are then compared
				// with the other comment's property values.
				if (base.Equals(oComment)&&
					_dtPickUpDate.Equals(myComment.PickUpDate) &&
					_dtReturnDate.Equals(myComment.ReturnDate) &&
					_dRatePerDay.Equals(myComment.RatePerDay) &&
					_dOtherCharges.Equals(myComment.OtherCharges) &&
					_sOther.Equals(myComment.Other) 
					)
				{
					return true;
				}
			}
			return false;
		}

        public override Object Clone()
        {
            // The clone receives a new ccID built from this line item id's text, or ccID.Empty
            // when there is none. Its comment id is newly built from the object type, not copied
            // from this comment.
            var comment = new ccCarRentalComment(LineItemID != null ? new ccID(LineItemID.ToString()) : ccID.Empty);
            comment.CommentID = new ccID(enumObjectTypes.CarRentalComment);
            // Copying through the setters raises dirty events on the clone whenever a value
            // differs from its starting value.
            comment.ReturnDate = _dtReturnDate;
            comment.PickUpDate = _dtPickUpDate;
            comment.RatePerDay = _dRatePerDay;
            if (_sOther != null)
            {
                comment.Other = (string)_sOther.Clone();
            }
            comment.OtherCharges = _dOtherCharges;
            // MakeDirtyWhenCloned forces the dirty event on the clone's DirtyEvents, passing this
            // original as the argument.
            if (MakeDirtyWhenCloned)
            {
                comment.DirtyEvents.SendDirtyEventIfClean(this);
            }
            return comment;
        }

		public override void ResetMyControl()
		{
			// _oCurrentCommentPanel is static state shared by every instance; if its first control
			// is already a ccCarRental, that control is reused instead of building a new one.
			if (IsCurrentCommentPanelHarboringSimilarControlAsMe())
			{
				MyControl = _oCurrentCommentPanel.Controls[0] as ccCarRental;
			}
			else
			{
				MyControl = new ccCarRental();
			}
		}

		private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
		{
			return (_oCurrentCommentPanel != null) &&
		       (_oCurrentCommentPanel.Controls.Count > 0) &&
			   _oCurrentCommentPanel.Controls[0] is ccCarRental;
		}

		public override string ToString()
		{
			string sString = "";
			// Other gets its own first line only when it is non-empty. For example, a rate of 45
			// with no other charges ends in "Rate Per Day:\t$45.00" and "Other Expenses:\t$0.00"
			// under US English, because "c" formats with the current culture.
			if (Other.Length > 0)
			{
				sString = sString + Other + "\n";
			}
			sString = sString + "Pick Up Date:\t" + ccGeneralUtil.getNRFormattedDate(_dtPickUpDate);
			sString = sString + "\nReturn Date:\t" + ccGeneralUtil.getNRFormattedDate(_dtReturnDate);
			sString = sString + "\nRate Per Day:\t" + _dRatePerDay.ToString("c");
			sString = sString + "\nOther Expenses:\t" + _dOtherCharges.ToString("c");

			return sString;
		}

		public override string SearchIndex
		{
			// Only the free text is offered for searching; dates and amounts are not.
			get { return Other; }
		}

	}
}
