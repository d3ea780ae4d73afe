using com.elmeren.datamodel;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.forms;
using com.elmeren.io;
using com.elmeren.printing;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.import;
using com.elmeren.utilities.interfaces;
using System.Windows.Forms;

namespace com.elmeren.gui.menus
{
    class ccMenuManager
    {
        /// <summary>
        /// method imports the documents from a file of the given type
        /// </summary>
        /// 
        /// <param name="eNRFileType"> 
        /// tells what type of importer to use for reading the file.
        /// </param>
        /// 
        public static void receiveMiraTroFile(enumNRFileTypes eNRFileType)
        {
            ImportManager.ImportDocuments(eNRFileType);
        }

        /// <summary>
        /// method does the work of exporting or printing the given container/selected container/checked containers
        /// to the given format chosen by the user from the given screen selected from the tab view on the left side.
        /// </summary>
        /// 
        /// <param name="ePrintExportType"> 
        /// tells the format to print or export the given container/selected documents into
        ///   <list type="bullet">
        ///     <item>
        ///        <description>
        ///        ExportType.Fax, 
        ///        </description>
        ///     </item>
        ///     <item> 
        ///        <description>
        ///        ExportType.Outlook    
        ///        </description>
        ///     </item> 
        ///     <item> 
        ///        <description>
        ///        ExportType.PDF 
        ///        </description>        
        ///     </item>
        ///     <item> 
        ///       <description>
        ///          ExportType.RTF 
        ///       </description>        
        ///     </item>
        ///     <item> 
        ///       <description>
        ///          ExportType.XLS 
        ///       </description>        
        ///     </item>
        ///     <item> 
        ///       <description>
        ///          ExportType.Default
        ///       </description>        
        ///     </item>
        ///     <item> 
        ///       <description>
        ///          ExportType.Preferred
        ///       </description>        
        ///     </item>
        ///   </list>
        /// </param>
        /// 
        /// <param name="eManagerScreenObjectType"> 
        /// tells the screen from which to take the currently selected/checked containers to be printed/exported
        /// 
        /// chosen from the tab view on the left side. It can have the following values:
        ///   <list type="bullet">
        ///     <item>
        ///        <description>
        ///        Receipts, 
        ///        </description>
        ///     </item>
        ///     <item> 
        ///        <description>
        ///           Invoices    
        ///        </description>
        ///     </item> 
        ///   </list>
        /// </param>
        /// 
        public static void importExportPrintInitiator(ExportType ePrintExportType, enumObjectTypes eManagerScreenObjectType)
        {
            // Without a selection type the export works on containers. Call the three-argument
            // overload to act on something else.
            importExportPrintInitiator(ePrintExportType, eManagerScreenObjectType, ExportSelectionType.Containers);
        }
        
        public static void importExportPrintInitiator(ExportType ePrintExportType, enumObjectTypes eManagerScreenObjectType, ExportSelectionType exportSelectionType)
        {
            // The cast throws InvalidCastException if the screen found is not an IManagerScreen. A
            // null result passes the cast and then fails on Save with a NullReferenceException.
            IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(eManagerScreenObjectType);
            // Save runs before the print manager starts, so pending edits on the screen are stored
            // before printing or export begins. Keep this order.
            oManagerScreen.Save();
            ccPrintManager print = new ccPrintManager();
            print.ImportExportPrintInitiator(ePrintExportType, exportSelectionType);
        }

        /// <summary>
        /// method does the work of importing/attaching an image etc. from an outside file into the selected document on the chosen screen from the tab view on the left side.
        /// </summary>
        /// 
        /// <param name="eManagerScreenObjectType"> 
        /// tells the screen from which to take the currently selected document to on which to perform the image importing
        /// 
        /// chosen from the tab view on the left side. It can have the following values:
        ///   <list type="bullet">
        ///     <item>
        ///        <description>
        ///        Receipts, 
        ///        </description>
        ///     </item>
        ///     <item> 
        ///        <description>
        ///           Invoices    
        ///        </description>
        ///     </item> 
        ///   </list>
        /// </param>
        /// 
        public static void importImage(enumObjectTypes eManagerScreenObjectType)
        {
            // Looked up the same way as for export, so the same cast and null rules apply.
            IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(eManagerScreenObjectType);
            oManagerScreen.getImageViewer().ImportImage();
            // Save comes after ImportImage so that the image just attached is part of what gets
            // saved.
            oManagerScreen.Save();
        }

        /// <summary>
        /// method searches the database and displays all the containers missing some key piece of information on the screen chosen by the currently selected tab on the left side.
        /// </summary>
        /// 
        /// <param name="eManagerScreenObjectType"> 
        /// tells the screen on which to perform the missing data fetching.
        /// 
        /// chosen from the tab view on the left side. It can have the following values:
        ///   <list type="bullet">
        ///     <item>
        ///        <description>
        ///        Receipts, 
        ///        </description>
        ///     </item>
        ///     <item> 
        ///        <description>
        ///           Invoices    
        ///        </description>
        ///     </item> 
        ///   </list>
        /// </param>
        /// 
        public static void displayContainersMissingKeyData(enumObjectTypes eManagerScreenObjectType)
        {
            IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(eManagerScreenObjectType);
            oManagerScreen.DisplayContainersMissingKeyData();
        }

