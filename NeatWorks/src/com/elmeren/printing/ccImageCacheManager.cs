/*
 * Builds the page image files for group printing and hands out their names in batches. Write runs
 * once per fill: it totals the images of the records that carry them, lets ccImageDistributor
 * produce the page file names, and records the page number after the last page. Enumerating yields
 * ArrayLists of up to BatchSize names. Erase and Dispose reset the names and delete export folders
 * so the cache can be written again or released.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Text.RegularExpressions;
using System.Drawing.Printing;


using com.elmeren.documents;
using MiraTro.Components.Branding;
using MiraTro.Components;
using MiraTro.Components.Logging;
using com.elmeren.gui.controls.printing;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.forms;

namespace com.elmeren.printing
{
	/// <summary>
	/// Cache code supporting Group printing.
	/// </summary>
	internal class ccImageCacheManager : IDisposable, IEnumerable
	{
		private ArrayList imageNames;
		private bool isWritten = false;
		private ArrayList elRecs;
		/// <summary>
		/// Constructor
		/// </summary>
		public ccImageCacheManager() : base()
		{
			this.imageNames = new ArrayList();
		}
		
		/// <summary>
		/// Set the source record collection for the Images
		/// </summary>
		public ArrayList Records
		{
			set
			{
				// Must be set before Write, which enumerates this list.
				this.elRecs = value;
			}
		}
		
		/// <summary>
		/// Defaults to one name per batch.
		/// </summary>
		private int batchSize = 1; 
		/// <summary>
		/// Size of the batch
		/// </summary>
		public int BatchSize
		{
			get{return this.batchSize;}
			set{this.batchSize = value;}
		}

		/// <summary>
		/// Total number of items
		/// </summary>
		public int Count
		{
			get{return this.imageNames.Count;}
		}
		
		/// <summary>
		/// Image Location indexer
		/// </summary>
		public string this[int i]
		{
			get
			{
				if (this.imageNames != null) 
				{
					// An index at or past Count returns null instead of throwing.
					if (this.imageNames.Count > i)
					{
						return (string)this.imageNames[i]; 
					}
				}
				return null; 
			}
		}
		
		public IEnumerator GetEnumerator ()
		{
			int i = 0; 
			while (i < this.Count) 
			{
				ArrayList tempFileNames;
				// Example: 5 names with BatchSize 2 yield ranges (0,2), (2,2), then (4,1), with
				// the last batch taking the remainder. BatchSize is expected to be positive, since
				// i advances by it.
				if (i+this.batchSize < this.Count) 
				{ 
					tempFileNames = this.imageNames.GetRange (i , this.batchSize);
				}
				else 
				{ 
					tempFileNames = this.imageNames.GetRange(i, this.Count - i );
				} 
				yield return tempFileNames;
				i += this.batchSize;
			}
		}
		
		/// <summary>
		/// Writes Images to files
		/// </summary>
		public void Write(int iStartPageNumber, ccPrinterUserSelectionData oUserChoices)
		{
		    try
		    {	
		        PaperKind ePaperKind = oUserChoices.ePaperKind;
		        enumImageOptions eImageOptions = oUserChoices.eImageOptions;
		        
				// Once written, later calls do nothing until Erase or Dispose clears isWritten.
				if (this.isWritten) return;

				int iProgressCount = 0;
				ccInProgressDialog.RunInProgressDialog("Verifying Images");
				int iTotalImageCount = 0;

				foreach(object o in this.elRecs)
				{
					IDocumentWithImage oRecWithImage = o as IDocumentWithImage;
					if (oRecWithImage != null)
					{
						// Records without images are skipped; the total feeds the distributor's
						// progress counting.
						iTotalImageCount += oRecWithImage.DocumentImageManager.ImageCount;
					}
				}
                              
				int nPageIndex = 0;
				this.imageNames = ccImageDistributor.Distribute(this.elRecs, ePaperKind, eImageOptions, iStartPageNumber, oUserChoices, ref iProgressCount, iTotalImageCount , nPageIndex , true);
				iStartPageNumber += this.imageNames.Count;
				GC.Collect();
				this.isWritten = true;
				// Holds the start page plus the pages written, e.g. start 1 with 4 image names
				// gives 5.
				NoOfPagesWritten = iStartPageNumber;
			}
			finally
			{
				// The progress dialog is stopped even if distribution throws.
				ccInProgressDialog.StopInProgressDialog();
			}
		}
		public int NoOfPagesWritten;
		#region IDisposable Members

		protected bool isDisposed;
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~ccImageCacheManager()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!this.isDisposed)
			{
				try
				{
					// Only an explicit Dispose touches the list and counters; the finalizer path
					// deletes just the folders.
					if (disposing)
					{
						this.imageNames.Clear();
						this.isWritten = false;
						NoOfPagesWritten = 0;
					}
				
					if (Directory.Exists(ccNameFactory.PRINT_EXPORT_IMAGE_FOLDER))
					{
						Directory.Delete(ccNameFactory.PRINT_EXPORT_IMAGE_FOLDER, true);
					}
				
					if (Directory.Exists(ccNameFactory.PRINT_EXPORT_RESIZEDIMAGES_FOLDER))
					{
						Directory.Delete(ccNameFactory.PRINT_EXPORT_RESIZEDIMAGES_FOLDER, true);
					}

				}
				catch (Exception error)
				{
					ccErrorLogger.logError("ccImageCacheManager", "Dispose", error, "Error in deleting images", false, false);
					// Errors are logged on both paths but rethrown only from an explicit Dispose,
					// not from the finalizer.
					if (disposing) throw;
				}
			}

			// Not reached when the error is rethrown, so a failed explicit Dispose can be
			// attempted again.
			this.isDisposed = true;
		}

		public void Erase()
		{
			try
			{
				// Deletes only the image folder, leaving the resized image folder that Dispose
				// also removes, and makes the cache writable again.
				if (Directory.Exists(ccNameFactory.PRINT_EXPORT_IMAGE_FOLDER))
				{
					Directory.Delete(ccNameFactory.PRINT_EXPORT_IMAGE_FOLDER, true);
				}
				
				this.imageNames.Clear();
				this.isWritten = false;
				NoOfPagesWritten = 0;
			}
			catch (Exception error)
			{
				ccErrorLogger.logError("ccImageCacheManager", "Dispose", error, "Error in deleting images", false, false);
				throw;
			}
		}
		
		#endregion
	}
}
