/*
 * Shows a report's document in a viewer and saves it to a file in the format picked from a combo
 * box. The constructor builds the controls and then binds the viewer to the report's document.
 * From then on, every export reads that same viewer document. The Go button checks that a format
 * is chosen, builds the save dialog's filter from the format token in the item text, and shows the
 * dialog. After OK, it sends the document to the matching exporter. Export failures are explained
 * to the user, and some of them are also logged.
 */
namespace com.elmeren.gui.forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DataDynamics.ActiveReports;
    using DataDynamics.ActiveReports.Export.Html;
    using DataDynamics.ActiveReports.Export.Pdf;
    using DataDynamics.ActiveReports.Export.Rtf;
    using DataDynamics.ActiveReports.Export.Text;
    using DataDynamics.ActiveReports.Export.Tiff;
    using DataDynamics.ActiveReports.Export.Xls;
    using DataDynamics.ActiveReports.Viewer;
    using MiraTro.Components.Controls.Buttons;
    using MiraTro.Components.Forms;
    using MiraTro.Components.Logging;

    /// <summary>
    /// Preview window for one report, with a Save/Export bar offering six file formats.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Form")]
    internal class ccReportViewer : BaseNeatFormWithScaling
    {
        /// <summary>
        /// Used as the form's Name, its window title and the class tag for each error log entry.
        /// </summary>
        private const string sCLASSNAME = "ccReportViewer";

        private Viewer viewer1;
        private StandardButton btnExport;
        private ComboBox cbxExport;
        private System.Windows.Forms.Label lblExport;
        /// <summary>
        /// Each format has its own exporter, created once per form. Their settings are fixed in
        /// InitializeComponent: PDF permissions, TIFF dithering off, and the text encoding loaded
        /// from resources.
        /// </summary>
        private HtmlExport htmlExport1;
        private TextExport textExport1;
        private PdfExport pdfExport1;
        private RtfExport rtfExport1;
        private TiffExport tiffExport1;
        private XlsExport xlsExport1;
        private SaveFileDialog saveFileDialog1;
        private Container components;

        /// <summary>
        /// Lays out a 30-pixel export bar above the viewer. The viewer starts at y=30 and is 536
        /// high, which fills the 566-high client area exactly. It is anchored on all four sides, so
        /// it resizes with the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccReportViewer));
            this.viewer1 = new DataDynamics.ActiveReports.Viewer.Viewer();
            this.btnExport = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.cbxExport = new System.Windows.Forms.ComboBox();
            this.lblExport = new System.Windows.Forms.Label();
            this.htmlExport1 = new DataDynamics.ActiveReports.Export.Html.HtmlExport();
            this.textExport1 = new DataDynamics.ActiveReports.Export.Text.TextExport();
            this.pdfExport1 = new DataDynamics.ActiveReports.Export.Pdf.PdfExport();
            this.rtfExport1 = new DataDynamics.ActiveReports.Export.Rtf.RtfExport();
            this.tiffExport1 = new DataDynamics.ActiveReports.Export.Tiff.TiffExport();
            this.xlsExport1 = new DataDynamics.ActiveReports.Export.Xls.XlsExport();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // viewer1
            // 
            this.viewer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.viewer1.BackColor = System.Drawing.SystemColors.Control;
            this.viewer1.Location = new System.Drawing.Point(0, 30);
            this.viewer1.Name = "viewer1";
            // 
            // viewer1.Report
            // 
            this.viewer1.ReportViewer.CurrentPage = 0;
            this.viewer1.ReportViewer.MultiplePageCols = 3;
            this.viewer1.ReportViewer.MultiplePageRows = 2;
            this.viewer1.ReportViewer.ViewType = DataDynamics.ActiveReports.Viewer.ViewType.PrintLayout;
            this.viewer1.Size = new System.Drawing.Size(792, 536);
            this.viewer1.TabIndex = 0;
            this.viewer1.TableOfContents.Enabled = false;
            this.viewer1.TableOfContents.Text = "";
            this.viewer1.TableOfContents.Width = 0;
            this.viewer1.Toolbar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(294, 4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(48, 23);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "Go";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // cbxExport
            // 
            this.cbxExport.Items.AddRange(new object[] {
                                                           "Adobe PDF File (PDF)",
                                                           "Microsoft Excel File (XLS)",
                                                           "Rich Text File (RTF)",
                                                           "Text File (TXT)",
                                                           "Tiff Image File (TIFF)",
                                                           "Web Document (HTML)"});
            this.cbxExport.Location = new System.Drawing.Point(136, 5);
            this.cbxExport.Name = "cbxExport";
            this.cbxExport.Size = new System.Drawing.Size(151, 21);
            this.cbxExport.TabIndex = 5;
            this.cbxExport.Text = "Select File Type...";
            // 
            // lblExport
            // 
            this.lblExport.Location = new System.Drawing.Point(8, 8);
            this.lblExport.Name = "lblExport";
            this.lblExport.Size = new System.Drawing.Size(144, 16);
            this.lblExport.TabIndex = 4;
            this.lblExport.Text = "Save/Export Report As...";
            // 
            // textExport1
            // 
            this.textExport1.Encoding = ((System.Text.Encoding)(resources.GetObject("textExport1.Encoding")));
            // 
            // pdfExport1
            // 
            this.pdfExport1.Security.Permissions = ((DataDynamics.ActiveReports.Export.Pdf.PdfPermissions)((DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowPrint | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowModify | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowCopy | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowModifyAnnotations | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowFillIn | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowAccessibleReaders | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowAssembly)));
            // 
            // tiffExport1
            // 
            this.tiffExport1.Dither = false;
            // 
            // xlsExport1
            // 
            this.xlsExport1.Tweak = 0;
            // 
            // ccReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.cbxExport);
            this.Controls.Add(this.lblExport);
            this.Controls.Add(this.viewer1);
            this.Name = sCLASSNAME;
            this.Text = sCLASSNAME;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// rpt.Document is read straight away, so rpt must not be null.
        /// </summary>
        public ccReportViewer(com.elmeren.utilities.interfaces.INeatReport rpt)
        {
            // Must run before the Document assignment, because it is what creates viewer1.
            this.InitializeComponent();

            // Exports read from the viewer's document, so they always match what is displayed.
            this.viewer1.Document = rpt.Document;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Base disposal runs whether or not components were disposed.
            base.Dispose(disposing);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Passed to the logger together with sCLASSNAME, so every log entry names this
            // handler.
            string sMethodName = "btnExport_Click()";

            try
            {
                // The "Select File Type..." prompt is only the box text, not an item, so
                // SelectedItem stays null until the user picks a format.
                if (cbxExport.SelectedItem == null)
                    MessageBox.Show(this, "Please select a file type to save/export the report as.", "No Export File Type Selected");
                else
                {
                    // Starts in the user's Documents folder, and the name is cleared so a previous
                    // save's name is not offered again.
                    saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    saveFileDialog1.FileName = String.Empty;

                    // Each of the six combo items contains one of the tested tokens, so exactly
                    // one branch below sets the filter.
                    String FileExport = "";

                    // Formats are matched by a token in the item text. Renaming a combo item must
                    // keep its PDF/XLS/RTF/TXT/TIFF/HTML token, or both this chain and the export
                    // chain fall through.
                    if (cbxExport.SelectedItem.ToString().IndexOf("PDF") != -1)
                        FileExport = "Adobe PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
                    else if (cbxExport.SelectedItem.ToString().IndexOf("XLS") != -1)
                        FileExport = "Microsoft Excel files (*.xls)|*.xls|All files (*.*)|*.*";
                    else if (cbxExport.SelectedItem.ToString().IndexOf("RTF") != -1)
                        FileExport = "Rich Text files (*.rtf)|*.rtf|All files (*.*)|*.*";
                    else if (cbxExport.SelectedItem.ToString().IndexOf("TXT") != -1)
                        FileExport = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                    else if (cbxExport.SelectedItem.ToString().IndexOf("TIFF") != -1)
                        FileExport = "TIFF Image files (*.tiff)|*.tiff|All files (*.*)|*.*";
                    else if (cbxExport.SelectedItem.ToString().IndexOf("HTML") != -1)
                        FileExport = "Web Document files (*.html)|*.html|All files (*.*)|*.*";

                    // A filter is a run of description|pattern pairs. Here the chosen format comes
                    // first, followed by "All files".
                    saveFileDialog1.Filter = FileExport;
                    // FilterIndex is 1-based, so this preselects the format's own filter rather
                    // than "All files".
                    saveFileDialog1.FilterIndex = 1;

                    // The dialog is owned by the main MDI window, not by this preview.
                    DialogResult dr = saveFileDialog1.ShowDialog(com.elmeren.state.ccObjectManager.getMDI());

                    // On Cancel, nothing is written and no message is shown.
                    if (dr == DialogResult.OK)
                    {
                        try
                        {
                            // This is the path the user confirmed in the dialog. It may point to
                            // an existing file, which the export then overwrites.
                            string sPath = saveFileDialog1.FileName;

                            // This repeats the same token tests as the filter chain, in the same
                            // order, so the exporter always matches the file type the dialog
                            // offered.
                            if (cbxExport.SelectedItem.ToString().IndexOf("PDF") != -1)
                                pdfExport1.Export(this.viewer1.Document, sPath);
                            else if (cbxExport.SelectedItem.ToString().IndexOf("XLS") != -1)
                            {
                                // Set just before every XLS export, so this setting holds no
                                // matter what the exporter's earlier configuration was.
                                xlsExport1.UseCellMerging = true;
                                xlsExport1.Export(this.viewer1.Document, sPath);
                            }
                            else if (cbxExport.SelectedItem.ToString().IndexOf("RTF") != -1)
                                rtfExport1.Export(this.viewer1.Document, sPath);
                            else if (cbxExport.SelectedItem.ToString().IndexOf("TXT") != -1)
                                textExport1.Export(this.viewer1.Document, sPath);
                            else if (cbxExport.SelectedItem.ToString().IndexOf("TIFF") != -1)
                                tiffExport1.Export(this.viewer1.Document, sPath);
                            else if (cbxExport.SelectedItem.ToString().IndexOf("HTML") != -1)
                                htmlExport1.Export(this.viewer1.Document, sPath);
                        }
                        catch (Exception exc)
                        {
                            // IOException, such as the target file being open elsewhere, produces
                            // a specific message; other errors are logged and reported generally.
                            if (exc is System.IO.IOException)
                                MessageBox.Show(this, "There was an error saving the file.  If you are overwriting an existing file, please make sure the file is not open.", "Error Saving File");
                            else
                            {
                                // These errors are logged as well as shown, unlike IO errors,
                                // which are only reported to the user.
                                ccErrorLogger.logError(sCLASSNAME, sMethodName, exc);
                                // The message is owned by this preview, while the save dialog
                                // itself was owned by the MDI window.
                                MessageBox.Show(this, "There was an error saving the file.", "Error Saving File");
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors outside the export itself are logged without being shown to the user.
                ccErrorLogger.logError(sCLASSNAME, sMethodName, exc);
            }
        }
    }
}
