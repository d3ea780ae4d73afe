/*
 * Holds a split comment made of an original amount, a split date, a number of splits and free
 * text. It is keyed by a split ID that is kept in the base class's LineItemID, and it moves
 * between memory, a row-based comment data store, binary serialization and XML. Setters raise the
 * dirty event only on a change, save writes only when the comment is dirty, and load and clear
 * assign the fields directly. load, save and delete all address the row by the split ID in column
 * 0, and no separate comment ID is created. The IAmADummy flag is fixed at construction: callers
 * supply it, while clones and deserialized instances get false.
 */
using System;
using System.Runtime.Serialization;

using com.elmeren.database.utilities;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.gui.events;
using com.elmeren.utilities;

using MiraTro.Components.IO;
using System.Data.SqlTypes;
using System.Collections;

namespace com.elmeren.documents.lineitem.comment
{
	[Serializable()]
	internal class ccSplitComment : acComment
	{
		/// <summary>
		/// isThisMe matches a focus target by comparing its DescriptorID with this value.
		/// </summary>
		public const int						iDESCRIPTOR_ID	= 79;

		#region MEMBER VARIABLES
		private decimal							_dOriginalAmount;
		private DateTime						_dtDateOfSplit;
		private int								_iNumberOfSplits;
		private string							_sOther;

		/// <summary>
		/// Readonly, but each constructor overwrites this initializer: the public constructors take
		/// it from the caller and deserialization sets false.
		/// </summary>
		private readonly bool					_bIAmADummy		= true;
		private readonly bool					_bLoadIfNull	= true;
		#endregion

		/// <summary>
		/// The keys must match those written by GetObjectData.
		/// </summary>
		protected ccSplitComment(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_dOriginalAmount	= info.GetDecimal("dOriginalAmount");
			_dtDateOfSplit		= info.GetDateTime("dtDateOfSplit");
			_iNumberOfSplits	= info.GetInt16("iNumberOfSplits");
			_sOther				= info.GetString("sOther");

			// A deserialized instance is never treated as a dummy.
			_bIAmADummy			= false;
		}

		public ccSplitComment(ccID oSplitID, bool bIAmADummy) : this(oSplitID, bIAmADummy, true)
		{}

		public ccSplitComment(ccID oSplitID, bool bIAmADummy, bool bLoadIfNull) : base(oSplitID, enumObjectTypes.SplitComment)
		{
			_bLoadIfNull							= bLoadIfNull;
			this.DescriptorID						= iDESCRIPTOR_ID;

			_bIAmADummy								= bIAmADummy;
		}

		#region PROPERTIES
		/// <summary>
		/// SplitID is only another name for LineItemID, and its setter raises no dirty event, so
		/// changing the split ID alone does not make save write.
		/// </summary>
		public ccID SplitID
		{
			get{ return LineItemID; }
			set
			{
				// A null LineItemID is always replaced, even by a null value.
				if(LineItemID==null || !LineItemID.Equals(value))
				{
					LineItemID = value;
				}
			}
		}

		public decimal OriginalAmount
		{
			get{ return _dOriginalAmount; }
			// Decimal equality ignores scale, so assigning 1.00 over 1.0 is not a change and sends
			// no dirty event.
			set{ if(!_dOriginalAmount.Equals(value)){_dOriginalAmount = value; base.DirtyEvents.SendDirtyEventIfClean(this);} }
		}

		public DateTime DateOfSplit
		{
			get{ return _dtDateOfSplit; }
			set{ if(!_dtDateOfSplit.Equals(value)){_dtDateOfSplit = value; base.DirtyEvents.SendDirtyEventIfClean(this);} }
		}

		public int NumberOfSplits
		{
			get{ return _iNumberOfSplits; }
			set{ if(!_iNumberOfSplits.Equals(value)){_iNumberOfSplits = value; base.DirtyEvents.SendDirtyEventIfClean(this);} }
		}

