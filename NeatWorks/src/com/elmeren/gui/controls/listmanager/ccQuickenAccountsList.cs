/*
 * Shows the non-deleted items of a ccList in a multi-select list box and lets the user edit or
 * delete them, or import Quicken accounts from a QIF file. The box holds only display strings, so
 * each handler maps the selected text back to an item through List.GetIDByValue and
 * List.getValueById. After changing the list, each handler re-assigns List to rebuild the box. The
 * edit form and the file dialog are created on first use and then reused, and the Resize handler
 * lays out the controls.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages;
using com.elmeren.utilities;
using com.elmeren.utilities.import;
using com.elmeren.state;
using com.elmeren.printing;
using DevExpress.XtraEditors;
using MiraTro.Components.Logging;

namespace com.elmeren.gui.controls.listmanager
{
	internal class ccQuickenAccountsList : UserControl, inListManagementControl
	{
		/// <summary>
		/// Passed to ccErrorLogger.logError with each handler's own method name.
		/// </summary>
		private const string sCLASSNAME = "ccQuickenAccountsList";

		private ccList oList = null;
		private ccManageListItemForm oManageListItemForm = null;
		private MiraTro.Components.Controls.Buttons.StandardButton sbnEdit;
		private MiraTro.Components.Controls.Buttons.StandardButton sbnDelete;
		private MiraTro.Components.Controls.Buttons.StandardButton sbnImport;
		private DevExpress.XtraEditors.ListBoxControl lbcListItems;
		private System.Windows.Forms.Panel pnlNotes;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.Label lblNotesHeader;
		private OpenFileDialog openFileDialog;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ccQuickenAccountsList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Created on first edit and then reused, so sbnEdit_Click sets ObjectType and OriginalItem
		/// again before each ShowDialog.
		/// </summary>
		private ccManageListItemForm ManageListItemForm
		{
			get
			{
				if (oManageListItemForm == null)
				{
					oManageListItemForm = new ccManageListItemForm();
				}
				return oManageListItemForm;
			}
		}

		/// <summary>
		/// Built once with a .qif filter and RestoreDirectory set; sbnImport_Click still checks the
		/// extension of the chosen name.
		/// </summary>
		private OpenFileDialog OpenFileDialog
		{
			get
			{
				if (openFileDialog == null)
				{
					openFileDialog = new OpenFileDialog();
					openFileDialog.RestoreDirectory = true;
					openFileDialog.Title = "Select Quicken (QIF) File With Exported Accounts";
					openFileDialog.Filter = "Quicken QIF (*.QIF)|*.qif";
				}
				return openFileDialog;
			}
		}

		#region inListManagementControlMembers
        /// <summary>
        /// The setter clears the box and its selection, then adds the ItemValue of each non-deleted
        /// item in SortedItems order; null leaves the box empty. Assigning List to itself is how
        /// the handlers refresh the display.
        /// </summary>
        public ccList List
        {
            get
            {
                return oList;
            }
            set
            {
                lbcListItems.Items.Clear();
                lbcListItems.SelectedIndex = -1;
                oList = value;
                if (oList != null)
                {
                    ArrayList sortedItems = oList.SortedItems;
                    for (int i = 0; i < sortedItems.Count; i++)
                    {
                        if (!((ccListItem)sortedItems[i]).Deleted)
                        {
                            lbcListItems.Items.Add(((ccListItem)sortedItems[i]).ItemValue);
                        }
                    }
                }
            }
        }
		#endregion

		#region eventHandlers
		/// <summary>
		/// Delete works on any selection, but Edit only on a single item; for example, with three
		/// rows selected Delete is enabled and Edit is disabled.
		/// </summary>
		private void lbcListItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			const string sMETHOD = "lbcListItemActive_SelectedIndexChanged";
			try
			{
				sbnDelete.Enabled = (lbcListItems.SelectedIndex != -1);

				if (lbcListItems.SelectedIndices.Count > 1)
				{
					sbnEdit.Enabled = false;
				}
				else
				{
					sbnEdit.Enabled = (lbcListItems.SelectedIndex != -1);
				}
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME,sMETHOD,ex, 
					"There was an error updating the active control due to a change in which list item is selected.",false,false);
			}
		}

		private void sbnDelete_Click(object sender, System.EventArgs e)
		{
			const string sMETHOD = "sbnDelete_Click";
			try
			{
				if (lbcListItems.SelectedIndices.Count != 0)
				{
					DialogResult result = MessageBox.Show(this,"Are you sure you wish to delete the selected items?","Delete Selected Items?",MessageBoxButtons.YesNo);
					if (result.Equals(DialogResult.Yes))
					{
						try
						{
							ccCursor.WaitCursor();
							ccInProgressDialog.RunInProgressDialog("Deleting Items");
							// The count is taken once, before the loop, and it drives both the
							// progress text and the result message.
							int iCount = lbcListItems.SelectedIndices.Count;
							int iDeletedItems = 0;

							for (int i = 0;i < iCount;i++)
							{
								ccInProgressDialog.SetProgressText("Deleting Item " + (i + 1) + " of " + iCount);
								int iIndex = lbcListItems.SelectedIndices[i];
								// The display text is mapped to its item by ID, and DeleteItem
								// then takes that item's position in SortedItems.
								ccListItem oItem = List.getValueById(List.GetIDByValue(lbcListItems.Items[iIndex].ToString()));
								int iResult = 0;
								List.DeleteItem(List.SortedItems.IndexOf(oItem),ref iResult);
								iDeletedItems++;
							}

			
							// Runs the List setter, so the box is rebuilt without the removed
							// items.
							List = List;
							lbcListItems.SelectedIndex = -1;
							ccInProgressDialog.HideInProgressDialog();
							ccCursor.Default();
							// The message is chosen by comparing the deleted count with the
							// selected count.
							if (iDeletedItems == iCount)
							{
								MessageBox.Show(this,"All selected list items were deleted.","Item Deletion Complete");
							}
							else if (iDeletedItems == 0 && iCount > 0)
							{
								MessageBox.Show(this,"No list items were deleted.","Item Deletion Complete");
							}
							else
							{
								MessageBox.Show(this,iDeletedItems + " out of " + iCount + " list items were deleted.","Item Deletion Complete");
							}
						}
						finally
						{
							// Runs even if a deletion throws, so the progress dialog and the wait
							// cursor never stay up; the outer catch then logs the error.
							ccInProgressDialog.StopInProgressDialog();
							ccCursor.Default();
							Parent.Focus();
						}
					}
				}
			}
			catch(Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME,sMETHOD,ex);
			}
		}

		/// <summary>
		/// Also wired to the list box's DoubleClick, so double-clicking a row opens the same
		/// editor.
		/// </summary>
		private void sbnEdit_Click(object sender, System.EventArgs e)
		{
			const string sMETHOD = "sbnEdit_Click";
			try
			{
				if (lbcListItems.SelectedIndex == -1)
				{
					return;
				}
					
				enumObjectTypes eObjectType = ccListManager.getItemTypeFromListType(List.ObjectType);
			
				ManageListItemForm.ObjectType = eObjectType;
				ccListItem oListItem, oOriginalListItem;
				string suffix = "";

				// Works on a clone, so the stored item is not changed until SetItem is called.
				oOriginalListItem = (ccListItem)List.getValueById(List.GetIDByValue(lbcListItems.SelectedItem.ToString())).Clone();
				// If "Type:" appears after position 0, everything from two characters before its
				// last occurrence is split off as a suffix. For example, "Main, Type:Bank" gives
				// the suffix ", Type:Bank" and the editable name "Main". The suffix is appended
				// again after editing.
				if (oOriginalListItem.ItemValue.IndexOf("Type:") > 0)
				{
					suffix = oOriginalListItem.ItemValue.Substring(oOriginalListItem.ItemValue.LastIndexOf("Type:") - 2, oOriginalListItem.ItemValue.Length - oOriginalListItem.ItemValue.LastIndexOf("Type:") +2);
					oOriginalListItem.ItemValue = oOriginalListItem.ItemValue.Substring(0, oOriginalListItem.ItemValue.LastIndexOf("Type:")- 2);
				}
				ManageListItemForm.OriginalItem = oOriginalListItem;

				
				DialogResult result = ManageListItemForm.ShowDialog(this.ParentForm);
				if (!(result.Equals(DialogResult.Cancel)))
				{
					object[] oItemDataSet = ManageListItemForm.ControlInUse.GenerateItemData();
					oListItem = (ccListItem) oItemDataSet[0];
					// The suffix is added back before the duplicate check, so the check and the
					// stored value both use the full text.
					oListItem.ItemValue = oListItem.ItemValue + suffix;

					ccID temp = List.GetIDByValue(oListItem.ItemValue);
					// This is a clash only when the value belongs to an item with a different ID;
					// keeping an item's own value is not a clash.
					if (temp != null && !oListItem.ID.Equals(temp))
					{
						ccListItem oPreExistingItem = List.getValueById(temp);
						// If ToInt on the edited item's ID throws, the catch restores the deleted
						// item without asking. Otherwise OK restores it and Cancel leaves without
						// saving. In both paths the edited values are not stored.
						if (oPreExistingItem.Deleted)
						{
							try
							{
								oListItem.ID.ToInt();

								if ((MessageBox.Show("This item cannot be updated because an item with the same name was previously deleted.  Click OK to restore this item or Cancel to exit.","Item Previously Deleted",MessageBoxButtons.OKCancel)).Equals(DialogResult.OK))
								{
									List.SetItem(oPreExistingItem);
								}
								else
								{
									return;
								}
							}
							catch (Exception)
							{
								List.SetItem(oPreExistingItem);
							}
						}
						else
						{
							// A live item with the same value blocks the edit entirely.
							MessageBox.Show("Another item already exists with the same value, please try again with a different value.","Item Already Exists");
							return;
						}
					}
					else
					{
						List.SetItem(oListItem,false);
					}
					// Rebuilds the box and reselects the row whose text equals the edited value.
					List = List;
					for (int i = 0; i < lbcListItems.Items.Count; i++)
					{
						if (lbcListItems.Items[i].ToString().Equals(oListItem.ItemValue))
						{
							lbcListItems.SelectedIndex = i;
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME,sMETHOD,ex);
			}

		}

		private void sbnImport_Click(object sender, System.EventArgs e)
		{
			const string sMETHOD = "sbnImport_Click";
			try
			{
				if (OpenFileDialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				FileInfo fileInfo = new FileInfo(OpenFileDialog.FileName);
				// The comparison is case-insensitive, so ".QIF" is accepted too.
				if (!fileInfo.Extension.ToLower().Equals(".qif"))
				{
					MessageBox.Show(ccObjectManager.getMDI(),"This is not a valid Quicken file. Please try again.","Import Quicken QIF",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					return;
				}
				ImportFromQIF();
				// Reloads the box from the current list so the imported accounts appear.
				List = oList;
			}
			catch(Exception ex)
			{
				ccErrorLogger.logError(sCLASSNAME,sMETHOD,ex);
			}
		}
		#endregion

		/// <summary>
		/// The importer fills both counters by ref. The summary is shown from finally, so it
		/// appears even if the import throws, possibly with zero counts, before the exception
		/// reaches sbnImport_Click.
		/// </summary>
		private void ImportFromQIF()
		{
			int iObjectsCount = 0;
			int iNewObjectsToImport = 0;
			try
			{
				ccInProgressDialog.RunInProgressDialog("Importing Quicken Accounts");
				ccCursor.WaitCursor();
				ccImportQuickenAccounts.ImportFromQIF(OpenFileDialog.FileName,ref iObjectsCount,ref iNewObjectsToImport);
			}
			finally
			{
				ccInProgressDialog.StopInProgressDialog();
				ccCursor.Default();
				// The words are built from the counts. With 3 accounts and 1 new, it reads "There
				// are 3 Quicken Accounts in the selected file and 1 will be added as a new Account
				// to your list." and the title is "Account Imported".
				string sFirstPart = "is";
				string sSecondPart = "";
				if (iObjectsCount > 1)
				{
					sFirstPart = "are";
					sSecondPart = "s";
				}
				string sThirdPart = "";
				string sFourthPart = " a";
				if (iNewObjectsToImport != 1)
				{
					sThirdPart = "s";
					sFourthPart = "";
				}
			
				MessageBox.Show(ccObjectManager.getMDI(),
					"There " + sFirstPart + " " + iObjectsCount + 
					" Quicken Account" + sSecondPart + " in the selected file and " + iNewObjectsToImport + 
					" will be added as" + sFourthPart + " new Account" + sThirdPart + " to your list.",
					"Account" + sThirdPart  + " Imported",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				Parent.Focus();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)				
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The list box fills the control, less 66 px in width and 56 in height, and Import sits 10
		/// px below it. Delete mirrors Import's left margin from the right edge and Edit is
		/// centred. At a width of 445, Delete lands at 445-54-80=311 and Edit at (445-80)/2=182,
		/// matching the designer layout.
		/// </summary>
		private void this_Resize(object sender, System.EventArgs e)
		{
			lbcListItems.Width = this.Width - 66;
			lbcListItems.Height = this.Height - 56;

			ccDPIUtil.adjustTop(sbnImport,lbcListItems,10);
			sbnEdit.Top = sbnImport.Top;
			sbnDelete.Top = sbnImport.Top;

			sbnDelete.Left = this.Width - sbnImport.Left - sbnDelete.Width;
			sbnEdit.Left = (this.Width - sbnEdit.Width)/2;

			pnlNotes.Width = lbcListItems.Width;
			// Keeps the notes panel's bottom edge level with the list box's bottom edge.
			pnlNotes.Top = lbcListItems.Height + lbcListItems.Top - pnlNotes.Height;
			lblNotes.Width = pnlNotes.Width - 40;
		}

		private void InitializeComponent()
		{
			this.sbnEdit = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.sbnDelete = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.sbnImport = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.lbcListItems = new DevExpress.XtraEditors.ListBoxControl();
			this.pnlNotes = new System.Windows.Forms.Panel();
			this.lblNotes = new System.Windows.Forms.Label();
			this.lblNotesHeader = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.lbcListItems)).BeginInit();
			this.pnlNotes.SuspendLayout();
			this.SuspendLayout();
			// 
			// sbnEdit
			// 
			this.sbnEdit.Enabled = false;
			this.sbnEdit.Location = new System.Drawing.Point(182, 235);
			this.sbnEdit.Margin = new System.Windows.Forms.Padding(2);
			this.sbnEdit.Name = "sbnEdit";
			this.sbnEdit.Size = new System.Drawing.Size(80, 22);
			this.sbnEdit.TabIndex = 27;
			this.sbnEdit.Text = "&Edit";
			this.sbnEdit.Click += new System.EventHandler(this.sbnEdit_Click);
			// 
			// sbnDelete
			// 
			this.sbnDelete.Enabled = false;
			this.sbnDelete.Location = new System.Drawing.Point(311, 235);
			this.sbnDelete.Margin = new System.Windows.Forms.Padding(2);
			this.sbnDelete.Name = "sbnDelete";
			this.sbnDelete.Size = new System.Drawing.Size(80, 22);
			this.sbnDelete.TabIndex = 26;
			this.sbnDelete.Text = "&Delete";
			this.sbnDelete.Click += new System.EventHandler(this.sbnDelete_Click);
			// 
			// sbnImport
			// 
			this.sbnImport.Location = new System.Drawing.Point(54, 235);
			this.sbnImport.Margin = new System.Windows.Forms.Padding(2);
			this.sbnImport.Name = "sbnImport";
			this.sbnImport.Size = new System.Drawing.Size(80, 22);
			this.sbnImport.TabIndex = 25;
			this.sbnImport.Text = "&Import";
			this.sbnImport.Click += new System.EventHandler(this.sbnImport_Click);
			// 
			// lbcListItems
			// 
			this.lbcListItems.ItemHeight = 19;
			this.lbcListItems.Location = new System.Drawing.Point(26, 6);
			this.lbcListItems.Margin = new System.Windows.Forms.Padding(2);
			this.lbcListItems.Name = "lbcListItems";
			this.lbcListItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbcListItems.Size = new System.Drawing.Size(392, 221);
			this.lbcListItems.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
			this.lbcListItems.TabIndex = 24;
			this.lbcListItems.DoubleClick += new System.EventHandler(this.sbnEdit_Click);
			this.lbcListItems.SelectedIndexChanged += new System.EventHandler(this.lbcListItems_SelectedIndexChanged);
			// 
			// pnlNotes
			// 
			this.pnlNotes.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(234)), ((System.Byte)(234)));
			this.pnlNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlNotes.Controls.Add(this.lblNotes);
			this.pnlNotes.Controls.Add(this.lblNotesHeader);
			this.pnlNotes.Location = new System.Drawing.Point(26, 159);
			this.pnlNotes.Margin = new System.Windows.Forms.Padding(2);
			this.pnlNotes.Name = "pnlNotes";
			this.pnlNotes.Size = new System.Drawing.Size(392, 68);
			this.pnlNotes.TabIndex = 25;
			this.pnlNotes.Visible = false;
			// 
			// lblNotes
			// 
			this.lblNotes.Location = new System.Drawing.Point(2, 16);
			this.lblNotes.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(386, 50);
			this.lblNotes.TabIndex = 1;
			this.lblNotes.Text = "[Notes go here]";
			// 
			// lblNotesHeader
			// 
			this.lblNotesHeader.AutoSize = true;
			this.lblNotesHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNotesHeader.Location = new System.Drawing.Point(2, 2);
			this.lblNotesHeader.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblNotesHeader.Name = "lblNotesHeader";
			this.lblNotesHeader.Size = new System.Drawing.Size(40, 13);
			this.lblNotesHeader.TabIndex = 0;
			this.lblNotesHeader.Text = "Notes";
			// 
			// ccQuickenAccountsList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.sbnEdit);
			this.Controls.Add(this.sbnDelete);
			this.Controls.Add(this.sbnImport);
			this.Controls.Add(this.lbcListItems);
			this.Controls.Add(this.pnlNotes);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "ccQuickenAccountsList";
			this.Size = new System.Drawing.Size(445, 260);
			this.MinimumSize = new System.Drawing.Size(352,72);
			this.Resize += new System.EventHandler(this.this_Resize);
			((System.ComponentModel.ISupportInitialize)(this.lbcListItems)).EndInit();
			this.pnlNotes.ResumeLayout(false);
			this.pnlNotes.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
