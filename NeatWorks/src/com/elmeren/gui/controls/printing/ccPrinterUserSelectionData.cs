/*
 * Holds a user's print choices as public fields. The constructor loads twelve of them from the
 * current user session, and save writes the same twelve back; the rest keep their field
 * initializers. Equals, GetHashCode and CopyTo cover every field except eWhichButton, so a copy
 * compares equal to its source.
 */
using System;
using com.elmeren.state;
using com.elmeren.user;
using com.elmeren.gui.forms;
using System.Drawing.Printing;

namespace com.elmeren.gui.controls.printing
{
	internal class ccPrinterUserSelectionData
	{
		public enumPrintOptions ePrintOptions;
		public bool				bIncludeCoverPage = true;
		public bool				bIncludeImageCaptions = true;
		public bool				bIncludeComments = true;
		public bool				bPortrait = true;
		public bool				bTextWithImage;

		/// <summary>
		/// Field initializers run before the constructor body, so the session values replace these
		/// defaults. Fields the session does not supply, such as eWhichLineItems and the labels,
		/// keep them.
		/// </summary>
		public enumImageOptions	eImageOptions = enumImageOptions.PrintToSizeInOrder;
		public bool				bAlternatingLineColors;
		public enumWhichButton	eWhichButton;
		public bool				bIncludeExpenseReport = true;
		public bool				bPrintStandInForEmptyValues;
		public enumColumnWidth	eColumnWidth;
		public enumWhichLineItems	eWhichLineItems = enumWhichLineItems.EntireER;
		public bool				bPrintERComments = true;
		public bool				bTurnWordWrapOn;
		public enumBCPrintOptions	eBCPrintOptions;
		public enumPrintSizeOptions	ePrintSizeOptions;
		public PaperKind			ePaperKind;
		public	bool				bIncludePageNumbers = true;
		public  string				sDocumentLabel = "";
		public  string				sContainerLabel = "";

		public ccPrinterUserSelectionData()
		{
			ccUserSession oSession = ccObjectManager.getUserSession();

			ePrintOptions			= oSession.PrintOptions;
			eColumnWidth			= oSession.ColumnWidth;
			eImageOptions			= oSession.ImageOptions;
			bAlternatingLineColors	= oSession.AlternatingLineColors;
			bIncludeCoverPage		= oSession.IncludeCoverPage;
			bIncludeComments		= oSession.IncludeComments;
			bIncludePageNumbers		= oSession.IncludePageNos;
			bPortrait				= oSession.bPortrait;
			eBCPrintOptions			= oSession.eBCPrintOptions;
			ePrintSizeOptions		= oSession.ePrintSizeOptions;
			ePaperKind				= oSession.PaperKind;
			bIncludeImageCaptions	= oSession.IncludeImageCaption;
		}

		/// <summary>
		/// Writes only the fields the constructor loaded; the others are not written back to the
		/// session.
		/// </summary>
		public void save()
		{
			ccUserSession oSession = ccObjectManager.getUserSession();
			oSession.PrintOptions = ePrintOptions;
			oSession.ColumnWidth=eColumnWidth;
			oSession.ImageOptions=eImageOptions;
			oSession.AlternatingLineColors=bAlternatingLineColors;	
			oSession.IncludeCoverPage=bIncludeCoverPage;		
			oSession.IncludeComments=bIncludeComments;		
			oSession.IncludePageNos = bIncludePageNumbers;
			oSession.eBCPrintOptions = eBCPrintOptions;
			oSession.ePrintSizeOptions = ePrintSizeOptions;
			oSession.bPortrait = bPortrait;
			oSession.PaperKind = ePaperKind;
			oSession.IncludeImageCaption = bIncludeImageCaptions;
		}
		
