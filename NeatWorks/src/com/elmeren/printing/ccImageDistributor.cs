/*
 * Lays out the images of a batch of document records onto printer page bitmaps and returns the
 * pages as JPEG MemoryStreams or as paths of JPEG files on disk. The public Distribute sets shared
 * static state (canvas size, caption band height, caption prefix, paper kind), then one private
 * path runs: one image per page, four per page, or real size. Real size saves each prepared image
 * to a temp file, builds DistributorImage slots for them, plans the slots onto DistributorPages in
 * order or by best fit, spreads them with organize, and then draws each planned page from the temp
 * files. Images too tall for a page are cut into vertical strips laid side by side, continuing on
 * following pages when one page has too few columns. Every finished canvas goes through
 * ResizeAndReDPIIfNecessary, which scales it down by 96/300 and encodes it as JPEG. All state is
 * static, so the helpers rely on the public Distribute having run first, and two runs at once
 * would share it.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiraTro.Components.Branding;
using MiraTro.Components.Logging;
using com.elmeren.documents;
using com.elmeren.state;
using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages;
using com.elmeren.gui.controls.printing;

namespace com.elmeren.printing {
	/// <summary>
	/// All layout settings live in static fields written by the public Distribute and read by every
	/// helper, so a call's results depend on the fields that call itself set.
	/// </summary>
	internal class ccImageDistributor {
		/// <summary>
		/// Pixel size of caption and page-number text, on the 300-per-inch canvas.
		/// </summary>
		private const int FONTSIZE = 40;
		//parameters for upper thresholds
		private const int UPPERTHRESHOLD = 450;
		/// <summary>
		/// Crop-to-fit mode: an image taller than maxImageHeight by less than this many pixels is
		/// trimmed equally at top and bottom instead of being sliced.
		/// </summary>
		private const int UPPERTHRESHOLDFORCROP = 60;
		/// <summary>
		/// Chooses the output bitmap height (1056 or 1344) in ResizeAndReDPIIfNecessary.
		/// </summary>
		private static PaperKind _ePaperKind;
		/// <summary>
		/// One DistributorPair per prepared image, holding its one-based number within its record
		/// and the record's image count; indexed by Math.Abs(iPos)-1.
		/// </summary>
		private static ArrayList dpImageFooters;
		/// <summary>
		/// Pages finished so far in the fixed-size layouts; added to the start page number to label
		/// each page.
		/// </summary>
		private static int iPagesPrinted;
		/// <summary>
		/// Canvas height and width in pixels; every page bitmap is created at this size, so it
		/// includes the page-number band below pageHeight.
		/// </summary>
		private static int maxImageHeight;
		private static int maxImageWidth;
		/// <summary>
		/// Set from the user choice on each run; CreateDistributor and the fixed layouts read this
		/// field rather than a parameter.
		/// </summary>
		private static bool bPrintImageCaptions = true;
		/// <summary>
		/// One-based position of each prepared image's record within aElRecs, in the same order as
		/// dpImageFooters.
		/// </summary>
		private static ArrayList receiptNumbers;
		/// <summary>
		/// Caption prefix, "Document " or "Receipt ", picked from the active form.
		/// </summary>
		private static string sPrintRecordType;
		/// <summary>
		/// Height reserved for a caption or page number: TEXTHEIGHT normally, TEXTHEIGHTFORCROP in
		/// crop-to-fit mode.
		/// </summary>
		private static int textHeight;
		/// <summary>
		/// Letter canvas 2550 x 3300 and legal height 4200, i.e. 8.5 x 11 and 8.5 x 14 inches at
		/// 300 pixels per inch; ResizeAndReDPIIfNecessary turns 2550 x 3300 into 816 x 1056.
		/// </summary>
		private static readonly int PGHT = 3300;
		private static readonly int PGHTLEGAL = 4200;
		private static readonly int PGWD = 2550;
		/// <summary>
		/// Taken off the canvas width to give the usable width unless crop-to-fit is chosen.
		/// </summary>
		private static readonly int PHMARGIN = 313;
		/// <summary>
		/// Passed as imageMargin and halved in the private Distribute, so each side of a slot gets
		/// 10 pixels.
		/// </summary>
		private static readonly int PIMAGEMARGIN = 20;
		/// <summary>
		/// Gap between an image's bottom edge and its caption.
		/// </summary>
		private static readonly int PSPACEBEFOREFOOTER = 10;
		/// <summary>
		/// Taken off the canvas height unless crop-to-fit is chosen.
		/// </summary>
		private static readonly int PVMARGIN = 313;
		private static readonly int TEXTHEIGHT = 50;
		private static readonly int TEXTHEIGHTFORCROP = 175;

		/// <summary>
		/// Sets the usable area and caption band from paper kind, layout and size option, then
		/// hands off to the private overload. Example for Letter, fit to page: width 2550-313 =
		/// 2237, height 3300-313 = 2987; crop to fit uses the whole 2550 x 3300. The page number
		/// passed on is iStartPageNumber+1. Each returned element is a JPEG MemoryStream or, when
		/// distributeOnDisk is set, a file path.
		/// </summary>
		public static ArrayList Distribute(ArrayList aElRecs, PaperKind ePaperKind, enumImageOptions eDistributionOrder, int iStartPageNumber, ccPrinterUserSelectionData oUserChoices, ref int startImageNo, int totalImagesNo, int recsWritten, bool distributeOnDisk) {
			// Reset here because the fixed layouts count pages from zero for each run.
			iPagesPrinted = 0;
			_ePaperKind = ePaperKind;

			bPrintImageCaptions = oUserChoices.bIncludeImageCaptions;
			// The caption prefix depends on which form is active when printing starts.
			if (com.elmeren.state.ccObjectManager.getActiveForm() is ccDigitalDocManagerScreen) {
				sPrintRecordType = "Document ";
			} else {
				sPrintRecordType = "Receipt ";
			}

			//margins
			if (eDistributionOrder == enumImageOptions.PrintToSizeBestFit || eDistributionOrder == enumImageOptions.PrintToSizeInOrder) {	//according to size options
				// Crop to fit uses the full canvas width; every other case keeps the horizontal
				// margin.
				if (oUserChoices.ePrintSizeOptions == enumPrintSizeOptions.CropToFit)	//is the horizontal width exceeded
					maxImageWidth = PGWD;
				else
					maxImageWidth = PGWD - PHMARGIN;
			} else {	//fixed size 1/4 per page
				maxImageWidth = PGWD - PHMARGIN;
			}

			// Any paper kind other than Letter gets the legal height, 4200.
			if (ePaperKind == PaperKind.Letter) {
				if (eDistributionOrder == enumImageOptions.PrintToSizeBestFit || eDistributionOrder == enumImageOptions.PrintToSizeInOrder) {	//according to size options
					if (oUserChoices.ePrintSizeOptions == enumPrintSizeOptions.CropToFit)	//is the horizontal width exceeded
						maxImageHeight = PGHT;
					else
						maxImageHeight = PGHT - PVMARGIN;
				} else {	//fixed size 1/4 per page
					maxImageHeight = PGHT - PVMARGIN;
				}
			} else {
				if (eDistributionOrder == enumImageOptions.PrintToSizeBestFit || eDistributionOrder == enumImageOptions.PrintToSizeInOrder) {	//according to size options
					if (oUserChoices.ePrintSizeOptions == enumPrintSizeOptions.CropToFit)	//is the horizontal width exceeded
						maxImageHeight = PGHTLEGAL;
					else
						maxImageHeight = PGHTLEGAL - PVMARGIN;
				} else {	//fixed size 1/4 per page
					maxImageHeight = PGHTLEGAL - PVMARGIN;
				}
			}
			//
			if (eDistributionOrder == enumImageOptions.PrintToSizeBestFit || eDistributionOrder == enumImageOptions.PrintToSizeInOrder) {	//according to size options
				// Only the size-based layouts with crop to fit get the larger margin and caption
				// band.
				if (oUserChoices.ePrintSizeOptions == enumPrintSizeOptions.CropToFit) {
					textHeight = ccImageDistributor.TEXTHEIGHTFORCROP;
					// Crop path: margin 200 becomes 100 per side after halving, and captions get
					// 175 pixels.
					return Distribute(aElRecs, maxImageHeight, maxImageWidth, 200, eDistributionOrder, iStartPageNumber+1, bPrintImageCaptions, oUserChoices, ref startImageNo, totalImagesNo, recsWritten, distributeOnDisk);
				}
			}
			// All other layouts: 50-pixel captions and the 20-pixel margin, halved to 10.
			textHeight = TEXTHEIGHT;
			return Distribute(aElRecs, maxImageHeight, maxImageWidth, PIMAGEMARGIN, eDistributionOrder, iStartPageNumber+1, bPrintImageCaptions, oUserChoices, ref startImageNo, totalImagesNo, recsWritten, distributeOnDisk);
		}

		/// <summary>
		/// Reserves the page-number band, halves the margin and dispatches on layout. Any option
		/// other than the two fixed sizes goes to the real-size path, which keeps input order only
		/// for PrintToSizeInOrder and otherwise uses best fit.
		/// </summary>
		private static ArrayList Distribute(ArrayList aElRecs, int pageHeight, int pageWidth, int imageMargin, enumImageOptions eDistributionOrder, int iStartPageNumber,
			bool bImageCaptions, ccPrinterUserSelectionData oUserChoices, ref int startImageNo, int totalImagesNo, int recsWritten, bool distributeOnDisk) {
			// WriteImageToDisk saves into this folder, so it must exist before any page is
			// finished.
			if (distributeOnDisk) {
				CreateImageDirecotry();
			}
			iPagesPrinted = 0;
			if (oUserChoices.bIncludePageNumbers) {// Reserve jump from pageHeight
				// The page number is later drawn at y = pageHeight, so after this reduction it
				// lands in the band just below the image area. Example: Letter fit 2987-50 = 2937.
				pageHeight -= textHeight;
			}
			// Pixel units keep the text size fixed on the 300-per-inch canvas.
			Font fPageNo = new Font("Arial",FONTSIZE, GraphicsUnit.Pixel);
			// The margin is applied on both sides, so halving gives the per-side value.
			imageMargin /= 2;
			bool bInOrder = false;
			bPrintImageCaptions = bImageCaptions;
			if (eDistributionOrder == enumImageOptions.PrintToSizeInOrder) {
				bInOrder = true;
			}
			if (eDistributionOrder == enumImageOptions.PrintFixedSize1PerPage) {
				return DistributeFixedSize1PerPage(oUserChoices, pageHeight, bImageCaptions, aElRecs, pageWidth, recsWritten, iStartPageNumber, fPageNo, ref startImageNo, totalImagesNo, distributeOnDisk);
			}
			if (eDistributionOrder == enumImageOptions.PrintFixedSize4PerPage) {
				return Distribute4ImagesperPage(oUserChoices, pageHeight, imageMargin, bImageCaptions, aElRecs, pageWidth, recsWritten, iStartPageNumber, fPageNo, ref startImageNo, totalImagesNo, distributeOnDisk);
			}
			// startImageNo is passed by value on this path, so increments made while preparing
			// images stay inside the call.
			return DistributeRealSizeImages(distributeOnDisk, oUserChoices, pageHeight, imageMargin, bImageCaptions, aElRecs, pageWidth, recsWritten, iStartPageNumber, fPageNo, startImageNo, totalImagesNo, bInOrder);
		}

		/// <summary>
		/// Runs in three phases: prepare images (resize, save to temp files, build one or more
		/// DistributorImage slots each), plan slot positions across pages, and draw the planned
		/// pages. The footer lists are recreated because their indexes must match this run's image
		/// numbering.
		/// </summary>
		private static ArrayList DistributeRealSizeImages(bool distributeOnDisk, ccPrinterUserSelectionData oUserChoices, int pageHeight, int imageMargin, bool bImageCaptions, ArrayList aElRecs, int pageWidth, int recsWritten, int iStartPageNumber, Font fPageNo, int startImageNo, int totalImagesNo, bool bInOrder) {
			ArrayList aPages = new ArrayList();
			ArrayList aDI = new ArrayList();
			ArrayList aRemainingImages = new ArrayList();
			ArrayList aDP;
			dpImageFooters = new ArrayList();
			receiptNumbers = new ArrayList();

			// Temp files for prepared images go here and are reloaded by
			// PutImagesOnDistributedPages.
			CreateResizedImagesDirectory();
			List<string> imageFiles = ResizeImagesIfNeededAndCreateDistributor(aElRecs, oUserChoices, imageMargin, pageHeight, aDI, 
				bImageCaptions, startImageNo, totalImagesNo);
			ccInProgressDialog.SetProgressText("Distributing images");
			
			// Chooses slot positions only; nothing is drawn yet.
			aDP = Distribute(aDI, bInOrder, pageHeight, pageWidth);

			// The planning overload returns null only when it caught an exception.
			if (aDP == null) {
				throw new Exception("Distribution Unsuccessful!");
			}

			PutImagesOnDistributedPages(imageFiles, oUserChoices, imageMargin, pageHeight, bImageCaptions, aDP, recsWritten, aRemainingImages, iStartPageNumber, fPageNo, aPages, distributeOnDisk);
			// Forces collection after many large bitmaps have been made and dropped during
			// drawing.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			return aPages;
		}

		private static void CreateResizedImagesDirectory() {
			if (!Directory.Exists(ccNameFactory.PRINT_EXPORT_RESIZEDIMAGES_FOLDER)) {
				Directory.CreateDirectory(ccNameFactory.PRINT_EXPORT_RESIZEDIMAGES_FOLDER);
			}
		}

		/// <summary>
		/// Draws each planned page. A DistributorImage's iPos is the one-based prepared-image
		/// number, negated for continuation parts of a sliced image; the code treats negative
		/// iSliceHeight and iSliceWidth as a whole image. aRemainingImages holds, per sliced image,
		/// a pair of (strips drawn so far, iPos) so later parts know which strip to start from.
		/// </summary>
		private static void PutImagesOnDistributedPages(List<string> imageFiles, ccPrinterUserSelectionData oUserChoices, 
			int imageMargin, int pageHeight, bool bImageCaptions, ArrayList aDP, int recsWritten, ArrayList aRemainingImages, 
			int iStartPageNumber, Font fPageNo, ArrayList aPages, bool distributeOnDisk) {

			ArrayList aDI;
			DistributorPage DP;
			DistributorImage DI;
			// Captions use the active form's font family at the fixed pixel size.
			Font fImageCaption = new Font(ccObjectManager.getActiveForm().Font.FontFamily, FONTSIZE, FontStyle.Regular, GraphicsUnit.Pixel);
			int previousImageNumber = 0;
			System.Drawing.Image oneImage;
			String sCaptionText;
			int iX;
			int iY;
			DistributorPair pair;
			int iRecordNumber;
			int p;
			DistributorPair dp;

			for (int i = 0; i < aDP.Count; i++) {
				// Canvas is the full usable area, which also holds the page-number band under
				// pageHeight.
				Bitmap bmp = new Bitmap(maxImageWidth, maxImageHeight, PixelFormat.Format24bppRgb);
				Graphics gPage = Graphics.FromImage(bmp);
				gPage.Clear(Color.White);
				DP = (DistributorPage) aDP[i];
				aDI = DP.getDIs();

				for (int j = 0; j < aDI.Count; j++) {
					DI = (DistributorImage) aDI[j];
					// Math.Abs(iPos)-1 indexes imageFiles, dpImageFooters and receiptNumbers
					// alike, since all three were filled in preparation order.
					string imageFileName = imageFiles[Math.Abs(DI.iPos)-1];
					oneImage = System.Drawing.Image.FromFile(imageFileName);
					pair = (DistributorPair)dpImageFooters[Math.Abs(DI.iPos)-1];//one base//
					// Record number counts from recsWritten, so numbering continues across
					// batches.
					iRecordNumber = (int)receiptNumbers[Math.Abs(DI.iPos)-1] + recsWritten;//one base//
					if (DI.iSliceHeight < 0 && DI.iSliceWidth < 0) {	//normal image
						// If image plus both margins fits the slot, it sits one margin in;
						// otherwise it is centred. Example: slot 1000, margin 10: a 980 image
						// gives iX+10, a 990 image gives iX+(1000-990)/2 = iX+5.
						if (oneImage.Width + 2* imageMargin <= DI.iwd) {
							iX = DI.iX + imageMargin;
						} else {
							iX = DI.iX + (DI.iwd-oneImage.Width)/2;
						}
						if (bImageCaptions) {
							// Same rule vertically, with the caption band counted below the image.
							if (oneImage.Height + 2* imageMargin + textHeight <= DI.iht) {
								iY = DI.iY + imageMargin;
							} else {
								iY = DI.iY + (DI.iht-oneImage.Height-textHeight) / 2;
							}
						}
						else {
							if (oneImage.Height + 2* imageMargin <= DI.iht) {
								iY = DI.iY + imageMargin;
							} else {
								iY = DI.iY + (DI.iht-oneImage.Height) / 2;
							}
						}

						// A black rectangle 2 pixels larger on each side, drawn first, forms the
						// border around the image.
						gPage.FillRectangle(Brushes.Black, new Rectangle(iX-2, iY-2, oneImage.Width+4, oneImage.Height+4));
						gPage.DrawImage(oneImage, new Rectangle(iX, iY, oneImage.Width, oneImage.Height));
						if (bImageCaptions) {
							// The image number is shown only when the record has more than one
							// image.
							if (pair.val2 == 1) {
								sCaptionText = sPrintRecordType + iRecordNumber;
							} else {
								sCaptionText = sPrintRecordType + iRecordNumber+", Image "+pair.val1+" of "+pair.val2;
							}
							gPage.DrawString(sCaptionText, fImageCaption, Brushes.Black, iX, iY+oneImage.Height+PSPACEBEFOREFOOTER);
						}
					} else if (DI.iPos < 0 || (DI.iSliceHeight == DI.iht && DI.iSliceWidth == DI.iwd)) {	//top or middle part of a sliced image
						// First part: p is how many strip columns fit across the slot. Example:
						// slot 2237, image 700 wide, margin 10: 2237/720 = 3 columns.
						if (DI.iPos >= 0) {	//top part of a sliced image
							if (oneImage.Width+ 2* imageMargin > DI.iwd) {
								p = 1;
							} else {
								p = DI.iwd / (oneImage.Width+ 2* imageMargin);	//number of pieces
							}
							int iCnt = p;
							for (int iColnm = 0; iColnm < iCnt; iColnm++) {	//the column number
								int ah;
								if (bImageCaptions) {
									// Strip height: slot height less both margins and the caption
									// band.
									ah = DI.iht - 2* imageMargin - textHeight;
								} else {
									ah = DI.iht - 2* imageMargin;
								}
								// Column iColnm shows rows iColnm*ah to (iColnm+1)*ah of the
								// image, so strips read left to right down the image.
								Rectangle rImage = new Rectangle(0, iColnm*ah, oneImage.Width, ah);
								if (oneImage.Width+ 2* imageMargin > DI.iwd) {
									iX = DI.iX + (DI.iwd-oneImage.Width) / 2;
								} else {
									// Strips are spaced one image width plus two margins apart; a
									// strip wider than the slot is centred alone.
									iX = DI.iX + iColnm*(oneImage.Width+ 2* imageMargin) + imageMargin;
								}
								Rectangle rPage = new Rectangle(iX, imageMargin+DI.iY, oneImage.Width, ah);
								gPage.FillRectangle(Brushes.Black, new Rectangle(iX-2, imageMargin+DI.iY-2, oneImage.Width+4, ah+4));
								gPage.DrawImage(oneImage, rPage, rImage, GraphicsUnit.Pixel);
								if (bImageCaptions) {
									// Every column but the last says the image goes on beside it;
									// the last says it goes on overleaf.
									if (iColnm < (iCnt-1)) {
										if (pair.val2 == 1) {
											sCaptionText = sPrintRecordType+iRecordNumber+" (cntd. alongside)";
										} else {
											sCaptionText = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2+" (cntd. alongside)";
										}
									} else {
										if (pair.val2 == 1) {
											sCaptionText = sPrintRecordType+iRecordNumber+" (cntd. overleaf)";
										} else {
											sCaptionText = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2+" (cntd. overleaf)";
										}
									}
									gPage.DrawString(sCaptionText, fImageCaption, Brushes.Black, iX, imageMargin+DI.iY + ah + PSPACEBEFOREFOOTER);
								}
							}
							// Records that p strips are drawn; later parts find this entry through
							// their negated iPos.
							pair = new DistributorPair(p, DI.iPos);
							aRemainingImages.Add(pair);
						} else if (DI.iSliceHeight == DI.iht && DI.iSliceWidth == DI.iwd) {	//middle part of a sliced image
							if (oneImage.Width+ 2* imageMargin > DI.iwd) {
								p = 1;
							} else {
								p = DI.iwd / (oneImage.Width+ 2* imageMargin);	//number of pieces
							}
							int iCnt = p;
							dp = null;
							// Looks for the entry whose val2 equals this part's positive image
							// number.
							for (p = 0; p < aRemainingImages.Count; p++) {
								dp = (DistributorPair) aRemainingImages[p];
								if (dp.val2 == -1* DI.iPos) {
									break;
								}
							}
							int iRemainingImageStartLocation;
							if (bImageCaptions) {
								// Source start row = strips already drawn times strip height.
								// Example: 3 drawn, pageHeight 2937, margin 10, captions on:
								// 3*(2937-20-50) = 8601.
								iRemainingImageStartLocation = dp.val1*(pageHeight-2*imageMargin-textHeight);
							} else {
								iRemainingImageStartLocation = dp.val1*(pageHeight-2*imageMargin);
							}
							int ah;
							if (bImageCaptions) {
								ah = DI.iht - 2* imageMargin - textHeight;
							} else {
								ah = DI.iht - 2* imageMargin;
							}
							for (int iColnm = 0; iColnm < iCnt; iColnm++) {	//the column number
								Rectangle rImage = new Rectangle(0, iRemainingImageStartLocation+iColnm*ah, oneImage.Width, ah);
								if (oneImage.Width+ 2* imageMargin > DI.iwd) {
									iX = DI.iX + (DI.iwd-oneImage.Width) / 2;
								} else {
									iX = DI.iX + iColnm*(oneImage.Width+ 2* imageMargin) + imageMargin;
								}

								Rectangle rPage = new Rectangle(iX, imageMargin+DI.iY, oneImage.Width, ah);
								gPage.FillRectangle(Brushes.Black, new Rectangle(iX-2, imageMargin+DI.iY-2, oneImage.Width+4, ah+4));
								gPage.DrawImage(oneImage, rPage, rImage, GraphicsUnit.Pixel);
								if (bImageCaptions) {
									if (iColnm < (iCnt-1)) {
										if (pair.val2 == 1) {
											sCaptionText = sPrintRecordType+iRecordNumber+" (cntd. alongside)";
										} else {
											sCaptionText = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2+" (cntd. alongside)";
										}
									} else {
										if (pair.val2 == 1) {
											sCaptionText = sPrintRecordType+iRecordNumber+" (cntd. overleaf)";
										} else {
											sCaptionText = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2+" (cntd. overleaf)";
										}
									}
									gPage.DrawString(sCaptionText, fImageCaption, Brushes.Black, iX, imageMargin+DI.iY+ah+PSPACEBEFOREFOOTER);
								}
							}
							// Advances the drawn-strip count for the next part of this image.
							dp.val1 += iCnt;
						} else {	//bottom part of a sliced image
							p = DI.iwd / (DI.iwd-DI.iSliceWidth);	//number of pieces
							int iCnt = p;
							dp = null;
							for (p = 0; p < aRemainingImages.Count; p++) {
								dp = (DistributorPair) aRemainingImages[p];
								if (dp.val2 == -1* DI.iPos) {
									break;
								}
							}
							int iStart;
							if (bImageCaptions) {
								iStart = dp.val1*(pageHeight-2*imageMargin-textHeight);
							} else {
								iStart = dp.val1*(pageHeight-2*imageMargin);
							}
							int ah;
							if (bImageCaptions) {
								ah = DI.iht - 2* imageMargin - textHeight;
							} else {
								ah = DI.iht - 2* imageMargin;
							}

							for (int iColnm = 0; iColnm < iCnt; iColnm++) {	//the column number
								int ai;
								// The last column shows only the leftover height from
								// iSliceHeight; the others are full strips.
								if (iColnm+1 == iCnt) {
									if (bImageCaptions) {
										ai = DI.iSliceHeight - 2* imageMargin - textHeight;
									} else {
										ai = DI.iSliceHeight - 2* imageMargin;
									}
								} else {
									ai = ah;
								}
								if (oneImage.Width+ 2* imageMargin > DI.iwd) {
									iX = DI.iX + (DI.iwd-oneImage.Width) / 2;
								} else {
									iX = DI.iX + iColnm*(oneImage.Width+ 2* imageMargin) + imageMargin;
								}
								iY = DI.iY + imageMargin;
								Rectangle rImage = new Rectangle(0, iStart+iColnm*ah, oneImage.Width, ai);
								Rectangle rPage = new Rectangle(iX, imageMargin+DI.iY, oneImage.Width, ai);
								gPage.FillRectangle(Brushes.Black, new Rectangle(iX-2, imageMargin+DI.iY-2, oneImage.Width+4, ai+4));
								gPage.DrawImage(oneImage, rPage, rImage, GraphicsUnit.Pixel);
								if (bImageCaptions) {
									if (iColnm < (iCnt-1)) {
										if (pair.val2 == 1) {
											sCaptionText = sPrintRecordType+iRecordNumber+" (cntd. alongside)";
										} else {
											sCaptionText = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2+" (cntd. alongside)";
										}
									} else {
										if (pair.val2 == 1) {
											// The image's last strip gets no continuation note.
											sCaptionText = sPrintRecordType+iRecordNumber;
										} else {
											sCaptionText = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2;
										}
									}
									gPage.DrawString(sCaptionText, fImageCaption, Brushes.Black, iX, imageMargin+DI.iY+ai);
								}
							}
							dp.val1 += iCnt;
						}
					} else { //sliced images split vertically and horizontally. Middle is done.
						p = DI.iwd / (DI.iwd-DI.iSliceWidth);	//number of pieces
						int iCnt = p;
						iY = DI.iY + imageMargin;
						int ah;
						if (bImageCaptions) {
							ah = DI.iht - 2* imageMargin - textHeight;
						} else {
							ah = DI.iht - 2* imageMargin;
						}

						for (int iColnm = 0; iColnm < p; iColnm++) {	//the column number
							if (oneImage.Width+ 2* imageMargin > DI.iwd) {
								iX = DI.iX + (DI.iwd-oneImage.Width) / 2;
							} else {
								iX = DI.iX + iColnm*(oneImage.Width+ 2* imageMargin) + imageMargin;
							}
							Rectangle rImage;
							Rectangle rPage;
							int ai;
							if (iColnm+1 == iCnt) {
								if (bImageCaptions) {
									ai = DI.iSliceHeight - 2* imageMargin - textHeight;
								} else {
									ai = DI.iSliceHeight - 2* imageMargin;
								}
							} else {
								ai = ah;
							}

							// Each column reads the next ah rows of the image, and the last is cut
							// to the leftover height.
							rImage = new Rectangle(0, iColnm*ah, oneImage.Width, ai);
							rPage = new Rectangle(iX, imageMargin+DI.iY, oneImage.Width, ai);
							gPage.FillRectangle(Brushes.Black, new Rectangle(iX-2, imageMargin+DI.iY-2, oneImage.Width+4, ai+4));
							gPage.DrawImage(oneImage, rPage, rImage, GraphicsUnit.Pixel);
							if (bImageCaptions) {
								if (iColnm < (iCnt-1)) {
									if (pair.val2 == 1) {
										sCaptionText = sPrintRecordType+iRecordNumber+" (cntd. alongside)";
									} else {
										sCaptionText = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2+" (cntd. alongside)";
									}
								} else {
									if (pair.val2 == 1) {
										sCaptionText = sPrintRecordType+iRecordNumber;
									} else {
										sCaptionText = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2;
									}
								}
								gPage.DrawString(sCaptionText, fImageCaption, Brushes.Black, iX, imageMargin+DI.iY+ai);
							}
						}
					}

					oneImage.Dispose();

					if (previousImageNumber == 0) {
						previousImageNumber = Math.Abs(DI.iPos);
					} else if (previousImageNumber != Math.Abs(DI.iPos)) {
						previousImageNumber = Math.Abs(DI.iPos);
					}
				}
				if (oUserChoices.bIncludePageNumbers) {
					// Page labels follow the plan index, starting at the number passed in.
					gPage.DrawString("Page "+(iStartPageNumber+i).ToString(), fPageNo, Brushes.Black, maxImageWidth/2-200, pageHeight);
				}
				gPage.Dispose();
				// Scales the canvas to 96 per inch and appends it to aPages.
				ResizeAndReDPIIfNecessary(bmp, aPages, distributeOnDisk);
				bmp.Dispose();
			}
		}

		private static void CreateImageDirecotry() {
			if (!Directory.Exists(ccNameFactory.PRINT_EXPORT_IMAGE_FOLDER)) {
				Directory.CreateDirectory(ccNameFactory.PRINT_EXPORT_IMAGE_FOLDER);
			}
		}

		/// <summary>
		/// Builds the slot or slots for prepared image i, numbered i+1. Three cases: fits one page
		/// height; too tall but fits as side-by-side strips on one page; or spread over several
		/// pages, where the first part gets a full-page slot and later parts get negative iPos.
		/// </summary>
		private static void CreateDistributor(int i, System.Drawing.Image iMage, int pageHeight, int imageMargin, ArrayList aDI, bool bImageCaptions)
		{
			int newHeight;
			// Reads the static caption flag, which the private Distribute set equal to
			// bImageCaptions.
			if (bPrintImageCaptions) {
				newHeight = iMage.Height+textHeight;
			} else {
				newHeight = iMage.Height;
			}
			int newWidth = iMage.Width;

			// create an image distributor
			int width;
			// Example: 800 x 1200 image, captions on, margin 10, pageHeight 2937: newHeight 1250,
			// slot 820 wide and 1270 high.
			if (newHeight <= pageHeight) {
				width = newWidth+2*imageMargin > maxImageWidth ? maxImageWidth : newWidth+2*imageMargin;
				int height = newHeight+2*imageMargin > pageHeight ? pageHeight : newHeight+2*imageMargin;
				DistributorImage DI = new DistributorImage(height, width, i+1);
				aDI.Add(DI);
			} else {
				width = newWidth+2*imageMargin > maxImageWidth ? maxImageWidth : newWidth+2*imageMargin;
				// maxImageWidth/width is the number of strip columns per page (integer division).
				// Example: width 720 in 2237 gives 3, so total heights up to 3*2937 stay on one
				// page.
				if (newHeight+2*imageMargin <= pageHeight*(maxImageWidth/width)) {	//change size and insert the image.
					int YParts = 0;
					int iLeftHeight;
					int iReducingHeight;
					if (bImageCaptions) {
						iLeftHeight = newHeight-textHeight;
						iReducingHeight = pageHeight-textHeight-2*imageMargin;
					} else {
						iLeftHeight = newHeight;
						iReducingHeight = pageHeight-2*imageMargin;
					}
					// YParts counts full strips beyond the first, and iLeftHeight ends as the
					// height of the last. Example: 5000 rows, strip height 2867: YParts = 1,
					// leftover 2133.
					while (iLeftHeight > iReducingHeight) {
						iLeftHeight -= iReducingHeight;
						YParts += 1;
					}
					// Slot is a full page high and YParts+1 columns wide; with the example above,
					// 1440 wide with iSliceWidth 720.
					DistributorImage DI = new DistributorImage(pageHeight, width*(YParts+1), i+1);
					if (bImageCaptions) {
						DI.iSliceHeight = iLeftHeight+textHeight+2*imageMargin > pageHeight ? pageHeight : iLeftHeight+textHeight+2*imageMargin;
					} else {
						DI.iSliceHeight = iLeftHeight+2*imageMargin > pageHeight ? pageHeight : iLeftHeight+2*imageMargin;
					}
					DI.iSliceWidth = width*YParts;
					aDI.Add(DI);
				} else {	//broken into several pages and joined up.
					// Starts at 1, so after the loop YParts is the total strip count.
					int YParts = 1;
					int iLeftHeight;
					int iReducingHeight;
					if (bImageCaptions) {
						iLeftHeight = newHeight-textHeight;
						iReducingHeight = pageHeight-textHeight-2*imageMargin;
					} else {
						iLeftHeight = newHeight;
						iReducingHeight = pageHeight-2*imageMargin;
					}
					while (iLeftHeight > iReducingHeight) {
						iLeftHeight -= iReducingHeight;
						YParts += 1;
					}
					// The first part fills a whole page; its slice size equals the slot, which
					// marks it as a first part when drawing.
					DistributorImage DI = new DistributorImage(pageHeight, maxImageWidth, i+1);
					//first page
					DI.iSliceHeight = pageHeight;
					DI.iSliceWidth = maxImageWidth;
					aDI.Add(DI);
					//second page
					YParts -= maxImageWidth/width;
					do {
						YParts -= maxImageWidth/width;
						// More strips remain after this page, so it gets a full-page continuation
						// slot.
						if (YParts > 0) {
							DI = new DistributorImage(pageHeight, maxImageWidth, -i-1);
							DI.iSliceHeight = pageHeight;
							DI.iSliceWidth = maxImageWidth;
						} else {
							YParts += maxImageWidth/width;
							int height;
							if (bImageCaptions) {
								height = iLeftHeight+textHeight+2*imageMargin > pageHeight ? pageHeight : iLeftHeight+textHeight+2*imageMargin;
							} else {
								height = iLeftHeight+2*imageMargin > pageHeight ? pageHeight : iLeftHeight+2*imageMargin;
							}
							// Final part: full page high if it has several columns, otherwise just
							// the leftover height; iSliceWidth is one column less than the slot so
							// drawing can recover the column count.
							DI = new DistributorImage(YParts > 1 ? pageHeight : height, width*YParts, -i-1);
							DI.iSliceHeight = height;
							DI.iSliceWidth = YParts > 1 ? width*(YParts-1) : width;
							YParts -= maxImageWidth/width;
						}
						aDI.Add(DI);
					} while (YParts > 0);
				}
			}
		}

		/// <summary>
		/// For each image of each record: decode it, scale or crop it for the chosen size option,
		/// create its slots, save it to a numbered temp file, and note its caption data and record
		/// index. The returned file list, dpImageFooters and receiptNumbers all share preparation
		/// order.
		/// </summary>
		private static List<string> ResizeImagesIfNeededAndCreateDistributor(ArrayList aElRecs, ccPrinterUserSelectionData oUserChoices, int imageMargin, int pageHeight,
			ArrayList aDI, bool bImageCaptions, int startImageNo, int totalImagesNo) {
			Image oneImage;
			int oldHeight;
			int oldWidth;
			int newHeight;
			int newWidth;
			int sliceHeight;
			int i = 0;
			List<string> imageFiles = new List<string>();

			for (int iRecord = 0; iRecord < aElRecs.Count; iRecord++) {
				IDocumentWithImage oRec = aElRecs[iRecord] as IDocumentWithImage;
				for (int j = 0; j < oRec.DocumentImageManager.ImageCount; j++) {
					// The stream is used as returned by the image manager.
					MemoryStream ms = (MemoryStream)oRec.DocumentImageManager.getExistingImageData(j).ImageStream;

					oneImage = System.Drawing.Image.FromStream(ms);
					oldHeight = oneImage.Height;
					oldWidth = oneImage.Width;
					
					newHeight = -1;
					newWidth = -1;
					// Crop to fit: an image wider than the canvas is scaled to full width, keeping
					// proportions. Example: 3000 x 4000 with width 2550 gives height 3400.
					if (oUserChoices.ePrintSizeOptions == enumPrintSizeOptions.CropToFit) {	//crop to fit.
						if (oldWidth > maxImageWidth) {
							newHeight = oldHeight*maxImageWidth/oldWidth;
							newWidth = maxImageWidth;
							oneImage = resizeImage(oneImage, newWidth, newHeight);
						} else {
							newHeight = oldHeight;
							newWidth = oldWidth;
						}

						sliceHeight = maxImageHeight+UPPERTHRESHOLDFORCROP;

						// Only slightly tall images are cropped. Example: 3000 x 3900 scales to
						// 2550 x 3315, which is over 3300 and under 3360, so 7 rows come off the
						// top and 8 off the bottom; the 3400 image above would be sliced instead.
						if (newHeight < sliceHeight && newHeight > maxImageHeight) {
							oneImage = CropImageFromTopAndBottom(oneImage, maxImageHeight);
						}
					} else {	//fit to page.
						oldHeight = oneImage.Height;
						oldWidth = oneImage.Width;
						// Height with both margins and the caption band, compared with the usable
						// page height.
						int newCaptionedHeight = oldHeight + 2*imageMargin + textHeight;
						int horizanWidth = oldWidth + 2* imageMargin;
						int pageMaximumHeight = pageHeight;
						sliceHeight = maxImageHeight+UPPERTHRESHOLD;
						newHeight = -1;
						newWidth = -1;
						// compare page's width with image's width
						if (horizanWidth > maxImageWidth) {	//image width > page width
							newWidth = oldWidth;
							newHeight = oldHeight;
							// A slightly-too-tall image is scaled to fit the page. Example:
							// pageHeight 2937, limit 2987+450 = 3437; a 2000 x 3000 image gives
							// 3070, so it becomes 1911 x 2867.
							if (newCaptionedHeight > pageMaximumHeight && newCaptionedHeight < sliceHeight) {
								newWidth = newWidth * (pageHeight-2*imageMargin-textHeight) / newHeight;
								newHeight = pageHeight-2*imageMargin-textHeight;
							}

							// Then caps the width to the canvas less both margins, scaling height
							// by the same ratio.
							if (newWidth > (maxImageWidth-2*imageMargin)) {	//image and margin > page width
								newHeight = newHeight * (maxImageWidth-2*imageMargin) / newWidth;
								newWidth = maxImageWidth-2*imageMargin;
							}
						} else {	//image width <= page width
							if (newCaptionedHeight > pageMaximumHeight && newCaptionedHeight < sliceHeight) {
								newWidth = oldWidth * (pageHeight-2*imageMargin-textHeight) / oldHeight;
								newHeight = pageHeight-2*imageMargin-textHeight;
							}
						}

						// Width and height stay -1 when no scaling applies, so the image is kept
						// as loaded.
						if (newHeight > 0) {
							oneImage = resizeImage(oneImage, newWidth, newHeight);
						}
					}

					CreateDistributor(i, oneImage, pageHeight, imageMargin, aDI, bImageCaptions);
					startImageNo++;
					ccInProgressDialog.SetProgressText("Processing " + startImageNo + " of " + totalImagesNo + " images");
					// Incremented before naming, so files are image1, image2 and so on, matching
					// iPos = i.
					i++;

					// save the prepared image to a temporary file
					// GDI+ takes the name as it is: with the platform's separators, it names the file
					// in the folder made above also where '\' is no separator.
					string pngFileName = Path.Combine(ccNameFactory.PRINT_EXPORT_RESIZEDIMAGES_FOLDER, "image" + i + ".jpg").Replace('\\', Path.DirectorySeparatorChar);
					// Image.Save with only a path does not choose its format from the .jpg
					// extension.
					oneImage.Save(pngFileName);
					imageFiles.Add(pngFileName);

					DistributorPair pair = new DistributorPair(j+1, oRec.DocumentImageManager.ImageCount);

					dpImageFooters.Add(pair);

					receiptNumbers.Add(iRecord + 1);

					int imageIndex = j;
					
					oneImage.Dispose();
					ms.Dispose();
					// Releases the record's image data once its image has been prepared.
					oRec.DocumentImageManager.getExistingImageData(imageIndex).Dispose();
				}//imageCount			
			}
			return imageFiles;
		}

		/// <summary>
		/// Decodes a finished page stream and saves it as NRImg plus count+1; callers pass the
		/// current list length, so names run 1, 2, 3 in page order. The stream is disposed.
		/// </summary>
		private static string WriteImageToDisk(MemoryStream ms, int count)
		{
			string prefix = "NRImg";
			Image img = System.Drawing.Image.FromStream(ms);
			string fileName = Path.Combine(ccNameFactory.PRINT_EXPORT_IMAGE_FOLDER, prefix + (count + 1) + ".jpg").Replace('\\', Path.DirectorySeparatorChar);
			img.Save(fileName);
			img.Dispose();
			ms.Dispose();
			return fileName;
		}

		// each object stands for a block area which includes image, image margin and caption 
		private static ArrayList Distribute4ImagesperPage(ccPrinterUserSelectionData oUserChoices, int pageHeight, int imageMargin, bool bImageCaptions,
			ArrayList aElRecs, int pageWidth, int recsWritten, int iStartPageNumber, Font fPageNo, ref int startImageNo, int totalImagesNo, bool distributeOnDisk) {

			// Places up to four images on a 2 x 2 grid per page. Each image is shrunk to fit its
			// quadrant and centred there, a page is finished after every fourth image, and a last
			// partly filled page is finished after the loop.
			Image oneImage;
			int oldHeight;
			int oldWidth;
			int newHeight;
			int newWidth;
			int leftMargin;
			int lowMargin;
			int lineNumber = 0;

			// Undoes the halving done in the private Distribute, giving 20.
			imageMargin *= 2;

			ArrayList aDP = new ArrayList();	//save the pages
			int paperHeight = pageHeight;
			int paperWidth = pageWidth;
			Bitmap bmp = new Bitmap(maxImageWidth, maxImageHeight, PixelFormat.Format24bppRgb);
			Graphics gPage = Graphics.FromImage(bmp);
			gPage.Clear(Color.White);

			// Quadrant size. Example: Letter, no page numbers: height 2987/2-20-50 = 1423; width
			// 2237/2-20 = 1098.
			int imageOffYchg;
			if (bPrintImageCaptions) {
				imageOffYchg = paperHeight/2 - imageMargin - textHeight;
			} else {
				imageOffYchg = paperHeight/2 - imageMargin;
			}
			int imageOffXchg = paperWidth/2 - imageMargin;
			lineNumber = 0;

			int pressRun = 0;

			System.IO.MemoryStream ms;

			foreach (Object oRec in aElRecs) {
				IDocumentWithImage im = (IDocumentWithImage) oRec;
				pressRun += 1;
				for (int j = 0; j < im.DocumentImageManager.ImageCount; j++) {	//imageCount is numbers of images per one receipt.
					// load the image
					ms = (System.IO.MemoryStream)im.DocumentImageManager.getExistingImageData(j).ImageStream;

					oneImage = System.Drawing.Image.FromStream(ms);

					DistributorPair pair = new DistributorPair(j+1, im.DocumentImageManager.ImageCount);
					int iRecordNumber = pressRun+recsWritten;

					oldHeight = oneImage.Height;
					oldWidth = oneImage.Width;
					
					newHeight = -1;
					newWidth = -1;
					// Shrinks to the quadrant keeping proportions. Example: 2000 x 3000 becomes
					// 948 x 1423, which already fits the width.
					if (oldHeight > imageOffYchg) {
						newHeight = imageOffYchg;
						newWidth = oldWidth*newHeight/oldHeight;
						if (newWidth > imageOffXchg) {
							newWidth = imageOffXchg;
							newHeight = oldHeight*newWidth/oldWidth;
						}
					} else if (oldWidth > imageOffXchg) {
						newWidth = imageOffXchg;
						newHeight = oldHeight*newWidth/oldWidth;
					}
					if (newHeight > 0) {
						oneImage = resizeImage(oneImage, newWidth, newHeight);
					}
					oldHeight = oneImage.Height;
					oldWidth = oneImage.Width;

					// lineNumber 0 to 3 picks the top-left, top-right, bottom-left or bottom-right
					// quadrant.
					switch (lineNumber) 
					{
						case 0: // the first area in first line
							leftMargin = 0;
							lowMargin = 0;
							break;
						case 1: // the second area in first line
							leftMargin = imageOffXchg + imageMargin;
							lowMargin = 0;
							break;
						case 2: // the first area in second line
							leftMargin = 0;
							if (bPrintImageCaptions) {
								lowMargin = imageOffYchg + imageMargin + textHeight;
							} else {
								lowMargin = imageOffYchg + imageMargin;
							}
							break;
						case 3: // the second area in second line
							leftMargin = imageOffXchg + imageMargin;
							if (bPrintImageCaptions) {
								lowMargin = imageOffYchg + imageMargin + textHeight;
							} else {
								lowMargin = imageOffYchg + imageMargin;
							}
							break;
						default:
							leftMargin = 0;
							lowMargin = 0;
							break;
					}

					// Centres a smaller image inside its quadrant.
					if (oldWidth < imageOffXchg) {
						leftMargin += (imageOffXchg - oldWidth) / 2;
					}

					if (oldHeight < imageOffYchg) {
						lowMargin += (imageOffYchg - oldHeight) / 2;
					}

					// DrawImageWithBorder draws the frame at this spot and the image 2 pixels in.
					DrawImageWithBorder(oneImage, gPage, new System.Drawing.Rectangle(leftMargin, lowMargin, oldWidth, oldHeight));
					
					if (bImageCaptions) {
						String aStr = "";
						int iImageX = leftMargin;
						int iImageY = lowMargin + oldHeight + PSPACEBEFOREFOOTER;
						Font fImageCaption = new Font(ccObjectManager.getActiveForm().Font.FontFamily, FONTSIZE, FontStyle.Regular, GraphicsUnit.Pixel);
						if (pair.val2 == 1) {
							aStr = sPrintRecordType+iRecordNumber;
							gPage.DrawString(aStr, fImageCaption, Brushes.Black, iImageX, iImageY);
						} else {
							aStr = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2;
							gPage.DrawString(aStr, fImageCaption, Brushes.Black, iImageX, iImageY);
						}
					}

					oneImage.Dispose();
					ms.Dispose();
			
					// count 4 image spaces in one page
					lineNumber++;

					startImageNo = startImageNo + 1;
					ccInProgressDialog.SetProgressText("Processing "+startImageNo+" of "+totalImagesNo+" images");

					// Fourth image placed: label, scale and store the page, then start a fresh
					// canvas.
					if (lineNumber == 4) {
						if (oUserChoices.bIncludePageNumbers) {
							gPage.DrawString("Page "+(iStartPageNumber+iPagesPrinted), fPageNo, Brushes.Black, maxImageWidth/2-200, pageHeight);
						}
						iPagesPrinted++;
						gPage.Dispose();
						ResizeAndReDPIIfNecessary(bmp, aDP, distributeOnDisk);
						bmp.Dispose();
						//each four images do as a page in the aDP.
						bmp = new Bitmap(maxImageWidth, maxImageHeight, PixelFormat.Format24bppRgb);
						gPage = Graphics.FromImage(bmp);
						gPage.Clear(Color.White);
						lineNumber = 0;
						im.DocumentImageManager.getExistingImageData(j).Dispose();
					}	//lineFeed
				}	//imageCount
			}	//recordCount
			// Finishes a page that has between one and three images.
			if (lineNumber > 0) {
				if (oUserChoices.bIncludePageNumbers) {
					gPage.DrawString("Page "+(iStartPageNumber+iPagesPrinted), fPageNo, Brushes.Black, maxImageWidth/2-200, pageHeight);
				}
				iPagesPrinted++;
				gPage.Dispose();
				ResizeAndReDPIIfNecessary(bmp, aDP, distributeOnDisk);
				bmp.Dispose();
			}
			return aDP;
		}

		/// <summary>
		/// Gives each image its own page: shrinks it to the usable area less the caption band,
		/// keeping proportions, centres it with its caption, and finishes the page at once.
		/// </summary>
		private static ArrayList DistributeFixedSize1PerPage(ccPrinterUserSelectionData oUserChoices, int pageHeight, bool bImageCaptions, ArrayList aElRecs, int pageWidth, 
			int recsWritten, int iStartPageNumber, Font fPageNo, ref int startImageNo, int totalImagesNo, bool distributeOnDisk) {

			Image oneImage;
			int oldHeight;
			int oldWidth;
			int newHeight;
			int newWidth;
			int imageOffYchg;
			int imageOffXchg;
			int paperHeight = pageHeight;
			int paperWidth = pageWidth;
			ArrayList aDP = new ArrayList();	//save the pages

			// The caption band is taken from the height the image may use.
			if (bPrintImageCaptions) {
				imageOffYchg = paperHeight - textHeight;
			} else {
				imageOffYchg = paperHeight;
			}

			imageOffXchg = paperWidth;
			int pressRun = 0;
			System.Drawing.Font fImageCaption;

			System.IO.MemoryStream ms;

			foreach (Object oRec in aElRecs) {
				IDocumentWithImage im = (IDocumentWithImage) oRec;
				pressRun += 1;//one start//
				for (int j = 0; j < im.DocumentImageManager.ImageCount; j++) {	//imageCount is numbers of images per one receipt.
					// load the image
					ms = (System.IO.MemoryStream)im.DocumentImageManager.getExistingImageData(j).ImageStream;
					oneImage = System.Drawing.Image.FromStream(ms);
					DistributorPair pair = new DistributorPair(j+1, im.DocumentImageManager.ImageCount);
					int iRecordNumber = pressRun+recsWritten;//one start//
					//resize the image.
					oldHeight = oneImage.Height;
					oldWidth = oneImage.Width;
					
					newHeight = -1;
					newWidth = -1;
					// Same proportional fit as the four-per-page layout, against the whole usable
					// area.
					if (oldHeight > imageOffYchg) {
						newHeight = imageOffYchg;
						newWidth = oldWidth*newHeight/oldHeight;
						if (newWidth > imageOffXchg) {
							newWidth = imageOffXchg;
							newHeight = oldHeight*newWidth/oldWidth;
						}
					} else if (oldWidth > imageOffXchg) {
						newWidth = imageOffXchg;
						newHeight = oldHeight*newWidth/oldWidth;
					}
					if (newHeight > 0) {
						oneImage = resizeImage(oneImage, newWidth, newHeight);
					}
					oldHeight = oneImage.Height;
					oldWidth = oneImage.Width;

					//put image on a white back-ground in the middle of page
					int leftMargin = (int)Math.Round(pageWidth/2.0-oldWidth/2.0);
					int lowMargin;
					// Vertical centring counts the caption band, so image and caption together sit
					// in the middle.
					if (bImageCaptions) {
						lowMargin =  (int)Math.Round(pageHeight/2.0-(oldHeight+textHeight)/2.0);
					} else {
						lowMargin =  (int)Math.Round(pageHeight/2.0-oldHeight/2.0);
					}
					//rectangle
					Bitmap bmp = new Bitmap(maxImageWidth, maxImageHeight, PixelFormat.Format24bppRgb);
					Graphics gPage = Graphics.FromImage(bmp);
					gPage.Clear(Color.White);
					DrawImageWithBorder(oneImage, gPage, new System.Drawing.Rectangle(leftMargin, lowMargin, oldWidth, oldHeight));
					int iImageX = leftMargin;
					int iImageY = lowMargin + oldHeight + PSPACEBEFOREFOOTER;
					if (bPrintImageCaptions) {
						String sCaptionText;
						fImageCaption = new Font(ccObjectManager.getActiveForm().Font.FontFamily, FONTSIZE, FontStyle.Regular, GraphicsUnit.Pixel);
						if (pair.val2 == 1) {
							sCaptionText = sPrintRecordType+iRecordNumber;
						} else {
							sCaptionText = sPrintRecordType+iRecordNumber+", Image "+pair.val1+" of "+pair.val2;
						}
						gPage.DrawString(sCaptionText, fImageCaption, Brushes.Black, iImageX, iImageY);
					}
					oneImage.Dispose();
					ms.Dispose();
					if (oUserChoices.bIncludePageNumbers) {
						// Labelled before iPagesPrinted is incremented, so the first page gets
						// iStartPageNumber.
						gPage.DrawString("Page "+(iStartPageNumber+iPagesPrinted), fPageNo, Brushes.Black, maxImageWidth/2-200, pageHeight);
					}
					ResizeAndReDPIIfNecessary(bmp, aDP, distributeOnDisk);

					iPagesPrinted++;
					startImageNo = startImageNo + 1;
					ccInProgressDialog.SetProgressText("Processing " + startImageNo + " of " + totalImagesNo + " images");

					gPage.Dispose();
					oneImage.Dispose();
					bmp.Dispose();
					im.DocumentImageManager.getExistingImageData(j).Dispose();
				}
			}
			return aDP;
		}

		/// <summary>
		/// Keeps the middle maxImageHeight rows, cutting (Height-maxImageHeight)/2 rows off the top
		/// and the rest off the bottom. Indexed formats become 24-bit because Graphics.FromImage
		/// cannot draw on an indexed bitmap. The input image is disposed.
		/// </summary>
		private static Image CropImageFromTopAndBottom(Image iMage, int maxImageHeight)
		{
			Bitmap bmp = new Bitmap(iMage.Width, maxImageHeight, (iMage.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format24bppRgb : iMage.PixelFormat);
			bmp.SetResolution(iMage.HorizontalResolution, iMage.VerticalResolution);
			Graphics gr = Graphics.FromImage(bmp);
			gr.DrawImage(iMage, new Rectangle(0, 0, iMage.Width, maxImageHeight), 
					new Rectangle(0, (iMage.Height - maxImageHeight) / 2, iMage.Width, maxImageHeight), GraphicsUnit.Pixel);
			iMage.Dispose();
			gr.Dispose();
			return bmp;
		}

		/// <summary>
		/// The black fill covers r plus 4 pixels in each dimension and the image is drawn 2 pixels
		/// in, so the border sits outside the image and the block reaches 4 pixels past r.
		/// </summary>
		private static void DrawImageWithBorder(Image iMage, Graphics gPage, Rectangle r) {
			// Draw rectangle 2px distance from image edge
			gPage.FillRectangle(Brushes.Black, new Rectangle(r.X, r.Y, r.Width+4, r.Height+4));
			gPage.DrawImage(iMage, new Rectangle(r.X+2, r.Y+2, r.Width, r.Height));
		}

		/// <summary>
		/// Scales a 300-per-inch canvas by 96/300 into an 816-wide page (1056 high for Letter, 1344
		/// for Legal), centred on white, then encodes it as JPEG. Example: a 2237 x 2987 canvas
		/// becomes 715 x 955, placed at (50, 50). The input is disposed; the result is added to the
		/// list as a stream or a file path.
		/// </summary>
		private static void ResizeAndReDPIIfNecessary(Image iIn, ArrayList aListToAddTo, bool writeOnDisk)
		{
			Bitmap bmp = null;
			int iHeight = 0;
			if (_ePaperKind == PaperKind.Legal) {
				iHeight = 1344;//1056*4200/3300
			} else {
				iHeight = 1056;
			}

			if (iIn.PixelFormat != PixelFormat.Format1bppIndexed) {
				bmp = new Bitmap(816, iHeight, PixelFormat.Format24bppRgb);
			} else {
				bmp = new Bitmap(816, iHeight, PixelFormat.Format1bppIndexed);
			}
			Graphics gr = Graphics.FromImage(bmp);
			gr.Clear(Color.White);

			gr.InterpolationMode = InterpolationMode.HighQualityBicubic;

			int height = iIn.Height*96/300;
			int width = iIn.Width*96/300;

			gr.DrawImage(
				iIn, 
				new Rectangle((bmp.Width - width) / 2, (bmp.Height - height) / 2, width, height),
				new Rectangle(0, 0, iIn.Width, iIn.Height), 
				GraphicsUnit.Pixel); 

			gr.Dispose();
			iIn.Dispose();
			iIn = null;
			// Rewound so readers of the returned stream start at its first byte.
			MemoryStream ms = new MemoryStream();
			bmp.Save(ms, ImageFormat.Jpeg);
			ms.Position = 0;
			bmp.Dispose();
			
			if (writeOnDisk) {
				string imageFileName = WriteImageToDisk(ms, aListToAddTo.Count);
				aListToAddTo.Add(imageFileName);
			} else {
				aListToAddTo.Add(ms);
			}
		}

		#region my scaling methods
		/// <summary>
		/// Returns a scaled copy and disposes the original; if creating the copy throws, the error
		/// goes to the console and the original comes back unchanged.
		/// </summary>
		private static Image resizeImage(System.Drawing.Image iMage, int newWidth, int newHeight)
		{
			try
			{
				Bitmap bmp = new Bitmap(iMage, newWidth, newHeight);
				iMage.Dispose();
				return bmp;
			}
			catch (Exception e)
			{
				System.Console.WriteLine("Error in ccImageDistributor.resizeImage(): " + e);
				return iMage;
			}
		}
		#endregion

		/// <summary>
		/// Plans slot positions. In order: images fill the current page until one fails to fit,
		/// which opens a new page. Best fit: sliced parts are given their own pages first, then the
		/// lowest-scoring page and image pair is placed again and again, adding an empty page when
		/// nothing fits. organize then spreads the slots. Any exception is logged and null is
		/// returned.
		/// </summary>
		private static ArrayList Distribute(ArrayList aDI, bool bInOrder, int pageHeight, int pageWidth)
		{
			try
			{
				ArrayList aDP = new ArrayList();
				ArrayList newImages = new ArrayList();
				foreach (DistributorImage DI in aDI)
					newImages.Add(DI);

				if (bInOrder)
				{
					DistributorPage DP = null;
					// "NEW" opens a page with the next image; "OLD" tries to add it to the current
					// page.
					string nextct = "NEW";
					while (newImages.Count > 0)
					{
						if (nextct.Equals("NEW"))
						{
							DistributorImage DI = (DistributorImage) newImages[0];
							// Sliced parts use the page constructor that takes the image; other
							// images go in at location (0, 0).
							if (DI.iSliceHeight > 0)
							{
								DP = new DistributorPage(pageHeight, pageWidth, DI);
								newImages.RemoveAt(0);
								aDP.Add(DP);
							}
							else
							{
								DP = new DistributorPage(pageHeight, pageWidth);
								DP.insertDI(DI, new DistributorLocation(0, 0, 0));
								newImages.RemoveAt(0);
								aDP.Add(DP);
							}
							nextct = "OLD";
						}
						else
						{
							// The code treats a null location as no room on this page, which opens
							// a new page for the same image on the next pass.
							DistributorLocation dl = DP.analyzeDI((DistributorImage) newImages[0]);
							if (dl != null) 
							{
								DP.insertDI((DistributorImage) newImages[0], dl);
								newImages.RemoveAt(0);
							} 
							else 
							{
								nextct = "NEW";
							}
						}
					}
				}
				else
				{
					do
					{
						// Each call moves one sliced part, with any continuation pages chained
						// right after it, onto new pages; it stops when none has a slice height.
						if (!pickSlicedImage(aDP, newImages, pageHeight, pageWidth))
						{//stop once no sliced image parts are left to place
							break;
						}
					}while (newImages.Count > 0);
					while (newImages.Count > 0)
					{//picking image for best fit.
						// -1 means nothing fits any page, so an empty page is added and the search
						// runs again.
						int pickCount = pickBestFitImage(aDP, newImages);
						if (pickCount == -1)
						{
							addNewPage(aDP, pageHeight, pageWidth);//if there was no position after having finished to analyze all pages, add a new page
						}
					}
				}
				organize(aDP);//fit to the lower edge.
				return aDP;
			}
			catch (System.Exception ex)
			{
				ccErrorLogger.logError("ccImageDistributor", "Distribute", ex, "Error in Distibute (secondary)", false, true);
				System.Console.WriteLine("Error in ccImageDistributor.Distribute(): "+ex);
				return null;
			}
		}

		/// <summary>
		/// Finds the first slot in list order with iSliceHeight set and gives it a new page. If it
		/// spans the full page width and the next slot carries its negated iPos, that continuation
		/// gets the following page. Remaining parts have slice heights too, so later calls take
		/// them in list order. Returns whether anything was moved.
		/// </summary>
		private static bool pickSlicedImage(ArrayList aDP, ArrayList aDI, int pageHeight, int pageWidth) 
		{
			try{
				bool hasPicked = false;
				//the last part of a sliced image should preferentially be located on top.

				DistributorPage DP;
				DistributorImage DI;
				DistributorImage pre;
				for (int i = 0; i < aDI.Count; i++) 
				{
					DI = (DistributorImage) aDI[i];
					if (DI.iSliceHeight >= 0) 
					{
						DP = new DistributorPage(pageHeight, pageWidth, DI);
						aDP.Add(DP);
						aDI.RemoveAt(i);
						if (aDI.Count > i && DI.iSliceWidth == pageWidth) 
						{
							do 
							{
								pre = (DistributorImage) aDI[i];
								if (pre.iPos != -1*DI.iPos) 
								{
									break;
								}
								DP = new DistributorPage(pageHeight, pageWidth, pre);
								aDP.Add(DP);
								aDI.RemoveAt(i);
								DI = pre;
							} while (aDI.Count > i && DI.iSliceWidth == pageWidth);
						}
						hasPicked = true;
						break;
					}
				}
				return hasPicked;
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine("Error in ccImageDistributor.pickSlicedImage(): "+ex);
				return false;
			}
		}

		/// <summary>
		/// Shifts slots on each page. First vertically: getBottomMostImage gives [boundary y,
		/// image], and the image moves down by half the gap between its bottom and y; it then sets
		/// the next limit. Example: iY 100, iht 1000, y 1500 moves it down 200. Then horizontally:
		/// whole images are centred in the gap to their right, while a page holding a slice instead
		/// moves its first slot by getSlicedDistance. Exceptions go to the console and the pages
		/// are left as they are.
		/// </summary>
		private static void organize(ArrayList aDP) 
		{
			try{
				DistributorImage lastYdi = null;	//top
				DistributorPage DP;
				ArrayList alImgLocation;
				bool isNex0;
				int mnY;
				for (int i = 0; i < aDP.Count; i++) 
				{
					DP = (DistributorPage) aDP[i];
					mnY = DP.PGHT;	//paper height
					int y = 1; //all image's top Y
					while (y > 0) 
					{
						alImgLocation = DP.getBottomMostImage(lastYdi, mnY);
						if (alImgLocation != null) 
						{
							y = (int) alImgLocation[0];
							if (y > 0) 
							{
								lastYdi = (DistributorImage) alImgLocation[1];
								// Halving the gap leaves equal space above and below the moved
								// image.
								lastYdi.iY += (y - lastYdi.iY - lastYdi.iht) / 2;//move the page center Y.
								mnY = lastYdi.iY + lastYdi.iht;
							}
						}
					}
				}

				for (int i = 0; i < aDP.Count; i++) {
					DP = (DistributorPage) aDP[i];
					isNex0 = false;
					// The horizontal pass starts its limit at the right edge of the usable width.
					mnY = maxImageWidth;
					int x = 1;
					while (x > 0) 
					{
						alImgLocation = DP.getRightMostImage(mnY);
						if (alImgLocation != null) 
						{
							x = (int) alImgLocation[0];
							if (x > 0) 
							{
								lastYdi = (DistributorImage) alImgLocation[1];
								// Sliced slots keep their x so their strip columns stay aligned;
								// the page is marked for the later shift.
								if (lastYdi.iSliceHeight < 0) 
								{
									lastYdi.iX += (x - lastYdi.iX - lastYdi.iwd) / 2;
								} 
								else 
								{
									isNex0 = true;
								}
								mnY = lastYdi.iX + lastYdi.iwd;
							}
						}
					}
					if (isNex0) 
					{
						x = DP.getSlicedDistance();
						if (x > 0) 
						{
							lastYdi = DP.getImageAt(0);
							lastYdi.iX += x;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine("Error in ccImageDistributor.organize(): "+ex);
			}
		}

		/// <summary>
		/// Adds an empty page so the best-fit loop has a place for the next image.
		/// </summary>
		private static void addNewPage(ArrayList aDP, int pageHeight, int pageWidth) {
			DistributorPage DP = new DistributorPage(pageHeight, pageWidth);
			aDP.Add(DP);
		}

		//for the best fit, not table
		private static int pickBestFitImage(ArrayList aDP, ArrayList aDI) 
		{
			try
			{
				// Tries every image on every page and keeps the pair with the lowest analyzeDI
				// score below 100; on a tie the first pair found wins because of the strict
				// comparison. Returns 1 after placing it, or -1 when nothing fits or an exception
				// occurs.
				int iIndexForSelectedImage = -1; 
				int iIndexForSelectedPage = -1;
				// Locations scoring 100 or more are never chosen.
				int minScore = 100;
				DistributorPage DP;
				DistributorImage DI;
				DistributorLocation dl = null;
				DistributorLocation sl = null;
				for (int i = 0; i < aDP.Count; i++) 
				{
					DP = (DistributorPage) aDP[i];
					for (int j = 0; j < aDI.Count; j++) 
					{
						DI = (DistributorImage) aDI[j];
						dl = DP.analyzeDI(DI);
						if (dl != null && dl.score < minScore) 
						{
							minScore = dl.score;
							sl = dl;
							iIndexForSelectedImage = j;
							iIndexForSelectedPage = i;
						}
					}
				}
				if (iIndexForSelectedImage == -1) 
				{
					return -1;
				}
				DP = (DistributorPage) aDP[iIndexForSelectedPage];
				DP.insertDI((DistributorImage) aDI[iIndexForSelectedImage], sl);
				aDI.RemoveAt(iIndexForSelectedImage);
				return 1;
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine("Error in ccImageDistributor.pickBestFitImage(): "+ex);
				return -1;
			}
		}
	}
}
