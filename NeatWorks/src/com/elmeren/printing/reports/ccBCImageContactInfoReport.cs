/*
 * Builds a printable ActiveReports report with one detail band per contact. Each band shows the
 * front and back business-card images, the name and address, two columns of labelled contact
 * fields, and the latest action item. The constructor loads the layout, gathers the column
 * controls into ordered slot lists, sets page settings and keeps the contact list. During a run,
 * DataInitialize declares the unbound fields, and FetchData fills them and the slot controls for
 * one contact per call while advancing iRecords. Detail Format then moves the action item rows,
 * BeforePrint sizes the border shape, and PageFooter Format numbers the pages.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Collections;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.image;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.printing.reports
{
	internal class ccBCImageContactInfoReport : ActiveReport
	{
		#region Private Data Members/Constants.
		private const string sSEMI_COLON = ":";
		/// <summary>
		/// Index of the next contact FetchData reads; set to 0 in the constructor and advanced once
		/// per fully filled record.
		/// </summary>
		private int iRecords;
		/// <summary>
		/// Number shown by the next footer, starting at 1 and incremented on each footer Format.
		/// </summary>
		private int iPageCounter = 1;

		/// <summary>
		/// ImagePosition values compared in FetchData: 1 fills the first card picture field and 2
		/// the second, while images with any other position are not placed by this report.
		/// </summary>
		public const byte FRONT_IMAGE = 1;
		public const byte BACK_IMAGE = 2;
		public const byte ATTACHMENTS_IMAGE = 0x04;

		public const byte PHOTO_IMAGE = 3;
    
		public const int iNO_ITEM_SELECTED = 0;

		/// <summary>
		/// Ordered slot lists built by setupContactManagerListData; index i in a textbox list pairs
		/// with index i in the matching label list, and FetchData fills slots from index 0 upward.
		/// </summary>
		private ArrayList olstCMSLeftTextBoxes;
		private ArrayList olstCMSRightTextBoxes;

		private ArrayList olstCMSLeftLabels;
		private ArrayList olstCMSRightLabels;

		/// <summary>
		/// Contacts to print, each cast to ccContact by FetchData; a null list is treated the same
		/// as an empty one, ending the data at once.
		/// </summary>
		private ArrayList olstContacts;

		/// <summary>
		/// Designer Y positions of the action item label and textbox, saved at construction so
		/// Detail_Format can restore them before shifting; without them, shifts would add up from
		/// record to record.
		/// </summary>
		private float fLblActionItemTop;
		private float fTbxActionItemTop;

		private DataDynamics.ActiveReports.Detail Detail;
		private Picture oPbxBusinessCardSide1;
		private Picture oPbxBusinessCardSide2;
		private TextBox oTbxName;
		private TextBox oTbxAddress;
		private TextBox oTbx2;
		private TextBox oTbx3;
		private TextBox oTbx4;
		private TextBox oTbx5;
		private TextBox oTbx6;
		private TextBox oTbx7;
		private TextBox oTbx8;
		private TextBox oTbxR3;
		private TextBox oTbxR4;
		private TextBox oTbxR5;
		private TextBox oTbxR6;
		private TextBox oTbxR7;
		private TextBox oTbxR8;
		private Shape Shape1;
		private TextBox oTbxR1;
		private TextBox oTbx1;
		private TextBox oTbxR2;
		private Label oLeftLbl1;
		private Label oLeftLbl2;
		private Label oLeftLbl3;
		private Label oLeftLbl4;
		private Label oLeftLbl5;
		private Label oLeftLbl6;
		private Label oLeftLbl7;
		private Label oLeftLbl8;
		private Label oRightLbl1;
		private Label oRightLbl2;
		private Label oRightLbl3;
      private Label oRightLbl4;
		private Label oRightLbl5;
		private Label oRightLbl6;
		private Label oRightLbl7;
		private Label oRightLbl8;
		private Label oLblActionItem;
		private TextBox oTbxActionItem;
		private PageHeader PageHeader;
		private PageFooter PageFooter;
		private TextBox oTbxPageNumber;
		#endregion

		#region Constructor.
		public ccBCImageContactInfoReport( bool bPortrait, ArrayList olstContactsA)
		{
			// Layout loading must come first, because setupContactManagerListData stores the
			// control fields that InitializeReport assigns, and the saved tops read the loaded
			// positions.
			InitializeReport();
			setupContactManagerListData();
			fLblActionItemTop = oLblActionItem.Location.Y;
			fTbxActionItemTop = oTbxActionItem.Location.Y;

			// Portrait uses side margins of 0.38 and 0.32, while landscape uses 1 on each side;
			// top and bottom are the same for both.
			PageSettings.Margins.Top = (float) 0.75;
			PageSettings.Margins.Bottom = (float) 0.25;
			if (bPortrait == true)
			{
				PageSettings.Orientation = PageOrientation.Portrait;
				PageSettings.Margins.Left = (float) 0.38;
				PageSettings.Margins.Right = (float) 0.32;
			}
			else
			{
				PageSettings.Orientation = PageOrientation.Landscape;
				PageSettings.Margins.Left = (float) 1;
				PageSettings.Margins.Right = (float) 1;
				// In landscape, a page break follows every detail band, so each contact prints on
				// its own page.
				Detail.NewPage = DataDynamics.ActiveReports.NewPage.After;
			}

			iRecords = 0;
			olstContacts = olstContactsA;
		}
		#endregion

		#region Private Methods.
		/// <summary>
		/// Sets up the list/collection that is used to cycle through the Contact Manager textboxes.
		/// This will allow the control (i.e. the UI) to determine the order in which the textboxes 
		/// are populated with data
		/// </summary>
		private void setupContactManagerListData()
		{
			// Each list gets eight controls in slot order, and that order decides where FetchData
			// writes each visible field, independent of the control order in Detail.Controls.
			olstCMSLeftTextBoxes = new ArrayList();
			olstCMSRightTextBoxes = new ArrayList();
			
			olstCMSLeftLabels = new ArrayList();
			olstCMSRightLabels = new ArrayList();

			// This is the left column
			olstCMSLeftTextBoxes.Add(oTbx1);
			olstCMSLeftTextBoxes.Add(oTbx2);
			olstCMSLeftTextBoxes.Add(oTbx3);
			olstCMSLeftTextBoxes.Add(oTbx4);
			olstCMSLeftTextBoxes.Add(oTbx5);
			olstCMSLeftTextBoxes.Add(oTbx6);
			olstCMSLeftTextBoxes.Add(oTbx7);
			olstCMSLeftTextBoxes.Add(oTbx8);
			
			// This is the right column
			olstCMSRightTextBoxes.Add(oTbxR1);
			olstCMSRightTextBoxes.Add(oTbxR2);
			olstCMSRightTextBoxes.Add(oTbxR3);
			olstCMSRightTextBoxes.Add(oTbxR4);
			olstCMSRightTextBoxes.Add(oTbxR5);
			olstCMSRightTextBoxes.Add(oTbxR6);
			olstCMSRightTextBoxes.Add(oTbxR7);
			olstCMSRightTextBoxes.Add(oTbxR8);

			// This is the left column
			olstCMSLeftLabels.Add(oLeftLbl1);
			olstCMSLeftLabels.Add(oLeftLbl2);
			olstCMSLeftLabels.Add(oLeftLbl3);
			olstCMSLeftLabels.Add(oLeftLbl4);
			olstCMSLeftLabels.Add(oLeftLbl5);
			olstCMSLeftLabels.Add(oLeftLbl6);
			olstCMSLeftLabels.Add(oLeftLbl7);
			olstCMSLeftLabels.Add(oLeftLbl8);
			
			// This is the right column
			olstCMSRightLabels.Add(oRightLbl1);
			olstCMSRightLabels.Add(oRightLbl2);
			olstCMSRightLabels.Add(oRightLbl3);
			olstCMSRightLabels.Add(oRightLbl4);
			olstCMSRightLabels.Add(oRightLbl5);
			olstCMSRightLabels.Add(oRightLbl6);
			olstCMSRightLabels.Add(oRightLbl7);
			olstCMSRightLabels.Add(oRightLbl8);
		}
		#endregion

		#region Delegate Event Handlers.
		/// <summary>
		/// Handles the FetchData event.
		/// </summary>
		private void ccBCImageContactInfoReport_FetchData(object sender, FetchEventArgs eArgs)
		{
			// The descriptors read from this manager decide, per field name, whether that field
			// appears and what label text it gets.
			ccGridDescriptorManager oDescriptors = ccObjectManager.getGridDescriptorManager(enumObjectTypes.CMInfoDescriptorManager);
			ccGridDescriptor oDescriptor;
			// These flags record whether a matching image was found, so that a contact lacking a
			// side sets that picture field to null instead of leaving the value it held for the
			// previous record.
			bool bFrontImage = false;
			bool bBackImage = false;
			
			try
			{
				// The report has no data source, so FetchData pulls one contact per call. Once
				// iRecords passes the last contact, this sets end of data. On an empty list, no
				// detail is printed.
				if (olstContacts == null || iRecords >= olstContacts.Count)
				{
					eArgs.EOF = true;
					return;
				}
				// The casts expect every list entry to be a ccContact whose line item is a
				// ccContactLineItem; anything else throws InvalidCastException, which the catch
				// below turns into end of data and rethrows.
				ccContact oContact = (ccContact) olstContacts[iRecords];
                ccContactLineItem oCon = (ccContactLineItem)oContact.getLineItem();

				// See the images associated with this Contact
                System.Collections.ArrayList oImages = oCon.DocumentImageManager.getImageList();
				if (oImages.Count > 0)
				{
					for(int i = 0; i < oImages.Count; i++)
					{
                        ccImageData oImage = (ccImageData)oImages[i];

						// If several images share a position, the last one in the list wins, since
						// each overwrites the same field.
						if (oImage.ImagePosition == FRONT_IMAGE)
						{
							Image oPhoto = oImage.Image;
							MemoryStream oStream = new MemoryStream();
							// The image is re-encoded as GIF into memory and read back as a new
							// Image; Position is reset to 0 because Save leaves the stream at its
							// end, and the image made by Image.FromStream relies on the stream
							// staying open while it is used.
							oPhoto.Save(oStream, ImageFormat.Gif);
							oStream.Position = 0;
							Fields["BusinessCardSide1"].Value = Image.FromStream(oStream);
							
							bFrontImage = true;
						}
						else if (oImage.ImagePosition == BACK_IMAGE)
						{
							Image oPhoto = oImage.Image;
							MemoryStream oStream = new MemoryStream();
							oPhoto.Save(oStream, ImageFormat.Gif);
							oStream.Position = 0;
							Fields["BusinessCardSide2"].Value = Image.FromStream(oStream);
						
							bBackImage = true;
						}
					}					
				}

				if (bFrontImage == false)
				{
					Fields["BusinessCardSide1"].Value = null;
				}
				if (bBackImage == false)
				{
					Fields["BusinessCardSide2"].Value = null;
				}

				Fields["Name"].Value  = oCon.FullName; 

				// The three branches build the same four-line address (street 1, street 2,
				// city/state/zip, country) and differ only in the text between city and state:
				// nothing when CityId is 0, a space when StateId is 0, and a comma and space
				// otherwise, giving a third line like City, ST 12345.
				if (oCon.CityId == 0)
				{
					// No City Name available
					Fields["Address"].Value = 
							oCon.Street1 + "\r\n" +
							oCon.Street2 + "\r\n" +
							ccObjectManager.getListManager().getList(enumObjectTypes.CityId).GetItemById(oCon.CityId).ItemValue + 
							ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetItemById(oCon.StateId).ItemValue +
							" " + oCon.Zip + "\r\n" +
							ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetItemById(oCon.CountryId).ItemValue;
				}
				else if (oCon.StateId == 0)
				{
					// No State Name available
					Fields["Address"].Value = 
							oCon.Street1 + "\r\n" +
							oCon.Street2 + "\r\n" +
							ccObjectManager.getListManager().getList(enumObjectTypes.CityId).GetItemById(oCon.CityId).ItemValue + 
							" " + ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetItemById(oCon.StateId).ItemValue +
							" " + oCon.Zip + "\r\n" +
							ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetItemById(oCon.CountryId).ItemValue;
				}
				else
				{
					Fields["Address"].Value = 
							oCon.Street1 + "\r\n" +
							oCon.Street2 + "\r\n" +
							ccObjectManager.getListManager().getList(enumObjectTypes.CityId).GetItemById(oCon.CityId).ItemValue + 
							", " + ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetItemById(oCon.StateId).ItemValue +
							" " + oCon.Zip + "\r\n" +
							ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetItemById(oCon.CountryId).ItemValue;
				}

				// The left column has eight candidate fields (display name, five phones, email,
				// url), so at most eight are visible and iTBXIndex stays within 0..7; a hidden
				// field takes no slot, so later fields move up.
				int iTBXIndex = 0;
						
				// Let's take that data and put it/load it into the controls that we have configured on the 
				// word template
				oDescriptor = oDescriptors.GetDescriptor("DisplayName");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.DisplayName, true);
					iTBXIndex++;
				}

				oDescriptor = oDescriptors.GetDescriptor("FullPhone1");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.FullPhone1, true);							
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("FullPhone2");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.FullPhone2, true);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("FullPhone3");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.FullPhone3, true);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("FullPhone4");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.FullPhone4, true);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("FullPhone5");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.FullPhone5, true);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("FullEmail");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.FullEmail, true);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("FullUrl");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.FullUrl, true);
					iTBXIndex++;
				}

				// The right column restarts at slot 0 and also has eight candidates, from title
				// through date modified.
				iTBXIndex = 0;

				oDescriptor = oDescriptors.GetDescriptor("TitleId");
				if (oDescriptor.IsVisible == true)
				{
					// List-backed fields show the ItemValue looked up by id in the matching list
					// rather than the raw id.
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.TitleId).GetItemById(oCon.TitleId).ItemValue, false);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("Company");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.Company, false);
					iTBXIndex++;
				}

				oDescriptor = oDescriptors.GetDescriptor("ProjectNameId");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).GetItemById(oCon.ProjectNameId).ItemValue, false);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("ClientNameId");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).GetItemById(oCon.ClientNameId).ItemValue, false);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("MeetingPointId");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId).GetItemById(oCon.MeetingPointId).ItemValue, false);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("ContactTypeId");
				if (oDescriptor.IsVisible == true)
				{
					populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).GetItemById(oCon.ContactTypeId).ItemValue, false);
					iTBXIndex++;
				}
				oDescriptor = oDescriptors.GetDescriptor("DateCreated");
				if (oDescriptor.IsVisible == true)
				{
					// DateTime.MinValue is treated as an unset date and printed as an empty value;
					// other dates use DateTime.ToString with the current culture's default format.
					if (oCon.DateCreated == DateTime.MinValue)
					{
						populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, string.Empty, false);
					}
					else
					{
						populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.DateCreated.ToString(), false);
					}
					iTBXIndex++;
				}
				// DateModified is the last right-column candidate, so the index is not advanced
				// after it.
				oDescriptor = oDescriptors.GetDescriptor("DateModified");
				if (oDescriptor.IsVisible == true)
				{
					if (oCon.DateModified == DateTime.MinValue)
					{
						populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, string.Empty, false);
					}
					else
					{
						populateTextBoxData(iTBXIndex, oDescriptor.DisplayName, oCon.DateModified.ToString(), false);
					}
				}
                
				// Only the latest document is shown, and it is cast to ccActionItem, so a
				// contact's latest document must be an action item.
				ArrayList olstActionItems = oContact.getAllDocuments();
				if (olstActionItems.Count > 0)
				{
					// The action item date and name are always shown in this report
					ccActionItem oActionItem = (ccActionItem ) oContact.getLatestDocument();
					ccActionItemLineItem oActionItemLineItem = (ccActionItemLineItem)oActionItem.getLineItem();

					// Text has the form "<action type> On <date> (Completed|Not Completed);
					// <Other>", with the date in the current culture's short date pattern ("d").
					oTbxActionItem.Text = ccObjectManager.getListManager().getList(enumObjectTypes.ActionTypeId).GetItemById(oActionItemLineItem.ActionTypeId).ItemValue + " On " + oActionItemLineItem.ActionDate.ToString("d") + " (" + ((oActionItemLineItem.IsCompleted == true) ? "Completed" : "Not Completed") + "); "+ oActionItemLineItem.Other;
				}
				else
				{
					// Just make sure that this is empty. Let's render the blank report the way it
					// should appear.
					oTbxActionItem.Text = "";
				}
				
				// Advance only after all fields are filled. An exception before this point ends
				// the report and is passed on to the caller.
				iRecords++;
				eArgs.EOF = false;
			}
			catch (Exception)
			{
				// Any failure marks the data as ended and rethrows the original exception
				// unchanged, so the caller sees the first error.
				eArgs.EOF = true;
				throw;
			}
		}

		/// <summary>
		/// Writes one label/value pair into slot iListIndex of the chosen column, appending
		/// sSEMI_COLON to the label and making both controls visible; iListIndex must be 0..7, or
		/// ArrayList indexing throws ArgumentOutOfRangeException.
		/// </summary>
		private void populateTextBoxData(int iListIndex, string sLabelName, string sTbxValue, bool bLeftColumn)
		{
			if (bLeftColumn == true)
			{
				Label oLbl = (Label) olstCMSLeftLabels[iListIndex];
				TextBox oTbx = (TextBox) olstCMSLeftTextBoxes[iListIndex];
				
				oLbl.Text = sLabelName + sSEMI_COLON;
				oTbx.Text = sTbxValue;

				oTbx.Visible = true;
				oLbl.Visible = true;
			}
			else
			{
				Label oLbl = (Label) olstCMSRightLabels[iListIndex];
				TextBox oTbx = (TextBox) olstCMSRightTextBoxes[iListIndex];

				oLbl.Text = sLabelName + sSEMI_COLON;
				oTbx.Text = sTbxValue;

				oTbx.Visible = true;
				oLbl.Visible = true;
			}
		}

		/// <summary>
		/// Handles the DataInitialize event.
		/// </summary>
		private void ccBCImageContactInfoReport_DataInitialize(object sender, System.EventArgs eArgs)
		{
			// These unbound field names are the keys FetchData uses with Fields[...], so the
			// strings in both places must match exactly.
			Fields.Add("BusinessCardSide1");
			Fields.Add("BusinessCardSide2");
			Fields.Add("Name");
			Fields.Add("Address");
		}

		/// <summary>
		/// Handles the PageFooter Format events
		/// </summary>
		private void PageFooter_Format(object sender, System.EventArgs eArgs)
		{
			// The post-increment shows the current count and then advances it, so the first footer
			// reads "Page 1" and the next "Page 2".
			oTbxPageNumber.Text = "Page " + iPageCounter++;
		}

		/// <summary>
		/// Handles the Detail Format events
		/// </summary>
		private void Detail_Format(object sender, System.EventArgs eArgs)
		{
			// Counting the visible right labels gives the number of right slots in use, which
			// decides how far the action item moves up.
			int iParamsSet = 0;

			for (int i = 0; i < olstCMSRightLabels.Count; i++)
			{
				// check the right labels. If they are visible, count them
                Label oLbl = (Label)olstCMSRightLabels[i];
				if (oLbl.Visible == true)
				{
					iParamsSet++;
				}
			}

			// Restoring the saved tops first keeps each record's shift relative to the designed
			// position instead of the previous record's.
			oLblActionItem.Location = new System.Drawing.PointF(oLblActionItem.Location.X, fLblActionItemTop);
			oTbxActionItem.Location = new System.Drawing.PointF(oTbxActionItem.Location.X, fTbxActionItemTop);

			if (iParamsSet < olstCMSRightLabels.Count)
			{
				//
				// When we have some remaining fields not listed, we need to repostion the configured Labels/TextBoxes 
				// otherwise we will have a lovely looking "hole". .313 is the height of a line.
				//
				float fShiftUp = (float) (0.313  * (olstCMSRightLabels.Count - iParamsSet));
				oLblActionItem.Location = new System.Drawing.PointF(oLblActionItem.Location.X, oLblActionItem.Location.Y - fShiftUp);
				oTbxActionItem.Location = new System.Drawing.PointF(oTbxActionItem.Location.X, oTbxActionItem.Location.Y - fShiftUp);
			}
		}
		
		/// <summary>
		/// Handles the Detail BeforePrint events
		/// </summary>
		private void Detail_BeforePrint(object sender, System.EventArgs eArgs)
		{
			// this method resizes the box back to the original size.
			float fLeftTbxHeight = (oTbx8.Top + oTbx8.Height);
			// Shape1 reaches from its top to 0.1 below whichever bottom is lower, oTbx8's or the
			// action item's; for example, with bottoms at 2.5 and 2.8 and a top of 0.2, the height
			// is 2.8 - 0.2 + 0.1 = 2.7.
			float fRightTbxHeight = (oTbxActionItem.Top + oTbxActionItem.Height);
			
			Shape1.Height = ((fLeftTbxHeight > fRightTbxHeight)? fLeftTbxHeight : fRightTbxHeight) - Shape1.Top + (float)(0.1);
			
			// The clamp keeps the shape plus a 0.1 gap inside Detail; with a Detail height of 2.9,
			// the 2.7 above gives 3.0 > 2.9, so the height becomes 2.9 - 0.2 - 0.1 = 2.6.
			if (Detail.Height < Shape1.Height + Shape1.Top + (float) 0.1)
			{
				Shape1.Height = Detail.Height - Shape1.Top - (float) 0.1;
			}
		}
		#endregion Delegate Event Handlers.
				
		#region Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		public void InitializeReport()
		{
			// The layout comes from a resource named after this class, and controls are then taken
			// by position in Detail.Controls, so each index must match the control order in that
			// layout or the casts throw or bind the wrong control.
			this.LoadLayout(this.GetType(), "com.elmeren.printing.reports.ccBCImageContactInfoReport.rpx");
			this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
			this.oPbxBusinessCardSide1 = ((DataDynamics.ActiveReports.Picture)(this.Detail.Controls[0]));
			this.oPbxBusinessCardSide2 = ((DataDynamics.ActiveReports.Picture)(this.Detail.Controls[1]));
			this.oTbxName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
			this.oTbxAddress = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[3]));
			this.oTbx2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
			this.oTbx3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[5]));
			this.oTbx4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[6]));
			this.oTbx5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[7]));
			this.oTbx6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[8]));
			this.oTbx7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[9]));
			this.oTbx8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[10]));
			this.oTbxR3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[11]));
			this.oTbxR4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[12]));
			this.oTbxR5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[13]));
			this.oTbxR6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[14]));
			this.oTbxR7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[15]));
			this.oTbxR8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[16]));
			this.Shape1 = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[17]));
			this.oTbxR1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[18]));
			this.oTbx1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[19]));
			this.oTbxR2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[20]));
			this.oLeftLbl1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[21]));
			this.oLeftLbl2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[22]));
			this.oLeftLbl3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[23]));
			this.oLeftLbl4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[24]));
			this.oLeftLbl5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[25]));
			this.oLeftLbl6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[26]));
			this.oLeftLbl7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[27]));
			this.oLeftLbl8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[28]));
			this.oRightLbl1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[29]));
			this.oRightLbl2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[30]));
			this.oRightLbl3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[31]));
			this.oRightLbl4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[32]));
			this.oRightLbl5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[33]));
			this.oRightLbl6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[34]));
			this.oRightLbl7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[35]));
			this.oRightLbl8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[36]));
			this.oLblActionItem = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[37]));
			this.oTbxActionItem = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[38]));
			this.oTbxPageNumber = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			// This wiring links the data and formatting events to the handlers above; with no data
			// source set here, FetchData is the only supplier of records.
			this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.ccBCImageContactInfoReport_FetchData);
			this.DataInitialize += new System.EventHandler(this.ccBCImageContactInfoReport_DataInitialize);
			this.PageFooter.Format += new System.EventHandler(this.PageFooter_Format);
			this.Detail.Format += new System.EventHandler(this.Detail_Format);
			this.Detail.BeforePrint += new System.EventHandler(this.Detail_BeforePrint);
		}
		#endregion
	}
}
