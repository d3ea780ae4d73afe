/*
 * Sets the enabled state of the export menu entries on the expense report manager screen from its
 * grid. Two methods handle context menus whose parent entries are looked up by name, and one
 * handles a toolbar drop-down. Each method reads the selected documents and the grid's selected
 * row count at the moment it is called. Callers must therefore invoke these just before the menu
 * is shown, so that the state matches the current selection.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.utilities;

namespace com.elmeren.gui.menus
{
    class MenuHelper
    {
        /// <summary>
        /// Does nothing when the menu has no "folderExport" entry. With an empty grid the whole
        /// parent is disabled. Otherwise the parent is enabled, and its children, except
        /// "nrxExport", are enabled only when exactly one row is selected and at least one document
        /// is selected.
        /// </summary>
        internal static void EnableOrDisableFolderExportContextMenuItems(ccContextMenu contextMenu, ccExpenseReportManagerScreen expenseReportManager)
        {
            MenuItem parentExport = contextMenu.MenuItems["folderExport"];

            if (parentExport != null)
            {
                if (expenseReportManager.GridManager.ContainerGridView.RowCount == 0)
                {
                    parentExport.Enabled = false;
                }
                else
                {
                    parentExport.Enabled = true;

                    List<acDocument> selectedDocuments = expenseReportManager.GetSelectedDocuments(GridSelectionSource.DocumentGrid);
                    int rowCount = expenseReportManager.GridManager.ContainerGridView.SelectedRowsCount;
                    bool bEnabled = true;

                    if (rowCount != 1 || selectedDocuments.Count == 0)
                    {
                        bEnabled = false;
                    }

                    foreach (MenuItem subMenuItem in parentExport.MenuItems)
                    {
                        // "nrxExport" is skipped, so it keeps whatever state it already had; for
                        // example, with two rows selected every other child is disabled while this
                        // one is left unchanged.
                        if (subMenuItem.Name != "nrxExport")
                            subMenuItem.Enabled = bEnabled;
                    }
                }
            }
        }

        internal static void EnableOrDisableReceiptExportContextMenuItems(ccContextMenu contextMenu, ccExpenseReportManagerScreen expenseReportManager)
        {
            MenuItem parentExport = contextMenu.MenuItems["receiptExport"];

            if (parentExport != null)
            {
                List<acDocument> selectedDocuments = expenseReportManager.GetSelectedDocuments(GridSelectionSource.DocumentGrid);
                int rowCount = expenseReportManager.GridManager.ContainerGridView.SelectedRowsCount;

                // Unlike the folder menu, zero selected rows does not disable the entry on its
                // own; only having no selected documents or more than one selected row does.
                if (selectedDocuments.Count == 0 || rowCount > 1)
                {
                    parentExport.Enabled = false;
                }
                else
                {
                    parentExport.Enabled = true;
                }
            }
        }

		public static void EnableOrDisableExportMenuItems(ToolStripMenuItem menuContainer, ccExpenseReportManagerScreen expenseReportManager)
		{            
			foreach (object item in menuContainer.DropDownItems)
			{
				ToolStripItem myItem = (ToolStripItem) item;
                List<acDocument> selectedDocuments = expenseReportManager.GetSelectedDocuments(GridSelectionSource.DocumentGrid);
                int rowCount = expenseReportManager.GridManager.ContainerGridView.SelectedRowsCount;

				// "bbiToNRX" is always enabled whatever the selection; every other item follows
				// the same rule as the receipt context menu.
				if (myItem.Name == "bbiToNRX")
				{
					myItem.Enabled = true;
				}
				else
				{
                    if (selectedDocuments.Count == 0 || rowCount > 1)
					{
						myItem.Enabled = false;
					}
					else
					{
						myItem.Enabled = true;
					}
				}
			}
		}
    }
}
