/*
 * Holds a phone comment for one line item, made of a start date, an end date and a free-text Other
 * field, and moves it between memory, a row-based comment data store, binary serialization and
 * XML. The property setters raise the base class's dirty event only when a value changes, and save
 * writes a row only while that dirty bit is set. load and save map the row's columns 0–4 to
 * comment ID, line item ID, start date, end date and Other; load matches rows by the line item ID
 * in column 1, while delete matches by the comment ID in column 0. Clone builds a new instance
 * with its own comment ID, and ResetMyControl reuses a ccPhone control already in the shared
 * comment panel.
 */
using System;
using System.Runtime.Serialization;
using com.elmeren.database.utilities;
using com.elmeren.gui.controls.supplimental;
using MiraTro.Components.IO;
using com.elmeren.utilities;
using System.Data.SqlTypes;
using System.Collections;

namespace com.elmeren.documents.lineitem.comment
{
	/// <summary>
	/// Summary description for ccPhoneComment.
	/// </summary>
	[Serializable()]
	internal class ccPhoneComment : acComment
	{
		[NonSerialized]
		public const int						iDESCRIPTOR_ID	= 33;

		/// <summary>
		/// When false, load leaves every field as it was if the store returns no rows, instead of
		/// resetting the fields to blank values.
		/// </summary>
		private readonly bool					_bLoadIfNull	= true;

		/// <summary>
		/// DummyDate stands for "no date" here; isEmpty and clear rely on
		/// ccGeneralUtil.isDateADummy recognising it.
		/// </summary>
		private DateTime _dtEndDate = ccGeneralUtil.DummyDate;
		private DateTime _dtStartDate = ccGeneralUtil.DummyDate;
		private string _sOther;

		/// <summary>
		/// Reads back the keys written by GetObjectData, so "dtStartDate", "dtEndDate" and "sOther"
		/// must stay identical in both methods.
		/// </summary>
		protected ccPhoneComment(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_dtStartDate = info.GetDateTime("dtStartDate");
			_dtEndDate = info.GetDateTime("dtEndDate");
			_sOther = info.GetString("sOther");
		}

		public ccPhoneComment(ccID oLineItemID) : this(oLineItemID, true)
		{}

		/// <summary>
		/// The descriptor ID is set here rather than by the base constructor, so each instance
		/// built through this path carries 33.
		/// </summary>
		public ccPhoneComment(ccID oLineItemID, bool bLoadIfNull) : base(oLineItemID, enumObjectTypes.PhoneComment)
		{
			_bLoadIfNull = bLoadIfNull;
			DescriptorID = iDESCRIPTOR_ID;
		}

		public DateTime StartDate
		{
			get{ return _dtStartDate; }
			// The Equals check keeps a repeated assignment of the same date from marking the
			// comment dirty.
			set{ if(!_dtStartDate.Equals(value)){_dtStartDate = value; base.DirtyEvents.SendDirtyEventIfClean(this);} }
		}

		public DateTime EndDate
		{
			get{ return _dtEndDate; }
			set{ if(!_dtEndDate.Equals(value)){_dtEndDate = value; base.DirtyEvents.SendDirtyEventIfClean(this);} }
		}

		public string Other
		{
			get{ return _sOther; }
			set
			{
				// While _sOther is null, any assignment counts as a change, so Other = null on a
				// null field still sends a dirty event.
				if((_sOther==null) || (!_sOther.Equals(value)))
				{
					_sOther		= value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		override public object Clone()
		{
			// The line item ID is copied by rebuilding a ccID from its string form, and a null
			// LineItemID becomes ccID.Empty.
			ccPhoneComment	oClone	= new ccPhoneComment((this.LineItemID!=null)?new ccID(this.LineItemID.ToString()):ccID.Empty);

			// The clone gets a fresh comment ID instead of sharing the source's ID.
			oClone.CommentID			= new ccID(enumObjectTypes.PhoneComment);

			// These go through the setters, so the clone is marked dirty only if a date differs
			// from its DummyDate default. For example, a source with both dates still on DummyDate
			// causes no event here.
			oClone.StartDate			= this._dtStartDate;
			oClone.EndDate				= this._dtEndDate;

			if(_sOther!=null)					oClone.Other		= (string)this._sOther.Clone();
			// MakeDirtyWhenCloned forces the dirty state even when every copied value matched the
			// clone's defaults.
			if (MakeDirtyWhenCloned)			oClone.DirtyEvents.SendDirtyEventIfClean(this);

			return oClone;
		}

		override public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("dtStartDate",		this._dtStartDate);
			info.AddValue("dtEndDate",			this._dtEndDate);

			info.AddValue("sOther",				this._sOther);
		}

		#region SUPERCLASS IMPLEMENTATION

		/// <summary>
		/// Dates are written with DateTime.ToString() in the current culture, and ReadStartDate and
		/// ReadEndDate parse them back with DateTime.Parse.
		/// </summary>
		override public void WriteCommentDataToXml(CustomXmlWriter writer)
		{
			writer.WriteElement(enumPhoneComment_TableColumns.StartDate.ToString(),		this.StartDate.ToString());
			writer.WriteElement(enumPhoneComment_TableColumns.EndDate.ToString(),		this.EndDate.ToString());
			writer.WriteElement(enumPhoneComment_TableColumns.Other.ToString(),			this.Other);
		}

		/// <summary>
		/// Each element name gets its own callback, and the names must match those written by
		/// WriteCommentDataToXml.
		/// </summary>
		override public void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
		{
			reader.SetupRead<string>(enumPhoneComment_TableColumns.StartDate.ToString(),		new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadStartDate)		);
			reader.SetupRead<string>(enumPhoneComment_TableColumns.EndDate.ToString(),			new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadEndDate)		);
			reader.SetupRead<string>(enumPhoneComment_TableColumns.Other.ToString(),			new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadOther)		);
		}

