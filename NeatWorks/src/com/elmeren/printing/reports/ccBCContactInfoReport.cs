/*
 * Prints a contact listing with ActiveReports, one detail section per contact in the list given to
 * the constructor. The constructor loads the layout, groups the left and right label and text-box
 * controls into index-matched lists, and saves the action line's design position. On each
 * FetchData the next contact fills the Name and Address fields, each visible grid descriptor goes
 * into the next free slot of its column, and the contact's latest document sets the action line.
 * Detail_Format then moves the action line up for unused right-column slots. BeforePrint sizes the
 * border shape, and the page footer numbers pages from a counter that grows each time the footer
 * formats.
 */
using System;
using System.Collections;
using com.elmeren.utilities;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using DataDynamics.ActiveReports.Document;
using DataDynamics.ActiveReports;
using com.elmeren.gui.forms;
using com.elmeren.state;

namespace com.elmeren.printing.reports
{
	internal class ccBCContactInfoReport : ActiveReport
	{
		private PageHeader PageHeader;
		private Detail Detail;
		private Shape Shape1;
		private TextBox oTbxName;
		private TextBox oTbxAddress;
		private Label oLeftLbl1;
		private TextBox oTbx1;
		private TextBox oTbx2;
		private Label oLeftLbl2;
		private Label oLeftLbl3;
		private TextBox oTbx3;
		private TextBox oTbx4;
		private Label oLeftLbl4;
		private Label oLeftLbl5;
		private TextBox oTbx5;
		private TextBox oTbx6;
		private Label oLeftLbl6;
		private Label oLeftLbl7;
		private TextBox oTbx7;
		private TextBox oTbx8;
		private Label oLeftLbl8;
		private Label oRightLbl1;
		private TextBox oTbxR1;
		private Label oRightLbl2;
		private Label oRightLbl3;
		private TextBox oTbxR4;
		private Label oRightLbl4;
		private Label oRightLbl5;
		private TextBox oTbxR5;
		private TextBox oTbxR6;
		private Label oRightLbl6;
		private Label oRightLbl8;
		private TextBox oTbxR7;
		private Label oRightLbl7;
		private TextBox oTbxR8;
		private Label oLblActionItem;
		private TextBox oTbxActionItem;
		private TextBox oTbxR3;
		private TextBox oTbxR2;
		private PageFooter PageFooter;
		private TextBox oTbxPageNumber;
		/// <summary>
		/// Next page number to print; it starts at 1 and goes up by one each time PageFooter_Format
		/// runs.
		/// </summary>
		private int iPageCounter = 1;

		/// <summary>
		/// Appended to every label caption in populateTextBoxData, so a descriptor name "Phone"
		/// prints as "Phone:".
		/// </summary>
		private const string sSEMI_COLON = ":";
		/// <summary>
		/// Entry i of each text-box list pairs with entry i of the matching label list;
		/// setupContactManagerListData fills all four lists in that order.
		/// </summary>
		private ArrayList olstCMSLeftTextBoxes = new ArrayList();
		private ArrayList olstCMSRightTextBoxes = new ArrayList();
		private ArrayList olstCMSLeftLabels = new ArrayList();
		private ArrayList olstCMSRightLabels = new ArrayList();

		public const byte FRONT_IMAGE	= 1;
		public const byte BACK_IMAGE	= 2;
		public const byte ATTACHMENTS_IMAGE = 4;
		public const byte PHOTO_IMAGE = 3;


		public const int iNO_ITEM_SELECTED = 0;

		/// <summary>
		/// Index of the next contact FetchData will print, which is also the count of contacts
		/// printed so far.
		/// </summary>
		private int iRecords;

		/// <summary>
		/// Design-time tops of the action label and box, read once in the constructor, so
		/// Detail_Format always works from the layout position and not from a position it already
		/// moved.
		/// </summary>
		private float fActionLabelTop;
		private float fActionTextTop;

