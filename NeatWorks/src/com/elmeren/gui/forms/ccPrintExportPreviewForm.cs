/*
 * Shows an ActiveReports document in a preview window and lets the user print it from a custom
 * toolbar button. The viewer is set up as a multi-page grid of 3 columns by 2 rows. When the form
 * loads, the third toolbar tool is replaced with a Print button carrying id 333. setReport hands
 * the report's document to the viewer and subscribes to its ToolClick event; that handler opens
 * the print dialog only when the clicked tool has that id.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using com.elmeren.utilities;
using com.elmeren.gui.utilities;
using MiraTro.Components.Forms;

using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
namespace com.elmeren.gui.forms
{
	[DesignerCategory("Form")]
	internal class ccPrintExportPreviewForm : BaseNeatForm
	{
		public void setFormName(string sFormName)
		{
			this.Text = sFormName;
		}
		/// <summary>
		/// Id given to the custom Print button; viewer1_ToolClick matches it to recognise a click
		/// on that button.
		/// </summary>
		private const int iACTIVE_REPORTS_PRINT_BUTTON = 333;
		private DataDynamics.ActiveReports.Viewer.Viewer viewer1;

		private System.ComponentModel.Container components = null;

		public ccPrintExportPreviewForm()
		{
			InitializeComponent();

		}

		/// <summary>
		/// A null report leaves the viewer empty and unsubscribed, so the Print button then does
		/// nothing.
		/// </summary>
		public void setReport(ActiveReport oActiveReport)
		{
			if (oActiveReport != null)
			{
				viewer1.Document = oActiveReport.Document;
				// The click handler is attached here, not in InitializeComponent, so Print
				// responds only after a report has been set.
				viewer1.ToolClick += new DataDynamics.ActiveReports.Toolbar.ToolClickEventHandler(viewer1_ToolClick);
			}
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if (disposing) 
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			this.viewer1 = new DataDynamics.ActiveReports.Viewer.Viewer();
			this.SuspendLayout();
			// 
			// viewer1
			// 
			this.viewer1.BackColor = System.Drawing.SystemColors.Control;
			this.viewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewer1.Location = new System.Drawing.Point(0, 0);
			this.viewer1.Name = "viewer1";

			this.viewer1.ReportViewer.CurrentPage = 0;
            this.viewer1.ReportViewer.MultiplePageCols = 3;
            this.viewer1.ReportViewer.MultiplePageRows = 2;
            this.viewer1.ReportViewer.ViewType = DataDynamics.ActiveReports.Viewer.ViewType.MultiPage;

			this.viewer1.Size = new System.Drawing.Size(928, 654);
			this.viewer1.TabIndex = 0;
			this.viewer1.TableOfContents.Text = "Contents";
			this.viewer1.TableOfContents.Width = 240;
			this.viewer1.Toolbar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			// 
			// ccPrintExportPreviewForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(928, 654);
			this.Controls.Add(this.viewer1);
			this.MinimizeBox = false;
			this.Name = "ccPrintExportPreviewForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print Preview";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}


		/// <summary>
		/// The tool is removed and the new one inserted at the same index 2, so the Print button
		/// takes the third slot and the rest of the toolbar keeps its order.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Put the Print button on the toolbar in place of the third tool.
			viewer1.Toolbar.Tools.RemoveAt(2);

			// Create the button (with no Click event handler)
			DataDynamics.ActiveReports.Toolbar.Button button = new DataDynamics.ActiveReports.Toolbar.Button();
			button.Caption = "Print";
			button.ToolTip = "Print the report";
			// Picks an image from the toolbar's image list by position.
			button.ImageIndex = 1;
			button.ButtonStyle = DataDynamics.ActiveReports.Toolbar.ButtonStyle.Push;
			button.Id = iACTIVE_REPORTS_PRINT_BUTTON;
			viewer1.Toolbar.Tools.Insert(2, button);
		}

		// Called when a toolbar tool is clicked.
		private void viewer1_ToolClick(object sender, DataDynamics.ActiveReports.Toolbar.ToolClickEventArgs e)
		{
			// Check if the Print button was clicked.
			if (e.Tool.Id == iACTIVE_REPORTS_PRINT_BUTTON)
			{
				handlePrintClick();
			}
		}

		private void handlePrintClick()
		{
			
			try
			{
				// The argument specifies that we want to see the standard Windows print dialog.
				viewer1.Document.Print(true, false, false);
			}
                catch(Exception)
                {
                    // Any exception from printing becomes user message 1006. The preview is then
                    // raised again so it stays in front of the message owner.
                    acUserMessages.showUserMessage(1006, "", this);
                    this.BringToFront();
                }
                
			}
	}

}
