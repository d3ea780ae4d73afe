/*
 * Holds air travel details for a line item: departure and arrival city and date plus free text. It
 * moves them between a data store row, binary serialization, XML, the panel control and display
 * text. Rows use index 0 for the comment ID, 1 for the line item ID and 2 to 6 for the five
 * fields, in the same order in load and save. Property setters raise the dirty event when a value
 * changes, and save writes only while the object is dirty. ccGeneralUtil.DummyDate stands for an
 * empty date throughout.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

using com.elmeren.database.utilities;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.gui.forms;
using com.elmeren.io.datasource.comments;
using com.elmeren.utilities;

namespace com.elmeren.documents.lineitem.comment
{
	/// <summary>
	/// Comment holding the details of an air travel expense.
	/// </summary>
	[ Serializable()]
	internal class ccAirComment : com.elmeren.documents.lineitem.comment.acComment
	{
		[NonSerialized]
		public const int iDESCRIPTOR_ID = 33;

		string _sDepartureCity = null;
		DateTime _dtDepartureDate = ccGeneralUtil.DummyDate;
		string _sArrivalCity = null;
		DateTime _dtArrivalDate = ccGeneralUtil.DummyDate;
		string _sOther = null;
		
		/// <summary>
		/// This initializer runs before the base constructor, so when load is called from there the
		/// field already holds true. The assignment in the constructor body happens after load.
		/// </summary>
		private readonly bool _bLoadIfNull = true;
  
		/// <summary>
		/// Example: Other "aisle", departure "Boston" and arrival "Denver" give "aisle Boston
		/// Denver".
		/// </summary>
		public override string SearchIndex
		{
			get
			{
				return Other + " " + DepartureCity + " " +ArrivalCity;
			}
		}

		public ccAirComment( com.elmeren.utilities.ccID oLineItemID ) : this( oLineItemID, true)
		{}	

		/// <summary>
		/// The descriptor ID is set after the base constructor, and so after any load, has
		/// finished.
		/// </summary>
		public ccAirComment(com.elmeren.utilities.ccID oLineItemID, bool bLoadIfNull) : base(oLineItemID, com.elmeren.utilities.enumObjectTypes.AirComment)
		{
			_bLoadIfNull = bLoadIfNull;
			this.DescriptorID = com.elmeren.documents.lineitem.comment.acComment.EXPENSE_CATEGORY_DESCRIPTOR_ID;
		}

		/// <summary>
		/// Reads the five keys that GetObjectData writes; the names must stay in sync.
		/// </summary>
		protected ccAirComment( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
			_sDepartureCity = info.GetString( "sDepartureCity" );
			_dtDepartureDate = info.GetDateTime( "dtDepartureDate" );
			_sArrivalCity = info.GetString( "sArrivalCity" );
			_dtArrivalDate = info.GetDateTime( "dtArrivalDate" );
			_sOther = info.GetString( "sOther" );
		}

		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			info.AddValue( "sDepartureCity", _sDepartureCity );
			info.AddValue( "dtDepartureDate", _dtDepartureDate );
			info.AddValue( "sArrivalCity", _sArrivalCity );
			info.AddValue( "dtArrivalDate", _dtArrivalDate );
			info.AddValue( "sOther", _sOther );
		}
		 
		/// <summary>
		/// Dates are written with DateTime.ToString and read back with DateTime.Parse, both under
		/// the current culture, so a file must be read under a culture that parses what was
		/// written.
		/// </summary>
		public override void WriteCommentDataToXml(MiraTro.Components.IO.CustomXmlWriter writer)
		{
			writer.WriteElement<string>(enumAirComment_TableColumns.DepartureCity.ToString(), DepartureCity);  
			writer.WriteElement<string>(enumAirComment_TableColumns.DepartureDate.ToString(), DepartureDate.ToString());  
			writer.WriteElement<string>(enumAirComment_TableColumns.ArrivalCity.ToString(), ArrivalCity);  
			writer.WriteElement<string>(enumAirComment_TableColumns.ArrivalDate.ToString(), ArrivalDate.ToString());  
			writer.WriteElement<string>(enumAirComment_TableColumns.Other.ToString(), Other); 
		}
		 
		/// <summary>
		/// Values go through the property setters, so each field read from XML raises the dirty
		/// event if it differs.
		/// </summary>
		public override void ReadCommentDataFromXml(MiraTro.Components.IO.CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
		{
			reader.SetupRead<string>(enumAirComment_TableColumns.DepartureCity.ToString(),
				delegate(ref ccCommentFactory.CommentDataEntry p, object v ) { DepartureCity = (string)v; });

			reader.SetupRead<string>(enumAirComment_TableColumns.DepartureDate.ToString(),
				delegate(ref ccCommentFactory.CommentDataEntry p, object v ) { DepartureDate = DateTime.Parse(v.ToString()); });

			reader.SetupRead<string>(enumAirComment_TableColumns.ArrivalCity.ToString(),
				delegate(ref ccCommentFactory.CommentDataEntry p, object v ) { ArrivalCity = (string)v; });

			reader.SetupRead<string>(enumAirComment_TableColumns.ArrivalDate.ToString(),
				delegate(ref ccCommentFactory.CommentDataEntry p, object v ) { ArrivalDate = DateTime.Parse(v.ToString()); });

			reader.SetupRead<string>(enumAirComment_TableColumns.Other.ToString(),
			  delegate(ref ccCommentFactory.CommentDataEntry p, object v ) { Other = (string)v; });
		}

		public string DepartureCity
		{
			get
			{
				return _sDepartureCity;
			}
			set
			{
				// A null old value always assigns and raises the dirty event. Setting "" over ""
				// does nothing.
				if (_sDepartureCity == null || !_sDepartureCity.Equals(value))
				{
					_sDepartureCity = value;
					this.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public DateTime DepartureDate
		{
			get
			{
				return _dtDepartureDate;
			}
			set
			{
				// DateTime equality compares ticks, so a value that differs only in time of day
				// still counts as a change.
				if (!this._dtDepartureDate.Equals(value))
				{
					_dtDepartureDate = value;
					this.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string ArrivalCity
		{
			get
			{
				return _sArrivalCity;
			}
			set
			{
				if (_sArrivalCity == null ||!_sArrivalCity.Equals(value))
				{
					_sArrivalCity = value;
					this.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public DateTime ArrivalDate
		{
			get
			{
				return _dtArrivalDate;
			}
			set
			{
				if (!this._dtArrivalDate.Equals(value))
				{
					_dtArrivalDate = value;
					this.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}
		
		public string Other
		{
			get
			{
				return _sOther;
			}
			set
			{
				if (_sOther == null || !_sOther.Equals(value))
				{
					_sOther = value;
					this.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}


		protected override void load()
		{
			// Only the line item ID is set in the blank row, and it serves as the lookup key. Only
			// the first returned row is used.
			object[] oData = this._commentDataStore.GetBlankDataArray();
			oData[1] = this._oLineItemID;
			ArrayList oList = this._commentDataStore.Get(oData);

			if (oList != null)
			{
				object[] oResults = oList[0] as object[];
				if(oResults != null)
				{
					this._iColumnCount = oResults.Length;
					CommentID = new ccID(oResults[0].ToString());
					LineItemID = new ccID(oResults[1].ToString());
					// Fields are assigned directly, not through the properties, so loading does
					// not mark the comment dirty.
					_sDepartureCity = ccSanitize.getString(oResults[2]);
					_dtDepartureDate = ccSanitize.getDateTime(oResults[3]);
					_sArrivalCity = ccSanitize.getString(oResults[4]);
					_dtArrivalDate = ccSanitize.getDateTime(oResults[5]);
					_sOther = ccSanitize.getString(oResults[6]);
				}
			}
			else if( this._bLoadIfNull)
			{
				// With no stored row, the comment gets a fresh ID and empty values that isEmpty
				// treats as empty.
				CommentID = new ccID(enumObjectTypes.AirComment);
				this._sDepartureCity = "";
				this._dtDepartureDate = ccGeneralUtil.DummyDate;
				this._sArrivalCity = "";
				this._dtArrivalDate = ccGeneralUtil.DummyDate;
				this._sOther = "";
			}
		}

		public override object delete(bool bHardDelete)
		{
			object[] oData = this._commentDataStore.GetBlankDataArray();
			oData[0] = this.CommentID;

			// The store's flag is the inverse of bHardDelete, so a hard delete passes false.
			this._commentDataStore.Delete(oData,!bHardDelete);
			return this;
		}


		/// <summary>
		/// Writes the same column layout that load reads.
		/// </summary>
		public override void save()
		{
			if(this.DirtyEvents.getDirtyBitStatus())
			{
				object[] oData = this._commentDataStore.GetBlankDataArray();
				oData[0] = this.CommentID;
				oData[1] = this.LineItemID;
				oData[2] = this._sDepartureCity;
				oData[3] = this._dtDepartureDate;
				oData[4] = this._sArrivalCity;
				oData[5] = this._dtArrivalDate;
				oData[6] = this._sOther;
			
				this._commentDataStore.Save(oData);
			}

		}

		/// <summary>
		/// Resets the fields to the values isEmpty checks for, then raises the dirty event.
		/// </summary>
		public override void clear()
		{
			_sDepartureCity = "";
			_dtDepartureDate = ccGeneralUtil.DummyDate;
			_sArrivalCity = "";
			_dtArrivalDate = ccGeneralUtil.DummyDate;
			_sOther = "";	

			this.DirtyEvents.SendDirtyEventIfClean(this);
		}

		public override bool isEmpty()
		{
			// Cities count as empty when blank after trimming and dates when they are the dummy
			// date, but Other must be exactly empty, so " " counts as content. The fields must be
			// non-null.
			if (_sDepartureCity.Trim().Length  == 0 && ccGeneralUtil.isDateADummy(_dtDepartureDate) && _sArrivalCity.Trim().Length  == 0 && ccGeneralUtil.isDateADummy(_dtArrivalDate) && _sOther.Equals(""))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Needs the same subclass, a matching line item and descriptor from the base check, and
		/// all five equal fields; the comment ID is ignored, so a clone can compare equal.
		/// </summary>
		public override bool Equals(com.elmeren.documents.lineitem.comment.acComment oComment)
		{
			if(oComment is ccAirComment)
			{
				ccAirComment cComment = (oComment as ccAirComment);

				if(base.Equals(oComment) &&
					_sDepartureCity.Equals(cComment.DepartureCity) &&
					_dtDepartureDate.Equals(cComment.DepartureDate) &&
					_sArrivalCity.Equals(cComment.ArrivalCity) &&
					_dtArrivalDate.Equals(cComment.ArrivalDate) &&
					Other.Equals(cComment.Other))
				{
					return true;
				}
			}

			return false;
		}

		public override void ResetMyControl()
		{
			// Reuses the ccAir already first in the panel so that activate keeps it in place;
			// otherwise a new ccAir is created.
			if(IsCurrentCommentPanelHarboringSimilarControlAsMe())
				MyControl = CurrentCommentPanel.Controls[0] as ccAir;
			else
				MyControl = new ccAir();
		}

		private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
		{
			return CurrentCommentPanel != null && CurrentCommentPanel.Controls.Count >0 && CurrentCommentPanel.Controls[0] as ccAir != null;
		}

		/// <summary>
		/// The Other line appears only when it has text, followed by four tab-separated label lines
		/// with the dates formatted by getNRFormattedDate.
		/// </summary>
		public override string ToString()
		{
			string sReturnValue = "";

			if(this.Other.Length > 0)
			{
				sReturnValue = sReturnValue + this.Other +"\n";
			}
            
			sReturnValue = sReturnValue + "Departure City:\t" + this.DepartureCity;
			sReturnValue = sReturnValue + "\nDeparture Date:\t" + ccGeneralUtil.getNRFormattedDate(this.DepartureDate);
			sReturnValue = sReturnValue + "\nArrival City:\t" + this.ArrivalCity;
			sReturnValue = sReturnValue + "\nArrival Date:\t" + ccGeneralUtil.getNRFormattedDate(this.ArrivalDate);
            
			return sReturnValue;
		}

		public override string getWhoIAm()
		{
			return acComment.lookupCommentName(ObjectType);
		}

		public override Object Clone()
		{
			// ccID.Empty is not null, so the base constructor still calls load for the clone
			// before the copied values are set. The clone gets a new comment ID.
			ccAirComment parkClone = new ccAirComment((this.LineItemID!= null)?( new ccID(this.LineItemID.ToString())):(ccID.Empty));
			parkClone.CommentID = new ccID(enumObjectTypes.AirComment);	
		
			// Values are copied through the setters, so each differing field raises the clone's
			// dirty event.
			if (_sDepartureCity != null)
			{
				parkClone.DepartureCity = (string)this._sDepartureCity.Clone();
			}
			parkClone.DepartureDate=this._dtDepartureDate;
			if (_sArrivalCity != null)
			{
				parkClone.ArrivalCity = (string)this._sArrivalCity.Clone();
			}
			parkClone.ArrivalDate=this._dtArrivalDate;
			if (_sOther != null)
			{
				parkClone.Other = (string)this._sOther.Clone();
			}

			if(MakeDirtyWhenCloned)
				parkClone.DirtyEvents.SendDirtyEventIfClean(this);

			return parkClone;
		}
	}
}