		public string Other
		{
			get{ return _sOther; }
			set
			{
				// While _sOther is null, any assignment, null included, counts as a change and
				// marks the comment dirty.
				if((_sOther==null) || (!_sOther.Equals(value)))
				{
					_sOther		= value;
					base.DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public bool IAmADummy
		{
			get
			{
				return _bIAmADummy;
			}
		}
		#endregion
		#region OVERRIDES
		override public object Clone()
		{
			// The clone keeps the same split ID, is never a dummy, and loads blank values if no
			// row exists.
			ccSplitComment	oClone	= new ccSplitComment((this.LineItemID!=null)?new ccID(this.LineItemID.ToString()):ccID.Empty, false);	

			// The setters mark the clone dirty only when a value differs from its fresh fields.
			// For example, an amount of 0 stays quiet, while 25.50 sends an event.
			oClone.OriginalAmount		= this._dOriginalAmount;
			oClone.DateOfSplit			= this._dtDateOfSplit;
			oClone.NumberOfSplits		= this._iNumberOfSplits;
			if(_sOther!=null)					oClone.Other		= (string)this._sOther.Clone();

			// MakeDirtyWhenCloned forces the dirty state even when nothing differed.
			if (MakeDirtyWhenCloned)			oClone.DirtyEvents.SendDirtyEventIfClean(this);

			return oClone;
		}

		override public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// These keys must match those read by the deserialization constructor.
			info.AddValue("dOriginalAmount",	this._dOriginalAmount);
			info.AddValue("dtDateOfSplit",		this._dtDateOfSplit);
			info.AddValue("iNumberOfSplits",	this._iNumberOfSplits);

			info.AddValue("sOther",				this._sOther);
		}

		override public void WriteCommentDataToXml(CustomXmlWriter writer)
		{
			// Numbers and dates are written with ToString() in the current culture and parsed back
			// by the Read delegates with decimal.Parse, DateTime.Parse and int.Parse.
			writer.WriteElement(enumSplitComment_TableColumns.OriginalAmount.ToString(),	this.OriginalAmount.ToString());
			writer.WriteElement(enumSplitComment_TableColumns.DateOfSplit.ToString(),		this.DateOfSplit.ToString());
			writer.WriteElement(enumSplitComment_TableColumns.NumberOfSplits.ToString(),	this.NumberOfSplits.ToString());
			writer.WriteElement(enumSplitComment_TableColumns.Other.ToString(),				this.Other);
		}

		/// <summary>
		/// Each element name is bound to the callback that parses it into a property, and the names
		/// must match those written by WriteCommentDataToXml.
		/// </summary>
		override public void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
		{
			reader.SetupRead<string>(	enumSplitComment_TableColumns.OriginalAmount.ToString(),	new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadOriginalAmount)		);
			reader.SetupRead<string>(	enumSplitComment_TableColumns.DateOfSplit.ToString(),		new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadDateOfSplit)		);
			reader.SetupRead<string>(	enumSplitComment_TableColumns.NumberOfSplits.ToString(),	new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadNumberOfSplits)		);
			reader.SetupRead<string>(	enumSplitComment_TableColumns.Other.ToString(),				new CustomXmlReader<ccCommentFactory.CommentDataEntry>.ReadDelegate(ReadOther)		);
		}

		override public string getWhoIAm()
		{
			return lookupCommentName(base.ObjectType);
		}


		override protected void load()
		{
			// Only column 0 is filled in the query template, so the row is found by split ID.
			object[] rgData			= _commentDataStore.GetBlankDataArray();
			rgData[0]				= _oLineItemID;

			ArrayList rgRows		= _commentDataStore.Get(rgData);

			if(rgRows!=null)
			{
				object[] rgLine = rgRows[0] as object[];

				if(rgLine!=null)
				{
					_iColumnCount	= rgLine.Length;
					// SplitID raises no dirty event, and the other fields are set directly, so
					// loading leaves the comment clean.
					this.SplitID			= new ccID(rgLine[0].ToString());
					_dOriginalAmount			= ccSanitize.getDecimal(rgLine[1]);
					_dtDateOfSplit			= ccSanitize.getDateTime(rgLine[2]);
					// The number of splits is read through ccSanitize.getByte and widened into the
					// int field.
					_iNumberOfSplits			= ccSanitize.getByte(rgLine[3]);
					_sOther					= ccSanitize.getString(rgLine[4]);
				}
			}
			else if(_bLoadIfNull)
			{
				// When no row exists, SplitID is left unchanged and only the data fields are
				// blanked.
				_dOriginalAmount		= 0;
				_dtDateOfSplit			= ccGeneralUtil.DummyDate;
				_iNumberOfSplits		= 0;
				_sOther					= "";
			}
		}

		override public void save()
		{
			if(base.DirtyEvents.getDirtyBitStatus())
			{
				object[] rgData = _commentDataStore.GetBlankDataArray();

				// The column order must match the order that load reads.
				rgData[0] = this.SplitID;
				rgData[1] = this._dOriginalAmount;
				rgData[2] = this._dtDateOfSplit;
				rgData[3] = this._iNumberOfSplits;
				rgData[4] = this._sOther;

				_commentDataStore.Save(rgData);
			}
		}

