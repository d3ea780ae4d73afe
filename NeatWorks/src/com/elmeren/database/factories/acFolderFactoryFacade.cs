/*
 * Reads the folders of one kind from a table and creates new ones; each subclass supplies the
 * table, ID column, document type, manager screen and a field-to-column map. GetAllFolders and
 * GetFolder both go through ReadFolders, which builds one SELECT from the map and fills one
 * FolderInfo per row in map order. CreateNewFolder makes the folder through the open manager
 * screen or directly, sets the non-empty descriptor values on the record FieldOwner names, and
 * saves. It then rereads the saved row through GetFolder, so the caller gets database values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Database;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.database.factories
{
    /// <summary>
    /// The folders of one kind as the inbox sees them: read from the folder table (deleted ones
    /// left out) into FolderInfo, and new folders made from the values entered for their
    /// descriptors. A new folder is made through the screen of its kind when that screen is open,
    /// so it shows there at once.
    /// </summary>
    internal abstract class acFolderFactoryFacade : IFolderFactory
    {
        private readonly string _sTable;
        private readonly string _sIDColumn;
        private readonly WorkflowDocumentType _eDocumentType;
        /// <summary>
        /// The screen used to create new folders once it has been opened.
        /// </summary>
        private readonly enumObjectTypes _eManagerScreen;
        /// <summary>
        /// ReadFolders builds the SELECT from Values and reads rows by Keys, relying on a
        /// Dictionary enumerating both in the same order while it is unchanged.
        /// </summary>
        private readonly Dictionary<FolderInfoField, string> _oColumns;

        protected acFolderFactoryFacade(string sTable, string sIDColumn, WorkflowDocumentType eDocumentType,
                                        enumObjectTypes eManagerScreen, Dictionary<FolderInfoField, string> oColumns)
        {
            _sTable = sTable;
            _sIDColumn = sIDColumn;
            _eDocumentType = eDocumentType;
            _eManagerScreen = eManagerScreen;
            _oColumns = oColumns;
        }

        /// <summary>
        /// A new, empty folder of this kind, not saved.
        /// </summary>
        protected abstract acContainer NewFolder();

        /// <summary>
        /// The record a descriptor's value is set on (the folder or its line item).
        /// </summary>
        protected abstract acNRBase FieldOwner(acContainer oFolder);

        public List<FolderInfo> GetAllFolders()
        {
            // Only rows with Deleted = 0; the ID argument stays null, so no @ID parameter is
            // added.
            return ReadFolders(" WHERE Deleted = 0", null);
        }

        public FolderInfo GetFolder(Guid id)
        {
            // Filters on the ID column through the @ID parameter and has no Deleted filter, so a
            // deleted folder is still found; no matching row gives null.
            List<FolderInfo> oFolders = ReadFolders(" WHERE " + _sIDColumn + " = @ID", id);
            return oFolders.Count > 0 ? oFolders[0] : null;
        }

        public FolderInfo CreateNewFolder(Dictionary<ccGridDescriptor, string> folderData)
        {
            acContainer oFolder;
            // With the screen open, the screen creates the folder and it is fetched back from the
            // screen's cache by the returned ID, so it appears there at once.
            if (ccObjectManager.HasManagerScreenBeenOpened(_eManagerScreen))
            {
                IManagerScreen oScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(_eManagerScreen);
                oFolder = oScreen.ContainerCache.getContainer(oScreen.CreateNewContainer());
            }
            else
            {
                try
                {
                    // Grid loading is switched off while a folder is built without a screen; the
                    // finally sets it back to true even if NewFolder throws.
                    acDocument.bLOAD_INTO_GRID = false;
                    oFolder = NewFolder();
                }
                finally
                {
                    acDocument.bLOAD_INTO_GRID = true;
                }
            }

            // Values go to the record FieldOwner picks: the folder itself for receipts, its line
            // item for documents.
            acNRBase oOwner = FieldOwner(oFolder);
            foreach (KeyValuePair<ccGridDescriptor, string> oField in folderData)
            {
                // Null or empty entries are skipped, so those fields keep the new folder's
                // defaults.
                if (!string.IsNullOrEmpty(oField.Value))
                {
                    oOwner.setValue(oField.Key, oField.Value);
                }
            }
            // The save must come first so GetFolder finds the row; the result reflects the
            // database, not folderData.
            oFolder.save();
            return GetFolder(oFolder.ID.ToGuid());
        }

        private List<FolderInfo> ReadFolders(string sWhere, object oID)
        {
            List<FolderInfo> oFolders = new List<FolderInfo>();
            // Column 0 is always the ID and the mapped columns follow from index 1; for receipts
            // this gives SELECT FinancialContainerId, ERName, CabinetNameId, ... FROM
            // FinancialContainer WHERE Deleted = 0.
            string sSelect = "SELECT " + _sIDColumn;
            foreach (string sColumn in _oColumns.Values)
            {
                sSelect += ", " + sColumn;
            }
            NeatCommand oCommand = new NeatCommand(sSelect + " FROM " + _sTable + sWhere, DBConnection.GetConnection());
            if (oID != null)
            {
                // Added only when an ID is given, typed as uniqueidentifier so the Guid goes in as
                // a parameter.
                oCommand.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = oID;
            }
            using (IDataReader oReader = oCommand.ExecuteReader())
            {
                while (oReader.Read())
                {
                    // The ID in column 0 is turned into a Guid through its string form.
                    FolderInfo oInfo = new FolderInfo(new Guid(oReader.GetValue(0).ToString()), _eDocumentType);
                    int iColumn = 1;
                    foreach (FolderInfoField eField in _oColumns.Keys)
                    {
                        // iColumn advances with the keys in the order used to build the SELECT, so
                        // the first key reads column 1, the second column 2, and so on.
                        object oValue = oReader.GetValue(iColumn++);
                        // DBNull becomes null, so a missing value reads as null in FolderInfo.
                        oInfo[eField] = oValue == DBNull.Value ? null : oValue;
                    }
                    oFolders.Add(oInfo);
                }
            }
            return oFolders;
        }
    }

    /// <summary>
    /// The receipt folders (expense reports).
    /// </summary>
    internal class ReceiptFactoryFacade : acFolderFactoryFacade
    {
        /// <summary>
        /// Receipt folders live in FinancialContainer, with the name in ERName and the submitted
        /// date in DateSubmitted.
        /// </summary>
        public ReceiptFactoryFacade()
            : base("FinancialContainer", "FinancialContainerId", WorkflowDocumentType.Receipt, enumObjectTypes.ExpenseReportManagerScreen,
                   new Dictionary<FolderInfoField, string>
                       {
                           { FolderInfoField.ReceiptFolderName, "ERName" },
                           { FolderInfoField.ReceiptFolderType, "CabinetNameId" },
                           { FolderInfoField.ReceiptFolderLabel, "DrawerNameId" },
                           { FolderInfoField.ReceiptFolderPeriodStart, "StartPeriod" },
                           { FolderInfoField.ReceiptFolderPeriodEnd, "EndPeriod" },
                           { FolderInfoField.ReceiptFolderPurpose, "PurposeNameId" },
                           { FolderInfoField.ReceiptFolderClient, "ClientNameId" },
                           { FolderInfoField.ReceiptFolderDateCreated, "DateCreated" },
                           { FolderInfoField.ReceiptFolderDateSubmitted, "DateSubmitted" },
                           { FolderInfoField.ReceiptFolderLastModified, "DateModified" },
                           { FolderInfoField.ReceiptFolderLocation, "LocationNameId" },
                           { FolderInfoField.ReceiptFolderProject, "ProjectNameId" }
                       })
        {
        }

        protected override acContainer NewFolder()
        {
            return new ccExpenseReport();
        }

        protected override acNRBase FieldOwner(acContainer oFolder)
        {
            // Receipt descriptor values are set on the folder itself.
            return oFolder;
        }
    }

    /// <summary>
    /// The document folders.
    /// </summary>
    internal class DocumentFactoryFacade : acFolderFactoryFacade
    {
        /// <summary>
        /// Document folders use ContainerName and DateSent where receipt folders use ERName and
        /// DateSubmitted.
        /// </summary>
        public DocumentFactoryFacade()
            : base("DigitalDocContainer", "DigitalDocContainerId", WorkflowDocumentType.Document, enumObjectTypes.DigitalDocManagerScreen,
                   new Dictionary<FolderInfoField, string>
                       {
                           { FolderInfoField.DocumentFolderName, "ContainerName" },
                           { FolderInfoField.DocumentFolderType, "CabinetNameId" },
                           { FolderInfoField.DocumentFolderLabel, "DrawerNameId" },
                           { FolderInfoField.DocumentFolderPeriodStart, "StartPeriod" },
                           { FolderInfoField.DocumentFolderPeriodEnd, "EndPeriod" },
                           { FolderInfoField.DocumentFolderPurpose, "PurposeNameId" },
                           { FolderInfoField.DocumentFolderClient, "ClientNameId" },
                           { FolderInfoField.DocumentFolderDateCreated, "DateCreated" },
                           { FolderInfoField.DocumentFolderDateSubmitted, "DateSent" },
                           { FolderInfoField.DocumentFolderLastModified, "DateModified" },
                           { FolderInfoField.DocumentFolderLocation, "LocationNameId" },
                           { FolderInfoField.DocumentFolderProject, "ProjectNameId" }
                       })
        {
        }

        protected override acContainer NewFolder()
        {
            return new ccDigitalDocContainer();
        }

        protected override acNRBase FieldOwner(acContainer oFolder)
        {
            // Document descriptor values go to the folder's line item, not to the folder.
            return oFolder.getLineItem();
        }
    }

    /// <summary>
    /// Gives the folder factory for a kind of document: receipt folders for receipts, document
    /// folders for documents; business cards have no folders.
    /// </summary>
    internal class FolderFactoryGenerator : IFolderFactoryGenerator
    {
        /// <summary>
        /// Each call returns a new facade; any other document type gives null, which callers must
        /// check.
        /// </summary>
        public IFolderFactory GetFolderFactory(WorkflowDocumentType documentType)
        {
            switch (documentType)
            {
                case WorkflowDocumentType.Receipt:
                    return new ReceiptFactoryFacade();
                case WorkflowDocumentType.Document:
                    return new DocumentFactoryFacade();
                default:
                    return null;
            }
        }
    }
}
