using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.gui.controls.listmanager;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using MiraTro.Components.Controls.Buttons;
using MiraTro.Components.Forms;

namespace com.elmeren.gui.forms
{
    [DesignerCategory("Form")]
    internal class ccManageListItemForm : BaseNeatForm
    {
        private IContainer components;
        private StandardButton sbnCancel;

        private acManageListItemControl oControlInUse;
        private ccManageBasicListItemControl oBasicControl;
        private ccManageVendorListItemControl oVendorControl;

        private StandardButton sbnSave;

        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public enumObjectTypes ObjectType
        {
            get
            {
                return ControlInUse.ObjectType;
            }
            set
            {
                // The old control is hidden and unhooked before the swap, so its dirty events can
                // no longer enable Save once another control is showing.
                ControlInUse.Visible = false;
                ControlInUse.DirtyStateChanged -= ControlInUse_DirtyStateChanged;
                if (value.Equals(enumObjectTypes.VendorName))
                {
                    // The clone lets the "None" entry below go into a private copy, leaving the
                    // list manager's sorted category list unchanged. A fresh copy on each vendor
                    // switch means "None" appears only once.
                    VendorControl.SortedCategoryList = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).SortedItems.Clone() as System.Collections.ArrayList;
                    VendorControl.SortedCategoryList.Insert(0, new ccListItem(new ccID("0"), "None"));
                    oControlInUse = VendorControl;
                }
                else
                {
                    oControlInUse = BasicControl;
                }
                ControlInUse.ObjectType = value;
                // The form grows with the chosen control, leaving 106 pixels for the buttons and
                // frame. For example, the vendor control (63) gives a height of 169 and the basic
                // control (37) gives 143.
                Height = ControlInUse.Height + 106;
                // The item is assigned again after ObjectType changes, so the new control runs its
                // setter with the new type. This happens before the handler is reattached, so it
                // cannot enable Save.
                ControlInUse.OriginalItem = ControlInUse.OriginalItem;
                ControlInUse.DirtyStateChanged += ControlInUse_DirtyStateChanged;
                ControlInUse.Visible = true;
            }
        }

        /// <summary>
        /// Gets or sets the original item.
        /// </summary>
        /// <value>The original item.</value>
        public ccListItem OriginalItem
        {
            get
            {
                return ControlInUse.OriginalItem;
            }
            set
            {
                // The handler is detached while the item loads, so loading does not count as an
                // edit. Save stays disabled until the user changes something.
                ControlInUse.DirtyStateChanged -= ControlInUse_DirtyStateChanged;
                ControlInUse.OriginalItem = value;
                sbnSave.Enabled = false;
                ControlInUse.DirtyStateChanged += ControlInUse_DirtyStateChanged;
            }
        }

        /// <summary>
        /// Gets the control in use.
        /// </summary>
        /// <value>The control in use.</value>
        public acManageListItemControl ControlInUse
        {
            get
            {
                return oControlInUse;
            }
        }

        /// <summary>
        /// Gets the basic control.
        /// </summary>
        /// <value>The basic control.</value>
        private ccManageBasicListItemControl BasicControl
        {
            get
            {
                if (oBasicControl == null)
                {
                    oBasicControl = new ccManageBasicListItemControl();

                    // The position is copied from whatever oControlInUse is at first use. That is
                    // the designer placeholder or the other control, so oControlInUse must already
                    // be set.
                    oBasicControl.Location = oControlInUse.Location;
                    oBasicControl.Name = "oBasicControl";
                    oBasicControl.ObjectType = enumObjectTypes.NOTHING;
                    oBasicControl.OriginalItem = null;
                    oBasicControl.Size = new Size(332, 37);
                    oBasicControl.TabIndex = 3;

                    // Adding the control to Controls puts it on the form and ties its disposal to
                    // the form.
                    Controls.Add(oBasicControl);
                }
                return oBasicControl;
            }
        }

