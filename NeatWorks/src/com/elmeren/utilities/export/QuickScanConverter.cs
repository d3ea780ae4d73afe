using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using com.elmeren.documents;
using com.elmeren.documents.image;
using ElmeRen.Inbox.Data;
using MiraTro.Components.Branding;
using MiraTro.Components.Logging;
using MiraTro.Components.Scanning;
using MiraTro.QuickScanBroker;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.utilities
{
	/// <summary>
	/// Turns filed documents and Inbox items into Quick Scan items and hands them to Quick Scan:
	/// each item is written to the Quick Scan queue folder with copies of its page images, and the
	/// running Quick Scan is told to load it (a Quick Scan that is not running yet picks up its
	/// queue folder when it starts). Quick Scan then makes the PDF or files the item again.
	/// </summary>
	internal static class QuickScanConverter
	{
		private const string sCLASS_NAME = "QuickScanConverter";

		/// <summary>
		/// One item holding the images of all the documents, in order, for a searchable PDF.
		/// </summary>
		public static IQuickScanItem ExportDocumentsToQuickScanItem(WorkflowDocumentType docType, List<acDocument> documents)
		{
			IQuickScanItem item = NewItem(docType, QuickScanItemSource.PdfExport, true);
			foreach (acDocument document in documents)
			{
				IDocumentWithImage documentWithImage = document as IDocumentWithImage;
				if (documentWithImage == null || documentWithImage.DocumentImageManager == null)
				{
					continue;
				}
				ArrayList imageList = documentWithImage.DocumentImageManager.getImageList();
				foreach (IImageData imageData in imageList)
				{
					item.Pages.AddLast(NewPage(docType, imageData.ImageBuffer, imageData.OCRText));
				}
			}
			return item;
		}

		/// <summary>
		/// One Quick Scan item per Inbox item. bProcessAsNewScan sends the pages through Quick Scan's
		/// recognition again (reclassification); otherwise the item only becomes a PDF.
		/// </summary>
		public static IList<IQuickScanItem> ConvertInboxItemsForSendingToQuickScan(IList<IInboxItem> inboxItems, QuickScanItemSource source, bool bProcessAsNewScan)
		{
			IList<IQuickScanItem> items = new List<IQuickScanItem>();
			foreach (IInboxItem inboxItem in inboxItems)
			{
				IQuickScanItem item = NewItem(inboxItem.DocumentType, source, !bProcessAsNewScan);
				foreach (IQuickScanPage page in inboxItem.Pages)
				{
					item.Pages.AddLast(NewPage(inboxItem.DocumentType, page.ImageData, bProcessAsNewScan ? null : page.OcrText));
				}
				items.Add(item);
			}
			return items;
		}

		public static void SendToQuickScan(IQuickScanItem item)
		{
			SendToQuickScan(new List<IQuickScanItem>(new IQuickScanItem[] { item }));
		}

		public static void SendToQuickScan(IList<IQuickScanItem> items)
		{
			List<string> itemFiles = new List<string>();
			foreach (IQuickScanItem item in items)
			{
				itemFiles.Add(item.Serialize(ccNameFactory.QUICKSCAN_FOLDER));
			}

			if (SharedComponent.ServerIsRunning)
			{
				foreach (string itemFile in itemFiles)
				{
					SharedComponent.Instance.SendMessageToServer(null, new LoadItemMessage(itemFile));
				}
			}
			else
			{
				StartQuickScan();
			}
		}

		private static IQuickScanItem NewItem(WorkflowDocumentType docType, QuickScanItemSource source, bool bCreatePdf)
		{
			IQuickScanItem item = new QuickScanItem();
			item.DocumentType = docType;
			item.Source = source;
			item.CreatePdf = bCreatePdf;
			item.OpenPdfWhenDone = bCreatePdf;
			item.HighPriority = true;
			return item;
		}

		/// <summary>
		/// The page's image is copied into Quick Scan's own folder, so the document or Inbox item
		/// keeps its images whatever Quick Scan does with the copy.
		/// </summary>
		private static IQuickScanPage NewPage(WorkflowDocumentType docType, byte[] imageData, string ocrText)
		{
			IQuickScanPage page = new QuickScanPage(new PageDiskStorage(ccNameFactory.QUICKSCAN_FOLDER));
			page.DocumentType = docType;
			page.ImageData = imageData;
			page.OcrText = ocrText;
			return page;
		}

		private static void StartQuickScan()
		{
			string executable = Path.Combine(Application.StartupPath, ccNameFactory.QUICKSCAN_EXECUTABLE);
			try
			{
				if (File.Exists(executable))
				{
					Process.Start(new ProcessStartInfo(executable) { UseShellExecute = true });
				}
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASS_NAME, "StartQuickScan()", ex, "Quick Scan could not be started; its queue is loaded when it next starts.", false, true);
			}
		}
	}
}
