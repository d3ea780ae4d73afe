/*
 * Builds a window that shows an error log entry, optionally followed by the tail of the message
 * log file, with a toggle that reveals a larger details area. The constructor lays out the
 * controls, reads the last requested characters of the message log and puts the entry and the tail
 * into one read-only text box. The toggle handler grows or shrinks the window by 200 pixels and
 * uses the button's own text as its only state. setErrorDetail later replaces that text box
 * content in full.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace MiraTro.Components.Logging
{
    //[DOCUMENTED]
    /// <summary>
    ///     Error display form
    /// </summary>
    /// <remarks>
    ///     <p><b>Overview:</b> This form shows an error to the user, with optional details
    ///         and the end of the message log.
    ///     </p>
    /// </remarks>
    /// <CREATED> 6/18/2007 </CREATED>
    [DesignerCategory("Form")]
    public class ccErrorForm : MiraTro.Components.Forms.BaseNeatForm
    {
        private readonly Container components;

        /// <summary>
        /// topPanel holds the icon and message, and middlePanel holds the button row; both dock to
        /// the top, so bottomPanel, which fills, gets whatever height is left for the details box.
        /// </summary>
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel middlePanel;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        //[DOCUMENTED]
        /// <summary>
        ///     Controls
        /// </summary>
        private Components.Controls.Buttons.StandardButton btnShowErrorDetail;
        private Label lblMessage;
        private Label lblMoreInformation;
        /// <summary>
        /// Read-only multiline box that shows the log entry plus the message log tail;
        /// setErrorDetail overwrites all of it.
        /// </summary>
        private TextBox txtErrorMessage;
        private Components.Controls.Buttons.StandardButton btnClose;
        private PictureBox picIcon;

        //[DOCUMENTED]
        /// <summary>
        ///     constructor
        /// </summary>
        /// <remarks>
        ///     <P>
        ///         <B>overview:</B>
        ///         constructor
        ///     </P>
        ///     <P>
        ///         <B>change notes:</B>
        ///         6/22/07 Created
        ///     </P>
        /// </remarks>
        public ccErrorForm(string sErrorLogEntry, bool bIncludeMessageLogDisplay, long lMessageLogCharacters, bool bDisplayMoreInfoButton)
        {
            // Must run first, because every following line touches controls that are created here.
            InitializeComponent();

            // Replaces the designer's placeholder caption and label text with the running product
            // name.
            this.SetWindowText(Application.ProductName + " Error");
            this.lblMessage.Text =
                "An unexpected error occurred while using " + Application.ProductName +
                ".  We apologize for the inconvenience, please contact Technical Support if this problem persists.";
            // Starts collapsed: the designer sets MinimumSize to 355x200, so the window drops to
            // 200 high and the details box is mostly hidden until the toggle expands it.
            this.Size = this.MinimumSize;

            // Declared outside the try so the finally block can close whatever was opened, even
            // when a read fails part way.
            FileStream oFileStream = null;
            StreamReader oStreamReader = null;
            string sMessageLogText = string.Empty;
            try
            {
                if (bIncludeMessageLogDisplay)
                {
                    // The path is built by plain concatenation, so the folder string must end with
                    // a separator.
                    FileInfo oMessageLogFileInfo = new FileInfo(ccLogger.getLogFolder() + ccMessageLogger.sMessageLogName);

                    if (oMessageLogFileInfo.Exists)
                    {
                        oFileStream = File.Open(ccLogger.getLogFolder() + ccMessageLogger.sMessageLogName, FileMode.Open, FileAccess.Read);
                        oStreamReader = new StreamReader(oFileStream);
                        // The requested count is capped at the file length and then at the decoded
                        // text length. For example, with 300 requested and 1000 characters, the start
                        // index is 1000 - 300 = 700.
                        long iNumberOfCharToGet = lMessageLogCharacters;
                        // The file length is in bytes, which can exceed the number of decoded
                        // characters, so Math.Min below caps the count a second time.
                        if (oFileStream.Length < iNumberOfCharToGet)
                        {
                            iNumberOfCharToGet = oFileStream.Length;
                        }
                        //Little bit of string parsing to get the last many characters of the log file.                            
                        string myString = oStreamReader.ReadToEnd();
                        // With a request of 300 and a 120-character log, Math.Min gives 120 and
                        // the index is 0. A negative request makes the index larger than the
                        // length, Substring throws, and the catch drops the tail.
                        int iMessageFileIndex = myString.Length - (int)Math.Min(iNumberOfCharToGet, (long)myString.Length);
                        // When the request covers the whole file, the index is 0 and the whole
                        // log is appended.
                        if (iMessageFileIndex >= 0)
                        {
                            sMessageLogText = System.Environment.NewLine + "-----MessageLog-----" + System.Environment.NewLine + myString.Substring(iMessageFileIndex);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // A failure here is only written to the console. The form is still built with the
                // error entry, without the message log tail.
                Console.WriteLine(e.ToString());
            }
            finally
            {
                // Closing the reader also closes the stream under it, so the second close only
                // matters if the reader was never created.
                if (oStreamReader != null)
                {
                    oStreamReader.Close();
                }
                if (oFileStream != null)
                {
                    oFileStream.Close();
                }
            }

            // When the log display is off, the file is missing or the read failed, the tail is
            // empty and only the entry is shown.
            txtErrorMessage.Text = sErrorLogEntry + sMessageLogText;
            // With the toggle hidden, the close button is undocked and centred: for a width of 355
            // and a button width of 80, Left = 177 - 40 = 137, measured in the coordinates of its
            // parent table.
            if(!bDisplayMoreInfoButton)
            {
                lblMoreInformation.Visible = false;
                btnShowErrorDetail.Visible = false;
                btnClose.Dock = DockStyle.None;
                btnClose.Left = (this.Width / 2) - (btnClose.Width / 2);
                btnClose.BringToFront();
            }
        }

        //[DOCUMENTED]
        /// <summary>
        ///     Set window Text
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> This method allows one of the derived classes
        ///         to set the text that is displayed in the window header.
        ///     </p>
        /// </remarks>
        /// <param name="windowText">The text to be displayed</param>
        /// <CREATED> 6/18/2007 </CREATED>
        private void SetWindowText(string windowText)
        {
            // Called only from the constructor to set the caption.
            this.Text = windowText;
        }

        #region Windows Form Designer generated code
        //[DOCUMENTED]
        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> Clean up any resources being used.</p>
        /// </remarks>
        /// <CREATED> 6/18/2007 </CREATED>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        //[DOCUMENTED]
        /// <summary>
        ///     Event for button click.  Toggels visiability of more information textbox
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> Event for button click.  Toggels visiability of more information textbox
        ///     </p>
        ///     <p><b>Change Notes:</b> 0.7 Added to Components/Logging
        ///     </p>
        /// </remarks>
        /// <CREATED> 6/18/2007 </CREATED>
        private void btnShowErrorDetail_Click(object sender, EventArgs e)
        {
            // "<<" means expanded. Collapsing lowers the minimum height by 200, snaps the size to
            // it and fixes the border. For example, after an expansion from 200 to 400, this
            // returns to 200.
            if (this.btnShowErrorDetail.Text.Equals("<<"))
            {
                MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, this.MinimumSize.Height - 200);
                this.Size = MinimumSize;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.btnShowErrorDetail.Text = ">>";
            }
            else
            {                
                // Expanding adds 200 to the current height. The minimum is then raised to that
                // height, so the user can enlarge the resizable window but not shrink the details
                // area away.
                this.Height += 200;
                this.FormBorderStyle = FormBorderStyle.Sizable;                
                MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, this.Height);
                this.btnShowErrorDetail.Text = "<<";
            }
                
        }

        //[DOCUMENTED]
        /// <summary>
        ///     Sets a detailed error message to display
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> Sets a detailed error message to display
        ///     </p>
        ///     <p><b>Change Notes:</b> 0.7 Added to Components/Logging
        ///     </p>
        /// </remarks>
        /// <CREATED> 6/18/2007 </CREATED>
        public void setErrorDetail(string sErrorDetail)
        {
            // Replaces the constructor's text, including any message log tail, so it must be
            // called after construction.
            txtErrorMessage.Text = sErrorDetail;
        }

        //[DOCUMENTED]
        /// <summary>
        ///     Closes the form
        /// </summary>
        /// <remarks>
        ///     <p><b>Overview:</b> Closes the form
        ///     </p>
        ///     <p><b>Change Notes:</b> 0.7 Added to Components/Logging
        ///     </p>
        /// </remarks>
        /// <CREATED> 6/18/2007 </CREATED>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, this ends the modal call and returns control
            // to the caller.
            Close();
        }

        /// <summary>
        /// Controls are created first, and layout is suspended while their properties are set. The
        /// panels are added bottom, middle, top, so docking places topPanel first and leaves the
        /// fill area for bottomPanel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnClose = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.lblMoreInformation = new System.Windows.Forms.Label();
            this.txtErrorMessage = new System.Windows.Forms.TextBox();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.topPanel = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.middlePanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnShowErrorDetail = new MiraTro.Components.Controls.Buttons.StandardButton();
            this.bottomPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.topPanel.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.middlePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblMessage.Size = new System.Drawing.Size(249, 95);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "An unexpected error occurred while using (Application.ProductName).  We apologize" +
    " for the inconvenience, please contact Technical Support if this problem persis" +
    "ts.";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(150, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblMoreInformation
            // 
            this.lblMoreInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMoreInformation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMoreInformation.Location = new System.Drawing.Point(3, 0);
            this.lblMoreInformation.Name = "lblMoreInformation";
            this.lblMoreInformation.Size = new System.Drawing.Size(109, 30);
            this.lblMoreInformation.TabIndex = 3;
            this.lblMoreInformation.Text = "More Information";
            this.lblMoreInformation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtErrorMessage
            // 
            this.txtErrorMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtErrorMessage.Location = new System.Drawing.Point(20, 0);
            this.txtErrorMessage.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.txtErrorMessage.Multiline = true;
            this.txtErrorMessage.Name = "txtErrorMessage";
            this.txtErrorMessage.ReadOnly = true;
            this.txtErrorMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtErrorMessage.Size = new System.Drawing.Size(309, 112);
            this.txtErrorMessage.TabIndex = 6;
            // 
            // picIcon
            // 
            this.picIcon.BackColor = System.Drawing.Color.Transparent;
            this.picIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picIcon.Image = global::MiraTro.Components.Properties.Resources.error;
            this.picIcon.Location = new System.Drawing.Point(0, 0);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(60, 95);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // 
            // topPanel
            // 
            this.topPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.topPanel.Controls.Add(this.panel5);
            this.topPanel.Controls.Add(this.panel4);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Padding = new System.Windows.Forms.Padding(20, 10, 20, 10);
            this.topPanel.Size = new System.Drawing.Size(349, 115);
            this.topPanel.TabIndex = 7;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblMessage);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(80, 10);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(249, 95);
            this.panel5.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.picIcon);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(20, 10);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(60, 95);
            this.panel4.TabIndex = 1;
            // 
            // middlePanel
            // 
            this.middlePanel.Controls.Add(this.tableLayoutPanel1);
            this.middlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.middlePanel.Location = new System.Drawing.Point(0, 115);
            this.middlePanel.Name = "middlePanel";
            this.middlePanel.Padding = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.middlePanel.Size = new System.Drawing.Size(349, 57);
            this.middlePanel.TabIndex = 8;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMoreInformation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnShowErrorDetail, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(96, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(233, 30);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // btnShowErrorDetail
            // 
            this.btnShowErrorDetail.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnShowErrorDetail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowErrorDetail.Location = new System.Drawing.Point(118, 3);
            this.btnShowErrorDetail.Name = "btnShowErrorDetail";
            this.btnShowErrorDetail.Size = new System.Drawing.Size(26, 24);
            this.btnShowErrorDetail.TabIndex = 4;
            this.btnShowErrorDetail.Text = ">>";
            this.btnShowErrorDetail.Click += new System.EventHandler(this.btnShowErrorDetail_Click);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.txtErrorMessage);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 172);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.bottomPanel.Size = new System.Drawing.Size(349, 132);
            this.bottomPanel.TabIndex = 9;
            // 
            // ccErrorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(347, 304);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.middlePanel);
            this.Controls.Add(this.topPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(355, 200);
            this.Name = "ccErrorForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.middlePanel.ResumeLayout(false);
            this.middlePanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
