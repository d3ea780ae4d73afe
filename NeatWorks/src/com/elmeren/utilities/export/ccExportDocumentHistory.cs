/*
 * Holds one export-history record (document ID, document type, export type, export date and note)
 * and persists it through the acNRBase DataStore layer. A record is either loaded at once from an
 * existing ID or built from explicit values and flagged dirty. The property setters also flag it
 * dirty, and save() writes only while that dirty bit is set, inside a transaction that is
 * committed or rolled back.
 */
using System;
using com.elmeren.utilities.events;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using com.elmeren.database;
using com.elmeren.database.utilities;
using com.elmeren.state;
using MiraTro.Components.Database;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// For saving history of file exports
	/// </summary>
	internal class ccExportDocumentHistory : com.elmeren.documents.acNRBase
    {
        private ccID documentID;
        private DocumentType documentType;
        private ExportType exportType;
        private DateTime exportDate = DateTime.Now;
        private string note;

		/// <summary>
		/// Reads the stored row for this ID immediately, so that row must already exist.
		/// </summary>
		public ccExportDocumentHistory(ccID oID) : base(oID, enumObjectTypes.ExportDocumentHistory)
		{
			loadData();
		}

        /// <summary>
        /// Builds the record from the given values without touching the database and flags it
        /// dirty, so it is written only when save() is later called.
        /// </summary>
        public ccExportDocumentHistory(ccID historyID, ccID documentID, DocumentType documentType, ExportType exportType, DateTime exportDate, string note) : base(historyID, enumObjectTypes.ExportDocumentHistory)
        {
            this.documentID = documentID;
            this.documentType = documentType;
            this.exportType = exportType;
            this.exportDate = exportDate;
            this.note = note;

            base.DirtyEvents.SendDirtyEventIfClean(this);
        }

		private void loadData()
		{
			// The load must return at least one row; with an empty list the [0] index throws and
			// the constructor fails.
			System.Collections.ArrayList lResults = DataStore.load(ID, enumObjectTypes.ExportDocumentHistory);

			object[] lData = lResults[0] as object[];

			// Column positions 0 to 5 follow the order save() writes: ID, document ID, document
			// type, export type, export date, note.
			ID = new ccID(lData[0].ToString());
            documentID = new ccID(lData[1].ToString());
            // The enum columns are stored as integers; Other and NONE are passed to the sanitizer
            // as the default values for these two columns.
            documentType = (DocumentType)ccSanitize.getInt16(lData[2].ToString(), (int)DocumentType.Other);
            exportType = (ExportType)ccSanitize.getInt16(lData[3].ToString(), (int)ExportType.NONE);
            exportDate = ccSanitize.getDateTime(lData[4]);
            note = ccSanitize.getString(lData[5]);
		}

		public override void save()
        {
			try
			{
				if (base.DirtyEvents.getDirtyBitStatus() == true)
				{
					//Create a database savepoint data for automatic rollback of the transaction on failure
					DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));

					//create a new Arraylist to store the information that is to be saved.
					System.Collections.ArrayList lSaveList = new System.Collections.ArrayList();

					// The element order of this single row must stay in step with the indices read
					// in loadData, and the enums are stored as their integer values.
					lSaveList.Add(new object[]{ID, documentID, (int)documentType, (int)exportType, exportDate, note});

					DataStore.save(lSaveList, ID);
					DBConnection.CommitCurrentTransaction();

				    //notify parents of change
					DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
				}
			}
			catch (Exception)
			{
				DBConnection.RollBackCurrentTransaction();
				// Rethrows after the rollback so the caller still sees the original failure.
				throw;
			}
        }

        #region Public Properties
        public ccID DocumentID
        {
            get
            {
                return documentID;
            }
            set
            {
                documentID = value; 
                // Any assignment, even of the current value, flags the record dirty so the next
                // save() writes it; the other setters below do the same.
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
        
        public DocumentType DocumentType
        {
            get
            {
                return documentType;
            }
            set
            {
                documentType = value; 
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
        
        public ExportType ExportType
        {
            get
            {
                return exportType;
            }
            set
            {
                exportType = value; 
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
        
        public DateTime ExportDate
        {
            get
            {
                return exportDate;
            }
            set
            {
                exportDate = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }

        public string Note
        {
            get
            {
                return note;
            }
            set
			{
				note = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            } 
        }
        #endregion
    }
}
