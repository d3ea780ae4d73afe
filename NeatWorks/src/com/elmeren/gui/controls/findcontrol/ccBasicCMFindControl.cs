/*
 * Builds a row of 26 letter buttons plus an "All" button beside a "Last name:" label, and routes
 * their clicks to the contact manager screen. Initialize creates the letter buttons once and then
 * positions every button from the label's right edge, so calling it again only lays the row out
 * anew. A letter click turns its letter into SQL through GetSQLForLetter, wraps that in a
 * QueriedContactFactory and hands it to ProcessFindControlSearch, while "All" asks the screen to
 * show every item instead. The screen is looked up through ccObjectManager on each click rather
 * than held in a field.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using com.elmeren.database.factories;
using com.elmeren.database.sql;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.findcontrol
{
    /// <summary>
    /// The contact screen's basic find: one button per letter shows the contacts whose last name
    /// starts with it, and "All" shows every contact. The screen sizes its panel from
    /// iBtnAllRightPosition and iBottomMostControl.
    /// </summary>
    internal class ccBasicCMFindControl : UserControl
    {
        private const int iBUTTON_WIDTH = 24;
        private const int iBUTTON_HEIGHT = 25;
        private const int iALL_BUTTON_WIDTH = 36;
        /// <summary>
        /// Gap between letter buttons, so each letter starts 26 pixels after the one before it; the
        /// All button gets 4 extra pixels on top of this.
        /// </summary>
        private const int iSPACING = 2;

        private System.ComponentModel.IContainer components = null;
        private Label lblFind;
        private Button btnAll;
        /// <summary>
        /// Filled once by Initialize in order A to Z, and that order sets the left-to-right
        /// placement.
        /// </summary>
        private readonly ArrayList alLetterButtons = new ArrayList();

        /// <summary>
        /// Right edge of the "All" button, the rightmost control, as laid out now (the screen's
        /// scaling moves the buttons after Initialize).
        /// </summary>
        public int iBtnAllRightPosition
        {
            get { return btnAll.Right; }
        }

        /// <summary>
        /// Bottom edge of the lowest control, as laid out now.
        /// </summary>
        public int iBottomMostControl
        {
            // Only btnAll is measured, which works because every button sits at top 1 with height
            // 25, giving a bottom of 26 before any scaling.
            get { return btnAll.Bottom; }
        }

        public ccBasicCMFindControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// btnAll gets no Location here, so it sits at 0,0 until Initialize places it after the
        /// letters.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFind = new System.Windows.Forms.Label();
            this.btnAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFind.Location = new System.Drawing.Point(3, 5);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(80, 13);
            this.lblFind.TabIndex = 0;
            this.lblFind.Text = "Last name:";
            // 
            // btnAll
            // 
            this.btnAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAll.Name = "btnAll";
            this.btnAll.Padding = new System.Windows.Forms.Padding(0);
            this.btnAll.Size = new System.Drawing.Size(iALL_BUTTON_WIDTH, iBUTTON_HEIGHT);
            this.btnAll.TabIndex = 27;
            this.btnAll.Text = "All";
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // ccBasicCMFindControl
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.btnAll);
            this.Name = "ccBasicCMFindControl";
            this.Size = new System.Drawing.Size(800, 23);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Lays out the letter buttons A to Z after the label, then "All".
        /// </summary>
        public void Initialize()
        {
            SuspendLayout();
            // The guard keeps a second call from adding another 26 buttons and click handlers;
            // later calls only reposition.
            if (alLetterButtons.Count == 0)
            {
                for (char cLetter = 'A'; cLetter <= 'Z'; cLetter++)
                {
                    Button btnLetter = new Button();
                    btnLetter.FlatStyle = FlatStyle.Flat;
                    btnLetter.Padding = new Padding(0);
                    btnLetter.Name = "btn" + cLetter;
                    btnLetter.Size = new Size(iBUTTON_WIDTH, iBUTTON_HEIGHT);
                    // Tab order runs from 1 for A to 26 for Z, between the label's 0 and btnAll's
                    // 27.
                    btnLetter.TabIndex = cLetter - 'A' + 1;
                    btnLetter.Text = cLetter.ToString();
                    btnLetter.Click += new EventHandler(btnLetter_Click);
                    alLetterButtons.Add(btnLetter);
                    Controls.Add(btnLetter);
                }
            }

            // With the label at its designed 80-pixel width it ends at 83, so A sits at 89, B at
            // 115 and Z at 89 + 25 * 26 = 739; the loop leaves iLeft at 765, so All lands at 769
            // and ends at 805.
            int iLeft = lblFind.Right + 6;
            foreach (Button btnLetter in alLetterButtons)
            {
                btnLetter.Location = new Point(iLeft, 1);
                iLeft += iBUTTON_WIDTH + iSPACING;
            }
            btnAll.Location = new Point(iLeft + 4, 1);
            ResumeLayout(false);
        }

        /// <summary>
        /// The SQL that finds the contacts, not deleted, whose last name starts with sLetter.
        /// </summary>
        internal static string GetSQLForLetter(string sLetter)
        {
            // Two criteria go into one table keyed by their descriptors: last name starting with
            // the letter, and Deleted equal to 0.
            ccGridDescriptorManager oDescriptorManager = ccObjectManager.getGridDescriptorManager(enumObjectTypes.CMGridDescriptorManager);
            ccMultiValueHashTable htCriteria = new ccMultiValueHashTable();

            ccSearchConditionCriteria srchCriteria = new ccSearchConditionCriteria();
            ArrayList oLetterValues = new ArrayList();
            oLetterValues.Add(sLetter);
            srchCriteria.ValueList = oLetterValues;
            srchCriteria.Descriptor = oDescriptorManager.GetDescriptor("LastName");
            // Shown to the user, for example "Last name starts with B" for the B button.
            srchCriteria.VisibleSearchCriteria = "Last name starts with " + sLetter;
            srchCriteria.DBOperations = enumDBOperations.DBPStandardFindQuery;
            srchCriteria.Comparator = ccSQLFactory.sSTARTS_WITH;
            htCriteria.Add(srchCriteria.Descriptor, srchCriteria);

            // As in the advanced find, deleted contacts are never shown.
            ccSearchConditionCriteria srchNotDeleted = new ccSearchConditionCriteria();
            ArrayList oDeletedValues = new ArrayList();
            oDeletedValues.Add(0);
            srchNotDeleted.ValueList = oDeletedValues;
            srchNotDeleted.VisibleSearchCriteria = "Only non-deleted contacts.";
            // The Deleted column has no descriptor fetched from the manager here; one is built
            // inline against CompleteContactView.
            srchNotDeleted.Descriptor = new ccGridDescriptor(enumObjectTypes.Contact, null, 1, "Deleted", "CompleteContactView", "", true, 10, 0, 0, true, 0, null, null, 50, 1, true, true, false, null);
            srchNotDeleted.DBOperations = enumDBOperations.DBPStandardFindQuery;
            srchNotDeleted.Comparator = ccSQLFactory.sEQUAL;
            htCriteria.Add(srchNotDeleted.Descriptor, srchNotDeleted);

            ArrayList oListOfFields = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.Contact, false);
            return ccSQLFactory.getSQLSelectStatement(oListOfFields, htCriteria, null, true, true);
        }
        #endregion

        #region Event Handlers
        private void btnLetter_Click(object sender, EventArgs e)
        {
            // The SQL is built from the button's Text, so each letter button's Text must stay the
            // single letter it stands for.
            QueriedContactFactory oFactory = new QueriedContactFactory(GetSQLForLetter(((Button)sender).Text));
            ((ccContactManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen)).ProcessFindControlSearch(oFactory);
        }

        /// <summary>
        /// "All" builds no SQL at all and leaves the choice of rows to the screen.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
        {
            ((ccContactManagerScreen)ccObjectManager.GetManagerScreen(enumObjectTypes.ContactManagerScreen)).ShowAllItems();
        }
        #endregion
    }
}