        /// <summary>
        /// method searches the database and displays all the documents missing some key piece of information on the screen chosen by the currently selected tab on the left side.
        /// </summary>
        /// 
        /// <param name="eManagerScreenObjectType"> 
        /// tells the screen on which to perform the missing data fetching.
        /// 
        /// chosen from the tab view on the left side. It can have the following values:
        ///   <list type="bullet">
        ///     <item>
        ///        <description>
        ///        Receipts, 
        ///        </description>
        ///     </item>
        ///     <item> 
        ///        <description>
        ///           Invoices    
        ///        </description>
        ///     </item> 
        ///   </list>
        /// </param>
        /// 
        public static void displayDocumentsMissingKeyData(enumObjectTypes eManagerScreenObjectType)
        {
            IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(eManagerScreenObjectType);
            oManagerScreen.DisplayDocumentsMissingKeyData();
        }

        public enum enumLeftSideTabs
        {
            ScanWindow,
            BasicFind,
            AdvancedFind,

            /// <summary>
            /// This member shares the value 1 with BasicFind (ScanWindow 0, BasicFind 1,
            /// AdvancedFind 2, AdvancedFind_CM 1). A switch cannot list both as separate case
            /// labels, and ToString on the value 1 may return either name.
            /// </summary>
            AdvancedFind_CM = BasicFind
        }

        public static void sortContainers(enumObjectTypes eManagerScreenObjectType, enumObjectTypes eDocumentType)
        {
            IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(eManagerScreenObjectType);
            // The result of the sort dialog is ignored, so the steps below run after OK and after
            // Cancel alike.
            ccSortGrid popup = new ccSortGrid(oManagerScreen.GridManager.ContainerGridView);
            popup.ShowDialog(ccObjectManager.getMDI());

            ccGridView docGrid = oManagerScreen.GridManager.DocumentGridView;
            // Control states are only updated when the document grid has rows. With zero rows the
            // current enabling state is left as it was.
            if (docGrid.RowCount > 0)
            {
                // This uses the overload that takes a row count, so the enabling manager gets the
                // document grid's count, for example 3 for three rows.
                EnableOrDisableControlsBasedOnNewState(eDocumentType, AppState.Doc_Selected_Grid2, docGrid.RowCount);
            }

        }
        public static void sortDocuments(enumObjectTypes eManagerScreenObjectType)
        {
            IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(eManagerScreenObjectType);
            
            ccSortGrid popup = new ccSortGrid(oManagerScreen.GridManager.DocumentGridView);
            // The current row is refocused only when the user confirms the sort. Cancel leaves the
            // grid untouched.
            if (popup.ShowDialog(ccObjectManager.getMDI()) == DialogResult.OK)
            {
                oManagerScreen.GridManager.DocumentGridView.refocusCurrentRow();
            }

        }
        
        public static void autoSizeContainerGrid(enumObjectTypes eManagerScreenObjectType)
        {
            IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(eManagerScreenObjectType);
            oManagerScreen.GridManager.ContainerGridView.autoSizeColumnHeaders();
        }

        public static void autoSizeDocumentGrid(enumObjectTypes eManagerScreenObjectType)
        {
            IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(eManagerScreenObjectType);
            oManagerScreen.GridManager.DocumentGridView.autoSizeColumnHeaders();
        }

        public static void openContainersRecycleBin(enumObjectTypes eRecycleBinContainerType)
        {
            ccRecycleBinzForm popup = new ccRecycleBinzForm(eRecycleBinContainerType);
            // This is modal and owned by the main MDI window, so the call blocks until the recycle
            // bin closes.
            popup.ShowDialog(ccObjectManager.getMDI());
        }

        public static void openDocumentsRecycleBin(enumObjectTypes eRecycleBinContainerType, enumObjectTypes eManagerScreenObjectType)
        {
            ccRecycleBinzForm popup = new ccRecycleBinzForm(eRecycleBinContainerType);
            popup.ShowDialog(ccObjectManager.getMDI());

            // The active image viewer is reset to the manager screen's viewer only after the modal
            // recycle bin has closed.
            IManagerScreen oManagerScreen = (IManagerScreen)ccObjectManager.GetManagerScreen(eManagerScreenObjectType);
            ccObjectManager.setActiveImageViewer(oManagerScreen.getImageViewer());
        }

        /// <summary>
        /// This does nothing when no enabling manager is registered for the object type.
        /// </summary>
        private static void EnableOrDisableControlsBasedOnNewState(enumObjectTypes objectType, AppState state)
        {
            ControlEnablingManager manager = ccObjectManager.GetControlEnablingManager(objectType);
            if (manager != null)
            {
                manager.UpdateToNewState(state);
            }
        }

        /// <summary>
        /// Same as above, but it also passes the grid row count to the enabling manager.
        /// </summary>
        private static void EnableOrDisableControlsBasedOnNewState(enumObjectTypes objectType, AppState state, int rowCount)
        {
            ControlEnablingManager manager = ccObjectManager.GetControlEnablingManager(objectType);
            if (manager != null)
            {
                manager.UpdateToNewState(state, rowCount);
            }
        }
    }
}
