/*
 * Dialog that hosts a ccManageUserLists control with OK, Cancel and help buttons. OK stays
 * disabled until the control reports that it is dirty. OK then saves under a wait cursor and
 * closes. Any close with unsaved changes asks the user to confirm first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.gui.controls.listmanager;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;
using MiraTro.Components.Help;

namespace com.elmeren.gui.forms
{
    [DesignerCategory("Form")]
    internal class ccManageListForm : BaseNeatForm
    {
        private IContainer components;
        private ccManageUserLists oManageUserLists;
        private StandardButton sbtnOK;
        private StandardButton sbtnCancel;
        private Panel pnlInfoIcon;

        public ccManageListForm()
        {
            InitializeComponent();
        }

        public enumObjectTypes ListObjectType
        {
            // Selects the list by the enum member's name, converted with ToString.
            set { oManageUserLists.SelectedListKey = value.ToString(); }
        }

        public void Initialize()
        {
            oManageUserLists.Initialize();
        }

        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            ccCursor.WaitCursor();
            oManageUserLists.Save();
            ccCursor.ForceDefault();
            Close();
        }

        private void ccManageListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If changes are pending and the user answers No, the close is cancelled. Otherwise
            // the form is hidden and the control's changes are cancelled with false.
            if(oManageUserLists.IsDirty &&
                MessageBox.Show("Are you sure you wish to cancel your changes?", "Cancel Changes?",
                                MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                e.Cancel = true;
            }
            else
            {
                Visible = false;
                oManageUserLists.Cancel(false);
            }
        }

        private void oManageUserLists_DirtyStateChanged(object sender, DirtyStateChangedEventArgs e)
        {
           // Keeps OK enabled only while there are changes to save.
           sbtnOK.Enabled = e.IsDirty;
        }

        private void pnlInfoIcon_Click(object sender, System.EventArgs e)
        {
            // Shows the help topic that matches the type of the hosted control; any other control
            // type shows no help.
            if( oManageUserLists.ListManagementControl is ccAddEditDeleteListItemsGeneric)
            {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.RO_TaxCategoryShowHide_ChangeListType);
                return;
            }

            if(oManageUserLists.ListManagementControl is ccShowHideListItemsGeneric)
            {
                HelpPresenter.ShowHelpTopic(this, HelpTopic.RO_TaxCategoryShowHide);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: OK starts disabled, Cancel also sets DialogResult.Cancel, and the list
        /// control is anchored on all sides so it resizes with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.sbtnOK = new StandardButton();
            this.sbtnCancel = new StandardButton();
            this.pnlInfoIcon = new Panel();
            this.oManageUserLists = new ccManageUserLists();
            this.SuspendLayout();
            // 
            // sbtnOK
            // 
            this.sbtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.sbtnOK.Enabled = false;
            this.sbtnOK.Location = new Point(611, 536);
            this.sbtnOK.Margin = new Padding(36, 18, 36, 18);
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Size = new Size(80, 22);
            this.sbtnOK.TabIndex = 1;
            this.sbtnOK.Text = "OK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.sbtnCancel.DialogResult = DialogResult.Cancel;
            this.sbtnCancel.Location = new Point(707, 536);
            this.sbtnCancel.Margin = new Padding(36, 18, 36, 18);
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Size = new Size(80, 22);
            this.sbtnCancel.TabIndex = 2;
            this.sbtnCancel.Text = "Cancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // pnlInfoIcon
            // 
            this.pnlInfoIcon.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.pnlInfoIcon.BackColor = Color.Transparent;
            this.pnlInfoIcon.BackgroundImage = Properties.Resources.HelpIcon;
            this.pnlInfoIcon.BackgroundImageLayout = ImageLayout.Zoom;
            this.pnlInfoIcon.Cursor = Cursors.Hand;
            this.pnlInfoIcon.Location = new Point(10, 536);
            this.pnlInfoIcon.Margin = new Padding(2);
            this.pnlInfoIcon.Name = "pnlInfoIcon";
            this.pnlInfoIcon.Size = new Size(24, 24);
            this.pnlInfoIcon.TabIndex = 16;
            this.pnlInfoIcon.Click += new System.EventHandler(this.pnlInfoIcon_Click);
            // 
            // oManageUserLists
            // 
            this.oManageUserLists.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.oManageUserLists.BackColor = Color.WhiteSmoke;
            this.oManageUserLists.Location = new Point(6, 2);
            this.oManageUserLists.Margin = new Padding(36, 18, 36, 18);
            this.oManageUserLists.Name = "oManageUserLists";
            this.oManageUserLists.Size = new Size(781, 520);
            this.oManageUserLists.TabIndex = 0;
            this.oManageUserLists.DirtyStateChanged += new DirtyStateChangedHandler(this.oManageUserLists_DirtyStateChanged);
            // 
            // ccManageListForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(794, 566);
            this.Controls.Add(this.pnlInfoIcon);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.oManageUserLists);
            this.Margin = new Padding(36, 18, 36, 18);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ccManageListForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Manage Your Lists...";
            this.FormClosing += new FormClosingEventHandler(this.ccManageListForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
