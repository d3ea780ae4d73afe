/*
 * A DevExpress popup container that lists the entries of one named list, leaving out deleted and
 * disabled ones, above a button that opens a list-management dialog. The list box is filled only
 * by ReInitialize, which also preselects the entry whose value matches the value passed in.
 * Clicking an entry writes its text to the owning editor, records it as the list's last selected
 * item and closes the popup. The grid descriptor's FieldName serves both as a list key and as the
 * name of an enumObjectTypes member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.gui.forms;
using com.elmeren.database.utilities;

namespace com.elmeren.gui.controls
{
    internal class ccGenericListPopupEditor : DevExpress.XtraEditors.PopupContainerControl 
    {
        #region "class instance variables"
        private readonly DevExpress.XtraEditors.ListBoxControl _listBox = new DevExpress.XtraEditors.ListBoxControl();

        private readonly MiraTro.Components.Controls.Buttons.StandardButton _manageListButton = new MiraTro.Components.Controls.Buttons.StandardButton();

        /// <summary>
        /// ReInitialize and both click handlers read FieldName from this, so the parameterless
        /// constructor's null must be replaced before they run.
        /// </summary>
        private readonly ccGridDescriptor _gridDescriptor;

        private System.ComponentModel.IContainer components = null; // required designer variable
        #endregion
        /// <summary>
        /// Null when nothing is selected or when the selected object is not a ccListItem.
        /// </summary>
        public com.elmeren.utilities.ccListItem SelectedItem
        {
            get
            {
                if (_listBox.SelectedItem != null)
                    return _listBox.SelectedItem as com.elmeren.utilities.ccListItem;
                return null;
            }
        }

        public ccGenericListPopupEditor():this(null)
        {
        }

        public ccGenericListPopupEditor(ccGridDescriptor gridDescriptor)
        {
            InitializeComponent();
            this._gridDescriptor = gridDescriptor;
            // 
            // listBoxControl1
            // 
            _listBox.ItemHeight = 18;
            _listBox.Location = new System.Drawing.Point(4, 1);
            _listBox.Name = "listBoxControl1";
            _listBox.Size = new System.Drawing.Size(ccDPIUtil.getRelativeDPIintValue(293), 118);
            _listBox.TabIndex = 0;
			_listBox.Click += new System.EventHandler(this.oListBox_Click);

			// 
			// _manageListButton
			// 
			this._manageListButton.Location = new System.Drawing.Point(79+(ccDPIUtil.getRelativeDPIintValue(293)-293)/2, 122);
			this._manageListButton.Name = "_manageListButton";
			this._manageListButton.Size = new System.Drawing.Size(ccDPIUtil.getRelativeDPIintValue(136), 23);
			this._manageListButton.TabIndex = 1;
			this._manageListButton.Text = "Show / Hide Tax Items";
			this._manageListButton.Click += new System.EventHandler(this.oManageListButton_Click);

			// 
			// popupContainerControl1
			// 
			this.Controls.Add(_manageListButton); 
			this.Controls.Add(_listBox);
			this.Location = new System.Drawing.Point(0,-100);
			this.Name = "popupContainerControl1";
			this.Size = new System.Drawing.Size(ccDPIUtil.getRelativeDPIintValue(300), 150);
			this.TabIndex = 2;

        }

        public void ReInitialize( object oValue )
        {
            _listBox.Items.Clear();

            // The list is looked up by the FieldName string; a null result leaves the box empty.
            ccList oList=ccObjectManager.getListManager().getList(_gridDescriptor.FieldName);
            List<int> disabledItemIDs = ccListManager.GetDisabledListItemIDs();
            if( oList!=null )
            {
                System.Collections.ArrayList oArrayList;
                oArrayList = oList.SortedItems;
                int iCount = oArrayList.Count;

                for (int i = 0; i < iCount; i++)
                {
                    ccListItem oItem = ccSanitize.filterInputString(oArrayList[i] as ccListItem);
                    if( !oItem.Deleted && !disabledItemIDs.Contains(oItem.ID.ToInt()) )
                    {
                       _listBox.Items.Add(oItem);
                        // The item was just appended, so its index is Count-1; if several items
                        // match, the last one stays selected.
                        if( oValue!=null && oItem.ItemValue.Equals(oValue) )
                            _listBox.SelectedIndex=_listBox.Items.Count-1;
                    }
                }
            }
        }

		private void oManageListButton_Click(object sender, System.EventArgs e)
		{
            // The popup is closed before the modal dialog opens; the box's contents change only on
            // the next ReInitialize.
            this.OwnerEdit.ClosePopup();
            ccManageListForm oManageList = new ccManageListForm();
            oManageList.Initialize();
            // Enum.Parse throws if FieldName is not an enumObjectTypes member name.
            oManageList.ListObjectType = (enumObjectTypes)Enum.Parse(typeof(enumObjectTypes), this._gridDescriptor.FieldName);
            oManageList.ShowDialog();
        }

        private void oListBox_Click(object sender, System.EventArgs e)
        {
            if (_listBox.SelectedItem != null)
            {
                // The editor receives the item's display string, not its ItemValue.
                OwnerEdit.EditValue = _listBox.SelectedItem.ToString();
                this.UpdateListWithSelectedItem(sender);
            }
            // Runs even when nothing was selected, so any click dismisses the popup.
            OwnerEdit.ClosePopup();
        }

        private void UpdateListWithSelectedItem(object sender)
        {
            // The cast holds because this handler is wired only to the list box's Click event.
            DevExpress.XtraEditors.ListBoxControl oListBox = (DevExpress.XtraEditors.ListBoxControl)sender;
            // Unlike ReInitialize, this lookup uses the parsed enum value rather than the raw
            // string.
            ccList oList = ccObjectManager.getListManager().getList((enumObjectTypes)Enum.Parse(typeof(enumObjectTypes), _gridDescriptor.FieldName));

            if (oListBox.SelectedItem is com.elmeren.utilities.ccListItem && oList != null)
                oList.LastItemSelected = (ccListItem)oListBox.SelectedItem;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child resources are released only on an explicit dispose, and components only when
			// it is non-null.
			if( disposing ){
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ccGenericListPopupEditor
            // 
            this.Size = new System.Drawing.Size(207, 146);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