		/// <summary>
		/// Returns false for null or any other type; the two labels are compared by value through
		/// string ==.
		/// </summary>
		public override bool Equals(System.Object o)
		{
			if(o == null)
			{
				return false;
			}
			
			ccPrinterUserSelectionData PUS = o as ccPrinterUserSelectionData;
			if (PUS == null)
			{
				return false;
			}
			
			if( (this.bAlternatingLineColors == PUS.bAlternatingLineColors) &&
				(this.bIncludeComments == PUS.bIncludeComments) &&
				(this.bIncludeCoverPage == PUS.bIncludeCoverPage) &&
				(this.bIncludeExpenseReport == PUS.bIncludeExpenseReport)&&
				(this.bIncludePageNumbers == PUS.bIncludePageNumbers)&&
				(this.bPortrait == PUS.bPortrait) &&
				(this.bPrintERComments == PUS.bPrintERComments) &&
				(this.bPrintStandInForEmptyValues == PUS.bPrintStandInForEmptyValues) &&
				(this.bTextWithImage == PUS.bTextWithImage) &&
				(this.bTurnWordWrapOn == PUS.bTurnWordWrapOn) &&
				(this.eBCPrintOptions == PUS.eBCPrintOptions) &&
				(this.eColumnWidth == PUS.eColumnWidth) &&
				(this.eImageOptions == PUS.eImageOptions) &&
				(this.ePaperKind == PUS.ePaperKind) &&
				(this.ePrintOptions == PUS.ePrintOptions) &&
				(this.ePrintSizeOptions == PUS.ePrintSizeOptions) &&
				(this.eWhichLineItems == PUS.eWhichLineItems) &&
				(this.sContainerLabel == PUS.sContainerLabel) &&
				(this.sDocumentLabel == PUS.sDocumentLabel) &&
				(this.bIncludeImageCaptions == PUS.bIncludeImageCaptions))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Hashes the same twenty fields that Equals compares, so equal objects get equal hashes.
		/// Both labels must be non-null here, because GetHashCode is called on them directly.
		/// </summary>
		public override int GetHashCode()
		{
			return (
				this.bAlternatingLineColors.GetHashCode() ^
				this.bIncludeComments.GetHashCode() ^
				this.bIncludeCoverPage.GetHashCode() ^
				this.bIncludeExpenseReport.GetHashCode() ^
				this.bIncludePageNumbers.GetHashCode() ^
				this.bPortrait.GetHashCode() ^
				this.bPrintERComments.GetHashCode() ^
				this.bPrintStandInForEmptyValues.GetHashCode() ^
				this.bTextWithImage.GetHashCode() ^
				this.bTurnWordWrapOn.GetHashCode() ^
				this.eBCPrintOptions.GetHashCode() ^
				this.eColumnWidth.GetHashCode() ^
				this.eImageOptions.GetHashCode() ^
				this.ePaperKind.GetHashCode() ^
				this.ePrintOptions.GetHashCode() ^
				this.ePrintSizeOptions.GetHashCode() ^
				this.eWhichLineItems.GetHashCode() ^
				this.sContainerLabel.GetHashCode() ^
				this.sDocumentLabel.GetHashCode() ^
				this.bIncludeImageCaptions.GetHashCode());
		}

		/// <summary>
		/// Copies the same twenty fields onto obj, which must not be null; obj's eWhichButton is
		/// left unchanged.
		/// </summary>
		public void CopyTo(ccPrinterUserSelectionData obj)
		{
			obj.bAlternatingLineColors = this.bAlternatingLineColors;
			obj.bIncludeComments = this.bIncludeComments;
			obj.bIncludeCoverPage = this.bIncludeCoverPage;
			obj.bIncludeExpenseReport = this.bIncludeExpenseReport;
			obj.bIncludePageNumbers = this.bIncludePageNumbers;
			obj.bPortrait = this.bPortrait;
			obj.bPrintERComments = this.bPrintERComments;
			obj.bPrintStandInForEmptyValues = this.bPrintStandInForEmptyValues;
			obj.bTextWithImage = this.bTextWithImage;
			obj.bTurnWordWrapOn = this.bTurnWordWrapOn;
			obj.eBCPrintOptions = this.eBCPrintOptions;
			obj.eColumnWidth = this.eColumnWidth;
			obj.eImageOptions = this.eImageOptions;
			obj.ePaperKind = this.ePaperKind;
			obj.ePrintOptions = this.ePrintOptions;
			obj.ePrintSizeOptions = this.ePrintSizeOptions;
			obj.eWhichLineItems = this.eWhichLineItems;
			obj.sContainerLabel = this.sContainerLabel;
			obj.sDocumentLabel = this.sDocumentLabel;
			obj.bIncludeImageCaptions = bIncludeImageCaptions;
		}
	}
}
