/*
 * Serves as the base for document line items, binding each one to an optional grid row and to the
 * comments attached to its grid cells. When a cell loses focus, CallBack saves the comment that
 * was last being edited, finds or creates the comment for the cell in focus, and shows it in the
 * comment panel. The static fields that remember the last comment therefore span every line item.
 * Comment markers live in GridCellDrawManager, keyed by getGuidForCommentRetrieval and the
 * descriptor ID. getAllComments rebuilds comment objects from those markers before saving or
 * serializing. Save writes the item's data and then saves or deletes its comments, and each
 * comment's dirty event marks the item dirty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using com.elmeren.datamodel;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui;
using com.elmeren.gui.events;
using com.elmeren.io.datasource;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;

namespace com.elmeren.documents.lineitem
{
    /// <summary>
    /// Summary description for acLineItem.
    /// </summary>
    [Serializable()]
    internal abstract class acLineItem : acNRBase, ICloneable
    {
        #region private members

        /// <summary>
        /// Shared by all line items: the comment that was last activated. delete and clearAll reset
        /// it.
        /// </summary>
        [NonSerialized()]
        private static comment.acComment oLastComment;


        //Needed a way to keep a static list
        //around to keep track of what comments were removed for the entire document.
        [NonSerialized()]
        private static ArrayList oLastCommentList;
        [NonSerialized()]
        private static ccHasFocus oLastHasFocus;

        [NonSerialized()]
        private IDataRow _dataRow;
        private ccID oDocumentID;
        ArrayList oCommentList = new ArrayList();

        #endregion

        #region Constructors

        protected acLineItem(ccID oId, enumObjectTypes objectType)
            : base(oId, objectType)
        {
            // When the grid is not being loaded, no row is created, and TableDataRow stays null
            // until the flag is set.
            if (acDocument.bLOAD_INTO_GRID)
            {
                this._dataRow = acLineItemFactory.getDataRow( objectType );
                if( this._dataRow != null )
                {
                    this._dataRow.populateKeyField( this.ID );
                }
            }
        }

        ///<summary>
        /// Constructor  for Serialization
        ///</summary>
        protected acLineItem( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            // If the stored comment list is missing its key, GetValue throws and deserialization
            // fails. The tax prep key below is optional.
            oDocumentID = info.GetValue( "oDocumentID", typeof( ccID ) ) as ccID;
            oCommentList = info.GetValue( "oCommentList", typeof( ArrayList ) ) as ArrayList;
            try
            {
                //A little hack to make sure that old tax prep comments are loaded in new spot !!!
                ccTaxPrepGeneralComment tempComment = ( ccTaxPrepGeneralComment ) info.GetValue( "oTaxPrepComment", typeof( ccTaxPrepGeneralComment ) );
                // The catch covers data with no oTaxPrepComment key, and also a null comment. A
                // comment already in the list by ID is not added twice.
                if( !isCommentInList( tempComment.ID ) )
                {
                    oCommentList.Add( tempComment );
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Line Item Implementation

        public virtual IDataRow TableDataRow
        {
            get
            {
                // A row is made on first access while grid loading is on, and its key field is set
                // to this item's ID.
                if( ( this._dataRow == null ) && acDocument.bLOAD_INTO_GRID )
                {
                    this._dataRow = acLineItemFactory.getDataRow(this.ObjectType);
                    if( this._dataRow != null )
                    {
                        this._dataRow.populateKeyField( this.ID );
                    }
                }

                return this._dataRow;
            }
        }

        public abstract object Clone();

        public abstract DateTime DateCreated { get;}

        public abstract DateTime DateModified { get; set; }

        public ccID DocumentID
        {
            get
            {
                // Falls back to the item's own ID and remembers it.
                if( oDocumentID == null )
                {
                    oDocumentID = ID;
                }

                return oDocumentID;
            }
            set
            {
                // Assigning an equal ID leaves the existing instance in place.
                if( ( oDocumentID == null ) || ( !oDocumentID.Equals( value ) ) )
                {
                    oDocumentID = value;
                }
            }
        }

        /// <summary>
        /// This property is used ONLY by the splits editor....it exposes the comment lists!!
        /// </summary>
        public ArrayList CommentList
        {
            get
            {
                // The live list is returned. Assigning a new list does not subscribe its comments
                // to DirtyBitSet.
                return oCommentList;
            }
            set
            {
                oCommentList = value;
            }
        }

        protected ArrayList commentList
        {
            get
            {
                return oCommentList;
            }
        }

        /// <summary>
        /// Implementation detail... 
        /// 
        /// For serialized objects...like corrections, we need to go
        /// through the comment list and ADD markers for the comments
        /// because they are not serialized
        /// </summary>
        public override void OnDeserialization( object sender )
        {
            // The markers for this row are cleared first, so only comments present after
            // deserialization get markers. Each comment is also subscribed again, since event
            // handlers are not restored.
            base.OnDeserialization( this );
            ccObjectManager.GridCellDrawManager.ClearAllCommentsByRow( getGuidForCommentRetrieval( false ) );
            for( int i = 0; i < oCommentList.Count; i++ )
            {
                comment.acComment oComment = (comment.acComment) oCommentList[i];
                AddEventHandlerandDrawRedTriangleForComment( oComment );
            }
        }

        public void AddEventHandlerandDrawRedTriangleForComment( comment.acComment oComment )
        {
            // Every comment is subscribed, but only non-empty ones get a cell marker.
            oComment.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet( this.DirtyBitSet );
            if( !oComment.isEmpty() )
            {
                //For container lineitem and container allocation lines,
                //the red triangle should get drawn on descriptor 10.
                if( oComment.ObjectType == enumObjectTypes.DigitalDocContainerComment ||
                    oComment.ObjectType == enumObjectTypes.DigitalDocComment )
                {
                    oComment.DescriptorID = 10;
                }
                // Split comments are keyed with the flag set to true, and all others with false.
                ccObjectManager.GridCellDrawManager.AddCell( getGuidForCommentRetrieval( oComment is ccSplitComment ), oComment.DescriptorID );
            }
        }

        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );

            // Called first so that comments known only as grid markers become objects and are
            // written out.
            getAllComments();

            info.AddValue( "oDocumentID", oDocumentID );

            // This local list shadows the field and receives everything except the first tax prep
            // comment.
            ArrayList oCommentList = new ArrayList();
            bool bTaxPrepCommentAdded = false;

            for( int i = 0; i < this.oCommentList.Count; i++ )
            {
                ccTaxPrepGeneralComment oTaxPrepComment = this.oCommentList[i] as ccTaxPrepGeneralComment;
                // For example, [A, T1, B, T2] writes T1 under its own key and [A, B, T2] as the
                // list. Reading it back appends T1, giving [A, B, T2, T1].
                if( oTaxPrepComment != null && !bTaxPrepCommentAdded )
                {
                    // The first tax prep comment is written under its own key and kept out of the list;
                    // any further ones are written in the list.
                    info.AddValue( "oTaxPrepComment", oTaxPrepComment );
                    bTaxPrepCommentAdded = true;
                }
                else
                {
                    oCommentList.Add( this.oCommentList[i] );
                }
            }

            info.AddValue( "oCommentList", oCommentList );
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults" )]
        public override object delete( bool bHardDelete )
        {
            object oValue = null;
            // A soft delete only sets Deleted and leaves the comments and the grid row in place.
            if( bHardDelete )
            {
                oValue = base.delete( bHardDelete ); 

                for( int i = 0; i < oCommentList.Count; i++ )
                {
                    comment.acComment oComment = oCommentList[i] as acComment;
                    if( oComment != null )
                    {
                        // A comment equal to the shared last comment first clears the shared focus
                        // state and is deleted with the hard flag. Every comment is then deleted
                        // with false, including that one.
                        if( oLastComment != null && oComment.Equals( oLastComment ) )
                        {
                            if( oLastComment != null && oComment.Equals( oLastComment ) )
                            {
                                acLineItem.clearAll();
                            }
                            oComment.delete( bHardDelete );
                        }
                        oComment.delete( false );
                    }
                }
            }
            else
            {
                Deleted = true;
            }

            if( bHardDelete && _dataRow != null )
            {
                // A hard delete removes the grid row when the item has been loaded into a grid.
                _dataRow.removeFromTable();
            }

            // The shared focus state is reset on every delete, soft or hard, even when it belonged
            // to another line item.
            oLastComment = null;
            oLastHasFocus = null;
            oLastCommentList = null;
            return oValue;
        }

        /// <summary>
        /// This is the key under which comment markers are drawn. Callers pass true only for the
        /// split comment descriptor.
        /// </summary>
        public abstract ccID getGuidForCommentRetrieval(bool bReturnSplitIDInstead);

        public override bool CallBack( ccHasFocus oIAmOutOfFocus )
        {
            // Only focus-leaving events trigger comment handling, and they return true without
            // reaching the base class.
            if( oIAmOutOfFocus.EventType == enumEventType.LoseFocus || oIAmOutOfFocus.EventType == enumEventType.CellFocusChange )
            {
                ProcessCommentChanges( oIAmOutOfFocus );
                return true;

            }
            return base.CallBack(oIAmOutOfFocus);
        }

        private void ProcessCommentChanges( ccHasFocus oIAmOutOfFocus )
        {
            // The order matters: the previous comment is saved using the old static state before
            // that state is overwritten with the current comment and focus.
            UpdateColumnForComment( oIAmOutOfFocus );
            SavePreviousComment();

            comment.acComment oCommentary = GetCurrentComment( oIAmOutOfFocus );
            UpdateCommentPanel( oIAmOutOfFocus, oCommentary );
            oLastComment = oCommentary;
            oLastHasFocus = oIAmOutOfFocus;
            oLastCommentList = oCommentList;
        }

        private comment.acComment GetCurrentComment( ccHasFocus oIAmOutOfFocus )
        {
            comment.acComment oCommentary = GetExistingComment( oIAmOutOfFocus );
            if( oCommentary == null )
            {
                oCommentary = CreateNewComment( oIAmOutOfFocus );
            }
            return oCommentary;
        }

        private comment.acComment CreateNewComment( ccHasFocus oIAmOutOfFocus )
        {
            // The factory may return null. In that case nothing is added, and the panel is cleared
            // by UpdateCommentPanel.
            comment.acComment oCommentary = ccCommentFactory.getComment( oIAmOutOfFocus, getGuidForCommentRetrieval( oIAmOutOfFocus.DescriptorID == ccSplitComment.iDESCRIPTOR_ID ) );
            if( oCommentary != null && !isCommentInList( oCommentary.ID ) )
            {
                // Before the new comment is added, any comment for the same descriptor is removed
                // from the list and hard-deleted, so the new one replaces it.
                ClearOutOldComments( oCommentary.DescriptorID );
                oCommentList.Add( oCommentary );
                oCommentary.DirtyEvents.onDirtyBitSet += new com.elmeren.utilities.events.acDirtyEvents.DirtyBitSet( DirtyBitSet );
            }
            return oCommentary;
        }

        private void ClearOutOldComments( short descriptorID )
        {
            // The loop runs over a copy, because removing from the list while enumerating it would
            // throw.
            ArrayList oTempCollection = ( ArrayList ) CommentList.Clone();
            foreach( acComment oComment in oTempCollection )
            {
                if( oComment.DescriptorID == descriptorID )
                {
                    oCommentList.Remove( oComment );
                    oComment.delete( true );
                }
            }
        }

        private comment.acComment GetExistingComment( ccHasFocus oIAmOutOfFocus )
        {
            comment.acComment oCommentary = null;

            // An empty list skips the loop and returns null without touching markers.
            int iSize = oCommentList.Count;
            for( int i = 0; i < iSize; i++ )
            {
                oCommentary = ( comment.acComment ) oCommentList[i];
                if( oCommentary.isThisMe( oIAmOutOfFocus ) )
                {
                    // Digital document types match without drawing a marker. Their marker is
                    // handled through descriptor 10 elsewhere.
                    if( oIAmOutOfFocus.ObjectTypes == enumObjectTypes.DigitalDocContainer || oIAmOutOfFocus.ObjectTypes == enumObjectTypes.DigitalDoc )
                    {
                        break;
                    }
                    ccObjectManager.GridCellDrawManager.AddCell( oCommentary.LineItemID, oIAmOutOfFocus.DescriptorID );
                    break;
                }
                // Reached only when no comment matched. The marker is removed using the last
                // comment's LineItemID together with the focused descriptor.
                if( ( i + 1 ) == iSize )
                {
                    ccObjectManager.GridCellDrawManager.RemoveCell( oCommentary.LineItemID, oIAmOutOfFocus.DescriptorID );
                }
                oCommentary = null;
            }
            return oCommentary;
        }

        private void UpdateCommentPanel( ccHasFocus oIAmOutOfFocus, comment.acComment oCommentary )
        {
            if( oCommentary != null )
            {
                // The panel is bound to this comment, and edits report back through
                // commentCallBack.
                oCommentary.activate( new commentCallBackDelegate( commentCallBack ), oIAmOutOfFocus );
            }
            else if( comment.acComment.CurrentCommentPanel != null )
            {
                comment.acComment.CurrentCommentPanel.Controls.Clear();
                TabItem oTabControl = comment.acComment.GetTabForCommentPanel();
                // With no comment, the panel is emptied and its tab title is reset from the
                // panel's Tag.
                oTabControl.Text = comment.acComment.CurrentCommentPanel.Tag.ToString();
            }
        }

        private void SavePreviousComment()
        {
            // The Deleted test refers to this line item, while oLastComment may belong to another
            // one.
            if( ( oLastComment != null ) && !Deleted )
            {
                // The change status decides whether the marker for the comment's cell is added or
                // removed.
                enumChangeStatus commentStatus = oLastComment.saveDataToObject( oLastHasFocus );
                if( commentStatus.Equals( enumChangeStatus.CommentDataChanged ) )
                {

                    ccObjectManager.GridCellDrawManager.AddCell( oLastComment.LineItemID, oLastHasFocus.DescriptorID );
                }
                if( commentStatus.Equals( enumChangeStatus.CommentDataDeleted ) )
                {
                    ccObjectManager.GridCellDrawManager.RemoveCell( oLastComment.LineItemID, oLastHasFocus.DescriptorID );
                }
                // An empty comment that is not marked deleted is dropped from the list it came
                // from, so it is never saved.
                if( oLastComment.isEmpty() && !oLastComment.IsDeleted )
                {
                    oLastCommentList.Remove( oLastComment );
                }
            }
        }

        private static void UpdateColumnForComment( ccHasFocus oIAmOutOfFocus )
        {
            // For digital document types, the last focus is moved to descriptor 10, the column
            // where their marker is drawn, before the previous comment is saved against it.
            if( oIAmOutOfFocus.ObjectTypes == enumObjectTypes.DigitalDocContainer || oIAmOutOfFocus.ObjectTypes == enumObjectTypes.DigitalDoc )
            {
                if( oLastHasFocus != null )
                {
                    oLastHasFocus.DescriptorID = 10;
                }
            }
        }

        protected virtual void Save( ArrayList oDataArray )
        {
            // Row data is written only when present, but the comments are processed either way.
            if( oDataArray.Count > 0 )
            {
                DataStore.save( oDataArray, ID );
            }

            int iSize = oCommentList.Count;
            for( int i = 0; i < iSize; i++ )
            {
                comment.acComment oComment = ( comment.acComment ) oCommentList[i];

                // A deleted comment is removed from the list, and i and iSize step back so the
                // next element is not skipped. For [A(deleted), B], removing A sets i to -1, and
                // the loop's increment brings it back to 0 for B.
                if( oComment.IsDeleted )
                {
                    oComment.delete( true );
                    oCommentList.RemoveAt( i );
                    i--;
                    iSize--;
                }
                else if( !oComment.isEmpty() )
                {
                    // Empty comments that are not deleted are neither saved nor removed.
                    oComment.save();
                    oComment.DirtyEvents.ClearDirtyBit();
                }
            }
        }

        public void DirtyBitSet( object Sender, DirtyEventArgs Event )
        {
            // Forwards a comment's change as this item's dirty event.
            DirtyEvents.SendDirtyEventIfClean( this );
        }

        public static void clearAll()
        {
            oLastComment = null;
            oLastCommentList = null;
            oLastHasFocus = null;
        }

        public ArrayList getCommentList()
        {
            // Comments known only from grid markers are built first, so the returned list is
            // complete.
            getAllComments();
            return oCommentList;
        }


        /// <summary>
        /// This populates all Comments when the row is "unloaded" from the grid.  When the user double-clicks
        /// on a cell with comments, this will re-generate the proper comments.
        /// </summary>
        public virtual void getAllComments()
        {
            // These are the descriptors that already have a comment object. Markers for them are
            // skipped below.
            ArrayList arrayOfDescriptorsWithComments = new ArrayList();

            for( int i = 0; i < CommentList.Count; i++ )
            {
                comment.acComment oComment = ( comment.acComment )CommentList[i];
                arrayOfDescriptorsWithComments.Add( oComment.DescriptorID );
            }

            string oCommentsWithColsList = ccObjectManager.GridCellDrawManager.GetConcatenatedRowComments( getGuidForCommentRetrieval( false ) );
            // The row's markers come as descriptor IDs joined by '|'. For "3|7|" with a comment
            // already for 3, the parts are "3", "7" and "". The empty part is skipped, 3 already
            // exists, and only 7 gets a new comment.
            string[] arrayOfDescriptorsFromGridCellDrawManager = oCommentsWithColsList.Split( "|".ToCharArray() );
            for( int i = 0; i < arrayOfDescriptorsFromGridCellDrawManager.Length; i++ )
            {
                if( arrayOfDescriptorsFromGridCellDrawManager[i].Length > 0 )
                {
                    short iDescriptorID = Convert.ToInt16( arrayOfDescriptorsFromGridCellDrawManager[i] );
                    if( !arrayOfDescriptorsWithComments.Contains( iDescriptorID ) )
                    {
                        object oValue = null;
                        // For all other types, the value of the cell's property is read by
                        // reflection using the descriptor's FieldName.
                        if( !( ObjectType.Equals( enumObjectTypes.ExpenseReportLineItem ) || ObjectType.Equals( enumObjectTypes.DigitalDocContainerLineItem ) ) )
                        {
                            System.Reflection.PropertyInfo oPropInfo = this.GetType().GetProperty(ccObjectManager.getGridDescriptorManager(ObjectType).GetDescriptorByID(iDescriptorID).FieldName);
                            if (oPropInfo != null)
                            {
                                try
                                {
                                    oValue = oPropInfo.GetValue(this, null);
                                    ccList oCustomList = ccObjectManager.getListManager().getList(ccObjectManager.getGridDescriptorManager(ObjectType).GetDescriptorByID(iDescriptorID).FieldName);
                                    // When a custom list exists under the same field name, the
                                    // integer value is replaced by that list's item. Any failure
                                    // is written to debug output, and oValue keeps whatever it
                                    // held.
                                    if (oCustomList != null)
                                    {
                                        oValue = oCustomList.GetItemById((int)oValue);
                                    }
                                }
                                catch (Exception e)
                                {
                                    System.Diagnostics.Debug.WriteLine(e.Message);
                                }
                            }
                        }
                        comment.acComment oComment = ccCommentFactory.getComment(ObjectType, iDescriptorID, oValue, getGuidForCommentRetrieval(iDescriptorID == ccSplitComment.iDESCRIPTOR_ID));
                        // A comment whose ID is already listed is not added again.
                        if (oComment != null && !isCommentInList(oComment.ID))
                        {
                            CommentList.Add(oComment);
                            oComment.DirtyEvents.onDirtyBitSet += new acDirtyEvents.DirtyBitSet(this.DirtyBitSet);
                        }
                    }
                }
            }
        }

        private bool isCommentInList( ccID oCommentID )
        {
            bool bIsCommentInList = false;
            // Searches by ID, one comment at a time.
            for( int i = oCommentList.Count, j = 0; j < i; j++ )
            {
                if( ( (comment.acComment) oCommentList[j] ).ID.Equals( oCommentID ) )
                {
                    bIsCommentInList = true;
                    break;
                }
            }
            return bIsCommentInList;
        }

        /// <summary>
        /// This is a method used specifically to reset the comment markers (colored
        /// triangle) on the upper right corner of certain cells when the user
        /// double-clicks on a row that is NOT in focus.
        /// </summary>
        /// <param name="sColumnComments">
        /// String containing all column comments, with columns delimited by the "\" character.
        /// </param>
        public void ReloadGridCommentMarkers( string sColumnComments )
        {
            // All markers for the row are cleared first. An empty string therefore leaves the row
            // with none.
            ccObjectManager.GridCellDrawManager.ClearAllCommentsByRow( ID );

            if( sColumnComments.Length > 0 )
            {
                ccObjectManager.GridCellDrawManager.AddCells( getGuidForCommentRetrieval( false ), sColumnComments );
            }
        }

        public List<acComment> GetCommentsByDescriptorId( int descriptorId )
        {
            List<acComment> commentsWithDescriptorId = new List<acComment>();
            // Returns a new list, so callers can change it without altering the item's comments.
            foreach( acComment comment in commentList )
            {
                if( comment.DescriptorID == descriptorId )
                {
                    commentsWithDescriptorId.Add( comment );
                }
            }
            return commentsWithDescriptorId;
        }

        public abstract acLineItem Clear();

        public abstract acLineItem Merge( acLineItem oSourceLineItem );

        /// <summary>
        /// Handed to the comment as its callback when UpdateCommentPanel activates it.
        /// </summary>
        public abstract void commentCallBack( ccHasFocus oFocusMePlease );
        #endregion
    }
}
