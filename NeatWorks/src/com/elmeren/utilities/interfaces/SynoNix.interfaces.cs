using System;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.gui.controls;
using com.elmeren.gui.events;
using com.elmeren.gui.utilities;
using com.elmeren.reporting;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using DevComponents.DotNetBar;
using com.elmeren.gui.forms;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.utilities.interfaces
{
    /// <summary>
    /// A report built from a list of records by a basic report generator.
    /// </summary>
    internal interface INeatReport
    {
        System.Collections.ArrayList Records { get; }
        ccBasicReportGenerator BasicReportGenerator { get; }
        string Title { get; }
        string DateCriteriaText { get; }
        Document Document { get; }
        
        bool IsSubReport { get; set; }

        void Run();
        /// <summary>
        /// The flag chooses whether the report document is run synchronously.
        /// </summary>
        void Run(bool syncDocument);
    }

    /// <summary>
    /// Interface for Objects that need to be updated in conjunction with the document/container that they are resident on.
    /// </summary>
    interface ITransactionable
    {
        /// <summary>
        /// Called before a save or add to existing document/container
        /// </summary>
        void StartTransactionManagement();
        /// <summary>
        /// Called after the AddToExisting or Save method is called and the document/container is updated/added in the appropriate places.
        /// </summary>
        void EndTransactionManagement(bool bSave);
    }

    /// <summary>
    /// This interface is for document and container info managers.
    /// It is used by the thumbnail and by the information tabs to
    /// get access to the information they display.
    /// </summary>
    internal interface IManagerScreen
    {
        /// <summary>
        /// Screen of a document or container manager, used by the thumbnail and the info tabs.
        /// </summary>
        acManageGrids GridManager { get; }
        acContainer FolderContainer { get; }
        ccContainerCache ContainerCache { get; }
        TabControl InformationTabs { get; }
        WorkflowDocumentType DocumentType { get; }
        bool Save();
        void setImageViewerImage(ccID oDocumentID);
        ccImageViewer getImageViewer();
        ccID CreateNewContainer();
        acContainer CreateContainer(ccID oContainerID);
        ccID CreateNewDocument();
        acDocument CreateDocument();
        acDocument CreateDocument(ccID oContainerID, bool bSetImageViewer);
        void DisplayContainersMissingKeyData();
        void DisplayDocumentsMissingKeyData();
        /// <summary>
        /// Clears the screen at once; ClearAll may also update the header text.
        /// </summary>
        bool ClearAllNow();
        bool ClearAll(bool updateHeaderText);
        void PinItems();
        /// <summary>
        /// Called after items are deleted so the screen drops the given ids.
        /// </summary>
        void CleanUpAfterDelete(System.Collections.Generic.List<ccID> oDeletedIDs);
        bool PerformTextSearch(string queryText);
        bool HasBeenShown { get; }
        System.Collections.Generic.List<acDocument> GetSelectedDocuments(GridSelectionSource eGridSelectionSource);
        /// <summary>
        /// With the flag set, the user is prompted when nothing is selected.
        /// </summary>
        System.Collections.Generic.List<acDocument> GetSelectedDocuments(GridSelectionSource eGridSelectionSource, bool bPromptIfNothingSelected);
        System.Collections.Generic.List<ccID> GetSelectedDocumentIDs(GridSelectionSource eGridSelectionSource);
        System.Collections.Generic.List<ccID> GetSelectedDocumentIDs(GridSelectionSource eGridSelectionSource, bool bPromptIfNothingSelected);
        void ShowAllItems();
    }

    /// <summary>
    /// A data store that informs subscribers when containers change.
    /// </summary>
    interface IDataStoreWithContainerNotification
    {
        void Subscribe(IDataStoreSubscriber subscriber);
    }

    enum ContainerType
    {
        Receipt, Document
    }

    enum ContainerAction
    {
        Save, Delete, Restore,
        // A saved folder may have a new name, so the inbox refreshes the folder it shows.
        Rename = Save
    }

    interface IDataStoreSubscriber
    {
        /// <summary>
        /// The folder id is the one of the container that was saved, deleted or restored.
        /// </summary>
        void ContainerEvent(WorkflowDocumentType containerDocType, ContainerAction action, Guid updatedFolderID);
    }

    interface IFolderFactory
    {
        System.Collections.Generic.List<FolderInfo> GetAllFolders();
        /// <summary>
        /// Creates a folder from values keyed by grid descriptor.
        /// </summary>
        FolderInfo CreateNewFolder(System.Collections.Generic.Dictionary<ccGridDescriptor, string> folderData);
        FolderInfo GetFolder(Guid id);
    }

    interface IGroupable
    {
        /// <summary>
        /// Row values used when grouping items.
        /// </summary>
        object[] GetDataAsObjectArray();
    }
}

namespace com.elmeren.gui.utilities
{
    /// <summary>
    /// Gives the next tip to show, as RTF text.
    /// </summary>
    interface IRotatingTipManager
    {
        string GetRtfTip();
    }
}
