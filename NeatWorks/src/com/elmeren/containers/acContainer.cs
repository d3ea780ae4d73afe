/*
 * Holds a container's child documents, keyed by ID, and passes container-level operations down to
 * them: saving, deleting inside a transaction, grid display, visibility and dirty checks. Live
 * children sit in oDocumentTable. A soft-deleted child stays there and is also recorded in
 * oDeletedDocumentTable, which is not serialized; a hard delete drops it from both. Serialization
 * writes only non-deleted children, and deserialization rebuilds the table and re-hooks each
 * child's dirty event. Adding, deleting and grid insertion end by calling
 * documentCellChangeHandler, and adds and hard deletes report to the cache through the optional
 * callback delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using com.elmeren.containers;
using com.elmeren.database.utilities;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.events;
using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.utilities;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using MiraTro.Components.Database;

namespace com.elmeren.containers 
{
  [Serializable]
  abstract internal class acContainer : documents.acDocument
  {
    /// <summary>
    /// Callback into the container cache, set by setCallBackDelegate. It is not serialized, so it
    /// is null after deserialization until set again, and a hard delete of the container clears it.
    /// </summary>
    [NonSerialized]
    protected ccContainerCache.CallBackDelegate _oCallBackDelegate;  //protected because contacts have an extra delegate

    /// <summary>
    /// Reads back the child table that GetObjectData wrote under the same key; its entries are only
    /// usable after OnDeserialization rebuilds it.
    /// </summary>
    protected acContainer(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
        oDocumentTable = info.GetValue("oDocumentTable", typeof(Hashtable)) as Hashtable;
    }

    protected acContainer(ccID oID, enumObjectTypes eObjectTypes)
      : base(oID, eObjectTypes) { }

      /// <summary>
      /// Children keyed by their ccID; soft-deleted documents stay here until a hard delete removes
      /// them.
      /// </summary>
      protected Hashtable oDocumentTable = new Hashtable(); //Document Recs for this Container

      /// <summary>
      /// Soft-deleted children, whose keys are also in oDocumentTable. deleteDocument fills it,
      /// hard deletes and restoreFromDead empty it, and save and deleteRecycledDocuments read it.
      /// </summary>
      [NonSerialized]
      private readonly Hashtable oDeletedDocumentTable = new Hashtable();  

      public abstract documents.acDocument createDocument();

      public abstract documents.acDocument createDocument(ccID oID);

      public abstract void documentCellChangeHandler(ccHasFocus oHasFocus);

      protected virtual ccContainerCache.CallBackDelegate CallBackDelegate
      {
          get { return _oCallBackDelegate; }
      }

      public Hashtable DocumentTable { get { return oDocumentTable; } }

      public override void OnDeserialization(Object sender)
      {
          base.OnDeserialization(this);

          // A deserialized Hashtable defers rebuilding its buckets, so this must run before Values
          // is read; each restored child then gets the container's DirtyBitSet handler on its
          // dirty event.
          oDocumentTable.OnDeserialization(this);
          ArrayList oDocuments = new ArrayList(oDocumentTable.Values);
          for (int i = 0; i < oDocuments.Count; i++)
          {
              var oDocument = (documents.acDocument) oDocuments[i];
              oDocument.DirtyEvents.onDirtyBitSet +=(DirtyBitSet);
          }
      }

      /// <summary>
      /// Writes a filtered copy that leaves out deleted children, so soft-deleted documents are not
      /// persisted with the container; the live table itself is left unchanged.
      /// </summary>
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
          base.GetObjectData(info, context);

          //Cleanup documenttable
          Hashtable oTemp = new Hashtable();
          ArrayList docs = new ArrayList(oDocumentTable.Values);
          for (int i = 0; i < docs.Count; i++)
          {
              var oDocument = (documents.acDocument) docs[i];
              if (!oDocument.Deleted)
                  oTemp.Add(oDocument.ID, oDocument);
          }
          info.AddValue("oDocumentTable", oTemp);
      }

      public override void save()
      {
          save(false);
      }

      /// <summary>
      /// Saves every child in the live table, then every child in the deleted table; with isImport
      /// set, a full garbage collection follows each single save.
      /// </summary>
      public virtual void save(bool isImport)
      {
          IDictionaryEnumerator oDocEnum = oDocumentTable.GetEnumerator();
          while (oDocEnum.MoveNext())
          {
              var oDocument = oDocEnum.Value as documents.acDocument;
              if (oDocument != null)
              {
                  oDocument.save();
                  PerformMemoryCleanupIfNeeded(isImport);
              }

          }

          oDocEnum = oDeletedDocumentTable.GetEnumerator();
          while (oDocEnum.MoveNext())
          {
              var oDocument = oDocEnum.Value as documents.acDocument;
              if (oDocument != null)
              {
                  oDocument.save();
                  PerformMemoryCleanupIfNeeded(isImport);
              }
          }
      }

      /// <summary>
      /// Collects, waits for finalizers, then collects again so objects released by finalizers are
      /// reclaimed too; does nothing outside imports.
      /// </summary>
      private static void PerformMemoryCleanupIfNeeded(bool isImport)
      {
          if (isImport)
          {
              GC.Collect();
              GC.WaitForPendingFinalizers();
              GC.Collect();
          }
      }

      /// <summary>
      /// Runs in one transaction: each child is deleted with the same hard flag, then the container
      /// itself, and a soft delete then saves the container and its children. Any exception rolls
      /// the transaction back and is rethrown.
      /// </summary>
      public override Object delete(bool bHardDelete)
      {
        try
        {
            // start transaction to ensure all or nothing
            DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

            //Delete all the contained recs
            IDictionaryEnumerator oDocEnum = oDocumentTable.GetEnumerator();
            while (oDocEnum.MoveNext())
            {
              var oDocument = (documents.acDocument)oDocEnum.Value;
              oDocument.delete(bHardDelete);
            }

            //Then call base delete to delete the container
            base.delete(bHardDelete);
            if (!bHardDelete)
               save();

            if (_oCallBackDelegate != null)
            {
              // Only a hard delete reports to the cache, passing the container ID as both
              // container and document ID, then drops the delegate so no further callbacks go out.
              if (bHardDelete)
              {
                _oCallBackDelegate.Invoke(enumContainerAction.ContainerDeleted, ID, ID);
                _oCallBackDelegate = null;
              }
            }

            // Non-sample contacts are also taken out of the index, keyed by the GUID form of the
            // ID.
            if (this is ccContact && !IsSample)
            {
                ccObjectManager.GetIndexManager().RemoveDocument(ID.ToGuid());
            }

            // commit transaction
            DBConnection.CommitCurrentTransaction();

            return this;
        }
        catch (Exception)
        {
            DBConnection.RollBackCurrentTransaction();
            throw;
        }
      }

      public override object getValue(string sPropertyName)
      {
          acLineItem oLineItem = base.getLineItem();
          Object oValue = oLineItem.getValue(sPropertyName);
          DateTime dateResult;
          var result = DateTime.TryParse(oValue + "", out dateResult);
          // Prefers the line item's value. A null value, or one that parses as DateTime.MinValue,
          // counts as unset, and the public property of the same name is read by reflection
          // instead. For example, a value parsing to 1/1/0001 falls through, while plain text or a
          // real date is returned as is. Returns null if no such property exists.
          if (oValue != null && (!result || dateResult != DateTime.MinValue)) {
            return oValue;
          }
          // fallback to getting value via reflection
          System.Reflection.PropertyInfo propertyInfo =
            this.GetType().GetProperty(sPropertyName);
          return propertyInfo == null ? null : propertyInfo.GetValue(this, null);
      }

      /// <summary>
      /// this should be private but its going to take sometime to drop it in for now its protected
      /// Both the container and each of the child rec need to be inserted into the grid
      /// Must be unrolled into separate steps for reasons of efficiency due to datatable sorting
      /// </summary>
      public override void insertIntoGrid(bool bContainerAddsDocsToView)
      {
          populateVisualDisplay();

          // A deleted container is not added to its own view, but it forces the flag on for each
          // child's insertIntoGrid; the batch insert below still requires a non-deleted container.
          if (!Deleted)
              ccGridManager.getDataView(ObjectType).insertIntoFilter(ID.ToString());
          else
              bContainerAddsDocsToView = true;

          //Now insert the child recs
          ArrayList oTempValues = new ArrayList(oDocumentTable.Values);
          // IDs of non-deleted children, gathered for one batch filter insert instead of one
          // insert per child.
          var docIdList = new List<ccID>();
          for (int i = 0; i < oTempValues.Count; i++)
          {
            var oDocument = (documents.acDocument)oTempValues[i];
            oDocument.insertIntoGrid(bContainerAddsDocsToView);

              if (!oDocument.Deleted)
                  docIdList.Add(oDocument.ID);

            // Trace: three children with one deleted give two IDs, inserted at i == 2 into the
            // view of the last child's object type. With no children the loop body never runs and
            // nothing is batch-inserted.
            if (i.Equals(oTempValues.Count-1)) //Added on last iteration only for speed
            {
              if (bContainerAddsDocsToView && !Deleted) 
                ccGridManager.getDataView(oDocument.ObjectType).insertIntoFilter(docIdList, -1, true, true);
            }
          }

          // Lets the subclass react once every child is inserted; every call in this class passes
          // null.
          documentCellChangeHandler(null);

      }

      /// <summary>
      /// Mirror of insertIntoGrid: clears the container's own row, drops its ID from its view's
      /// filter, then has each child remove itself.
      /// </summary>
      public override void removeFromGrid()
      {          
          dePopulateDataRowAndTable();
          ccGridManager.getDataView(ObjectType).removeFromFilter(ID.ToString());
     
          ArrayList oTempValues = new ArrayList(oDocumentTable.Values);
          for (int i = 0; i < oTempValues.Count; i++)
          {
              var oDocument = (documents.acDocument)oTempValues[i];
              oDocument.removeFromGrid();
          }

       }

      public void setCallBackDelegate(ccContainerCache.CallBackDelegate oCallBackDelegate)
      {
          _oCallBackDelegate = oCallBackDelegate;
      }

      public virtual void addDocument(documents.acDocument oDocument)
      {
        oDocument.ContainerID = ID;

        // Hashtable.Add throws on a duplicate key, so an existing entry is removed first and
        // re-adding replaces it.
        if (oDocumentTable.Contains(oDocument.ID)) //First remove it out -So if we re-add we get to the top of the list
          oDocumentTable.Remove(oDocument.ID);
        oDocumentTable.Add(oDocument.ID,oDocument);

        // Builds the child's display data only when the shared bLOAD_INTO_GRID flag is on.
        if (documents.acDocument.bLOAD_INTO_GRID) 
          oDocument.populateVisualDisplay();
        
        //We do not want to be calling the callback for a recycle bin container b/c 
        //we do not want it to add to views upon loading the rec bin.
        if (_oCallBackDelegate != null &&
          this.ObjectType != enumObjectTypes.RecycleBinERContainer && 
          this.ObjectType != enumObjectTypes.RecycleBinContactContainer &&
          this.ObjectType != enumObjectTypes.RecycleBinDDContainer)
            _oCallBackDelegate.Invoke(enumContainerAction.DocumentAdded, ID, oDocument.ID);

        documentCellChangeHandler(null);

      }

        /// <summary>
        /// Removes the table entry only; unlike deleteDocument it leaves the deleted table, the
        /// document and the callback alone.
        /// </summary>
        public virtual void RemoveDocument(documents.acDocument document)
        {
            if (DocumentTable.ContainsKey(document.ID))
            {
                DocumentTable.Remove(document.ID);
            }
        }

        public virtual bool ContainsDocument(documents.acDocument document)
        {
            return DocumentTable.ContainsKey(document.ID);
        }

      /// <summary>
      /// Returns null for an unknown ID, since the Hashtable indexer yields null for a missing key.
      /// </summary>
      public virtual documents.acDocument getDocument(ccID oDocID)
      {
        return oDocumentTable[oDocID] as documents.acDocument;
      }

      /// <summary>
      /// Includes soft-deleted children; getAllVisibleDocumentIds skips them.
      /// </summary>
      public virtual ArrayList getAllDocumentIds()
      {
          ArrayList oVals = new ArrayList();
          IDictionaryEnumerator oEnumerator = oDocumentTable.GetEnumerator();
          while (oEnumerator.MoveNext())
              oVals.Add(oEnumerator.Key);

          return oVals;
      }

      public ArrayList getAllDocuments()
      {
          ArrayList oVals = new ArrayList();
          IDictionaryEnumerator oEnumerator = oDocumentTable.GetEnumerator();
          while (oEnumerator.MoveNext())
              oVals.Add(oEnumerator.Value);

          return oVals;
      }

      /// <summary>
      /// Counts children that are visible and not deleted, the same filter that VisibleDocumentIDs,
      /// getAllVisibleDocumentIds and IsDirty use.
      /// </summary>
      public int VisibleDocuments
      {
          get
          {
              int count = 0;
              foreach (documents.acDocument document in DocumentTable.Values)
              {
                  if (document.IsVisible && !document.Deleted)
                  {
                      count++;
                  }
              }
              return count;
          }
      }

      public List<ccID> VisibleDocumentIDs
      {
          get
          {
              List<ccID> visibleDocuments = new List<ccID>();
              foreach (documents.acDocument document in DocumentTable.Values)
              {
                  if (document.IsVisible && !document.Deleted)
                  {
                      if (!visibleDocuments.Contains(document.ID))
                      {
                          visibleDocuments.Add(document.ID);
                      }
                  }
              }
              return visibleDocuments;
          }
      }

      public ArrayList getAllVisibleDocumentIds()
      {
          ArrayList oVals = new ArrayList();
          IDictionaryEnumerator oEnumerator = DocumentTable.GetEnumerator();
          while (oEnumerator.MoveNext())
          {
              var oDocument = (documents.acDocument)oEnumerator.Value;
              if (oDocument.IsVisible && !oDocument.Deleted)
                  oVals.Add(oEnumerator.Key);
          }
          return oVals;
      }

      /// <summary>
      /// Returns soft-deleted children only, since hard-deleted ones are no longer in the live
      /// table.
      /// </summary>
      public ArrayList getAllDeletedDocuments()
      {
          var oVals = new ArrayList();
          IDictionaryEnumerator oEnumerator = DocumentTable.GetEnumerator();
          while (oEnumerator.MoveNext())
          {
              var oDocument = (documents.acDocument)oEnumerator.Value;
              if (oDocument.Deleted)
                  oVals.Add(oDocument);
          }
          return oVals;
      }

    /// <summary>
    /// Deletes one child in a transaction and returns it; an unknown ID throws, which rolls back. A
    /// soft delete leaves the child in oDocumentTable and records it once in oDeletedDocumentTable.
    /// A hard delete removes it from both and reports DocumentDeleted to the callback.
    /// </summary>
    public virtual documents.acDocument deleteDocument(ccID oDocumentID, bool bHardDelete)
    {
      try
      {
        // begin transaction to ensure all or nothing
        DBConnection.StartTransaction(MDIParent.HandleRollbackWithClearGrids);

        var oDoc = oDocumentTable[oDocumentID] as documents.acDocument;
        if (oDoc == null)
            throw new Exception("oDocument in acContainer on DeleteDocuments is null");

        //Hard delete the document if requested
        oDoc.delete(bHardDelete);

        //If we are permanently deleting do not add to the deleted doc table
        //If its a soft delete - put the deleted doc in a seperate table
        if (!bHardDelete)
        {
          if (!oDeletedDocumentTable.ContainsKey(oDocumentID))
            oDeletedDocumentTable.Add(oDocumentID, oDocumentTable[oDocumentID]);
        }
        else
        {
          oDocumentTable.Remove(oDocumentID);
          oDeletedDocumentTable.Remove(oDocumentID);
        }

        if (_oCallBackDelegate != null)
        {
          if (bHardDelete)
            _oCallBackDelegate.Invoke(enumContainerAction.DocumentDeleted, base.ID, oDocumentID);
        }

        documentCellChangeHandler(null);

        // commit transaction
        DBConnection.CommitCurrentTransaction();

        // Runs after the commit, so it happens only when the commit did not throw.
        if (this is ccContact && !IsSample)
        {
            ccObjectManager.GetIndexManager().RemoveDocument(oDoc.ID.ToGuid());
        }


        return oDoc;
      }
      catch (Exception)
      {
        DBConnection.RollBackCurrentTransaction();
        throw;
      }
    }

    /// <summary>
    /// Hard-deletes every soft-deleted child. The table is cloned first because each hard delete
    /// removes its entry from oDeletedDocumentTable, and changing a Hashtable while enumerating it
    /// throws.
    /// </summary>
    public void deleteRecycledDocuments()
    {
      IDictionaryEnumerator enumerator = ((Hashtable)oDeletedDocumentTable.Clone()).GetEnumerator();
      while (enumerator.MoveNext())
      {
        var oDocument = enumerator.Value as documents.acDocument;
        if (oDocument == null)
            throw new Exception("oDocument in acContainer on deleteRecycledDocuments is null");
        deleteDocument(oDocument.ID, true);
      }
    }

      /// <summary>
      /// Sets visibility on every child, deleted ones included.
      /// </summary>
      public virtual void setElRecsVisibility(Boolean bIsVisible)
      {
          ArrayList oTempValues = getAllDocuments();
          for (int i=0; i < oTempValues.Count;i++)
              ((documents.acDocument)oTempValues[i]).IsVisible = bIsVisible;
      }

    /// <summary>
    /// Unlike getDocument, an unknown ID throws here.
    /// </summary>
    public virtual void setElRecVisibility(ccID oID, bool bIsVisible)
    {
        var oDocument = getDocument(oID);
        if (oDocument != null)
        {
            oDocument.IsVisible = bIsVisible;
        }
        else
            throw new Exception("The document was null.");
    }

      /// <summary>
      /// Only takes the child off the deleted list; this method does not change the document or its
      /// entry in oDocumentTable.
      /// </summary>
      public void restoreFromDead(documents.acDocument oDocument)
      {
        oDeletedDocumentTable.Remove(oDocument.ID);
      }

      /// <summary>
      /// True as soon as one visible, non-deleted child reports its dirty bit. Hidden or deleted
      /// children never make the container dirty, and an empty container is clean.
      /// </summary>
      public virtual bool IsDirty
      {
          get
          {
              bool isDirty = false;
              IDictionaryEnumerator oEnumerator = DocumentTable.GetEnumerator();
              while (oEnumerator.MoveNext())
              {
                  var oDocument = (documents.acDocument)oEnumerator.Value;
                  if (oDocument.IsVisible && !oDocument.Deleted)
                  {
                      if (oDocument.DirtyEvents.getDirtyBitStatus())
                      {
                          isDirty = true;
                          break;
                      }
                  }
              }
              return isDirty;
          }
      }

    }
}
