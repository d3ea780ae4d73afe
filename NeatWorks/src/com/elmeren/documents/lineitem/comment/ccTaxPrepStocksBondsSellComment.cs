/*
 * Holds a tax-prep comment for a stocks-and-bonds sale, adding a decimal cost to the general
 * comment text. The constructor loads the row for its line item once, because the base skips its
 * own load for this object type. Setters raise dirty events, save writes only while dirty, and
 * load clears the dirty bit afterwards. The cost travels as text in the XML layout, as a decimal
 * in binary serialization, and in a fixed column of the data row. isThisMe claims only the single
 * sale tax-prep ID, and ResetMyControl picks the matching panel.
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
  internal class ccTaxPrepStocksBondsSellComment : ccTaxPrepGeneralComment {
    /// <summary>
    /// The only tax-prep ID this type claims; the deserialization constructor also assigns it.
    /// </summary>
    public const int iTAX_PREP_ID = -2385;

    #region Class members
    /// <summary>
    /// Defaults to 0, which isEmpty treats as no cost.
    /// </summary>
    private Decimal _dCost;
    
    #endregion
    
    //CONSTRUCTOR
    public ccTaxPrepStocksBondsSellComment(ccID oLineItemID, int iTaxPrepId, enumObjectTypes eObjectType, bool bLoadFromDB)
      : base(oLineItemID, iTaxPrepId, eObjectType, bLoadFromDB) {

      // Loads only with a line item ID and when asked; Clone passes false to skip it.
      if(LineItemID != null) 
      {
        if(bLoadFromDB) 
          load();
      }
    }
    
    #region Serialization Methods

    //CONSTRUCTOR
    protected ccTaxPrepStocksBondsSellComment(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
      // The key must match GetObjectData.
      this._dCost = info.GetDecimal("dCost");

      // The base's deserialization does not restore TaxPrepId, so it is set to this type's fixed
      // ID.
      this.TaxPrepId = ccTaxPrepStocksBondsSellComment.iTAX_PREP_ID;
    }

    #endregion
    #region Getters and Setters
    
    public Decimal Cost
    {
      get
      {
        return this._dCost;
      }
      set
      {
        // Decimal Equals compares numeric value, so changing 1.0 to 1.00 raises no dirty event.
        if(!this._dCost.Equals(value)) {
          this._dCost = value;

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
      info.AddValue("dCost",this._dCost);
    }
    #endregion
    #region Custom XML Read and Write
    /// <summary>Custom Xml Write Method for PRE-2006 XML Formatting</summary>
    public override void WriteCommentDataToXml(CustomXmlWriter writer) 
    {
      // Cost is written with decimal ToString, which uses the current culture; OnReadCost parses
      // it back with decimal.Parse under the current culture, so the round trip holds when both
      // run under the same culture.
      writer.WriteElement<string>(enumTaxPrepStocksBondsSellComment_TableColumns.Cost.ToString(),
        this.Cost.ToString());

      writer.WriteElement<string>(enumTaxPrepStocksBondsSellComment_TableColumns.Comment.ToString(),
              Comment);
    }

    /// <summary>Custom Xml Read Method for PRE-2006 XML Formatting</summary>
    /// <param name="reader"></param>
    public override void ReadCommentDataFromXml(CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
    {
        // Only registers callbacks by element name; OnReadCost and OnReadComment receive the
        // values later.
        reader.SetupRead<string>(enumTaxPrepStocksBondsSellComment_TableColumns.Cost.ToString(),
            OnReadCost);

        reader.SetupRead<string>(enumTaxPrepStocksBondsSellComment_TableColumns.Comment.ToString(),
            OnReadComment);
    }
    #endregion
    #region Database related functions
    public override void save() 
    {
      if(DirtyEvents.getDirtyBitStatus())//this control saves the LineItem and All its comps.
      {
        // Fills the row by column position; no descriptor ID is written.
        object[] aParam = _commentDataStore.GetBlankDataArray();
        aParam[(int)enumTaxPrepStocksBondsSellComment_TableColumns.TaxPrepGeneralCommentID] = this.CommentID;
        aParam[(int)enumTaxPrepStocksBondsSellComment_TableColumns.LineItemID] = this.LineItemID;
        aParam[(int)enumTaxPrepStocksBondsSellComment_TableColumns.Cost] = this.Cost;
        aParam[(int)enumTaxPrepStocksBondsSellComment_TableColumns.Comment] = this.Comment;

        this._commentDataStore.Save(aParam);
      }
    }
    protected override void load() 
    {
      object[] aParam = _commentDataStore.GetBlankDataArray();
      // The lookup key is only the line item ID, and only the first returned row is read.
      aParam[(int)enumTaxPrepStocksBondsSellComment_TableColumns.LineItemID] = this._oLineItemID;

      ArrayList oRows = this._commentDataStore.Get(aParam);
      if(oRows != null)
      {
        object[] r = oRows[0] as object[];
        if(r != null) 
        {
          this._iColumnCount = r.Length;

          this.CommentID = new ccID(r[0].ToString());
          this.LineItemID = new ccID(r[1].ToString());
          // Column 2 is unboxed directly as a decimal, and column 3 holds the comment text.
          this.Cost = (decimal)r[2];
          this.Comment = ccSanitize.getString(r[3]);
        }
        // Clears the dirty state the setters just raised, so a fresh load does not count as a
        // change.
        DirtyEvents.ClearDirtyBit();
      }
    }
    #endregion
    #region Cloning or Comparison related functions
    public override object Clone() 
    {
      ccTaxPrepStocksBondsSellComment oComment = new ccTaxPrepStocksBondsSellComment(
        (LineItemID==null)? ccID.Empty: new ccID(LineItemID.ToString()), 
        TaxPrepId, this.ObjectType, false);//dont load from database
      // The clone gets a new ID built from the object type rather than this comment's ID.
      oComment.CommentID = new ccID(this.ObjectType);//Set CommentID!!!

      // Cost and comment are copied only when Comment is non-null; the cost is rebuilt from its
      // double value.
      if(this.Comment != null) 
      {
        oComment.Cost = new Decimal(Convert.ToDouble(this._dCost));
        oComment.Comment = (string)this.Comment.Clone();
      }
      if(acNRBase.MakeDirtyWhenCloned) 
      {
        oComment.DirtyEvents.SendDirtyEventIfClean(this);
      }

      return oComment;
    }
    
    public override bool Equals(acComment oComment) 
    {
      ccTaxPrepStocksBondsSellComment thatComment = oComment as ccTaxPrepStocksBondsSellComment;
      if(thatComment != null) 
      {
        if(base.Equals(oComment)) 
        {
          // The base has already compared the tax-prep ID and the trimmed comment; the cost must
          // match as well.
          if(this.Cost.Equals(thatComment.Cost))
            return true;
        }
      }

      return false;
    }

    public override bool isEmpty() 
    {
      // Empty when the comment is blank and the cost is exactly zero; for example, a comment of
      // spaces with cost 0 counts as empty.
      if(base.isEmpty() &&
        this.Cost == 0) 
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
        int iObjectId = ccObjectManager.getListManager().getList("TaxScheduleId").GetIDByValue(oHasFocus.getFieldValue().ToString()).ToInt();
        // Unlike the other comment types, this does not set TaxPrepId on a match.
        if(ccTaxPrepStocksBondsSellComment.IsStocksBondsSaleCommentTaxPrepId(iObjectId))
          return true;
      }

      return false;
    }

    public override void ResetMyControl()
    {
        if (IsCurrentCommentPanelHarboringSimilarControlAsMe())
        {
            this.MyControl = acComment._oCurrentCommentPanel.Controls[0] as ccTaxPrepStocksBondsSellCommentPanel;
            return;
        }

        this.MyControl = new ccTaxPrepStocksBondsSellCommentPanel();
    }

    private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
    {
        // Uses an is check, so a panel of a type derived from the sale panel also counts.
        return acComment._oCurrentCommentPanel != null
            && acComment._oCurrentCommentPanel.Controls.Count > 0
            && acComment._oCurrentCommentPanel.Controls[0] is ccTaxPrepStocksBondsSellCommentPanel;
    }
    
    public override string ToString()
    {
      string sValue = "";
      // For the comment "Sold shares" and a cost of 150.25, the result is the comment, a newline,
      // then "Cost:", a tab, a dollar sign and 150.25.
      if(this.Comment.Length > 0) 
      {
        sValue += this.Comment + "\n";
      }
      sValue += "Cost:\t$" + this.Cost;
      return sValue;
    }
    
    public override string SearchIndex {
      get {
        // Only the comment is indexed; the cost is not searchable.
        return this.Comment;
      }
    }

    public static bool IsStocksBondsSaleCommentTaxPrepId(int iId){
      return (iId == ccTaxPrepStocksBondsSellComment.iTAX_PREP_ID);
    }

    #endregion
    #endregion
    /// <summary>
    /// Parses the XML text back into a decimal through the Cost setter, which marks the comment
    /// dirty when the value changes.
    /// </summary>
    void OnReadCost(ref ccCommentFactory.CommentDataEntry p, object v) { this.Cost = decimal.Parse(v.ToString()); }
    void OnReadComment(ref ccCommentFactory.CommentDataEntry p, object v) { this.Comment = (string)v; }
  }
}
