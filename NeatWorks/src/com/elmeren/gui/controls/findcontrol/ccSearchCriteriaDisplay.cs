/*
 * A user control that lists the active search criteria grouped by column under a header showing
 * how many are in use. DisplayCriteriaList rebuilds the scrollable panel from a table that maps
 * each column descriptor to its list of conditions. Under each condition it adds REVISE, REMOVE
 * and REMOVE ALL links, and it returns a table pairing each link with that condition's column and
 * list index. A click on any link raises ManageCriteria through OnManageCriteria, carrying the
 * clicked link and the matching action. Initialize adjusts the layout under DPI scaling and resets
 * the header text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using com.elmeren.state;
using com.elmeren.database.sql;
using MiraTro.Components.Logging;
using com.elmeren.utilities;

using com.elmeren.gui.forms;

namespace com.elmeren.gui.controls.findcontrol
{
	internal class ccSearchCriteriaDisplay : System.Windows.Forms.UserControl
	{

        /// <summary>
        /// Used both as the control's Name and as the class name in error log entries.
        /// </summary>
        private const string sCLASSNAME = "ccSearchCriteriaDisplay";
        /// <summary>
        /// Created in InitializeComponent and released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Control Declarations

        private System.Windows.Forms.Panel pnlCriteria;
        private System.Windows.Forms.Label lblActiveCriteria;

        #endregion Control Declarations

        /// <summary>
        /// The panel is anchored on all four sides with AutoScroll, so long criteria lists scroll
        /// inside it; it starts at y=16, just below the header label, whose text
        /// SetCriteriaCountDisplay later replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlCriteria = new System.Windows.Forms.Panel();
            this.lblActiveCriteria = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pnlCriteria
            // 
            this.pnlCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnlCriteria.AutoScroll = true;
            this.pnlCriteria.BackColor = System.Drawing.Color.White;
            this.pnlCriteria.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCriteria.Location = new System.Drawing.Point(0, 16);
            this.pnlCriteria.Name = "pnlCriteria";
            this.pnlCriteria.Size = new System.Drawing.Size(258, 138);
            this.pnlCriteria.TabIndex = 4;
            // 
            // lblActiveCriteria
            // 
            this.lblActiveCriteria.AutoSize = true;
            this.lblActiveCriteria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)
                        | System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblActiveCriteria.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblActiveCriteria.Location = new System.Drawing.Point(96, 0);
            this.lblActiveCriteria.Name = "lblActiveCriteria";
            this.lblActiveCriteria.Size = new System.Drawing.Size(96, 13);
            this.lblActiveCriteria.TabIndex = 3;
            this.lblActiveCriteria.Text = "Criteria  In  Use";
            this.lblActiveCriteria.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ccSearchCriteriaDisplay
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlCriteria);
            this.Controls.Add(this.lblActiveCriteria);
            this.Name = sCLASSNAME;
            this.Size = new System.Drawing.Size(258, 157);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #region Attributes
        /// <summary>
        /// Text shown in the panel only when DisplayCriteriaList receives an empty table.
        /// </summary>
        private string sInstructions = "No criteria defined";
	

		public ccSearchCriteriaDisplay()
		{

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		}
        #endregion Attributes
        #region Methods

        #region User-Defined
        /// <summary>
        /// A new value takes effect on the next DisplayCriteriaList call; an instructions label
        /// already on screen keeps its old text.
        /// </summary>
        public string Instructions
        {
            get { return sInstructions; }
            set { sInstructions = value; }
        }

        /// <summary>
        /// Only the setter is overridden. Labels and buttons that are direct children take the new
        /// color, and every other child (here pnlCriteria) is forced to white. For example, setting
        /// gray gives a gray header over a white panel. Controls inside the panel are not visited,
        /// but they are created with transparent backgrounds.
        /// </summary>
        public override Color BackColor
        {
            set
            {
                base.BackColor = value;
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (this.Controls[i] is Label ||
                        this.Controls[i] is DevExpress.XtraEditors.SimpleButton ||
                        this.Controls[i] is Button)
                        this.Controls[i].BackColor = (value);
                    else
                        this.Controls[i].BackColor = (Color.White);
                }
            }
        }

        /// <summary>
        /// Zero gives "No Criteria In Use"; any other value is shown as a number, so 3 gives "3
        /// Criteria In Use".
        /// </summary>
        private void SetCriteriaCountDisplay(int value)
        {
            if (value == 0)
            {
                this.lblActiveCriteria.Text = "No Criteria In Use";
            }
            else
            {
                this.lblActiveCriteria.Text = value + " Criteria In Use";
            }
        }

        #endregion User-Defined

        #region Events

        public event ManageCriteriaHandler ManageCriteria;

        #endregion Events

        protected override void Dispose(bool disposing)
        {
			if(disposing && components != null)
                components.Dispose();

			base.Dispose(disposing); 
		}


        /// <summary>
        /// Expects keys of type ccGridDescriptor, each mapped to an ArrayList of
        /// ccSearchConditionCriteria; the casts throw on anything else. Each call first removes
        /// every control from the panel. It then lays out rows top to bottom with a running y
        /// position.
        /// </summary>
        public Hashtable DisplayCriteriaList(Hashtable htCriteria)
        {
            Hashtable htManageCriteriaControls = new Hashtable();
            pnlCriteria.Controls.Clear();
            int iCriteriaLine = 0;
            // Counts condition rows across all columns; its final value is the total shown in the
            // header and is also appended to control names.
            int iCriteriaDetail = 0;   //the first detail will == the first line  = 0
            // These spacings are passed through ccDPIUtil.getRelativeFontintValue before being
            // added to iTop.
            const int iCONST_LineSeperatorIncrement = 10;
            const int iCONST_DetailIncrement = 16;
            const int iCONST_LineIncrement = 18;

            int iTop = 5;
            System.Windows.Forms.Label lblCriteria;
            System.Windows.Forms.Label lblSeperator;
            System.Windows.Forms.LinkLabel lnkEdit;
            System.Windows.Forms.LinkLabel lnkClear;
            System.Windows.Forms.LinkLabel lnkClearAll;
            System.Windows.Forms.Label lblSlashOne;
            System.Windows.Forms.Label lblSlashTwo;
            ccSearchConditionCriteria csCriteria;
            object[] objValues;

            // Keys are copied into a list because Hashtable enumeration order is unspecified;
            // sorting gives a repeatable column order.
            ArrayList arColumnsWithCriteria = new ArrayList(htCriteria.Keys);

            arColumnsWithCriteria.Sort(new ccGridDescriptor.ccGridDescriptorSorter(enumGridDescriptor_SortTypes.BY_VISIBLENAME, true));

            for (int x = 0; x < arColumnsWithCriteria.Count; x++)
            {
                // Counts column headings; it is used only to detect an empty table.
                iCriteriaLine++;
                ccGridDescriptor gridDescriptor = (ccGridDescriptor)arColumnsWithCriteria[x];
                lblCriteria = new System.Windows.Forms.Label();
                lblCriteria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                lblCriteria.ForeColor = (System.Drawing.Color.Black);
                lblCriteria.Location = new System.Drawing.Point(2, iTop);
                lblCriteria.Name = "lblCriteria" + iCriteriaLine;
                lblCriteria.Size = new System.Drawing.Size(ccObjectManager.GraphicsObject.MeasureString(gridDescriptor.DisplayName, lblCriteria.Font).ToSize().Width + ccDPIUtil.getRelativeFontintValue(10), ccDPIUtil.getRelativeFontintValue(12));
                lblCriteria.TabIndex = 0;
                lblCriteria.Text = gridDescriptor.DisplayName;
                lblCriteria.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
                lblCriteria.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblCriteria.BackColor = System.Drawing.Color.Transparent;
                lblCriteria.AutoSize = true;
                pnlCriteria.Controls.Add(lblCriteria);

                // Walks each column's list from the last entry to the first, so the last condition
                // is drawn at the top; objValues still records the real list index.
                for (int criteriaLoopIndex = ((ArrayList)htCriteria[gridDescriptor]).Count - 1;
                    criteriaLoopIndex >= 0; criteriaLoopIndex--)
                {
                    //draw a separator line between criteria of the same column
                    if (criteriaLoopIndex < ((ArrayList)htCriteria[gridDescriptor]).Count - 1)
                    {
                        // A separator goes before every condition except the first one drawn. With
                        // three conditions (indices 2, 1, 0), separators precede 1 and 0, giving
                        // two.
                        iTop += ccDPIUtil.getRelativeFontintValue(iCONST_LineSeperatorIncrement);
                        lblSeperator = new System.Windows.Forms.Label();
                        lblSeperator.ForeColor = (System.Drawing.Color.Black);
                        lblSeperator.Location = new System.Drawing.Point(24, iTop);
                        lblSeperator.Name = "lblSeperator" + iCriteriaDetail;
                        lblSeperator.Size = new System.Drawing.Size(70, 15);
                        lblSeperator.TabIndex = 0;
                        lblSeperator.Text = "--------------";
                        lblSeperator.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
                        lblSeperator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        lblSeperator.BackColor = System.Drawing.Color.Transparent;
                        lblSeperator.AutoSize = true;
                        pnlCriteria.Controls.Add(lblSeperator);
                    }
                    // Per condition, iTop advances by 16 scaled units before the text row and
                    // again before the link row; the column ends with an extra 18, and each
                    // separator adds 10.
                    iTop += ccDPIUtil.getRelativeFontintValue(iCONST_DetailIncrement);
                    iCriteriaDetail++;
                    // One array is shared by all three links of this condition and holds the
                    // descriptor and its original list index.
                    objValues = new object[] { gridDescriptor, criteriaLoopIndex };
                    csCriteria = (ccSearchConditionCriteria)((ArrayList)htCriteria[gridDescriptor])[criteriaLoopIndex];
                    lblCriteria = new System.Windows.Forms.Label();
                    lblCriteria.ForeColor = (System.Drawing.Color.Black);
                    lblCriteria.Location = new System.Drawing.Point(12, iTop);
                    lblCriteria.Name = "lblCriteria" + iCriteriaDetail;
                    lblCriteria.Size = new System.Drawing.Size(ccObjectManager.GraphicsObject.MeasureString(csCriteria.VisibleSearchCriteria, lblCriteria.Font).ToSize().Width + ccDPIUtil.getRelativeFontintValue(10), ccDPIUtil.getRelativeFontintValue(12));
                    lblCriteria.TabIndex = 0;
                    lblCriteria.Text = csCriteria.VisibleSearchCriteria;
                    lblCriteria.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
                    lblCriteria.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    lblCriteria.BackColor = System.Drawing.Color.Transparent;
                    lblCriteria.AutoSize = true;
                    pnlCriteria.Controls.Add(lblCriteria);
                    iTop += ccDPIUtil.getRelativeFontintValue(iCONST_DetailIncrement);


                    // The x positions given here are only starting values; each following control
                    // is then placed with adjustLeft against the control before it, chaining the
                    // row.
                    lnkEdit = CreateLinkLabel(24, iTop, "lnkEdit" + iCriteriaDetail, 1, "REVISE");
                    lnkEdit.Click += new EventHandler(lnkEdit_Click);
                    pnlCriteria.Controls.Add(lnkEdit);
                    // Hashtable.Add throws on a duplicate key, but each link is a newly created
                    // control, so the keys are distinct.
                    htManageCriteriaControls.Add(lnkEdit, objValues);

                    lblSlashOne = CreateLabel(64, iTop, "lblSlash" + iCriteriaDetail, "/");
                    pnlCriteria.Controls.Add(lblSlashOne);
                    ccDPIUtil.adjustLeft(lblSlashOne, lnkEdit, 0);

                    lnkClear = CreateLinkLabel(74, iTop, "lnkDelete" + iCriteriaDetail, 2, "REMOVE");
                    lnkClear.Click += new EventHandler(lnkClear_Click);
                    pnlCriteria.Controls.Add(lnkClear);
                    ccDPIUtil.adjustLeft(lnkClear, lblSlashOne, 0);
                    htManageCriteriaControls.Add(lnkClear, objValues);

                    lblSlashTwo = CreateLabel(64, iTop, "lblSlashTwo" + iCriteriaDetail, "/");
                    pnlCriteria.Controls.Add(lblSlashTwo);
                    ccDPIUtil.adjustLeft(lblSlashTwo, lnkClear, 0);

                    lnkClearAll = CreateLinkLabel(74, iTop, "lnkDeleteAll" + iCriteriaDetail, 3, "REMOVE ALL");
                    lnkClearAll.Click += new EventHandler(lnkClearAll_Click);
                    pnlCriteria.Controls.Add(lnkClearAll);
                    ccDPIUtil.adjustLeft(lnkClearAll, lblSlashTwo, 0);
                    htManageCriteriaControls.Add(lnkClearAll, objValues);
                }
                iTop += ccDPIUtil.getRelativeFontintValue(iCONST_LineIncrement);
            }
            // Shows the number of conditions, not the number of columns.
            SetCriteriaCountDisplay(iCriteriaDetail);
            // Only an empty input table reaches this branch, and the Instructions text fills the
            // panel.
            if (iCriteriaLine == 0)
            {
                System.Windows.Forms.Label lblInstructions = new System.Windows.Forms.Label();
                lblInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                lblInstructions.ForeColor = (System.Drawing.Color.Black);
                lblInstructions.Location = new System.Drawing.Point(2, 5);
                lblInstructions.Name = "lblInstructions";
                lblInstructions.Size = new System.Drawing.Size(pnlCriteria.Width - 8, pnlCriteria.Height - 15);
                lblInstructions.TabIndex = 0;
                lblInstructions.Text = this.Instructions;
                lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
                lblInstructions.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                lblInstructions.BackColor = System.Drawing.Color.Transparent;
                lblInstructions.AutoSize = true;
                pnlCriteria.Controls.Add(lblInstructions);
            }
            return htManageCriteriaControls;
        }

        /// <summary>
        /// Builds a non-tab-stop label, used here for the slash dividers between links.
        /// </summary>
        private static System.Windows.Forms.Label CreateLabel(int iX, int iTop, String lblName, String lblText)
        {
            System.Windows.Forms.Label lblSlash;
            lblSlash = new System.Windows.Forms.Label();
            lblSlash.ForeColor = (System.Drawing.Color.Black);
            lblSlash.Location = new System.Drawing.Point(iX, iTop);
            lblSlash.Name = lblName;
            lblSlash.TabStop = false;
            lblSlash.Text = lblText;
            lblSlash.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            lblSlash.BackColor = System.Drawing.Color.Transparent;
            lblSlash.AutoSize = true;
            return lblSlash;
        }

        /// <summary>
        /// Builds a 7-point underlined link. Tab indexes 1, 2 and 3 order the three links within a
        /// row.
        /// </summary>
        private static LinkLabel CreateLinkLabel(int iX, int iTop, String lnkName, int tabIndex, String lnkText)
        {
            System.Windows.Forms.LinkLabel lnkLabel = new System.Windows.Forms.LinkLabel();
            lnkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)7.00, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Underline)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            lnkLabel.Location = new System.Drawing.Point(iX, iTop);
            lnkLabel.Name = lnkName;
            lnkLabel.TabIndex = tabIndex;
            lnkLabel.TabStop = (true);
            lnkLabel.Text = lnkText;
            lnkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lnkLabel.BackColor = System.Drawing.Color.Transparent;
            lnkLabel.AutoSize = true;
            return lnkLabel;
        }

        /// <summary>
        /// Invokes the event directly, so every subscriber runs on this call. With no subscriber
        /// the invocation throws, and the click handlers below catch and log that exception.
        /// </summary>
        public void OnManageCriteria(ManageCriteriaArgs e)
        {
            ManageCriteria(this, e);
        }


		#region User Code
        /// <summary>
        /// Under DPI scaling the panel is moved to sit just below the header. If the header is
        /// taller than 16, the panel is shortened by the excess. A 20-pixel header gives top 20 and
        /// height 134 instead of 138, so the bottom edge stays at 154. The header is then reset to
        /// "No Criteria In Use".
        /// </summary>
        public void Initialize()
        {
            // need to do these twice because what shows up in designed and what gets displayed at
            // runtime are different
            if (ccDPIUtil.ScalingRequired())
            {
                pnlCriteria.Top = lblActiveCriteria.Height;
                if (lblActiveCriteria.Height > 16)
                    pnlCriteria.Height += 16 - lblActiveCriteria.Height;
            }

            SetCriteriaCountDisplay(0);
        }

		#endregion User Code

        /// <summary>
        /// Sends the clicked link with the Edit action. Any exception from a subscriber is logged
        /// with this class and method name and is not rethrown.
        /// </summary>
        private void lnkEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                OnManageCriteria(new ManageCriteriaArgs((LinkLabel)sender, ManageCriteriaArgs.enumActions.Edit));
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "lnkEdit_Click()", ex);
            }
        }
        /// <summary>
        /// Same path as lnkEdit_Click, with the Clear action.
        /// </summary>
        private void lnkClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                OnManageCriteria(new ManageCriteriaArgs((LinkLabel)sender, ManageCriteriaArgs.enumActions.Clear));
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "lnkClear_Click()", ex);
            }
        }

        /// <summary>
        /// Same path again, with the ClearAll action; each link type differs only in the action it
        /// sends.
        /// </summary>
        private void lnkClearAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                OnManageCriteria(new ManageCriteriaArgs((LinkLabel)sender, ManageCriteriaArgs.enumActions.ClearAll));
            }
            catch (Exception ex)
            {
                ccErrorLogger.logError(sCLASSNAME, "lnkClearAll_Click()", ex);
            }
        }

        #endregion Methods

	}
}
