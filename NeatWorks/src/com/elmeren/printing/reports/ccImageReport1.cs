using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using DataDynamics.ActiveReports;
using com.elmeren.gui.controls.printing;

namespace com.elmeren.printing.reports
{
	/// <summary>
	/// The images report: one page per image page made by ccImageDistributor. The distributor has
	/// already placed the receipt images, their captions and (when asked for) the page numbers on
	/// each page image, so this report only lays the page images out on paper.
	/// </summary>
	internal class ccImageReport1 : DataDynamics.ActiveReports.ActiveReport
	{
		#region Variables
		private Detail Detail;
		private Picture oPageImage;

		/// <summary>
		/// Page images: in-memory JPEG streams or the names of image files.
		/// </summary>
		private readonly ArrayList olstImages;
		private int iCurrentImage;

		/// <summary>
		/// Number of the first image page, or -1 when page numbers are off. The distributor draws
		/// the numbers onto the page images from the same start page.
		/// </summary>
		private readonly int iStartPage;
		#endregion

		public ccImageReport1(ArrayList olstImages, int iStartPage, ccPrinterUserSelectionData oUserChoices)
		{
			this.olstImages = olstImages;
			this.iStartPage = iStartPage;

			InitializeReport();

			// The pages are whole sheets, so there are no margins; legal paper gets the taller page.
			this.PageSettings.Orientation = DataDynamics.ActiveReports.Document.PageOrientation.Portrait;
			this.PageSettings.Margins.Top = 0;
			this.PageSettings.Margins.Bottom = 0;
			this.PageSettings.Margins.Left = 0;
			this.PageSettings.Margins.Right = 0;
			if (oUserChoices.ePaperKind == PaperKind.Legal)
			{
				this.PageSettings.PaperKind = PaperKind.Legal;
				this.Detail.Height = 14f;
				this.oPageImage.Height = 14f;
			}
			else
			{
				this.PageSettings.PaperKind = PaperKind.Letter;
			}
		}

		public int StartPage
		{
			get { return this.iStartPage; }
		}

		#region Report Events
		private void ccImageReport1_FetchData(object sender, ActiveReport.FetchEventArgs eArgs)
		{
			if (this.olstImages == null || this.iCurrentImage >= this.olstImages.Count)
			{
				eArgs.EOF = true;
				return;
			}

			object oPage = this.olstImages[this.iCurrentImage++];
			MemoryStream oStream = oPage as MemoryStream;
			if (oStream != null)
			{
				oStream.Position = 0;
				this.oPageImage.Image = Image.FromStream(oStream);
			}
			else
			{
				// Read through a copy so the file is not kept locked by the image.
				this.oPageImage.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes((string)oPage)));
			}
			eArgs.EOF = false;
		}
		#endregion

		#region ActiveReports Designer generated code
		public void InitializeReport()
		{
			this.LoadLayout(this.GetType(), "com.elmeren.printing.reports.ccImageReport1.rpx");
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.oPageImage = ((DataDynamics.ActiveReports.Picture)(this.Detail.Controls[0]));
			this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.ccImageReport1_FetchData);
		}
		#endregion
	}
}
