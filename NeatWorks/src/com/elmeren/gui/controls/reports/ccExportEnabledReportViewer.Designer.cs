namespace com.elmeren.gui.controls.reports {

    partial class ccExportEnabledReportViewer {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccExportEnabledReportViewer));
            this.htmlExport1 = new DataDynamics.ActiveReports.Export.Html.HtmlExport();
            this.pdfExport1 = new DataDynamics.ActiveReports.Export.Pdf.PdfExport();
            this.oViewer = new DataDynamics.ActiveReports.Viewer.Viewer();
            this.xlsExport1 = new DataDynamics.ActiveReports.Export.Xls.XlsExport();
            this.tiffExport1 = new DataDynamics.ActiveReports.Export.Tiff.TiffExport();
            this.textExport1 = new DataDynamics.ActiveReports.Export.Text.TextExport();
            this.rtfExport1 = new DataDynamics.ActiveReports.Export.Rtf.RtfExport();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.SuspendLayout();
            // 
            // pdfExport1
            // 
            this.pdfExport1.Security.Permissions = ((DataDynamics.ActiveReports.Export.Pdf.PdfPermissions)((((((DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowPrint | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowModify)
                        | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowCopy)
                        | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowModifyAnnotations)
                        | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowFillIn)
                        | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowAccessibleReaders)
                        | DataDynamics.ActiveReports.Export.Pdf.PdfPermissions.AllowAssembly));
            // 
            // oViewer
            // 
            this.oViewer.BackColor = System.Drawing.Color.WhiteSmoke;
            this.oViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oViewer.Location = new System.Drawing.Point(0, 0);
            this.oViewer.Name = "oViewer";
            this.oViewer.ReportViewer.CurrentPage = 0;
            this.oViewer.ReportViewer.MultiplePageCols = 3;
            this.oViewer.ReportViewer.MultiplePageRows = 2;
            this.oViewer.ReportViewer.ViewType = DataDynamics.ActiveReports.Viewer.ViewType.Normal;
            this.oViewer.Size = new System.Drawing.Size(800, 600);
            this.oViewer.TabIndex = 0;
            this.oViewer.TableOfContents.Text = "Contents";
            this.oViewer.TableOfContents.Width = 200;
            this.oViewer.Toolbar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // xlsExport1
            // 
            this.xlsExport1.Tweak = 0;
            // 
            // tiffExport1
            // 
            this.tiffExport1.Dither = false;
            // 
            // textExport1
            // 
            this.textExport1.Encoding = ((System.Text.Encoding)(resources.GetObject("textExport1.Encoding")));
            this.textExport1.PageDelimiter = "\r\n";
            // 
            // toolTipController1
            // 
            this.toolTipController1.Style = new DevExpress.Utils.ViewStyle("ToolTip style");
            // 
            // ccExportEnabledReportViewer
            // 
            this.Controls.Add(this.oViewer);
            this.Name = sCLASS_NAME;
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.ccExportEnabledReportViewier_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DataDynamics.ActiveReports.Export.Html.HtmlExport htmlExport1;
        private DataDynamics.ActiveReports.Viewer.Viewer oViewer;
        private DataDynamics.ActiveReports.Export.Pdf.PdfExport pdfExport1;
        private DataDynamics.ActiveReports.Export.Rtf.RtfExport rtfExport1;
        private DataDynamics.ActiveReports.Export.Text.TextExport textExport1;
        private DataDynamics.ActiveReports.Export.Tiff.TiffExport tiffExport1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DataDynamics.ActiveReports.Export.Xls.XlsExport xlsExport1;
    }
}
