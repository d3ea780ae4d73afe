using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.io;
using com.elmeren.state;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Export;
using MiraTro.Components.Logging;
using MiraTro.QuickScanBroker;

namespace com.elmeren.utilities.import
{
	/// <summary>
	/// Brings files into the database: the suite's own NR files (folders or contacts with their
	/// documents) are read and saved, merging a folder into one of the same ID that already exists
	/// when the user wants that; copies of PDFs and images are handed to Quick Scan, which files
	/// them through the Inbox and then takes the copies away.
	/// </summary>
	internal class ImportManager : IDocumentExistsChecker, IDocumentMerge
	{
		private const string sCLASS_NAME = "ImportManager";

		private static bool bImportInProgress;

		/// <summary>
		/// Set while imported records are saved, so that records owned by the system user (the
		/// samples) are saved too.
		/// </summary>
		public static bool ImportInProgress
		{
			get { return bImportInProgress; }
		}

		#region Entry points

		/// <summary>
		/// Asks for a file of the given type and imports it.
		/// </summary>
		public static void ImportDocuments(enumNRFileTypes eNRFileType)
		{
			string sExtension = GetExtension(eNRFileType);
			OpenFileDialog oOpenFileDialog = new OpenFileDialog();
			oOpenFileDialog.RestoreDirectory = true;
			oOpenFileDialog.Filter = Application.ProductName + " files (*" + sExtension + ", *" + NativeFileFormatManager.sZIP_EXTENSION + ")|*" + sExtension + ";*" + NativeFileFormatManager.sZIP_EXTENSION;
			if (oOpenFileDialog.ShowDialog(ccObjectManager.getMDI()) == DialogResult.OK)
			{
				ImportDocuments(oOpenFileDialog.FileName);
			}
		}

		/// <summary>
		/// Imports one file, by its extension: an NR file (or a zip holding one), a PDF or an image.
		/// </summary>
		public static void ImportDocuments(string sFullPathName)
		{
			string sExtension = Path.GetExtension(sFullPathName).ToLower();
			if (sExtension == NativeFileFormatManager.sEXPENSE_REPORT_EXTENSION ||
				sExtension == NativeFileFormatManager.sDIGITAL_DOC_CONTAINER_EXTENSION ||
				sExtension == NativeFileFormatManager.sCONTACT_EXTENSION ||
				sExtension == NativeFileFormatManager.sZIP_EXTENSION)
			{
				new ImportManager().ImportNRFile(sFullPathName);
			}
			else if (PdfImportUtilities.FileIsAPdf(sFullPathName))
			{
				SendToQuickScan(new ImportPdfMessage(new List<PdfFileInfo>(new PdfFileInfo[] { new PdfFileInfo(PdfImportUtilities.CopyPdfAndRemoveDRM(sFullPathName, null), null) })));
			}
			else
			{
				SendToQuickScan(new ImportImageMessage(new List<FileInfo>(new FileInfo[] { new FileInfo(ImageImportUtilities.MakeATempCopyOfTheFile(sFullPathName)) })));
			}
		}

		#endregion

		#region NR files

		private static string GetExtension(enumNRFileTypes eNRFileType)
		{
			switch (eNRFileType)
			{
				case enumNRFileTypes.BusinessCards:
					return NativeFileFormatManager.sCONTACT_EXTENSION;
				case enumNRFileTypes.DigitalDocContainer:
					return NativeFileFormatManager.sDIGITAL_DOC_CONTAINER_EXTENSION;
				default:
					return NativeFileFormatManager.sEXPENSE_REPORT_EXTENSION;
			}
		}

		/// <summary>
		/// Saves every container of the file; returns them.
		/// </summary>
		public List<acContainer> ImportNRFile(string sFilePath)
		{
			List<acContainer> lstImported = new List<acContainer>();
			try
			{
				ccCursor.WaitCursor();
				bImportInProgress = true;
				ArrayList aoContainers = NativeFileFormatManager.ReadContainers(sFilePath);
				foreach (acContainer oContainer in aoContainers)
				{
					acDocument oExisting = null;
					if (DocumentExistsInDatabase(oContainer, ref oExisting) && ContainerContentsShouldBeMerged(oExisting))
					{
						MoveExistingDocumentsIntoNewContainer(oExisting, oContainer);
					}
					oContainer.save(true);
					ccObjectManager.getContainerCache(oContainer.ObjectType).addContainer(oContainer);
					lstImported.Add(oContainer);
				}
			}
			finally
			{
				bImportInProgress = false;
				ccCursor.Default();
			}

			// The active screen shows the imported records when they are of its kind.
			IManagerScreen oManagerScreen = ccObjectManager.getActiveForm() as IManagerScreen;
			if (oManagerScreen != null && lstImported.Count > 0 && oManagerScreen.ContainerCache == ccObjectManager.getContainerCache(lstImported[0].ObjectType))
			{
				oManagerScreen.ShowAllItems();
			}
			return lstImported;
		}

		#endregion

		#region IDocumentExistsChecker

		/// <summary>
		/// A container with the same ID that the program has loaded.
		/// </summary>
		public bool DocumentExistsInDatabase(acDocument document, ref acDocument existingDocument)
		{
			ccContainerCache oCache = ccObjectManager.getContainerCache(document.ObjectType);
			existingDocument = (oCache == null) ? null : oCache.getContainer(document.ID);
			return existingDocument != null && !ReferenceEquals(existingDocument, document);
		}

		public bool DocumentExistsInGrid(acDocument document, IManagerScreen managerScreen)
		{
			return managerScreen.ContainerCache.getContainer(document.ID) != null;
		}

		#endregion

		#region IDocumentMerge

		/// <summary>
		/// Documents of the existing container that the imported one lacks are kept in it.
		/// </summary>
		public void MoveExistingDocumentsIntoNewContainer(acDocument existingContainer, acDocument newContainer)
		{
			acContainer oExisting = (acContainer)existingContainer;
			acContainer oNew = (acContainer)newContainer;
			foreach (acDocument oDocument in oExisting.getAllDocuments())
			{
				if (oNew.getDocument(oDocument.ID) == null)
				{
					oNew.addDocument(oDocument);
				}
			}
		}

		public bool ContainerContentsShouldBeMerged(acDocument existingDoc)
		{
			return MessageBox.Show(ccObjectManager.getMDI(),
				"An item being imported already exists.  Click YES to keep the documents it holds now together with the imported ones, or NO to replace it with the imported item.",
				"Item Already Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		#endregion

		#region PDF and image files

		/// <summary>
		/// Quick Scan turns PDFs and images into Inbox items. A Quick Scan that is not running is
		/// started first.
		/// </summary>
		public static void SendToQuickScan(IMessage oMessage)
		{
			try
			{
				if (!SharedComponent.ServerIsRunning)
				{
					System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, MiraTro.Components.Branding.ccNameFactory.QUICKSCAN_EXECUTABLE));
					for (int i = 0; i < 30 && !SharedComponent.ServerIsRunning; i++)
					{
						Thread.Sleep(500);
					}
				}
				SharedComponent.Instance.SendMessageToServer(null, oMessage);
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASS_NAME, "SendToQuickScan(IMessage)", ex, "The file could not be handed to Quick Scan.", false, true);
			}
		}

		#endregion
	}
}
