/*
 * Declares the form's information and left-side tab enums and holds one expense report container
 * shared across the process. It routes menu and toolbar clicks to the screen object reached
 * through ccObjectManager. The image import handler imports into the active viewer and then saves.
 */
using System;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.gui.controls;
using com.elmeren.printing;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Interfaces;
using MiraTro.QuickScanBroker;

namespace com.elmeren.gui.forms
{
	internal partial class ccExpenseReportManagerScreen : Form, IImageViewerHostScreen, IManagerScreen, IPrintDocument, IMakeScreenVisible
	{
		internal enum enumInformationTabs
		{
			UserProfile,
			Folder,
			Receipt
		}

		internal enum enumLeftSideTabs
		{
			ScanWindow,
			FindExpenseReports,
			FindReceipts
		}

		/// <summary>
		/// Static and built once when the type initializes, so every instance of this form shares
		/// the same container; the property has no setter, so callers cannot swap it out.
		/// </summary>
		private static ccERContainer oERContainer = new ccERContainer(enumObjectTypes.ERContainer);
		internal static ccERContainer ERContainer
		{
			get { return oERContainer; }
		}

		private void bbiFindFoldersMissingKeyData_Click(object sender, EventArgs e)
		{
			ccObjectManager.ExpenseReportManagerScreen.DisplayContainersMissingKeyData();
		}

		private void bbiFindReceiptsMissingKeyData_Click(object sender, EventArgs e)
		{
			ccObjectManager.ExpenseReportManagerScreen.DisplayDocumentsMissingKeyData();
		}

		private void imageToCurrentReceiptToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ccObjectManager.getActiveImageViewer().ImportImage();
			// Save runs only after ImportImage returns, so the save follows the import.
			ccObjectManager.ExpenseReportManagerScreen.Save();
		}

		/// <summary>
		/// Runs for any item clicked on the tool strip, whichever button it was.
		/// </summary>
		private void toolStrip_ItemClicked(System.Object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			ForceGridsCellSetToGuaranteeCellLostFocusAndDataBeingSaved();
		}
	}
}
