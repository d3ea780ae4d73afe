/*
 * A modal confirmation dialog that either asks only for a file name or lists the containers chosen
 * for export or archive, with a detail line for each and a totals summary. The constructor fixes
 * the display mode, and ConfigureDisplay shows or hides the panels and sets the captions for it.
 * Assigning DocumentList rebuilds both labels through ProcessDocumentList, which hands each
 * container to a type-specific helper that formats its row. When Continue is pressed and editing
 * is enabled, the file name is checked before OK is returned. Callers should set
 * DefaultFileNameWithExtension before showing the dialog, then read EnteredFileNameWithExtension
 * and UserWantsAZipFile once it closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.IO;

namespace com.elmeren.gui.popupmessages
{
    /// <summary>
    /// Summary description for CCExportDialog.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Form")]
    internal class ccNRExportDialog : MiraTro.Components.Forms.BaseNeatForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        private MiraTro.Components.Controls.Buttons.StandardButton sbtnCancel;
        private DevExpress.XtraEditors.TextEdit txtFileName;
        private MiraTro.Components.Controls.Buttons.StandardButton sbtnOK;
        private DevExpress.XtraEditors.CheckEdit chkZip;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlFilename;
        private System.Windows.Forms.Panel pnlSummary;

        /// <summary>
        /// Chosen once in the constructor; every later ConfigureDisplay call branches on it.
        /// </summary>
        private readonly ExportDialogDisplayMode _displayMode;

        /// <summary>
        /// Controls whether the file name panel is shown in Export and Archive modes, and whether
        /// sbtnOK_Click validates the name. It defaults to false, so those modes hide the panel
        /// unless UserCanEditFilename is set.
        /// </summary>
        private bool bEnableEditFileName;

        private System.Collections.Generic.List<com.elmeren.documents.acDocument> lstDocuments = new System.Collections.Generic.List<com.elmeren.documents.acDocument>();
        /// <summary>
        /// Holds the full default name so that a blank entry can be reset to it when Continue is
        /// pressed.
        /// </summary>
        private string sDefaultFileName = "";
        /// <summary>
        /// Extension taken from the default name. It is appended to the entered name when zip is
        /// off, and stays empty if no default was ever set.
        /// </summary>
        private string sExtension = "";

        [Obsolete("For designer use only")]
        public ccNRExportDialog() 
        {
            // Any runtime use of this constructor throws, so real callers must pass a display
            // mode.
            if (!DesignMode)
                throw new System.InvalidOperationException("Default constructor is for designer use only");
        }

        public ccNRExportDialog(ExportDialogDisplayMode mode)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Starts as Cancel, so closing the form any other way reports Cancel. Only a
            // successful sbtnOK_Click changes it to OK.
            DialogResult = DialogResult.Cancel;

            _displayMode = mode;

            ConfigureDisplay();

            txtFileName.Reset();
        }

        private void ConfigureDisplay()
        {
            // Filename-only mode keeps just the name panel and the buttons. Zip is unchecked and
            // hidden so that the entered name keeps the default extension.
            if (_displayMode == ExportDialogDisplayMode.FilenameSelectionOnly)
            {
                bEnableEditFileName = true;
                lblTop.Visible = false;
                pnlDetails.Visible = false;
                pnlSummary.Visible = false;
                pnlFilename.Visible = true;
                chkZip.Checked = false;
                chkZip.Visible = false;

                // Shrinks the form by the space above the filename panel, which the hidden label
                // and panels used to fill. With the designer layout (panel top 183, padding 10),
                // the height drops by 173.
                Height = Height - pnlFilename.Top + Padding.Top;

            }
            else
            {
                lblTop.Visible = true;
                pnlDetails.Visible = true;
                pnlSummary.Visible = true;
                // In Export and Archive modes the name panel follows the edit flag, and zip starts
                // checked, so a ".zip" name is returned by default.
                pnlFilename.Visible = bEnableEditFileName;
                chkZip.Checked = true;
                chkZip.Visible = true;
            }


            // Any display mode not listed throws ArgumentException, which surfaces from the
            // constructor.
            switch (_displayMode)
            {
                case ExportDialogDisplayMode.FilenameSelectionOnly:
                    Text = "Please Enter A File Name";
                    break;
                case ExportDialogDisplayMode.Export:
                    Text = "Confirm File Export";
                    lblTop.Text = "The following items have been selected for export. ";
                    break;
                case ExportDialogDisplayMode.Archive:
                    Text = "Confirm File Archive";
                    lblTop.Text = "The following items have been selected for archive. ";
                    break;
                default:
                    throw new ArgumentException("Unknown display mode");
            }
        }

        /// <summary>
        /// Setting this re-runs ConfigureDisplay. In FilenameSelectionOnly mode that call sets the
        /// flag back to true, so editing stays enabled there.
        /// </summary>
        public bool UserCanEditFilename
        {
            get { return bEnableEditFileName; }
            set
            {
                bEnableEditFileName = value;
                ConfigureDisplay();
            }
        }

        public System.Collections.Generic.List<com.elmeren.documents.acDocument> DocumentList
        {
            set
            {
                // A null list is replaced by an empty one, and the labels are rebuilt at once from
                // the new list.
                lstDocuments = value ?? new System.Collections.Generic.List<com.elmeren.documents.acDocument>();
                ProcessDocumentList();
            }
        }

        /// <summary>
        /// Builds one detail line per container, "&lt;info&gt; -- containing N &lt;content
        /// noun&gt;", plus a summary of the totals. Items that are not acContainer are skipped. For
        /// example, two expense reports holding 3 and 2 undeleted receipts give "Summary: 2
        /// Folder(s) containing 5 Receipt(s)".
        /// </summary>
        private void ProcessDocumentList()
        {
            int i = 0;

            string sContainer = "";
            int iContentCount = 0;

            string sContentName = "";

            string sSummaryInfo = "";

            // The walk runs from last to first, so the detail lines appear in reverse list order.
            for (int ii = lstDocuments.Count - 1; ii >= 0; ii--)
            {
                // Check if its a container
                com.elmeren.containers.acContainer oContainer = lstDocuments[ii] as com.elmeren.containers.acContainer;

                if (oContainer != null)
                {
                    i++;
                    string sContainerInfo = "";

                    if (oContainer is com.elmeren.containers.ccExpenseReport)
                    {
                        // The nouns come only from the last list element. If that element is not
                        // one of the three container types, both nouns stay empty for the whole
                        // summary.
                        if (ii == lstDocuments.Count - 1)
                        {
                            sContainer = "Folder(s)";
                            sContentName = "Receipt(s)";
                        }

                        sContainerInfo = ProcessExpenseReport(oContainer, sContainerInfo);
                    }
                    else if (oContainer is com.elmeren.containers.ccContact)
                    {
                        if (ii == lstDocuments.Count - 1)
                        {
                            sContainer = "Contact(s)";
                            sContentName = "Action Item(s)";
                        }

                        sContainerInfo = ProcessContacts(oContainer, sContainerInfo);
                    }
                    else if (oContainer is com.elmeren.containers.ccDigitalDocContainer)
                    {
                        if (ii == lstDocuments.Count - 1)
                        {
                            sContainer = "Folder(s)";
                            sContentName = "Document(s)";
                        }
                        
                        sContainerInfo = ProcessDigitalDocContainer(oContainer, sContainerInfo);
                    }

                    // Copies the table values into an ArrayList so they can be indexed by
                    // position. Only documents not marked Deleted are counted.
                    ArrayList oValues = new ArrayList(oContainer.DocumentTable.Values);

                    int iDocumentCount = 0;

                    for (int ic = 0; ic < oContainer.DocumentTable.Count; ic++)
                    {
                        com.elmeren.documents.acDocument oDocument = (com.elmeren.documents.acDocument) oValues[ic];

                        if (!oDocument.Deleted)
                        {
                            iDocumentCount++;
                        }
                    }

                    sSummaryInfo += sContainerInfo + " -- containing " + iDocumentCount + " " + sContentName + "\n";

                    iContentCount += iDocumentCount;
                }
            }

            // Removes the newline after the last detail line.
            sSummaryInfo = sSummaryInfo.TrimEnd("\n".ToCharArray());
            lblDetails.Text = sSummaryInfo;

            // With no containers, lblSummary is left unchanged and keeps its previous or designer
            // text.
            if (i > 0)
            {
                lblSummary.Text = "Summary: " + i + " " + sContainer + " containing " + iContentCount + " " + sContentName;
            }

            // Replaces any "items" in the detail text with the lower-cased container noun, such as
            // "folder(s)".
            lblDetails.Text = lblDetails.Text.Replace("items", sContainer.ToLower());
        }

        /// <summary>
        /// Returns the incoming text with "#&lt;row_counter&gt;" added, followed by " -- " and the
        /// formatted value of the first DDM descriptor that is visible and has ColumnOrder of at
        /// least 2. For row_counter 7, this gives "#7 -- &lt;value&gt;".
        /// </summary>
        private static string ProcessDigitalDocContainer(com.elmeren.containers.acContainer oContainer, string sContainerInfo)
        {
            // Convert to Digital Doc Container
            com.elmeren.containers.ccDigitalDocContainer ccDigitalDocContainer = (com.elmeren.containers.ccDigitalDocContainer) oContainer;

            // Get the line item
            com.elmeren.documents.lineitem.ccDigitalDocContainerLineItem lineItem = (com.elmeren.documents.lineitem.ccDigitalDocContainerLineItem) ccDigitalDocContainer.getLineItem();
            com.elmeren.datamodel.ccDigitalDocContainerDataRow row = (com.elmeren.datamodel.ccDigitalDocContainerDataRow) lineItem.TableDataRow;

            // Indexing technique
            sContainerInfo += "#" + (int) row.DataRow["row_counter"];

            // Get the grid descriptors
            com.elmeren.gui.forms.ccGridDescriptorManager manager =
                com.elmeren.state.ccObjectManager.getGridDescriptorManager(
                    com.elmeren.utilities.enumObjectTypes.DDMContainerDescriptorManager);

            // Go through all of the visible fields
            int iFieldCount = 0;
            int iLoop = 0;

            // Walks the descriptors by visible index and stops after the first one that qualifies,
            // so exactly one field is appended.
            while (iFieldCount < 1)
            {
                com.elmeren.gui.forms.ccGridDescriptor gridDescriptor = manager.GetDescriptorSortedByVisibleIndex(iLoop);

                if (gridDescriptor.IsVisible && gridDescriptor.ColumnOrder >= 2)
                {
                    sContainerInfo += " -- ";
                    // Get the value from the data row based upon the field name
                    object oValue = row.DataRow[gridDescriptor.FieldName];
                    // Format as a string
                    sContainerInfo += GetInfoFromValue(oValue);
                    iFieldCount++;
                }
                iLoop++;
            }

            return sContainerInfo;
        }

        /// <summary>
        /// Like the other helpers, this appends the first visible CM descriptor field with
        /// ColumnOrder of at least 2. It adds no "#row_counter" prefix and puts a separator only
        /// between fields, so contact lines begin with the value itself.
        /// </summary>
        private static string ProcessContacts(com.elmeren.containers.acContainer oContainer, string sContainerInfo)
        {
            // Get the grid descriptors
            com.elmeren.gui.forms.ccGridDescriptorManager manager =
                com.elmeren.state.ccObjectManager.getGridDescriptorManager(
                    com.elmeren.utilities.enumObjectTypes.CMGridDescriptorManager);

            // Go through all of the visible fields
            int iFieldCount = 0;
            int iLoop = 0;

            while (iFieldCount < 1)
            {
                com.elmeren.gui.forms.ccGridDescriptor gridDescriptor = manager.GetDescriptorSortedByVisibleIndex(iLoop);

                // The contact's data row is looked up inside the loop, once for the matching
                // descriptor.
                if (gridDescriptor.IsVisible && gridDescriptor.ColumnOrder >= 2)
                {
                    if (iFieldCount > 0)
                    {
                        sContainerInfo += " -- ";
                    }
                    // Get the field name
                    string sFieldName = gridDescriptor.FieldName;
                    // Get the row from the container
                    com.elmeren.containers.ccContact oContact = (com.elmeren.containers.ccContact) oContainer;
                    com.elmeren.documents.lineitem.ccContactLineItem oLineItem = (com.elmeren.documents.lineitem.ccContactLineItem) oContact.getLineItem();
                    com.elmeren.datamodel.ccContactDataRow oDataRow = (com.elmeren.datamodel.ccContactDataRow) oLineItem.TableDataRow;

                    // Get the value from the data row based upon the field name
                    object oValue = oDataRow.DataRow[sFieldName];

                    // Format as a string
                    sContainerInfo += GetInfoFromValue(oValue);

                    iFieldCount++;
                }
                iLoop++;
            }

            return sContainerInfo;
        }

        /// <summary>
        /// Same shape as ProcessDigitalDocContainer, but it reads the expense report row and uses
        /// the ERM descriptor manager to pick the field.
        /// </summary>
        private static string ProcessExpenseReport(com.elmeren.containers.acContainer oContainer, string sContainerInfo)
        {
            // Convert to expense report
            com.elmeren.containers.ccExpenseReport oExpenseReportContainer = (com.elmeren.containers.ccExpenseReport) oContainer;

            // Get the line item
            com.elmeren.documents.lineitem.ccExpenseReportLineItem oLineItem = (com.elmeren.documents.lineitem.ccExpenseReportLineItem) oExpenseReportContainer.getLineItem();
            com.elmeren.datamodel.ccExpenseReportDataRow oExpenseReportDataRow = (com.elmeren.datamodel.ccExpenseReportDataRow) oLineItem.TableDataRow;

            // Indexing technique
            sContainerInfo += "#" + (int) oExpenseReportDataRow.DataRow["row_counter"];

            // Get the grid descriptors
            com.elmeren.gui.forms.ccGridDescriptorManager manager =
                com.elmeren.state.ccObjectManager.getGridDescriptorManager(
                    com.elmeren.utilities.enumObjectTypes.ERMContainerDescriptorManager);

            // Go through all of the visible fields
            int iFieldCount = 0;
            int iLoop = 0;

            while (iFieldCount < 1)
            {
                com.elmeren.gui.forms.ccGridDescriptor gridDescriptor = manager.GetDescriptorSortedByVisibleIndex(iLoop);

                if (gridDescriptor.IsVisible && gridDescriptor.ColumnOrder >= 2)
                {
                    sContainerInfo += " -- ";
                    // Get the value from the data row based upon the field name
                    object oValue = oExpenseReportDataRow.DataRow[gridDescriptor.FieldName];
                    // Format as a string
                    sContainerInfo += GetInfoFromValue(oValue);
                    iFieldCount++;
                }
                iLoop++;
            }

            return sContainerInfo;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Splits the given name. For "report.csv", sExtension becomes ".csv", the text box shows
        /// "report", and the full string is kept for restoring.
        /// </summary>
        public string DefaultFileNameWithExtension
        {
            set
            {
                sDefaultFileName = value;

                sExtension = Path.GetExtension(value);
                txtFileName.Text = Path.GetFileNameWithoutExtension(value);
            }
        }

        public string EnteredFileNameWithExtension
        {
            get
            {

                // The text is trimmed and the extension chosen by the zip box. With " report " and
                // ".csv", unchecked gives "report.csv" and checked gives "report.zip".
                return txtFileName.Text.Trim() + (UserWantsAZipFile ? ".zip" : sExtension);
            }
        }

        /// <summary>
        /// Always false in FilenameSelectionOnly mode, because ConfigureDisplay unchecks and hides
        /// the box.
        /// </summary>
        public bool UserWantsAZipFile => chkZip.Checked;

        /// <summary>
        /// Formats one grid value for a detail line. DBNull and values whose string is empty become
        /// "n/a", a DateTime becomes its short date in the current culture, and anything else uses
        /// ToString.
        /// </summary>
        private static string GetInfoFromValue(object oValue)
        {
            string sReturn = "";

            if (!(oValue is System.DBNull))
            {
                if (oValue is System.DateTime)
                {
                    System.DateTime oDateTime = (System.DateTime)oValue;
                    sReturn += oDateTime.ToShortDateString();
                }
                else
                {
                    string sValue = oValue.ToString();

                    if (sValue.Length == 0)
                    {
                        sReturn += "n/a";
                    }
                    else
                    {
                        sReturn += sValue;
                    }
                }
            }
            else
            {
                sReturn += "n/a";
            }

            return sReturn;
        }

        /// <summary>
        /// Validates the name only when editing is enabled. On either failure the dialog stays open
        /// with DialogResult still Cancel and focus on the text box.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (bEnableEditFileName)
            {
                if ((txtFileName.Text.Trim()).Length == 0)
                {
                    MessageBox.Show(this, "Please enter a file name to continue.", "Please Enter File Name");
                    // Goes through the setter, so the text box and sExtension both return to the
                    // default's values.
                    DefaultFileNameWithExtension = sDefaultFileName;
                    txtFileName.Focus();
                    return;
                }
                // Checks the untrimmed text against the same characters listed in the message.
                if (txtFileName.Text.IndexOfAny("\\/:*?\"<>|".ToCharArray()) != -1)
                {
                    MessageBox.Show(this, "A file name may not contain any of the following characters:" +
                                        "\n\t\t\\ / : * ? \" < > |" +
                                        "\n\nPlease enter a different file name to continue.", "Please Enter Different File Name");
                    txtFileName.Focus();
                    return;
                }
            }

            // Reached only when editing is off or both checks pass; the caller then sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Designer Code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFileName = new DevExpress.XtraEditors.TextEdit();
            this.sbtnCancel = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.sbtnOK = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.chkZip = new DevExpress.XtraEditors.CheckEdit();
            this.lblTop = new System.Windows.Forms.Label();
            this.lblFilename = new System.Windows.Forms.Label();
            this.lblSummary = new System.Windows.Forms.Label();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.lblDetails = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlFilename = new System.Windows.Forms.Panel();
            this.pnlSummary = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZip.Properties)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlFilename.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFileName
            // 
            this.txtFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFileName.EditValue = "";
            this.txtFileName.Location = new System.Drawing.Point(197, 3);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
            this.txtFileName.Size = new System.Drawing.Size(371, 20);
            this.txtFileName.TabIndex = 1;
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.sbtnCancel.Location = new System.Drawing.Point(493, 7);
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Size = new System.Drawing.Size(75, 23);
            this.sbtnCancel.TabIndex = 2;
            this.sbtnCancel.Text = "&Cancel";
            // 
            // sbtnOK
            // 
            this.sbtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.sbtnOK.Location = new System.Drawing.Point(412, 7);
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Size = new System.Drawing.Size(75, 23);
            this.sbtnOK.TabIndex = 1;
            this.sbtnOK.Text = "C&ontinue";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // chkZip
            // 
            this.chkZip.EditValue = true;
            this.chkZip.Location = new System.Drawing.Point(10, 9);
            this.chkZip.Name = "chkZip";
            this.chkZip.Properties.Caption = "Compress file using Zip to save space. (Recommended)";
            this.chkZip.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.WhiteSmoke, System.Drawing.SystemColors.ControlText);
            this.chkZip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkZip.Size = new System.Drawing.Size(381, 19);
            this.chkZip.TabIndex = 0;
            // 
            // lblTop
            // 
            this.lblTop.AutoSize = true;
            this.lblTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTop.Location = new System.Drawing.Point(10, 10);
            this.lblTop.Name = "lblTop";
            this.lblTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.lblTop.Size = new System.Drawing.Size(247, 16);
            this.lblTop.TabIndex = 0;
            this.lblTop.Text = "The following items have been selected for export. ";
            // 
            // lblFilename
            // 
            this.lblFilename.AutoSize = true;
            this.lblFilename.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFilename.Location = new System.Drawing.Point(3, 3);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(194, 13);
            this.lblFilename.TabIndex = 0;
            this.lblFilename.Text = "Provide a file name (without extension) :";
            this.lblFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSummary
            // 
            this.lblSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSummary.Location = new System.Drawing.Point(3, 3);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(565, 17);
            this.lblSummary.TabIndex = 6;
            this.lblSummary.Text = "Summary:";
            this.lblSummary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDetails
            // 
            this.pnlDetails.AutoScroll = true;
            this.pnlDetails.BackColor = System.Drawing.Color.White;
            this.pnlDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDetails.Controls.Add(this.lblDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(10, 26);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(571, 127);
            this.pnlDetails.TabIndex = 1;
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Location = new System.Drawing.Point(4, 4);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(152, 13);
            this.lblDetails.TabIndex = 0;
            this.lblDetails.Text = "This is where the details will go";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.chkZip);
            this.pnlBottom.Controls.Add(this.sbtnCancel);
            this.pnlBottom.Controls.Add(this.sbtnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(10, 209);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(571, 37);
            this.pnlBottom.TabIndex = 4;
            // 
            // pnlFilename
            // 
            this.pnlFilename.Controls.Add(this.txtFileName);
            this.pnlFilename.Controls.Add(this.lblFilename);
            this.pnlFilename.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFilename.Location = new System.Drawing.Point(10, 183);
            this.pnlFilename.Name = "pnlFilename";
            this.pnlFilename.Padding = new System.Windows.Forms.Padding(3);
            this.pnlFilename.Size = new System.Drawing.Size(571, 26);
            this.pnlFilename.TabIndex = 3;
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.Add(this.lblSummary);
            this.pnlSummary.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSummary.Location = new System.Drawing.Point(10, 153);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Padding = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.pnlSummary.Size = new System.Drawing.Size(571, 30);
            this.pnlSummary.TabIndex = 2;
            // 
            // ccNRExportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.sbtnCancel;
            this.ClientSize = new System.Drawing.Size(591, 256);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlSummary);
            this.Controls.Add(this.pnlFilename);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lblTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccNRExportDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Confirm File Export";
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZip.Properties)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlFilename.ResumeLayout(false);
            this.pnlFilename.PerformLayout();
            this.pnlSummary.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