		/// <summary>
		/// Holds the caller's list reference, so the caller's changes to the list before the report
		/// runs are what FetchData reads.
		/// </summary>
		private readonly ArrayList olstContacts;
		/// <summary>
		/// bPortrait picks the orientation and the side margins; top and bottom margins are the
		/// same either way.
		/// </summary>
		public ccBCContactInfoReport(bool bPortrait, ArrayList olstContactsA)
		{
			// Must run first: it loads the layout and assigns every control field and event
			// handler, and the next three statements read those fields.
			InitializeReport();
			setupContactManagerListData();
			fActionLabelTop = oLblActionItem.Location.Y;
			fActionTextTop = oTbxActionItem.Location.Y;

			// Page margins, in inches.
			PageSettings.Margins.Top = 0.9f; 
			PageSettings.Margins.Bottom = 0.2f;	

			
			if(bPortrait)	
			{
				PageSettings.Orientation = PageOrientation.Portrait; 
				PageSettings.Margins.Left = 0.42f;		
				PageSettings.Margins.Right = 0.38f;	
			}
			else
			{
				PageSettings.Orientation = PageOrientation.Landscape;
				PageSettings.Margins.Left = 1f;	
				PageSettings.Margins.Right = 1f;	
			}
			// Starts FetchData at the first contact.
			iRecords = 0;
			olstContacts = olstContactsA;

		}
		/// <summary>
		/// List position, not the control's place in the layout, decides which box a field lands
		/// in: slot 0 of the left column is oTbx1 with oLeftLbl1, and so on up to slot 7.
		/// </summary>
		private void setupContactManagerListData()
		{
			olstCMSLeftTextBoxes.Add(oTbx1);
			olstCMSLeftTextBoxes.Add(oTbx2);
			olstCMSLeftTextBoxes.Add(oTbx3);
			olstCMSLeftTextBoxes.Add(oTbx4);
			olstCMSLeftTextBoxes.Add(oTbx5);
			olstCMSLeftTextBoxes.Add(oTbx6);
			olstCMSLeftTextBoxes.Add(oTbx7);
			olstCMSLeftTextBoxes.Add(oTbx8);


			olstCMSRightTextBoxes.Add(oTbxR1);
			olstCMSRightTextBoxes.Add(oTbxR2);
			olstCMSRightTextBoxes.Add(oTbxR3);
			olstCMSRightTextBoxes.Add(oTbxR4);
			olstCMSRightTextBoxes.Add(oTbxR5);
			olstCMSRightTextBoxes.Add(oTbxR6);
			olstCMSRightTextBoxes.Add(oTbxR7);
			olstCMSRightTextBoxes.Add(oTbxR8);

			
			olstCMSLeftLabels.Add(oLeftLbl1);
			olstCMSLeftLabels.Add(oLeftLbl2);
			olstCMSLeftLabels.Add(oLeftLbl3);
			olstCMSLeftLabels.Add(oLeftLbl4);
			olstCMSLeftLabels.Add(oLeftLbl5);
			olstCMSLeftLabels.Add(oLeftLbl6);
			olstCMSLeftLabels.Add(oLeftLbl7);
			olstCMSLeftLabels.Add(oLeftLbl8);
			
			
			olstCMSRightLabels.Add(oRightLbl1);
			olstCMSRightLabels.Add(oRightLbl2);
			olstCMSRightLabels.Add(oRightLbl3);
			olstCMSRightLabels.Add(oRightLbl4);
			olstCMSRightLabels.Add(oRightLbl5);
			olstCMSRightLabels.Add(oRightLbl6);
			olstCMSRightLabels.Add(oRightLbl7);
			olstCMSRightLabels.Add(oRightLbl8);
		}
		/// <summary>
		/// Called by the report engine once per detail row. It fills the unbound Name and Address
		/// fields, packs the visible descriptor fields into the two columns, sets the action line,
		/// and sets EOF false to ask for another call.
		/// </summary>
		private void ccBCContactInfoReport_FetchData(object sender, FetchEventArgs eArgs)
		{
			int iIndex = 0;
			// Each descriptor's IsVisible decides whether its field takes a slot, so what prints
			// follows the descriptor settings held by this manager.
			ccGridDescriptorManager oGridDescriptorManager = ccObjectManager.getGridDescriptorManager(enumObjectTypes.CMInfoDescriptorManager);

			
			try
			{
				ccGridDescriptor oGridDescriptor;
				// Contacts are consumed in list order; iRecords is only advanced after a row fills
				// completely. Running past the end sets EOF, so
				// an empty list prints no detail rows.
				if (olstContacts == null || iRecords >= olstContacts.Count)
				{
					eArgs.EOF = true;
					return;
				}
				// The cast throws if an entry is not a ccContact; the catch below then ends the
				// report and rethrows.
				ccContact oContact = (ccContact)olstContacts[iRecords];
				ccContactLineItem oCLI = (ccContactLineItem)oContact.getLineItem();

				this.Fields["Name"].Value = oCLI.FullName;
				// The branch sets the separator between city and state text: with no city id the
				// two texts touch, with a city but no state they are joined by a space, and with
				// both they are joined by ", ". For example, city "Springfield", state "IL" and
				// zip "62701" print as "Springfield, IL 62701" on the third line.
				if (oCLI.CityId == 0)
				{
					this.Fields["Address"].Value = oCLI.Street1 + "\r\n" + oCLI.Street2 + "\r\n" 
						+ ccObjectManager.getListManager().getList(enumObjectTypes.CityId).GetItemById(oCLI.CityId).ItemValue 
						+ ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetItemById(oCLI.StateId).ItemValue 
						+ " " + oCLI.Zip + "\r\n" 
						+ ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetItemById(oCLI.CountryId).ItemValue;
				}
				else
				{
					if (oCLI.StateId == 0)
						this.Fields["Address"].Value = oCLI.Street1 + "\r\n" + oCLI.Street2 + "\r\n" 
							+ ccObjectManager.getListManager().getList(enumObjectTypes.CityId).GetItemById(oCLI.CityId).ItemValue + " " 
							+ ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetItemById(oCLI.StateId).ItemValue 
							+ " " + oCLI.Zip + "\r\n" 
							+ ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetItemById(oCLI.CountryId).ItemValue;
					else
						this.Fields["Address"].Value = oCLI.Street1 + "\r\n" + oCLI.Street2 + "\r\n" 
							+ ccObjectManager.getListManager().getList(enumObjectTypes.CityId).GetItemById(oCLI.CityId).ItemValue + ", " 
							+ ccObjectManager.getListManager().getList(enumObjectTypes.StateId).GetItemById(oCLI.StateId).ItemValue 
							+ " " + oCLI.Zip + "\r\n" 
							+ ccObjectManager.getListManager().getList(enumObjectTypes.CountryId).GetItemById(oCLI.CountryId).ItemValue;
				}

				// iIndex counts only visible fields, so hidden ones leave no gaps: if DisplayName
				// and FullPhone1 are hidden, FullPhone2 goes into slot 0.
				iIndex = 0;
				oGridDescriptor = oGridDescriptorManager.GetDescriptor("DisplayName");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.DisplayName, true);
					iIndex++;
				}
				
