/*
 * Defines the general tax-prep comment: text tied to a line item, a fixed descriptor ID and a
 * tax-prep ID. It supports serialization, the older XML layout, and row-based load, save and
 * delete against the comment data store. It is also the base for the child-care and
 * stocks-and-bonds comments, which override the XML, save, load, clone, compare and panel steps
 * and add their own field. The constructor sets the descriptor and tax-prep ID, then loads only
 * for other object types, leaving the two subclasses to load in their own constructors. isThisMe
 * claims every focused tax-schedule ID that neither subclass claims, and the quick-tip and
 * instruction helpers look up tax data by TaxPrepId.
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
  internal class ccTaxPrepGeneralComment : acComment {
    /// <summary>
    /// Position of each value in the data array used by save, load and delete; LAST_ELEMENT equals
    /// the number of columns.
    /// </summary>
    public enum enumTaxPrepGeneralComment_TableColumns { 
      TaxPrepGeneralCommentID = 0, 
      LineItemID = 1, 
      Comment = 2, 
      DescriptorId = 3,
      LAST_ELEMENT = 4
    }

    /// <summary>
    /// Assigned to every instance as its DescriptorID; isThisMe compares focused fields against it,
    /// and load uses it in the lookup key.
    /// </summary>
    public const int iDESCRIPTOR_ID = 172;
    public const int iSTOCKS_BONDS_PURCHASE_ID = -2384;
    public const int iVEHICLE_PURCHASE_LEASE_ID = -2388;

    #region Class members
    /// <summary>
    /// The chosen tax schedule ID, set by the constructor or by isThisMe and used by Equals and the
    /// tax-info helpers.
    /// </summary>
    private int _iTaxPrepId;
    private string _sComment = "";
    
    #endregion
    
    //CONSTRUCTOR
    public ccTaxPrepGeneralComment(ccID oLineItemID, int iTaxPrepId, enumObjectTypes eObjectType, bool bLoadFromDB)
      : base(oLineItemID, eObjectType) {
      this.DescriptorID = iDESCRIPTOR_ID;
      this._iTaxPrepId = iTaxPrepId;

      // The two subclasses skip the load here and load in their own constructors; since load is
      // virtual, a call here would already reach their override, and they would then load twice.
      if(this.ObjectType != enumObjectTypes.TaxPrepChildCareComment &&
        this.ObjectType != enumObjectTypes.TaxPrepStocksBondsSellComment) {
        // Loads only when there is a line item ID and a positive descriptor ID, which was set just
        // above.
        if(LineItemID != null && DescriptorID > 0) {
          if(bLoadFromDB) 
            load();
        }
      }
    }
    
    #region Serialization Methods

    //CONSTRUCTOR
    protected ccTaxPrepGeneralComment(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
      // The key must match GetObjectData; TaxPrepId is not restored here.
      this._sComment = info.GetString("sComment");
    }

    #endregion
    #region Getters and Setters
    
    public int TaxPrepId
    {
      get
      {
        return this._iTaxPrepId;
      }
      
      set
      {
        this._iTaxPrepId = value;
      }
    }

    public string Comment
    {
      get
      {
        return this._sComment;
      }
      set
      {
        // The check is made on the stored value, and only a changed value is assigned and raises
        // the dirty event.
        if(this._sComment != null && !this._sComment.Equals(value)) {
          this._sComment = value;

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
      info.AddValue("sComment",this._sComment);
    }
    #endregion
    #region Custom XML Read and Write
    /// <summary>Custom Xml Write Method for PRE-2006 XML Formatting</summary>
    public override void WriteCommentDataToXml(CustomXmlWriter writer) 
    {
      writer.WriteElement<string>(enumTaxPrepGeneralComment_TableColumns.Comment.ToString(), Comment);
    }

    /// <summary>Custom Xml Read Method for PRE-2006 XML Formatting</summary>
    /// <param name="reader"></param>
    public override void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
    {
        reader.SetupRead<string>(enumTaxPrepGeneralComment_TableColumns.Comment.ToString(),
            OnReadComment);
    }
    #endregion
    #region Database related functions
    public override void save() 
    {
      // Skips the write when nothing changed since the last load or save.
      if(DirtyEvents.getDirtyBitStatus())//this control saves the LineItem and All its comps.
      {
        // Builds the row by column position from the enum, including the descriptor ID that load
        // filters on.
        object[] aParam = _commentDataStore.GetBlankDataArray();
        aParam[(int)enumTaxPrepGeneralComment_TableColumns.TaxPrepGeneralCommentID] = this.CommentID;
        aParam[(int)enumTaxPrepGeneralComment_TableColumns.LineItemID] = this.LineItemID;
        aParam[(int)enumTaxPrepGeneralComment_TableColumns.DescriptorId] = this.DescriptorID;
        aParam[(int)enumTaxPrepGeneralComment_TableColumns.Comment] = this.Comment;

        this._commentDataStore.Save(aParam);
      }
    }
    public override void clear() 
    {
      // Writes the field directly, bypassing the setter's change check, so the dirty event is
      // requested even when the comment was already empty.
      this._sComment = "";

      DirtyEvents.SendDirtyEventIfClean(this);
    }
    protected override void load() 
    {
      // The lookup key is the line item ID plus the descriptor ID; only the first returned row is
      // read.
      object[] aParam = _commentDataStore.GetBlankDataArray();
      aParam[(int)enumTaxPrepGeneralComment_TableColumns.LineItemID] = this._oLineItemID;
      aParam[(int)enumTaxPrepGeneralComment_TableColumns.DescriptorId] = this.DescriptorID;
      
      ArrayList oRows = this._commentDataStore.Get(aParam);
      if(oRows != null)
      {
        object[] r = oRows[0] as object[];
        if(r != null) 
        {
          this._iColumnCount = r.Length;

          this.CommentID = new ccID(r[0].ToString());
          this.LineItemID = new ccID(r[1].ToString());
          // Column 3 is unboxed directly as a short, so the store must return that exact type for
          // this column.
          this.DescriptorID = (short)r[3];
          this.Comment = ccSanitize.getString(r[2]);
        }
        // Clears the dirty state the setters just raised, so a fresh load does not count as a
        // change.
        DirtyEvents.ClearDirtyBit();
      }
    }
    public override object delete(bool bHardDelete) 
    {
      // Only the comment ID identifies the row; bHardDelete is passed straight through to the
      // store.
      object[] aParam = this._commentDataStore.GetBlankDataArray();
      aParam[(int)enumTaxPrepGeneralComment_TableColumns.TaxPrepGeneralCommentID] = this.CommentID;

      this._commentDataStore.Delete(aParam, bHardDelete);
      
      return this;
    }

    #endregion
    #region Cloning or Comparison related functions
    public override object Clone() 
    {
      // Passes false so the clone does not read the database; a null line item ID becomes
      // ccID.Empty.
      ccTaxPrepGeneralComment oComment = new ccTaxPrepGeneralComment(
        (LineItemID==null)? ccID.Empty: new ccID(LineItemID.ToString()), 
        TaxPrepId, this.ObjectType, false);//dont load from database
      // The clone gets a new ID built from the object type rather than this comment's ID.
      oComment.CommentID = new ccID(this.ObjectType);//Set CommentID!!!

      if(this._sComment != null) 
      {
        oComment.Comment = (string)this._sComment.Clone();
      }
      if(acNRBase.MakeDirtyWhenCloned) 
      {
        oComment.DirtyEvents.SendDirtyEventIfClean(this);
      }

      return oComment;
    }
    
    public override bool Equals(acComment oComment) 
    {
      ccTaxPrepGeneralComment thatComment = oComment as ccTaxPrepGeneralComment;
      if(thatComment != null) 
      {
        if(base.Equals(oComment)) 
        {
          // Equal when both tax-prep IDs match and the comments match after trimming; for example,
          // "Rent " equals "Rent".
          if(this.TaxPrepId.Equals(thatComment.TaxPrepId) &&
            this.Comment.Trim().Equals(thatComment.Comment.Trim()))
              return true;
        }
      }

      return false;
    }

    public override bool isEmpty() 
    {
      // Whitespace-only text counts as empty.
      if(this.Comment.Trim().Length==0) 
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
        // Accepts any ID except the stocks-and-bonds sale ID and the three child-care IDs, leaving
        // those to the subclasses' isThisMe.
        if((!ccTaxPrepStocksBondsSellComment.IsStocksBondsSaleCommentTaxPrepId(iObjectId)) &&
          (!ccTaxPrepChildCareComment.IsChildCareCommentTaxPrepId(iObjectId)))
        {
          this.TaxPrepId = iObjectId;
          return true;
        }
        else 
        {
          return false;
        }
      }

      return false;
    }
    public override String getWhoIAm() 
    {
      // The name is looked up from the object type, so the subclasses share this method.
      return acComment.lookupCommentName(this.ObjectType); 
    }

    public override void ResetMyControl()
    {
        if (IsCurrentCommentPanelHarboringSimilarControlAsMe())
        {
            this.MyControl = acComment._oCurrentCommentPanel.Controls[0] as ccTaxPrepGeneralCommentPanel;
            return;
        }

        this.MyControl = new ccTaxPrepGeneralCommentPanel();
    }

    private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
    {
        // Compares the exact type, so a panel of a derived type is not reused here; the subclasses
        // use is checks instead.
        return acComment._oCurrentCommentPanel != null
            && acComment._oCurrentCommentPanel.Controls.Count > 0
            && acComment._oCurrentCommentPanel.Controls[0].GetType() == typeof(ccTaxPrepGeneralCommentPanel);
    }

    public override string ToString() {
      return this.Comment;
    }

    public string GetQuickTip(int iYear){
      // Reads the quick tip stored for this TaxPrepId in the given year.
      return ccObjectManager.TaxUtil.GetTaxScheduleYearlyInfo(this.TaxPrepId, iYear).sQuickTip;
    }

    public string GetInstructionsLink(int iYear){
      // Two lookups: first the tax form for this TaxPrepId, then that form's information for the
      // year, which holds the link.
      int iFormId = ccObjectManager.TaxUtil.GetTaxForm(this.TaxPrepId).iFormId;

      return ccObjectManager.TaxUtil.GetTaxFormYearlyInfo(iFormId, iYear).InstructionsLink;
    }

    public string GetInstructionsLinkText() {
      // The TC150 form gets the CRA wording; every other form gets the IRS wording.
      if(ccObjectManager.TaxUtil.GetTaxForm(this.TaxPrepId).iFormId == (int)ccTaxSchedule.enumForm.TC150){
        return "Go to online CRA instructions";
      }else{
        return "Go to online IRS instructions";
      }
    }

    #endregion
    #endregion
    /// <summary>
    /// Reader callback registered in ReadCommentDataFromXml; the setter marks the comment dirty
    /// when the value changes.
    /// </summary>
    void OnReadComment(ref ccCommentFactory.CommentDataEntry p, object v) { this.Comment = (string)v; }

  }
}