        /// <summary>
        /// Gets the vendor control.
        /// </summary>
        /// <value>The vendor control.</value>
        private ccManageVendorListItemControl VendorControl
        {
            get
            {
                if (oVendorControl == null)
                {
                    oVendorControl = new ccManageVendorListItemControl();

                    // Like the basic control, this takes its position from oControlInUse, which
                    // must already be set.
                    oVendorControl.Location = oControlInUse.Location;
                    oVendorControl.Name = "oVendorControl";
                    oVendorControl.ObjectType = enumObjectTypes.NOTHING;
                    oVendorControl.OriginalItem = null;
                    oVendorControl.Size = new Size(332, 63);
                    oVendorControl.TabIndex = 3;

                    Controls.Add(oVendorControl);
                }
                return oVendorControl;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ccManageListItemForm"/> class.
        /// </summary>
        public ccManageListItemForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            sbnCancel = new StandardButton();
            sbnSave = new StandardButton();    
            oControlInUse = new acManageListItemControl();

            SuspendLayout();
            //
            // sbnCancel
            //
            sbnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            sbnCancel.DialogResult = DialogResult.Cancel;
            sbnCancel.Location = new Point(210, 77);
            sbnCancel.Margin = new Padding(2, 2, 2, 2);
            sbnCancel.Name = "sbnCancel";
            sbnCancel.Size = new Size(100, 26);
            sbnCancel.TabIndex = 1;
            sbnCancel.Text = "Cancel";
            sbnCancel.Click += sbnCancel_Click;
            //
            // sbnSave
            //
            sbnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            sbnSave.DialogResult = DialogResult.OK;
            sbnSave.Enabled = false;
            sbnSave.Location = new Point(50, 77);
            sbnSave.Margin = new Padding(2, 2, 2, 2);
            sbnSave.Name = "sbnSave";
            sbnSave.Size = new Size(100, 26);
            sbnSave.TabIndex = 0;
            sbnSave.Text = "Save";
            sbnSave.Click += sbnSave_Click;
            //
            // oControlInUse
            //
            oControlInUse.Location = new Point(11, 12);
            oControlInUse.Margin = new Padding(2, 2, 2, 2);
            oControlInUse.Name = "oControlInUse";
            oControlInUse.ObjectType = enumObjectTypes.NOTHING;
            oControlInUse.OriginalItem = null;
            oControlInUse.Size = new Size(266, 58);
            oControlInUse.TabIndex = 2;
            oControlInUse.DirtyStateChanged += ControlInUse_DirtyStateChanged;

            //
            // ccManageListItemForm
            //
            AcceptButton = sbnSave;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = sbnCancel;
            ClientSize = new Size(354, 113);     

            Controls.Add(oControlInUse);
            Controls.Add(sbnCancel);
            Controls.Add(sbnSave);           

            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(2, 2, 2, 2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ccManageListItemForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Manage List Item";
            Activated += ccManageListItemForm_Activated;
            Closing += ccManageListItemForm_Closing;
            ResumeLayout(false);
        }

        private bool bCloseDialog = true;

        /// <summary>
        /// Closings the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void ccManageListItemForm_Closing(object sender, CancelEventArgs e)
        {
            // Closing is refused only while the flag is false. The flag is reset right away, so
            // the next close attempt goes through.
            e.Cancel = !bCloseDialog;
            bCloseDialog = true;
        }

        /// <summary>
        /// Controls the in use_ dirty state changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="com.elmeren.utilities.events.DirtyStateChangedEventArgs"/> instance containing the event data.</param>
        private void ControlInUse_DirtyStateChanged(object sender, DirtyStateChangedEventArgs e)
        {
            // Save is enabled only while the active control reports unsaved changes.
            sbnSave.Enabled = e.IsDirty;
        }

        /// <summary>
        /// Handles the Click event of the sbnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void sbnSave_Click(object sender, EventArgs e)
        {
            bCloseDialog = true;
        }

        /// <summary>
        /// Activateds the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ccManageListItemForm_Activated(object sender, EventArgs e)
        {
            // Focus moves to the editor each time the dialog activates, so typing goes straight
            // into it.
            ControlInUse.Focus();
        }

        /// <summary>
        /// Handles the Click event of the sbnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void sbnCancel_Click(object sender, EventArgs e)
        {
            bCloseDialog = true;
        }
    }
}