		override public string getWhoIAm()
		{
			return lookupCommentName(base.ObjectType);
		}

		override protected void load()
		{
			// The blank array works as a query template, and only column 1 is filled, so rows are
			// matched by line item ID.
			object[] rgData = _commentDataStore.GetBlankDataArray();

			rgData[1] = _oLineItemID;
			ArrayList rgRows = _commentDataStore.Get(rgData);

			if(rgRows!=null)
			{
				// Only the first returned row is read.
				object[] rgLine = rgRows[0] as object[];

				if(rgLine!=null)
				{
					_iColumnCount	= rgLine.Length;
					this.CommentID	= new ccID(rgLine[0].ToString());
					this.LineItemID	= new ccID(rgLine[1].ToString());
					// Fields are assigned directly, bypassing the setters, so loading never marks
					// the comment dirty.
					_dtStartDate	= ccSanitize.getDateTime(rgLine[2]);
					_dtEndDate		= ccSanitize.getDateTime(rgLine[3]);
					_sOther			= ccSanitize.getString(rgLine[4]);
				}
			}
			else if(_bLoadIfNull)
			{
				// When no row exists, the comment gets a new ID and blank values, again without a
				// dirty event.
				this.CommentID		= new ccID(enumObjectTypes.PhoneComment);

				_dtStartDate		= ccGeneralUtil.DummyDate;
				_dtEndDate			= ccGeneralUtil.DummyDate;
				_sOther				= "";
			}
		}

		override public void save()
		{
			if(base.DirtyEvents.getDirtyBitStatus())
			{
				object[] rgData = _commentDataStore.GetBlankDataArray();

				// The column order must match the order that load reads.
				rgData[0] = this.CommentID;
				rgData[1] = this.LineItemID;
				rgData[2] = _dtStartDate;
				rgData[3] = _dtEndDate;
				rgData[4] = _sOther;

				_commentDataStore.Save(rgData);
			}
		}

		override public void clear()
		{
			_dtStartDate			= ccGeneralUtil.DummyDate;
			_dtEndDate				= ccGeneralUtil.DummyDate;
			_sOther					= "";

			// Sending the dirty event after blanking lets a following save write the cleared
			// values.
			base.DirtyEvents.SendDirtyEventIfClean(this);
		}

		/// <summary>
		/// Empty means both dates are the dummy date and Other is null, blank or whitespace.
		/// </summary>
		override public bool isEmpty()
		{
			if(	ccGeneralUtil.isDateADummy(_dtStartDate) &&
				ccGeneralUtil.isDateADummy(_dtEndDate) &&
				(_sOther==null || _sOther.Trim().Length==0))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Compares base data and all fields; a null Other matches only a null Other.
		/// </summary>
		override public bool Equals(acComment oComment)
		{
			if(oComment is ccPhoneComment)
			{
				ccPhoneComment oPhoneComment = (oComment as ccPhoneComment);

				if(	base.Equals(oComment) &&
					this._dtStartDate.Equals(oPhoneComment.StartDate) &&
					this._dtEndDate.Equals(oPhoneComment.EndDate) &&
					string.Equals(this._sOther, oPhoneComment.Other) )
				{
					return true;
				}
			}

			return false;
		}

		override public object delete(bool bHardDelete)
		{
			// The row is addressed by comment ID alone, unlike load, which searches by line item
			// ID.
			object[] rgData = _commentDataStore.GetBlankDataArray();

			rgData[0] = this.CommentID;
			_commentDataStore.Delete(rgData, bHardDelete);

			return this;
		}

		override public void ResetMyControl()
		{
			// Reuses the ccPhone already shown in the shared panel instead of building a new
			// control.
			if(IsCurrentCommentPanelHarboringSimilarControlAsMe())
			{
				this.MyControl = _oCurrentCommentPanel.Controls[0] as ccPhone;
			}
			else
			{
				this.MyControl = new ccPhone();
			}
		}

		/// <summary>
		/// Static and checks only the panel's first control; a null panel or an empty panel gives
		/// false.
		/// </summary>
		private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
		{
			return (_oCurrentCommentPanel != null && _oCurrentCommentPanel.Controls.Count > 0 && _oCurrentCommentPanel.Controls[0] is ccPhone);
		}

		override public string ToString()
		{
			// For example, Other "Call" gives "Call\nFrom:\t\t<start>\nTo:\t\t<end>", with both
			// dates passed through getNRFormattedDate.
			string	sRetval = "";
			
			// A null or empty Other adds no line.
			if(!string.IsNullOrEmpty(this.Other))
				sRetval += this.Other + "\n";

			sRetval += "From:\t\t" + ccGeneralUtil.getNRFormattedDate(this.StartDate);
			sRetval += "\nTo:\t\t" + ccGeneralUtil.getNRFormattedDate(this.EndDate);

			return sRetval;
		}

		override public string SearchIndex
		{
			get{ return Other;}
		}
		#endregion

		#region DELEGATION
		/// <summary>
		/// Parsing through the StartDate setter marks the comment dirty when the read date differs
		/// from the current one.
		/// </summary>
		private void ReadStartDate(ref ccCommentFactory.CommentDataEntry p, object v)
		{
			StartDate = DateTime.Parse(v.ToString());
		}

		private void ReadEndDate(ref ccCommentFactory.CommentDataEntry p, object v)
		{	
			EndDate = DateTime.Parse(v.ToString());
		}

		private void ReadOther(ref ccCommentFactory.CommentDataEntry p, object v)
		{
			Other = (string)v;
		}
		#endregion
	}
}