		override public void clear()
		{
			_dOriginalAmount			= 0;
			_dtDateOfSplit				= ccGeneralUtil.DummyDate;
			_iNumberOfSplits			= 0;
			_sOther						= "";

			// Sending the dirty event after blanking lets the next save persist the cleared
			// values.
			base.DirtyEvents.SendDirtyEventIfClean(this);
		}

		override public bool isEmpty()
		{
			// For example, an amount of 0, the dummy date, 0 splits and an Other of "  " count as
			// empty.
			if(_dOriginalAmount.Equals(0) &&
				ccGeneralUtil.isDateADummy(_dtDateOfSplit) &&
				_iNumberOfSplits.Equals(0) &&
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
			if(oComment is ccSplitComment)
			{
				ccSplitComment oSplitComment = (oComment as ccSplitComment);

				// Two comments are equal only if the base data, date, count, amount and Other all
				// match; a null Other on both sides counts as equal.
				if(	base.Equals(oComment) &&
					this._dtDateOfSplit.Equals(oSplitComment.DateOfSplit) &&
					this._iNumberOfSplits.Equals(oSplitComment.NumberOfSplits) &&
					this._dOriginalAmount.Equals(oSplitComment.OriginalAmount) &&
					
					((this._sOther==null && oSplitComment.Other==null) ||
					this._sOther.Equals(oSplitComment.Other)) )
				{
					return true;
				}
				
			}

			return false;
		}

		/// <summary>
		/// The match depends only on the descriptor ID, not on which split this comment belongs to.
		/// </summary>
		override public bool isThisMe(ccHasFocus oHasFocus)
		{
			if(oHasFocus.DescriptorID.Equals(this.DescriptorID))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		override public object delete(bool bHardDelete)
		{
			object[] rgData				= _commentDataStore.GetBlankDataArray();

			// Deletion targets the row by split ID, the same key that load and save use.
			rgData[0]					= _oLineItemID;
			_commentDataStore.Delete(rgData, bHardDelete);

			return this;
		}

		override public void ResetMyControl()
		{
			// Reuses the ccSplitsVille already in the shared panel instead of creating one.
			if(IsCurrentCommentPanelHarboringSimilarControlAsMe())
			{
				this.MyControl = _oCurrentCommentPanel.Controls[0] as ccSplitsVille;
			}
			else
			{
				this.MyControl = new ccSplitsVille();
			}
		}

		/// <summary>
		/// Static and checks only the first control of the shared panel; a null or empty panel
		/// gives false.
		/// </summary>
		private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
		{
			return (_oCurrentCommentPanel != null && _oCurrentCommentPanel.Controls.Count > 0 && _oCurrentCommentPanel.Controls[0] is ccSplitsVille);
		}

		override public string ToString()
		{
			// For example, Other "Lunch", an amount of 12.5 and 3 splits give "Lunch\nOriginal
			// Amount:\t$12.50\nNumber Of Splits:\t3\nDate Of Split:\t\t<date>" under a US culture,
			// because "c" uses the current culture's currency format.
			string	sRetval = "";
			
			if(!string.IsNullOrEmpty(this.Other))
				sRetval += this.Other + "\n";
			
			sRetval	+= "Original Amount:\t" + _dOriginalAmount.ToString("c");
			sRetval += "\nNumber Of Splits:\t" + _iNumberOfSplits;
			sRetval += "\nDate Of Split:\t\t" + ccGeneralUtil.getNRFormattedDate(_dtDateOfSplit);

			return sRetval;
		}

		override public string SearchIndex
		{
			get{ return Other;}
		}
		#endregion

		#region DELEGATION
		/// <summary>
		/// The value is parsed through the setter, so a value that differs marks the comment dirty.
		/// </summary>
		private void ReadOriginalAmount(ref ccCommentFactory.CommentDataEntry p, object v)
		{
			OriginalAmount = decimal.Parse(v.ToString());
		}

		private void ReadDateOfSplit(ref ccCommentFactory.CommentDataEntry p, object v)
		{
			DateOfSplit = DateTime.Parse(v.ToString());
		}

		private void ReadNumberOfSplits(ref ccCommentFactory.CommentDataEntry p, object v)
		{
			NumberOfSplits = int.Parse(v.ToString());
		}

		private void ReadOther(ref ccCommentFactory.CommentDataEntry p, object v)
		{
			Other = (string)v;
		}
		#endregion
	}
}
