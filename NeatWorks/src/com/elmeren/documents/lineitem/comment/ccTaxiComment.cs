/*
 * Holds a taxi-ride comment for one line item, made of a from location, a to location and free
 * text, and moves it between memory, a row-based comment data store, binary serialization and XML.
 * The string setters raise the base dirty event when the value changes or the field was null, and
 * save writes only while that dirty bit is set. load finds the row by line item ID in column 1.
 * save writes columns 0–4 as comment ID, line item ID, from, to and Other, and delete addresses
 * the row by comment ID in column 0. ResetMyControl reuses a ccTaxi control already at the front
 * of the shared comment panel or else creates a new one.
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
	[Serializable()]
	internal class ccTaxiComment : acComment
	{
		[NonSerialized]
		public const int						iDESCRIPTOR_ID	= 33;
		/// <summary>
		/// When false, load leaves the fields unchanged if the store returns no rows.
		/// </summary>
		private readonly bool					_bLoadIfNull	= true;
		private string _sFromLocation;
		private string _sOther;
		private string _sToLocation;

		/// <summary>
		/// The keys must match those written by GetObjectData.
		/// </summary>
		protected ccTaxiComment(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_sFromLocation = info.GetString("sFromLocation");
			_sToLocation = info.GetString("sToLocation");
			_sOther = info.GetString("sOther");
		}

		public ccTaxiComment(ccID oLineItemID) : this(oLineItemID, true)
		{}

		public ccTaxiComment(ccID oLineItemID, bool bLoadIfNull) : base(oLineItemID, enumObjectTypes.TaxiComment)
		{
			_bLoadIfNull = bLoadIfNull;
			// The descriptor ID is set here, so each instance built through this path carries 33.
			DescriptorID = iDESCRIPTOR_ID;
		}

		public string FromLocation
		{
			get{ return _sFromLocation; }
			set
			{
				// A null field makes any assignment count as a change, so even assigning null
				// marks the comment dirty.
				if((_sFromLocation==null) || (!_sFromLocation.Equals(value)))
				{
					_sFromLocation		= value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string ToLocation
		{
			get{ return _sToLocation; }
			set
			{
				if((_sToLocation==null) || (!_sToLocation.Equals(value)))
				{
					_sToLocation		= value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string Other
		{
			get{ return _sOther; }
			set
			{
				if((_sOther==null) || (!_sOther.Equals(value)))
				{
					_sOther		= value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		override public object Clone()
		{
			// The line item ID is copied through its string form, and a null ID becomes
			// ccID.Empty.
			ccTaxiComment	oClone	= new ccTaxiComment((this.LineItemID!=null)?new ccID(this.LineItemID.ToString()):ccID.Empty);

			// The clone gets its own fresh comment ID.
			oClone.CommentID			= new ccID(enumObjectTypes.TaxiComment);

			// A null source field is skipped, so the matching field on the clone stays null.
			if(_sFromLocation!=null)			oClone.FromLocation		= (string)this._sFromLocation.Clone();
			if(_sToLocation!=null)				oClone.ToLocation		= (string)this._sToLocation.Clone();
			if(_sOther!=null)					oClone.Other			= (string)this._sOther.Clone();

			// MakeDirtyWhenCloned forces the dirty state even if no setter above fired.
			if (MakeDirtyWhenCloned) oClone.DirtyEvents.SendDirtyEventIfClean(this);

			return oClone;
		}

		override public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("sFromLocation",		this._sFromLocation);
			info.AddValue("sToLocation",		this._sToLocation);
			info.AddValue("sOther",				this._sOther);
		}

		#region SUPERCLASS IMPLEMENTATION

		/// <summary>
		/// Strings are written as they are; the Read delegates cast them back without conversion.
		/// </summary>
		override public void WriteCommentDataToXml(CustomXmlWriter writer)
		{
			writer.WriteElement(enumTaxiComment_TableColumns.FromLocation.ToString(),	this.FromLocation);
			writer.WriteElement(enumTaxiComment_TableColumns.ToLocation.ToString(),		this.ToLocation);
			writer.WriteElement(enumTaxiComment_TableColumns.Other.ToString(),			this.Other);
		}

		/// <summary>
		/// Each element name gets its own callback, and the names must match those written by
		/// WriteCommentDataToXml.
		/// </summary>
		override public void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
		{
			reader.SetupRead<string>(enumTaxiComment_TableColumns.FromLocation.ToString(),		new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadFromLocation)		);
			reader.SetupRead<string>(enumTaxiComment_TableColumns.ToLocation.ToString(),		new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadToLocation)		);
			reader.SetupRead<string>(enumTaxiComment_TableColumns.Other.ToString(),				new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadOther)		);
		}

		override public string getWhoIAm()
		{
			return lookupCommentName(base.ObjectType);
		}

		override protected void load()
		{
			// Only column 1 is filled in the query template, so rows are matched by line item ID,
			// and only the first returned row is read.
			object[] rgData = _commentDataStore.GetBlankDataArray();

			rgData[1] = _oLineItemID;
			ArrayList rgRows = _commentDataStore.Get(rgData);

			if(rgRows!=null)
			{
				object[] rgLine = rgRows[0] as object[];

				if(rgLine!=null)
				{
					_iColumnCount	= rgLine.Length;
					this.CommentID	= new ccID(rgLine[0].ToString());
					this.LineItemID	= new ccID(rgLine[1].ToString());
					// Direct field assignment keeps loading from marking the comment dirty.
					_sFromLocation	= ccSanitize.getString(rgLine[2]);
					_sToLocation	= ccSanitize.getString(rgLine[3]);
					_sOther			= ccSanitize.getString(rgLine[4]);
				}
			}
			else if(_bLoadIfNull)
			{
				// When no row exists, the comment gets a new ID and empty strings.
				this.CommentID		= new ccID(enumObjectTypes.TaxiComment);
				
				_sFromLocation		= "";
				_sToLocation		= "";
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
				rgData[2] = _sFromLocation;
				rgData[3] = _sToLocation;
				rgData[4] = _sOther;

				_commentDataStore.Save(rgData);
			}
		}

		override public void clear()
		{
			_sFromLocation			= "";
			_sToLocation			= "";
			_sOther					= "";
			
			// The dirty event lets the next save write the cleared values.
			base.DirtyEvents.SendDirtyEventIfClean(this);
		}

		override public bool isEmpty()
		{
			// For example, three fields holding only spaces count as empty.
			if(	_sFromLocation.Trim().Length==0 &&
				_sToLocation.Trim().Length==0 &&
				_sOther.Trim().Length==0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		override public bool Equals(acComment oComment)
		{
			if(oComment is ccTaxiComment)
			{
				ccTaxiComment oTaxiComment = (oComment as ccTaxiComment);

				// string.Equals is ordinal and case-sensitive, so "Airport" and "airport" differ.
				if(	base.Equals(oComment) &&
					this._sFromLocation.Equals(oTaxiComment.FromLocation) &&
					this._sToLocation.Equals(oTaxiComment.ToLocation) &&
					this._sOther.Equals(oTaxiComment.Other) )
				{
					return true;
				}
			}

			return false;
		}

		override public object delete(bool bHardDelete)
		{
			object[] rgData = _commentDataStore.GetBlankDataArray();

			// The row is addressed by comment ID alone, while load searches by line item ID.
			rgData[0] = this.CommentID;
			_commentDataStore.Delete(rgData, bHardDelete);

			return this;
		}

		override public void ResetMyControl()
		{
			// Reuses the ccTaxi already in the shared panel instead of creating a new one.
			if(IsCurrentCommentPanelHarboringSimilarControlAsMe())
			{
				this.MyControl = _oCurrentCommentPanel.Controls[0] as ccTaxi;
			}
			else
			{
				this.MyControl = new ccTaxi();
			}
		}

		/// <summary>
		/// Static and checks only the panel's first control; a null or empty panel gives false.
		/// </summary>
		private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
		{
			return (_oCurrentCommentPanel != null && _oCurrentCommentPanel.Controls.Count > 0 && _oCurrentCommentPanel.Controls[0] is ccTaxi);
		}

		override public string ToString()
		{
			// For example, Other "Late", From "Hotel" and To "Airport" give
			// "Late\nFrom:\t\tHotel\nTo:\t\tAirport"; an empty Other adds no first line.
			string	sRetval = "";
			
			if(this.Other.Length>0)
				sRetval += this.Other + "\n";

			sRetval += "From:\t\t" + this.FromLocation;
			sRetval += "\nTo:\t\t" + this.ToLocation;

			return sRetval;
		}

		override public string SearchIndex
		{
			// The fields are joined with single spaces, so an empty Other gives " Hotel Airport",
			// and null parts concatenate as empty.
			get{ return Other + " " + _sFromLocation + " " + _sToLocation;}
		}
		#endregion

		#region DELEGATION
		private void ReadFromLocation(ref ccCommentFactory.CommentDataEntry p, object v)
		{
			// Going through the setter marks the comment dirty when the read value differs.
			FromLocation = (string)v;
		}

		private void ReadToLocation(ref ccCommentFactory.CommentDataEntry p, object v)
		{	
			ToLocation = (string)v;
		}

		private void ReadOther(ref ccCommentFactory.CommentDataEntry p, object v)
		{
			Other = (string)v;
		}
		#endregion
	}
}