				oGridDescriptor = oGridDescriptorManager.GetDescriptor("FullPhone1");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.FullPhone1, true);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("FullPhone2");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.FullPhone2, true);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("FullPhone3");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.FullPhone3, true);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("FullPhone4");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.FullPhone4, true);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("FullPhone5");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.FullPhone5, true);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("FullEmail");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.FullEmail, true);
					iIndex++;
				}
				
				oGridDescriptor = oGridDescriptorManager.GetDescriptor("FullUrl");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.FullUrl, true);
					iIndex++;
				}

				// Restart the index for the right column. Each column holds at most 8 rows,
				// matching the 8 labels and 8 boxes per side; a ninth visible field would run past
				// the list and throw.
				iIndex = 0;

				// The right column may hold up to eight fields, from TitleId to DateModified, and
				// they use slots in this order.
				oGridDescriptor = oGridDescriptorManager.GetDescriptor("TitleId");
				if(oGridDescriptor.IsVisible)
				{
					// Id fields are turned into display text by looking the id up in the matching
					// list from the list manager.
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.TitleId).GetItemById(oCLI.TitleId).ItemValue, false);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("Company");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.Company, false);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("ProjectNameId");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.ProjectNameId).GetItemById(oCLI.ProjectNameId).ItemValue, false);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("ClientNameId");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.ClientNameId).GetItemById(oCLI.ClientNameId).ItemValue, false);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("MeetingPointId");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.MeetingPointId).GetItemById(oCLI.MeetingPointId).ItemValue, false);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("ContactTypeId");
				if(oGridDescriptor.IsVisible)
				{
					populateTextBoxData(iIndex, oGridDescriptor.DisplayName, ccObjectManager.getListManager().getList(enumObjectTypes.ContactTypeId).GetItemById(oCLI.ContactTypeId).ItemValue, false);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("DateCreated");
				if(oGridDescriptor.IsVisible)
				{
					// DateTime.MinValue is taken as no date: the label still shows and the slot is
					// used, but the value is blank.
					if(oCLI.DateCreated == DateTime.MinValue)
						populateTextBoxData(iIndex, oGridDescriptor.DisplayName, "", false);
					else
						populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.DateCreated.ToString(), false);
					iIndex++;
				}

				oGridDescriptor = oGridDescriptorManager.GetDescriptor("DateModified");
				if(oGridDescriptor.IsVisible)
				{
					// There is no iIndex increment after this field because no right-column field
					// follows it.
					if(oCLI.DateModified == DateTime.MinValue)
						populateTextBoxData(iIndex, oGridDescriptor.DisplayName, "", false);
					else
						populateTextBoxData(iIndex, oGridDescriptor.DisplayName, oCLI.DateModified.ToString(), false);
				}

				// Only contacts with at least one document get an action line; for all others the
				// box is cleared, so text from the previous contact does not carry over.
				ArrayList olstAllDocuments = oContact.getAllDocuments();
				if(olstAllDocuments.Count > 0)
				{
					// The latest document is cast to ccActionItem; any other document type throws,
					// and the catch below ends the report.
					ccActionItem oActionItem = (ccActionItem)oContact.getLatestDocument();
					ccActionItemLineItem oAILI = (ccActionItemLineItem)oActionItem.getLineItem();

					// The text takes the form "<action type> On <short date> (Completed or Not
					// Completed); <other text>", with the date in the current culture's short date
					// pattern.
					oTbxActionItem.Text = ccObjectManager.getListManager().getList(enumObjectTypes.ActionTypeId).GetItemById(oAILI.ActionTypeId).ItemValue + " On " + oAILI.ActionDate.ToString("d") 
						+ " (" + (oAILI.IsCompleted? "Completed" : "Not Completed") + "); " + oAILI.Other;
				}
				else
					oTbxActionItem.Text = "";
				

				// Advanced only after the whole row is filled, so a failed row is not counted as
				// printed.
				iRecords++;

				eArgs.EOF = false;
			}
			catch
			{
				// Any failure while filling a row ends the report and is passed on to the caller.
				eArgs.EOF = true;
				throw;
			}
		}
		/// <summary>
		/// Writes one caption and value into slot iListIndex of the chosen column and makes both
		/// controls visible. A slot index of 8 or more is outside the eight-entry lists, so the
		/// ArrayList indexer throws.
		/// </summary>
		private void populateTextBoxData(int iListIndex, string sLabelName, string sTbxValue, bool bLeftColumn)
		{
			Label oLabel;
			TextBox oTextBox;

			if(bLeftColumn)
			{
				oLabel = (Label) olstCMSLeftLabels[iListIndex];
				oTextBox = (TextBox) olstCMSLeftTextBoxes[iListIndex];
				
				oLabel.Text = sLabelName + sSEMI_COLON;
				oTextBox.Text = sTbxValue;
				oTextBox.Visible = true;
				oLabel.Visible = true;
			}
			else
			{
				oLabel = (Label) olstCMSRightLabels[iListIndex];
				oTextBox = (TextBox) olstCMSRightTextBoxes[iListIndex];

				oLabel.Text = sLabelName + sSEMI_COLON;
				oTextBox.Text = sTbxValue;
				oTextBox.Visible = true;
				oLabel.Visible = true;
			}

		}

		/// <summary>
		/// Registers the two unbound fields that FetchData writes by name; the names here and the
		/// Fields["..."] keys in FetchData must match.
		/// </summary>
		private void ccBCContactInfoReport_DataInitialize(object sender, EventArgs eArgs)
		{
			Fields.Add("Name");
			Fields.Add("Address");
		}

		private void PageFooter_Format(object sender, EventArgs eArgs)
		{
			// The number is read before the increment, so the first footer shows "Page 1".
			oTbxPageNumber.Text = "Page " + iPageCounter;

			iPageCounter++;
		}

		/// <summary>
		/// Runs before each detail row is laid out. It counts the visible right-column labels to
		/// find out how many right slots are unused.
		/// </summary>
		private void Detail_Format(object sender, System.EventArgs eArgs)
		{
			int iCounter = 0;

			for(int i = 0; i < olstCMSRightLabels.Count; i++)
			{
				Label oLabel = (Label) olstCMSRightLabels[i];
			
				if(oLabel.Visible)
					iCounter++;
			}

			// With all eight right labels visible no offset applies, and the action controls keep
			// their current positions.
			if(iCounter < olstCMSRightLabels.Count)
			{
				// Each right-column row hidden moves the action line up 0.313 inches. With 6 of 8
				// right labels visible, the offset is 0.313 * 2 = 0.626. The offset is subtracted
				// from the layout location saved when the report was built.
				float fOffSetHeight = (float)(((float)0.313f) * (olstCMSRightLabels.Count - iCounter));
				oLblActionItem.Location = new System.Drawing.PointF(oLblActionItem.Location.X, fActionLabelTop - fOffSetHeight);
				oTbxActionItem.Location = new System.Drawing.PointF(oTbxActionItem.Location.X, fActionTextTop - fOffSetHeight);
			}
		}

		/// <summary>
		/// Places the border shape at 0.063 inches from the top and left, 7.563 inches wide, and
		/// sizes it to reach 0.1 inches below the lower of the eighth left box and the action box.
		/// </summary>
		private void Detail_BeforePrint(object sender, System.EventArgs eArgs)
		{
			Shape1.Location = new System.Drawing.PointF(0.063f, 0.063f);
			Shape1.Width = 7.563f;

			// Bottom edges of the two candidates for the lowest content in the row.
			float fDetailHeight1 = oTbx8.Top + oTbx8.Height;
			float fDetailHeight2 = oTbxActionItem.Top + oTbxActionItem.Height;

			// Example: if oTbx8 ends at 2.25 and the action box at 2.8, the height is 2.8 - 0.063
			// + 0.1 = 2.837.
			Shape1.Height = ((fDetailHeight1 > fDetailHeight2)? fDetailHeight1: fDetailHeight2) - Shape1.Top + 0.1f;
			
			
			// Keeps the shape inside the section: with a Detail height of 2.9, 2.837 + 0.063 + 0.1
			// = 3.0 is too tall, so the height becomes 2.9 - 0.063 - 0.1 = 2.737.
			if(Detail.Height < Shape1.Height + Shape1.Top + 0.1f)
			{
				Shape1.Height = Detail.Height - Shape1.Top - 0.1f;
			}
		}
		#region ActiveReports Designer generated code
		/// <summary>
		/// Loads the embedded .rpx layout and binds each field to a section or control by its
		/// position in the layout, then attaches the event handlers.
		/// </summary>
		public void InitializeReport()
		{this.LoadLayout(this.GetType(), "com.elmeren.printing.reports.ccBCContactInfoReport.rpx");
			this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
			// Controls are bound by index in Detail.Controls, so reordering controls in the layout
			// changes which control each field receives or makes a cast throw. The layout order
			// here is not name order: oTbxR4 is at 23, while oTbxR3 and oTbxR2 are at 35 and 36.
			this.Shape1 = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[0]));
			this.oTbxName = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[1]));
			this.oTbxAddress = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[2]));
			this.oLeftLbl1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[3]));
			this.oTbx1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[4]));
			this.oTbx2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[5]));
			this.oLeftLbl2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[6]));
			this.oLeftLbl3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[7]));
			this.oTbx3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[8]));
			this.oTbx4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[9]));
			this.oLeftLbl4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[10]));
			this.oLeftLbl5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[11]));
			this.oTbx5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[12]));
			this.oTbx6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[13]));
			this.oLeftLbl6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[14]));
			this.oLeftLbl7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[15]));
			this.oTbx7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[16]));
			this.oTbx8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[17]));
			this.oLeftLbl8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[18]));
			this.oRightLbl1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[19]));
			this.oTbxR1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[20]));
			this.oRightLbl2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[21]));
			this.oRightLbl3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[22]));
			this.oTbxR4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[23]));
			this.oRightLbl4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[24]));
			this.oRightLbl5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[25]));
			this.oTbxR5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[26]));
			this.oTbxR6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[27]));
			this.oRightLbl6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[28]));
			this.oRightLbl8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[29]));
			this.oTbxR7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[30]));
			this.oRightLbl7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[31]));
			this.oTbxR8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[32]));
			this.oLblActionItem = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[33]));
			this.oTbxActionItem = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[34]));
			this.oTbxR3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[35]));
			this.oTbxR2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[36]));
			this.oTbxPageNumber = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			// The handlers are attached only here, so none of the data, formatting or footer logic
			// runs unless InitializeReport has been called.
			this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.ccBCContactInfoReport_FetchData);
this.DataInitialize += new System.EventHandler(this.ccBCContactInfoReport_DataInitialize);
this.PageFooter.Format += new System.EventHandler(this.PageFooter_Format);
this.Detail.Format += new System.EventHandler(this.Detail_Format);
this.Detail.BeforePrint += new System.EventHandler(this.Detail_BeforePrint);
}

#endregion
}
}
