/*
 * Holds a tax-prep comment that adds a care provider ID to the general comment text. It moves that
 * data between memory, binary serialization, the older XML layout and a table row in the comment
 * data store. The constructor loads the row for its line item when asked; the base constructor
 * skips its own load for this object type, so only one load runs. Property setters raise a dirty
 * event on change, save writes only while dirty, and load clears the dirty bit after filling the
 * properties. isThisMe claims a focused field whose TaxScheduleId value maps to one of three IDs,
 * and ResetMyControl picks the panel that edits it.
 */
using System;
using System.Collections;
using MiraTro.Components.IO;

using com.elmeren.database.utilities;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.gui.events;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.documents.lineitem.comment{
  [Serializable]
  internal class ccTaxPrepChildCareComment : ccTaxPrepGeneralComment {
    /// <summary>
    /// The three tax-prep IDs this comment type answers to; IsChildCareCommentTaxPrepId tests
    /// against exactly these.
    /// </summary>
    public const int iTAX_PREP_ID1 = -2370;
    public const int iTAX_PREP_ID2 = -2479;
    public const int iTAX_PREP_ID3 = -2480;

    #region Class members
    /// <summary>
    /// Starts as an empty string, so the Trim calls in Equals and isEmpty have a value before
    /// anything is assigned.
    /// </summary>
    private String _sCareProviderId = "";
    
    #endregion
    
    //CONSTRUCTOR
    public ccTaxPrepChildCareComment(ccID oLineItemID, int iTaxPrepId, enumObjectTypes eObjectType, bool bLoadFromDB)
      : base(oLineItemID, iTaxPrepId, eObjectType, bLoadFromDB) {
      
      // Without a line item ID there is no row to find, so no load is tried; passing bLoadFromDB
      // as false, as Clone does, also skips it.
      if(LineItemID != null) 
      {
        if(bLoadFromDB) 
          load();
      }
    }
    
    #region Serialization Methods

    //CONSTRUCTOR
    protected ccTaxPrepChildCareComment(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
      // The key must match the one written in GetObjectData.
      this._sCareProviderId = info.GetString("sCareProviderId");
    }

    #endregion
    #region Getters and Setters
    
    public string CareProviderId
    {
      get
      {
        return this._sCareProviderId;
      }
      set
      {
        // Null and unchanged values are ignored, so only a real change sends the dirty event that
        // save later checks.
        if(value != null && !this._sCareProviderId.Equals(value)) {
          this._sCareProviderId = value;

          this.DirtyEvents.SendDirtyEventIfClean(this);
        }
      }
    }
        
    #endregion
    #region Methods
    #region Serialization
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("sCareProviderId",this._sCareProviderId);
    }
    #endregion
    #region Custom XML Read and Write
    /// <summary>Custom Xml Write Method for PRE-2006 XML Formatting</summary>
    public override void WriteCommentDataToXml(CustomXmlWriter writer) 
    {
      // Writes the provider ID before the comment; the element names come from the column enum and
      // match the names ReadCommentDataFromXml registers.
      writer.WriteElement<string>(enumTaxPrepChildCareComment_TableColumns.CareProviderId.ToString(),
        this.CareProviderId);

      writer.WriteElement<string>(enumTaxPrepChildCareComment_TableColumns.Comment.ToString(), Comment);
    }

    /// <summary>Custom Xml Read Method for PRE-2006 XML Formatting</summary>
    /// <param name="reader"></param>
    public override void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
    {
        // Only registers callbacks by element name; the values arrive later through
        // OnReadCareProviderId and OnReadComment.
        reader.SetupRead<string>(enumTaxPrepChildCareComment_TableColumns.CareProviderId.ToString(),
            OnReadCareProviderId);

        reader.SetupRead<string>(enumTaxPrepChildCareComment_TableColumns.Comment.ToString(),
            OnReadComment);
    }
    #endregion
    #region Database related functions
    public override void save() 
    {
      // Skips the write when nothing changed since the last load or save.
      if(DirtyEvents.getDirtyBitStatus())//this control saves the LineItem and All its comps.
      {
        // Fills a blank row by column position; unlike the general comment's save, no descriptor
        // ID is written here.
        object[] aParam = _commentDataStore.GetBlankDataArray();
        aParam[(int)enumTaxPrepChildCareComment_TableColumns.TaxPrepGeneralCommentID] = this.CommentID;
        aParam[(int)enumTaxPrepChildCareComment_TableColumns.LineItemID] = this.LineItemID;
        aParam[(int)enumTaxPrepChildCareComment_TableColumns.CareProviderId] = this.CareProviderId;
        aParam[(int)enumTaxPrepChildCareComment_TableColumns.Comment] = this.Comment;
        
        this._commentDataStore.Save(aParam);
      }
    }
    protected override void load() 
    {
      // The lookup key is only the line item ID, and only the first returned row is read.
      object[] aParam = _commentDataStore.GetBlankDataArray();
      aParam[(int)enumTaxPrepChildCareComment_TableColumns.LineItemID] = this._oLineItemID;

      ArrayList oRows = this._commentDataStore.Get(aParam);
      if(oRows != null)
      {
        object[] r = oRows[0] as object[];
        if(r != null) 
        {
          this._iColumnCount = r.Length;

          // Columns are read by position: 0 is the comment ID, 1 the line item, 2 the provider ID
          // and 3 the comment text.
          this.CommentID = new ccID(r[0].ToString());
          this.LineItemID = new ccID(r[1].ToString());
          this.CareProviderId = ccSanitize.getString(r[2]);
          this.Comment = ccSanitize.getString(r[3]);
        }
        // Clears the dirty state raised by the setters above, so a fresh load does not count as a
        // change; when the store returns null the dirty bit is left as it was.
        DirtyEvents.ClearDirtyBit();
      }
    }
    #endregion
    #region Cloning or Comparison related functions
    public override object Clone() 
    {
      // Copies the line item ID into a new ccID, or uses ccID.Empty when it is null, and passes
      // false so the clone does not read the database.
      ccTaxPrepChildCareComment oComment = new ccTaxPrepChildCareComment(
        (LineItemID==null)? ccID.Empty: new ccID(LineItemID.ToString()), 
        TaxPrepId, this.ObjectType, false);//dont load from database
      // Gives the clone its own new ID built from the object type, so it does not carry this
      // comment's ID.
      oComment.CommentID = new ccID(this.ObjectType);//Set CommentID!!!

      // Both text fields are copied only when Comment is non-null.
      if(this.Comment != null) 
      {
        oComment.CareProviderId = (string)this._sCareProviderId.Clone();
        oComment.Comment = (string)this.Comment.Clone();
      }
      // When the global flag is set, the clone starts dirty so a later save writes it.
      if(acNRBase.MakeDirtyWhenCloned) 
      {
        oComment.DirtyEvents.SendDirtyEventIfClean(this);
      }

      return oComment;
    }
    
    public override bool Equals(acComment oComment) 
    {
      // Any other type, including a plain general comment, is never equal.
      ccTaxPrepChildCareComment thatComment = oComment as ccTaxPrepChildCareComment;
      if(thatComment != null) 
      {
        if(base.Equals(oComment)) 
        {
          // The base has already compared TaxPrepId and the trimmed comment; provider IDs are also
          // compared after Trim, so " 42 " equals "42".
          if(this.CareProviderId.Trim().Equals(thatComment.CareProviderId.Trim()))
            return true;
        }
      }

      return false;
    }

    public override bool isEmpty() 
    {
      // Empty only when the comment and the provider ID are both blank or whitespace.
      if(base.isEmpty() &&
        this.CareProviderId.Trim().Length==0) 
      {
        return true;
      } 
      else
      {
        return false;
      }
    }
    #endregion
    #region Other Methods
    public override bool isThisMe(ccHasFocus oHasFocus) 
    {
      if(oHasFocus.DescriptorID == this.DescriptorID) 
      {
        // Maps the focused field's value through the TaxScheduleId list to a numeric tax-prep ID.
        int iObjectId = ccObjectManager.getListManager().getList("TaxScheduleId").GetIDByValue(oHasFocus.getFieldValue().ToString()).ToInt();
        // On a match the ID is adopted, so which of the three IDs this comment carries follows the
        // focused field.
        if(ccTaxPrepChildCareComment.IsChildCareCommentTaxPrepId(iObjectId)) {
          this.TaxPrepId = iObjectId;
          return true;
        }
      }

      return false;
    }

    public override void ResetMyControl()
    {
        // Reuses the panel already shown in the shared comment panel when it fits, instead of
        // building a new one.
        if (IsCurrentCommentPanelHarboringSimilarControlAsMe())
        {
            this.MyControl = acComment._oCurrentCommentPanel.Controls[0] as ccTaxPrepChildCareCommentPanel;
            return;
        }

        this.MyControl = new ccTaxPrepChildCareCommentPanel();
    }

    private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
    {
        // Uses an is check, so a panel of a type derived from the child-care panel also counts.
        return acComment._oCurrentCommentPanel != null
            && acComment._oCurrentCommentPanel.Controls.Count > 0
            && acComment._oCurrentCommentPanel.Controls[0] is ccTaxPrepChildCareCommentPanel;
    }
    
    public override string ToString()
    {
      string sValue = "";
      // For the comment "After school" and provider "123", the result is the comment, a newline,
      // then the provider label, a tab and "123"; an empty comment leaves only the provider line.
      if(this.Comment.Length > 0) 
      {
        sValue += this.Comment + "\n";
      }
      sValue += "Care Provider ID #:\t" + this._sCareProviderId;
      return sValue;
    }
    
    public override string SearchIndex {
      get {
        // Joins the comment and the provider ID with a space, so a search can match either.
        return this.Comment + " " + this._sCareProviderId;
      }

    }

    public static bool IsChildCareCommentTaxPrepId(int iId){
      return (iId == ccTaxPrepChildCareComment.iTAX_PREP_ID1 ||
        iId == ccTaxPrepChildCareComment.iTAX_PREP_ID2 ||
        iId == ccTaxPrepChildCareComment.iTAX_PREP_ID3);
    }

    #endregion
    #endregion
    /// <summary>
    /// Callbacks registered in ReadCommentDataFromXml; each goes through its setter, so a read
    /// value that differs marks the comment dirty.
    /// </summary>
    void OnReadCareProviderId(ref ccCommentFactory.CommentDataEntry p, object v) { this.CareProviderId = (string)v; }
    void OnReadComment(ref ccCommentFactory.CommentDataEntry p, object v) { this.Comment = (string)v; }
  }
}
