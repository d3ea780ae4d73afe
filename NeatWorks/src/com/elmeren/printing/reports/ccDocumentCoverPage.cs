/*
 * Builds a printable cover page for a set of document records. The constructor loads the layout,
 * sets paper size, orientation and margins, and then fills the controls from a data container and
 * descriptor managers. InitializeReport binds each field to a layout control by its position. The
 * constructor then groups the column and user-profile controls into parallel lists, so that index
 * i of a label list and index i of its text box list form one pair. PopulateData walks the visible
 * document descriptors and writes each field's display name and formatted value into the next free
 * column pair, while CoverpageGenerator fills the user-profile pairs and the page header. When the
 * detail section prints, Detail_BeforePrint sizes the border shapes around the filled areas, using
 * the last column text box that PopulateData reached.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

namespace com.elmeren.printing.reports
{
	/// <summary>
	/// This report object prints information about the expense report and supporting documents.
	/// </summary>
	internal class ccDocumentCoverPage : ActiveReport
	{
		#region VS Code

		/// <summary>
		/// InitializeReport does not bind this field. PopulateData reassigns it to each column text
		/// box it reaches, so afterwards it points at the last slot used. Detail_BeforePrint reads
		/// its position to size oERShape.
		/// </summary>
		private DataDynamics.ActiveReports.TextBox oERTbx;
		private DataDynamics.ActiveReports.PageHeader PageHeader;
		private DataDynamics.ActiveReports.TextBox oPageHeaderTbx;
		private DataDynamics.ActiveReports.TextBox TextBox;
		private DataDynamics.ActiveReports.Detail Detail;
		private DataDynamics.ActiveReports.Shape oERShape;
		private DataDynamics.ActiveReports.Label olblExpReportInfo;
		private DataDynamics.ActiveReports.Label olblColumnLabel1;
		private DataDynamics.ActiveReports.Label olblColumnLabel2;
		private DataDynamics.ActiveReports.Label olblColumnLabel3;
		private DataDynamics.ActiveReports.Label olblColumnLabel4;
		private DataDynamics.ActiveReports.Label olblColumnLabel5;
		private DataDynamics.ActiveReports.Label olblColumnLabel6;
		private DataDynamics.ActiveReports.Label olblColumnLabel7;
		private DataDynamics.ActiveReports.Label olblColumnLabel8;
		private DataDynamics.ActiveReports.Label olblColumnLabel9;
		private DataDynamics.ActiveReports.TextBox otbColumnText1;
		private DataDynamics.ActiveReports.TextBox otbColumnText2;
		private DataDynamics.ActiveReports.TextBox otbColumnText3;
		private DataDynamics.ActiveReports.TextBox otbColumnText4;
		private DataDynamics.ActiveReports.TextBox otbColumnText5;
		private DataDynamics.ActiveReports.TextBox otbColumnText6;
		private DataDynamics.ActiveReports.TextBox otbColumnText7;
		private DataDynamics.ActiveReports.TextBox otbColumnText8;
		private DataDynamics.ActiveReports.TextBox otbColumnText9;
		private DataDynamics.ActiveReports.Label olblColumnLabel10;
		private DataDynamics.ActiveReports.TextBox otbColumnText10;
		private DataDynamics.ActiveReports.Label olblColumnLabel11;
		private DataDynamics.ActiveReports.TextBox otbColumnText11;
		private DataDynamics.ActiveReports.Label olblColumnLabel12;
		private DataDynamics.ActiveReports.TextBox otbColumnText12;
		private DataDynamics.ActiveReports.Label olblColumnLabel13;
		private DataDynamics.ActiveReports.TextBox otbColumnText13;
		private DataDynamics.ActiveReports.Label olblColumnLabel14;
		private DataDynamics.ActiveReports.TextBox otbColumnText14;
		private DataDynamics.ActiveReports.Label olblColumnLabel15;
		private DataDynamics.ActiveReports.TextBox otbColumnText15;
		private DataDynamics.ActiveReports.Label olblColumnLabel16;
		private DataDynamics.ActiveReports.Label olblColumnLabel17;
		private DataDynamics.ActiveReports.TextBox otbColumnText16;
		private DataDynamics.ActiveReports.TextBox otbColumnText17;
		private DataDynamics.ActiveReports.Shape Shape;
		private DataDynamics.ActiveReports.TextBox otbSummary;
		private DataDynamics.ActiveReports.Label olbTotalDocuments;
		private DataDynamics.ActiveReports.Label olbTotalImages;
		private DataDynamics.ActiveReports.TextBox otbTotalDocuments;
		private DataDynamics.ActiveReports.TextBox otbTotalImages;
		private DataDynamics.ActiveReports.Label oERLabel;
		private DataDynamics.ActiveReports.Label oUserProfLabel1;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx1;
		private DataDynamics.ActiveReports.Label oUserProfLabel2;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx2;
		private DataDynamics.ActiveReports.Label oUserProfLabel3;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx3;
		private DataDynamics.ActiveReports.Label oUserProfLabel4;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx4;
		private DataDynamics.ActiveReports.Label oUserProfLabel5;
		private DataDynamics.ActiveReports.Label oUserProfLabel6;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx5;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx6;
		private DataDynamics.ActiveReports.Label oUserProfLabel7;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx7;
		private DataDynamics.ActiveReports.Label oUserProfLabel8;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx8;
		private DataDynamics.ActiveReports.Label oUserProfLabel10;
		private DataDynamics.ActiveReports.Label oUserProfLabel11;
		private DataDynamics.ActiveReports.Label oUserProfLabel9;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx9;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx10;
		private DataDynamics.ActiveReports.TextBox oUserProfTbx11;
        private DataDynamics.ActiveReports.Label oUserProfLabel12;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx12;
        private DataDynamics.ActiveReports.Label oUserProfLabel13;
        private DataDynamics.ActiveReports.TextBox oUserProfTbx13;
        private DataDynamics.ActiveReports.Label olblColumnLabel18;
        private DataDynamics.ActiveReports.Label olblColumnLabel19;
        private DataDynamics.ActiveReports.Label olblColumnLabel20;
        private DataDynamics.ActiveReports.TextBox otbColumnText18;
        private DataDynamics.ActiveReports.TextBox otbColumnText19;
        private DataDynamics.ActiveReports.TextBox otbColumnText20;
        private DataDynamics.ActiveReports.Shape Shape1;
		private DataDynamics.ActiveReports.PageFooter PageFooter;
		private DataDynamics.ActiveReports.TextBox otbPageNumber;
		

		#endregion //VS Code
        const int iNO_OF_ERFIELDS = 17;
        //These ArrayLists will hold references to corresponding column or UserProfiles  
        ArrayList olstERLabels = new ArrayList();
        /// <summary>
        /// This list runs parallel to olstERLabels: index i here holds the text box that belongs
        /// beside label i. Both lists are indexed with one counter in PopulateData.
        /// </summary>
        ArrayList olstERTextBoxes = new ArrayList();
        /// <summary>
        /// These thirteen user-profile labels, and the text boxes in the next list, are passed
        /// together to CoverpageGenerator and to the box drawing in Detail_BeforePrint.
        /// </summary>
        ArrayList olstUserProfileLabels = new ArrayList();
        ArrayList olstUserProfileTextBoxes = new ArrayList();

		/// <summary>
		/// These are the records whose count and image totals appear on the page. The list may be
		/// null, in which case both totals read 0.
		/// </summary>
		ArrayList olstElRecs;
		/// <summary>
		/// This container is the source of field values, which SetupArrayLists and PopulateData
		/// read by descriptor FieldName.
		/// </summary>
		com.elmeren.containers.acContainer oContainer;
        /// <summary>
        /// This manager supplies the CabinetNameId descriptor for the section caption and the
        /// visible descriptors that decide which fields fill the column slots.
        /// </summary>
        com.elmeren.gui.forms.ccGridDescriptorManager oDocumentDescriptorManager;
        /// <summary>
        /// This manager is the input to CoverpageGenerator for the user-profile area and the page
        /// header text.
        /// </summary>
        com.elmeren.gui.forms.ccGridDescriptorManager oFormDescriptorManager;

        /// <summary>
        /// Its paper kind chooses Legal or Letter, and its line-item choice decides whether
        /// PopulateData forces the filled column slots visible.
        /// </summary>
        private com.elmeren.gui.controls.printing.ccPrinterUserSelectionData oUserChoices;

		/// <summary>
		/// The order of steps matters here. InitializeReport must run first, because every control
		/// field is null until it binds them. SetupArrayLists must come after
		/// oDocumentDescriptorManager and oContainer are assigned, because it reads both.
		/// PopulateData needs the lists that SetupArrayLists builds.
		/// </summary>
		public ccDocumentCoverPage(
                com.elmeren.gui.forms.ccGridDescriptorManager oFormDescriptorManager,
                com.elmeren.gui.forms.ccGridDescriptorManager oDocumentDescriptorManager, 
                com.elmeren.containers.acContainer oContainer, 
                ArrayList olstElRecs,
                bool bPrintPageNos, 
                com.elmeren.gui.controls.printing.ccPrinterUserSelectionData oUserChoices)
		{
            this.oFormDescriptorManager = oFormDescriptorManager;
            this.oUserChoices = oUserChoices;
			InitializeReport();

            // Only Legal is carried over; any other paper kind in the user's choices falls back to
            // Letter.
            if (oUserChoices.ePaperKind == System.Drawing.Printing.PaperKind.Legal)
            {
                this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Legal;
            }
            else
            {
                this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            }
            // This call needs only the controls bound by InitializeReport, so it can run before
            // the data sources below are stored.
            setupUserProfileListInfo();
            this.oDocumentDescriptorManager = oDocumentDescriptorManager;
            this.oContainer = oContainer;
			this.olstElRecs = olstElRecs;

			PageSettings.Orientation = DataDynamics.ActiveReports.Document.PageOrientation.Portrait;

			// Set the margins
            this.PageSettings.Margins.Bottom = .35f;
            this.PageSettings.Margins.Top = .35f;
            this.PageSettings.Margins.Left = .35f;
            this.PageSettings.Margins.Right = .35f;

			// Create the arraylists
			SetupArrayLists();
			// This fills the column slots from the container and depends on the lists just built.
			// Called before SetupArrayLists, its loop would see zero slots and fill nothing.
			PopulateData();

			// This line only ever turns the page number on; when bPrintPageNos is false, the
			// visibility stays as the layout file sets it.
			if(bPrintPageNos) otbPageNumber.Visible = true;

            // Both totals are written as text once, during construction, so later changes to
            // olstElRecs do not show on the page.
            otbTotalDocuments.Text =                CountTotalDocuments().ToString(); 
            otbTotalImages.Text =                   CountTotalImages().ToString();

            // This runs after setupUserProfileListInfo, so the two lists it receives are already
            // filled in matching order.
            CoverpageGenerator.PopulateUserInformation(
                        this.olstUserProfileLabels, 
                        this.olstUserProfileTextBoxes, 
                        this.oFormDescriptorManager);

            // The header text box is filled from the same form descriptor manager that drives the
            // user-profile area.
            CoverpageGenerator.PopulateHeaderInfo(this.oFormDescriptorManager, this.oPageHeaderTbx);
        }

		/// <summary>
		/// Count the total number of documents
		/// </summary>
		private int CountTotalDocuments()
		{	
			// A null record list counts as zero documents rather than throwing, while null entries
			// inside the list are still counted.
			if(olstElRecs != null)
				return olstElRecs.Count;
			else
				return 0;
		}

		/// <summary>
		/// Count the total number of images
		/// </summary>
		private int CountTotalImages()
		{
			// Example: three records holding 2, 0 and 5 images give a total of 7, and a null list
			// gives 0.
			int iTotalImages = 0;
			if(olstElRecs != null)
			{
				// foreach casts each element to IDocumentWithImage, so a non-null element of
				// another type throws InvalidCastException. Null elements pass the cast and are
				// skipped below.
				foreach(com.elmeren.documents.IDocumentWithImage oIDocWithImage in olstElRecs)
				{
					if(oIDocWithImage != null)
					{
						iTotalImages += oIDocWithImage.DocumentImageManager.ImageCount;
					}
				}
			}
			return iTotalImages;

		}

        /// <summary>
        /// Setup list of UserProfile controls
        /// </summary>
        private void setupUserProfileListInfo()
        {
            // Label n is added at index n-1, and text box n is added at the same index in the
            // second list, so index i in both lists names one pair. Reordering one list without
            // the other would separate labels from their values.
            olstUserProfileLabels.Add(oUserProfLabel1);
            olstUserProfileLabels.Add(oUserProfLabel2);
            olstUserProfileLabels.Add(oUserProfLabel3);
            olstUserProfileLabels.Add(oUserProfLabel4);
            olstUserProfileLabels.Add(oUserProfLabel5);
            olstUserProfileLabels.Add(oUserProfLabel6);
            olstUserProfileLabels.Add(oUserProfLabel7);
            olstUserProfileLabels.Add(oUserProfLabel8);
            olstUserProfileLabels.Add(oUserProfLabel9);
            olstUserProfileLabels.Add(oUserProfLabel10);
            olstUserProfileLabels.Add(oUserProfLabel11);
            olstUserProfileLabels.Add(oUserProfLabel12);
            olstUserProfileLabels.Add(oUserProfLabel13);

            olstUserProfileTextBoxes.Add(oUserProfTbx1);
            olstUserProfileTextBoxes.Add(oUserProfTbx2);
            olstUserProfileTextBoxes.Add(oUserProfTbx3);
            olstUserProfileTextBoxes.Add(oUserProfTbx4);
            olstUserProfileTextBoxes.Add(oUserProfTbx5);
            olstUserProfileTextBoxes.Add(oUserProfTbx6);
            olstUserProfileTextBoxes.Add(oUserProfTbx7);
            olstUserProfileTextBoxes.Add(oUserProfTbx8);
            olstUserProfileTextBoxes.Add(oUserProfTbx9);
            olstUserProfileTextBoxes.Add(oUserProfTbx10);
            olstUserProfileTextBoxes.Add(oUserProfTbx11);
            olstUserProfileTextBoxes.Add(oUserProfTbx12);
            olstUserProfileTextBoxes.Add(oUserProfTbx13);

        }

		/// <summary>
		/// Create lists with of all the controls
		/// </summary>
		private void SetupArrayLists()
		{
			// This looks up the cabinet descriptor. The container value behind its field is
			// unboxed straight to int, so it must hold a boxed int or the cast throws.
			com.elmeren.gui.forms.ccGridDescriptor oDescrip = oDocumentDescriptorManager.GetDescriptor("CabinetNameId");
			int iCabinetId = (int)oContainer.getValue(oDescrip.FieldName);
			// When a list exists for this field, the stored id is translated to its display text;
			// without a list, the caption keeps the default text.
			com.elmeren.utilities.ccList oList = com.elmeren.state.ccObjectManager.getListManager().getList(oDescrip.FieldName);
			string sExpReportType = "Business Expense";
			if(oList != null)
			{
				string sCabinetName = oList.getValueById(new com.elmeren.utilities.ccID(iCabinetId.ToString())).ItemValue;
				// A found item whose text is null also leaves the default text in place.
				if(sCabinetName != null) 
					sExpReportType =  sCabinetName;
			}

			// Example: a cabinet whose list text is Travel gives the caption "Travel Information",
			// and with no list the caption is "Business Expense Information".
			olblExpReportInfo.Text = sExpReportType + " Information";

            // These are twenty column slots, with label n at index n-1. PopulateData fills them in
            // this order, so reordering these adds changes where each field prints on the page.
            olstERLabels.Add(olblColumnLabel1);
            olstERLabels.Add(olblColumnLabel2);
            olstERLabels.Add(olblColumnLabel3);
            olstERLabels.Add(olblColumnLabel4);
            olstERLabels.Add(olblColumnLabel5);
            olstERLabels.Add(olblColumnLabel6);
            olstERLabels.Add(olblColumnLabel7);
            olstERLabels.Add(olblColumnLabel8);
            olstERLabels.Add(olblColumnLabel9);
            olstERLabels.Add(olblColumnLabel10);
            olstERLabels.Add(olblColumnLabel11);
            olstERLabels.Add(olblColumnLabel12);
            olstERLabels.Add(olblColumnLabel13);
            olstERLabels.Add(olblColumnLabel14);
            olstERLabels.Add(olblColumnLabel15);
            olstERLabels.Add(olblColumnLabel16);
            olstERLabels.Add(olblColumnLabel17);
            olstERLabels.Add(olblColumnLabel18);
            olstERLabels.Add(olblColumnLabel19);
            olstERLabels.Add(olblColumnLabel20);

            // This list must keep the same length and order as olstERLabels, because PopulateData
            // reads both lists at the same index.
            olstERTextBoxes.Add(otbColumnText1);
            olstERTextBoxes.Add(otbColumnText2);
            olstERTextBoxes.Add(otbColumnText3);
            olstERTextBoxes.Add(otbColumnText4);
            olstERTextBoxes.Add(otbColumnText5);
            olstERTextBoxes.Add(otbColumnText6);
            olstERTextBoxes.Add(otbColumnText7);
            olstERTextBoxes.Add(otbColumnText8);
            olstERTextBoxes.Add(otbColumnText9);
            olstERTextBoxes.Add(otbColumnText10);
            olstERTextBoxes.Add(otbColumnText11);
            olstERTextBoxes.Add(otbColumnText12);
            olstERTextBoxes.Add(otbColumnText13);
            olstERTextBoxes.Add(otbColumnText14);
            olstERTextBoxes.Add(otbColumnText15);
            olstERTextBoxes.Add(otbColumnText16);
            olstERTextBoxes.Add(otbColumnText17);
            olstERTextBoxes.Add(otbColumnText18);
            olstERTextBoxes.Add(otbColumnText19);
            olstERTextBoxes.Add(otbColumnText20);
		}

		/// <summary>
		/// Populate the Cover Page
		/// </summary>
		private void PopulateData()
		{
            // This local hides the oERLabel field, so the label that InitializeReport bound to
            // that field is never touched here. Only oERTbx below writes to a field.
            DataDynamics.ActiveReports.Label oERLabel = null;            

            // The loop stops at whichever runs out first, the visible descriptors or the 20 slots.
            // Visible fields beyond the twentieth filled slot are not printed.
            int iVisibleCount = oDocumentDescriptorManager.VisibleCount;
            int iCounter = 0;
            // iIndex walks the descriptors, while iCounter advances only after a slot is filled.
            // The two drift apart whenever a value lookup fails.
            for (int iIndex = 0; iIndex < iVisibleCount && iCounter < olstERLabels.Count; iIndex++)
            {
                com.elmeren.gui.forms.ccGridDescriptor oDescrip = oDocumentDescriptorManager.GetVisibleDescriptor(iIndex);

                oERLabel = olstERLabels[iCounter] as DataDynamics.ActiveReports.Label;
                // oERTbx is the field, not a local. After the loop it points at the last slot
                // reached, and Detail_BeforePrint uses that slot for the shape height.
                oERTbx = olstERTextBoxes[iCounter] as DataDynamics.ActiveReports.TextBox;
                // For SelectedLineItem the slot keeps the visibility set by the layout; for every
                // other choice the label and text box are shown.
                if (oUserChoices.eWhichLineItems != com.elmeren.gui.controls.printing.enumWhichLineItems.SelectedLineItem)
                {
                    oERLabel.Visible = true;
                    oERTbx.Visible = true;
                }

                // The label text is set before the value lookup. If the lookup fails, this slot
                // keeps the text only until the next descriptor reuses the slot.
                oERLabel.Text = oDescrip.DisplayName + ":";

                string sDBResult;
                com.elmeren.utilities.ccList oListManager;
                // If getValue returns null, ToString throws; a failing list lookup also throws.
                // Either way the field is skipped without using up a slot.
                try
                {
                    sDBResult = oContainer.getValue(oDescrip.FieldName).ToString();
                    oListManager = com.elmeren.state.ccObjectManager.getListManager().getList(oDescrip.FieldName);
                }
                catch (Exception)
                {
                    continue;
                }

                // List-backed fields store an id, and the printed text is the list item's value
                // for that id.
                if (oListManager != null)
                {
                    sDBResult = oListManager.getValueById(new com.elmeren.utilities.ccID(sDBResult)).ItemValue;
                }
                else
                {
                    // Any other value that parses as a date under the current culture is
                    // reformatted. DateCreated and DateModified keep both date and time, while
                    // other fields show only the short date.
                    DateTime oResultTime = DateTime.MinValue; ;
                    if (DateTime.TryParse(sDBResult, out oResultTime))
                    {
                        if (oDescrip.FieldName == "DateCreated" ||
                            oDescrip.FieldName == "DateModified")
                        {
                            sDBResult = oResultTime.ToString();
                        }
                        else
                        {
                            sDBResult = oResultTime.ToShortDateString();
                        }
                    }
                }
                // Checkbox fields print a Wingdings check mark only when the value text is exactly
                // "True", the form that Boolean.ToString gives. Anything else, including "true",
                // prints a single blank space.
                if (oDescrip.ControlTypeId == (int)com.elmeren.gui.utilities.FieldMapper.FieldTypes.CheckBox)
                {
                    if (sDBResult == "True")
                    {
                        oERTbx.Text = ccGridReport.CheckmarkInWingdings;
                        // The font is switched only in the checked case, because the check mark
                        // character depends on Wingdings to render.
                        oERTbx.Font = new Font("Wingdings", 10);
                    }
                    else
                    {
                        oERTbx.Text = " ";
                    }
                }
                else
                {
                    oERTbx.Text = sDBResult;
                }
                // This is reached only when the slot was filled, so after a skipped field the next
                // descriptor reuses this index.
                iCounter++;
            }
		}

		#region Report Methods
		/// <summary>
		/// This runs when the detail section prints, after the constructor has filled every slot it
		/// could.
		/// </summary>
		private void Detail_BeforePrint(object sender, EventArgs e)
		{
            // The border stretches from its own top to 0.25 below the top of the last slot's text
            // box. Example: a shape top of 0.5 and a last text box top of 3.0 give a height of
            // 2.75.
            this.oERShape.Height = (this.oERTbx.Location.Y - this.oERShape.Location.Y) + (float).25;

            // The user-profile text boxes and Shape1 go to CoverpageGenerator with a start point
            // of (0.063, 0.063) and a width of 7.5, in the layout's own coordinates.
            CoverpageGenerator.DrawBoxAroundUserPopulateInfo(
                new PointF(.063f, .063f),
                7.5f,
                this.olstUserProfileTextBoxes,
                this.Shape1);
		}
		#endregion //Report Methods


		#region ActiveReport Designer generated code
		/// <summary>
		/// This method loads the layout embedded under the resource name below and binds every
		/// field by its control index. The control order in the layout file must match these
		/// indexes, or a cast throws or the wrong control is bound.
		/// </summary>
		public void InitializeReport()
		{
			this.LoadLayout(this.GetType(), "com.elmeren.printing.reports.ccDocumentCoverPage.rpx");
			this.PageHeader = ((DataDynamics.ActiveReports.PageHeader)(this.Sections["PageHeader"]));
			this.Detail = ((DataDynamics.ActiveReports.Detail)(this.Sections["Detail"]));
			this.PageFooter = ((DataDynamics.ActiveReports.PageFooter)(this.Sections["PageFooter"]));
			this.oPageHeaderTbx = ((DataDynamics.ActiveReports.TextBox)(this.PageHeader.Controls[0]));
			this.TextBox = ((DataDynamics.ActiveReports.TextBox)(this.PageHeader.Controls[1]));
			this.oERShape = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[0]));
			this.olblExpReportInfo = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[1]));
			this.olblColumnLabel1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[2]));
			this.olblColumnLabel2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[3]));
			this.olblColumnLabel3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[4]));
			this.olblColumnLabel4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[5]));
			this.olblColumnLabel5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[6]));
			this.olblColumnLabel6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[7]));
			this.olblColumnLabel7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[8]));
			this.olblColumnLabel8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[9]));
			this.olblColumnLabel9 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[10]));
			this.otbColumnText1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[11]));
			this.otbColumnText2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[12]));
			this.otbColumnText3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[13]));
			this.otbColumnText4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[14]));
			this.otbColumnText5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[15]));
			this.otbColumnText6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[16]));
			this.otbColumnText7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[17]));
			this.otbColumnText8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[18]));
			this.otbColumnText9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[19]));
			this.olblColumnLabel10 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[20]));
			this.otbColumnText10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[21]));
			this.olblColumnLabel11 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[22]));
			this.otbColumnText11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[23]));
			this.olblColumnLabel12 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[24]));
			this.otbColumnText12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[25]));
			this.olblColumnLabel13 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[26]));
			this.otbColumnText13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[27]));
			this.olblColumnLabel14 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[28]));
			this.otbColumnText14 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[29]));
			this.olblColumnLabel15 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[30]));
			this.otbColumnText15 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[31]));
			this.olblColumnLabel16 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[32]));
			this.olblColumnLabel17 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[33]));
			this.otbColumnText16 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[34]));
			this.otbColumnText17 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[35]));
			this.Shape = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[36]));
			this.otbSummary = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[37]));
			this.olbTotalDocuments = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[38]));
			this.olbTotalImages = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[39]));
			this.otbTotalDocuments = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[40]));
			this.otbTotalImages = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[41]));
			this.oERLabel = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[42]));
			this.oUserProfLabel1 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[43]));
			this.oUserProfTbx1 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[44]));
			this.oUserProfLabel2 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[45]));
			this.oUserProfTbx2 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[46]));
			this.oUserProfLabel3 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[47]));
			this.oUserProfTbx3 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[48]));
			this.oUserProfLabel4 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[49]));
			this.oUserProfTbx4 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[50]));
			this.oUserProfLabel5 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[51]));
			this.oUserProfLabel6 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[52]));
			this.oUserProfTbx5 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[53]));
			this.oUserProfTbx6 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[54]));
			this.oUserProfLabel7 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[55]));
			this.oUserProfTbx7 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[56]));
			this.oUserProfLabel8 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[57]));
			this.oUserProfTbx8 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[58]));
			this.oUserProfLabel10 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[59]));
			this.oUserProfLabel11 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[60]));
			this.oUserProfLabel9 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[61]));
			this.oUserProfTbx9 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[62]));
			this.oUserProfTbx10 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[63]));
			this.oUserProfTbx11 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[64]));
            this.oUserProfLabel12 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[65]));
            this.oUserProfTbx12 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[66]));
            this.oUserProfLabel13 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[67]));
            this.oUserProfTbx13 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[68]));
            this.olblColumnLabel18 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[69]));
            this.olblColumnLabel19 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[70]));
            this.olblColumnLabel20 = ((DataDynamics.ActiveReports.Label)(this.Detail.Controls[71]));
            this.otbColumnText18 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[72]));
            this.otbColumnText19 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[73]));
            this.otbColumnText20 = ((DataDynamics.ActiveReports.TextBox)(this.Detail.Controls[74]));
            this.Shape1 = ((DataDynamics.ActiveReports.Shape)(this.Detail.Controls[75]));
			this.otbPageNumber = ((DataDynamics.ActiveReports.TextBox)(this.PageFooter.Controls[0]));
			// Each call adds the handler again, so calling InitializeReport a second time would
			// make Detail_BeforePrint run twice per print.
			this.Detail.BeforePrint += new System.EventHandler(this.Detail_BeforePrint);
		}
		#endregion
	}
}
