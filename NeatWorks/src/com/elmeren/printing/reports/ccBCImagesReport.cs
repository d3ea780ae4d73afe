/*
 * Lays out the business card images of a list of contacts in an unbound report, two picture slots
 * to a detail record. The report engine calls DataInitialize once to create the fields, then
 * FetchData once per detail record. FetchData walks the contact list from a shared cursor and
 * fills the two slots with front and back images. A back image that finds both slots taken is
 * carried into the first slot of the next record. Detail_Format then shows only the pictures that
 * hold an image, and the footer numbers the pages from its own counter.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using com.elmeren.containers;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.image;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.printing.reports
{
	internal class ccBCImagesReport : DataDynamics.ActiveReports.ActiveReport
	{
		#region Properties
		// Report section handles
		private PageHeader PageHeader;
		private Detail Detail;
		private Picture oPbxBusinessCardSide1;
		private Picture oPbxBusinessCardSide2;
		private Label oBCLbl1;
		private Label oBCLbl2;
		private PageFooter PageFooter;
		private TextBox oTbxPageNumber;
		private const string sSEMI_COLON = ":";
		public const Byte FRONT_IMAGE  = 1;
		public const Byte BACK_IMAGE   = 2;
		public const Byte ATTACHMENTS_IMAGE = 4;
		public const Byte PHOTO_IMAGE  = 3;
		public const int iNO_ITEM_SELECTED = 0;
		/// <summary>
		/// Index of the next contact FetchData will read; it only grows, so each contact is visited
		/// once.
		/// </summary>
		private int iRecords;
		private ArrayList olstContacts;
		/// <summary>
		/// Back image held over from a record whose slots were full; while it is set, FetchData
		/// keeps producing records even after the last contact.
		/// </summary>
		private Image oSavedImage;
		private string sSavedName;
		private int iPageCounter = 1;

		#endregion

		 
		public ccBCImagesReport(bool bPortrait, ArrayList olstContactsA)
		{
			InitializeReport();

			// Margins and orientation are set after InitializeReport has loaded the layout.
			PageSettings.Margins.Top = 0.75f;
			PageSettings.Margins.Bottom = 0.25f;
			
			if (bPortrait)
			{
				this.PageSettings.Orientation = DataDynamics.ActiveReports.Document.PageOrientation.Portrait;
				PageSettings.Margins.Left   = 0.55f;
				PageSettings.Margins.Right  = 0.55f;
			}
			else
			{
				this.PageSettings.Orientation = DataDynamics.ActiveReports.Document.PageOrientation.Landscape;
				PageSettings.Margins.Left   = 1;
				PageSettings.Margins.Right  = 1;
			}

			iRecords = 0;
			this.olstContacts = olstContactsA;
		}

		private void ccBCImagesReport_FetchData(object sender, DataDynamics.ActiveReports.ActiveReport.FetchEventArgs eArgs)
		{
			ccObjectManager.getGridDescriptorManager( enumObjectTypes.CMInfoDescriptorManager);

			bool bSide1Set = false;
			bool bSide2Set = false;

			try
			{
				// The report ends only when every contact has been read and no held-over image is
				// still waiting.
				if ((iRecords == this.olstContacts.Count) &&
					(oSavedImage == null))
				{
					eArgs.EOF = true;
					return;
				}

				// Fields are cleared first, so a slot that gets no image this round does not show
				// the previous record's picture.
				Fields["BusinessCardSide1"].Value = null;
				Fields["BusinessCardSide2"].Value = null;
				oBCLbl1.Visible = false;
				oBCLbl2.Visible = false;

				//first check if there is a saved image
				if (oSavedImage != null)
				{
					Fields["BusinessCardSide1"].Value = oSavedImage;
					Fields["Label1"].Value = sSavedName;
					oBCLbl1.Visible = true;
					oPbxBusinessCardSide1.Visible = true;
					oSavedImage = null;
					sSavedName = null;
					bSide1Set = true;
				}

				// Reads contacts until the second slot is filled, so images from different
				// contacts can share one record. Only FRONT_IMAGE and BACK_IMAGE positions are
				// placed; images with other positions are passed over.
				while (!bSide2Set && iRecords < this.olstContacts.Count)
				{
					ccContact occContact = (ccContact)this.olstContacts[iRecords];
					iRecords++;
					ccContactLineItem oContactItem = (ccContactLineItem)occContact.getLineItem();
					ArrayList olstImages = oContactItem.DocumentImageManager.getImageList();

					if (olstImages.Count > 0)
					{
						for (int iIdx = 0; iIdx < olstImages.Count; iIdx++)
						{
							ccImageData occImageData = (ccImageData)olstImages[iIdx];
							if (occImageData.ImagePosition == FRONT_IMAGE)
							{							
								if (!bSide1Set)
								{
									setImage("BusinessCardSide1", occImageData);
									bSide1Set = true;
								}
								else
								{
									setImage("BusinessCardSide2", occImageData);
									bSide2Set = true;
								}
							}
							else if (occImageData.ImagePosition == BACK_IMAGE)
							{							
								// Builds the label prefix: LastName "Lee" and FirstName "Ana" give
								// "Lee, Ana - ". A blank first name gives "Lee - ". Both blank
								// give no prefix.
								string sFullName = oContactItem.LastName;
								if ((sFullName.Trim().Length != 0) && (oContactItem.FirstName.Trim() != ""))
									sFullName += ", ";

								sFullName += oContactItem.FirstName;
								if (sFullName.Trim().Length != 0)
									sFullName += " - ";

								if (!bSide2Set)
								{
									setImage("BusinessCardSide2", occImageData);
									Fields["Label2"].Value = sFullName + "Side 2 of 2";
									oBCLbl2.Visible = true;
									Fields["Label1"].Value = sFullName + "Side 1 of 2";
									oBCLbl1.Visible = true;
								}
								else
								{
									Fields["Label2"].Value = sFullName + "Side 1 of 2";
									oBCLbl2.Visible = true;

									saveImage(occImageData);
									sSavedName = sFullName + "Side 2 of 2"; 
								}
								
								bSide2Set = true;
							}
						}
					} 
				} //end while Contacts

				eArgs.EOF = false; 
			}
			catch (Exception)
			{
				// A failure while reading contacts or images ends the report and is passed on to
				// the caller, so no contact is left out unseen.
				eArgs.EOF = true;
				throw;
			}
		}

		/// <summary>
		/// Writes the image to memory as GIF and decodes a new Image from it. The rewind is needed
		/// because the decode starts at the stream position. The stream stays open because
		/// Image.FromStream needs it for as long as the image lives.
		/// </summary>
		private void setImage(string sCardSide, ccImageData imageData)
		{
			MemoryStream stream = new MemoryStream();
			imageData.Image.Save(stream, ImageFormat.Gif);
			stream.Position = 0;
			Fields[sCardSide].Value = Image.FromStream(stream);
		}

		private void saveImage(ccImageData oImageData)
		{
			MemoryStream stream = new MemoryStream();
			oImageData.Image.Save(stream, ImageFormat.Gif);
			// The held-over image is the source image object itself, not a GIF copy; FetchData
			// places it directly into slot 1.
			oSavedImage = oImageData.Image;
		}

		private void ccBCImagesReport_DataInitialize(object sender, System.EventArgs eArgs)
		{
			// These names must match the keys FetchData writes to.
			Fields.Add("BusinessCardSide1");
			Fields.Add("BusinessCardSide2");
			Fields.Add("Label1");
			Fields.Add("Label2");
		}

		private void PageFooter_Format(object sender, System.EventArgs eArgs)
		{
			oTbxPageNumber.Text = "Page " + iPageCounter;
			iPageCounter++;
		}

		private void Detail_Format(object sender, System.EventArgs eArgs)
		{
			// Visibility is decided again for each record from whether each picture control holds
			// an image.
			oPbxBusinessCardSide1.Visible = false;
			oPbxBusinessCardSide2.Visible = false;
			Image oImage = oPbxBusinessCardSide1.Image;
			if (oImage != null)
				oPbxBusinessCardSide1.Visible = true;

			oImage = oPbxBusinessCardSide2.Image;
			if (oImage != null)
				oPbxBusinessCardSide2.Visible = true;
		}

		#region ActiveReport Designer generated code
        public void InitializeReport()
		{
			// Controls are taken by index, so their order in the embedded layout must stay as
			// listed here.
			this.LoadLayout(this.GetType(), "com.elmeren.printing.reports.ccBCImagesReport.rpx");
			this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
			this.oPbxBusinessCardSide1 = ((DataDynamics.ActiveReports.Picture)(this.Detail.Controls[0]));
			this.oPbxBusinessCardSide2 = ((DataDynamics.ActiveReports.Picture)(this.Detail.Controls[1]));
			this.oBCLbl1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[2]));
			this.oBCLbl2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[3]));
			this.oTbxPageNumber = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.ccBCImagesReport_FetchData);
			this.DataInitialize += new System.EventHandler(this.ccBCImagesReport_DataInitialize);
			this.PageFooter.Format += new System.EventHandler(this.PageFooter_Format);
			this.Detail.Format += new System.EventHandler(this.Detail_Format);
		}
		#endregion
	}
}
