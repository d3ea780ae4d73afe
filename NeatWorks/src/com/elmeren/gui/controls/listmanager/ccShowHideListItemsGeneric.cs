using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MiraTro.Components.Controls.Buttons;
using com.elmeren.utilities;
using com.elmeren.utilities.events;

namespace com.elmeren.gui.controls.listmanager
{
	/// <summary>
	/// Provides the ability to show or hide a list of items from a mutually exclusive as well as exhaustive set of viewable and hidden items.
	/// This control is a generic implementation.  Therefore, it should be used with caution and should be delegated control of another 
	/// user interface element that is responsible for managing the event flow and state.
	/// </summary>
	internal class ccShowHideListItemsGeneric :  System.Windows.Forms.UserControl, inListManagementControl, INotifyDirtyStateChanged
	{
		#region INotifyDirtyState members

		public event DirtyStateChangedHandler DirtyStateChanged;

		#endregion

		#region Private Members

		//the collection of items to work with
		protected ccList _oList;

		//the current dirty state
		private bool _bIsDirty;

		#endregion

		#region GUI Members

		private System.ComponentModel.IContainer components;
		protected StandardButton sbtnShow;
		protected StandardButton sbtnHide;
		private System.Windows.Forms.ListView visibleItemListView;
		private System.Windows.Forms.ListView hiddenItemListView;
		private System.Windows.Forms.ColumnHeader visibleItemsColumn;
		private System.Windows.Forms.ColumnHeader hiddenItemsColumn;

		#endregion

		#region Constructors and Deconstructors

		public ccShowHideListItemsGeneric()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Public Properties

		public bool IsDirty
		{
			get
			{
				return this._bIsDirty;
			}
			// Only a change to true raises DirtyStateChanged. Clearing the flag is silent, and
			// setting the current value does nothing.
			set
			{
				//set the IsDirty value if it has changed
				if(!this._bIsDirty.Equals(value))
				{
					this._bIsDirty = value;
					if(this._bIsDirty)
					{
						if (DirtyStateChanged != null)
						{
							this.DirtyStateChanged(this, new DirtyStateChangedEventArgs(this._bIsDirty));
						}
					}
				}
			}
		}

		public virtual ccList List
		{
			get
			{
				return _oList;
			}
			// Rebuilds both views from SortedItems. Non-deleted items go to the visible view,
			// deleted ones to the hidden view, and disabled IDs are never shown. A null list
			// leaves both views empty.
			set
			{
				//clear out shown elements
				visibleItemListView.Items.Clear();
				hiddenItemListView.Items.Clear();
			
				//set internal members
				_oList = value;

				if (_oList != null)
				{
					//sort the listing before adding it
					System.Collections.ArrayList voSortedItems = _oList.SortedItems;
					for (int iCounter = 0;iCounter < voSortedItems.Count;iCounter++)
					{
						ccListItem voListItem = voSortedItems[iCounter] as ccListItem;
						if (voListItem != null)
						{
							//make sure the view can only show items that are visible
							System.Collections.Generic.List<int> heaIDs = ccListManager.GetDisabledListItemIDs();

							if(!heaIDs.Contains(voListItem.ID.ToInt()))
							{
								//do not show the null selection for tax schedules
								if(!voListItem.ObjectType.Equals(enumObjectTypes.TaxSchedule) || voListItem.ID.ToInt() != -2367)
								{
									if (!voListItem.Deleted)
									{
										visibleItemListView.Items.Add(voListItem.ItemValue);
									}
									else
									{
										hiddenItemListView.Items.Add(voListItem.ItemValue);
									}
								}
							}
						}
					}
				}

				//set the width after items are added to the control
				hiddenItemsColumn.Width = -2;
				visibleItemsColumn.Width = -2; 
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// With bShow true the selected items move out of the hidden view, otherwise out of the
		/// visible view. Items are found by their displayed text. Only hiding calls DeleteItem, and
		/// a nonzero viResult means the item is still referenced, so its Deleted flag is left
		/// unchanged. Showing always succeeds.
		/// </summary>
		private void ToggleItemVisibility(bool bShow)
		{
			//define which view we are working from
			ListView voListView;
			if (bShow)
			{
				voListView = this.hiddenItemListView;
			}
			else
			{
				voListView = this.visibleItemListView;
			}

			//check if we have any items to work with
			if (voListView.SelectedIndices.Count > 0)
			{
				try
				{
					// The views are rebuilt only after the loop, so the selected indices stay
					// valid throughout. The list is marked dirty even if every hide was refused.
					int viSelectedItemsCount = voListView.SelectedIndices.Count;
					// Answering No stops the message for the rest of this batch.
					bool vbShowErrorMessage = true;

					//for each item selected show or hide them, remove from original view and add the to the desired view
					for(int iCounter = 0;iCounter < viSelectedItemsCount;iCounter++)
					{
						int iSelectedIndex = voListView.SelectedIndices[iCounter];

						ccListItem voListItem = List.getValueById(List.GetIDByValue(voListView.Items[iSelectedIndex].Text));

						int viResult = 0;
						
						//attempt the delete -- if it fails then we know we are trying to hide a lookup needed by the program data
						if (!bShow)
						{
							List.DeleteItem(List.SortedItems.IndexOf(voListItem), ref viResult);
						}

						//if we were not able to hide the item (because it was currently referenced, then show the message and do not update the items)
						if (viResult != 0)
						{
							if (vbShowErrorMessage)
							{
                                vbShowErrorMessage = MessageBox.Show(this, Application.ProductName + " was unable to hide the item '" + voListItem.ItemValue + "' because it is used by your data.  To protect the integrity of your data " + Application.ProductName + " requires that an item not be referenced (even in the Inbox, Deleted Items, or other organizers) before it can be hidden." + "\n\n" + "Do you wish to see this message again for remaining items that will not be hidden?", "Unable To Hide Item", MessageBoxButtons.YesNo).Equals(DialogResult.Yes);
							}
						}
						else
						{
							//update the item flag in the list
							voListItem.Deleted = ! bShow;
						}
					}

					//make sure the UI is reset to show the correct visibility changes
					List = List;

					//set dirty flag
					IsDirty = true;

					ccCursor.Default();
				}
				finally
				{
					ccCursor.Default();
				}

			}
		}
		#endregion

		#region Management Control Implementation

		public void Initialize ()
		{
			this.IsDirty = false;
		}

		public void Save()
		{
			// Save and Cancel only clear the flag, which raises no event.
			this.IsDirty = false;
		}

		public void Cancel()
		{
			this.IsDirty = false;
		}
		#endregion

		#region GUI Events
		private void sbtnShow_Click(object sender, System.EventArgs e)
		{
			ToggleItemVisibility(true);
		}

		private void sbtnHide_Click(object sender, System.EventArgs e)
		{
			ToggleItemVisibility(false);
		}
		/// <summary>
		/// Centres the buttons and fits each list between its outer edge and the buttons. For
		/// example, a width of 458 and a button width of 66 give a button left of 196, lists 176
		/// wide, the visible list at 458 - 10 - 176 = 272, and heights of 319 - 12 = 307.
		/// </summary>
		private void AdjustControlLayout()
		{
			this.SuspendLayout();

			sbtnShow.Left = (this.Width - sbtnShow.Width)/2;
			sbtnHide.Left = sbtnShow.Left;

			hiddenItemListView.Width = sbtnShow.Left - 20;
			visibleItemListView.Width = hiddenItemListView.Width;

			visibleItemListView.Left = this.Width - 10 - visibleItemListView.Width;

			hiddenItemListView.Height = this.Height - 12;
			visibleItemListView.Height = hiddenItemListView.Height;

			// A width of -2 sizes each column to fit its header and contents.
			hiddenItemsColumn.Width = -2;
			visibleItemsColumn.Width = -2; 

			this.ResumeLayout();
		}
		#endregion

		#region Generated Code
		private void this_SizeChanged(object sender, System.EventArgs e)
		{
			AdjustControlLayout();
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sbtnShow = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.sbtnHide = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.visibleItemListView = new System.Windows.Forms.ListView();
			this.visibleItemsColumn = new System.Windows.Forms.ColumnHeader();
			this.hiddenItemListView = new System.Windows.Forms.ListView();
			this.hiddenItemsColumn = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// sbtnShow
			// 
			this.sbtnShow.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.sbtnShow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sbtnShow.Location = new System.Drawing.Point(196, 94);
			this.sbtnShow.Margin = new System.Windows.Forms.Padding(2);
			this.sbtnShow.Name = "sbtnShow";
			this.sbtnShow.Size = new System.Drawing.Size(66, 22);
			this.sbtnShow.TabIndex = 2;
			this.sbtnShow.Text = "Show >>";
			this.sbtnShow.Click += new System.EventHandler(this.sbtnShow_Click);
			// 
			// sbtnHide
			// 
			this.sbtnHide.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.sbtnHide.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sbtnHide.Location = new System.Drawing.Point(196, 144);
			this.sbtnHide.Margin = new System.Windows.Forms.Padding(2);
			this.sbtnHide.Name = "sbtnHide";
			this.sbtnHide.Size = new System.Drawing.Size(65, 22);
			this.sbtnHide.TabIndex = 3;
			this.sbtnHide.Text = "<< Hide";
			this.sbtnHide.Click += new System.EventHandler(this.sbtnHide_Click);
			// 
			// visibleItemListView
			// 
			this.visibleItemListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.visibleItemsColumn});
			this.visibleItemListView.GridLines = true;
			this.visibleItemListView.Location = new System.Drawing.Point(272, 7);
			this.visibleItemListView.Name = "visibleItemListView";
			this.visibleItemListView.ShowItemToolTips = true;
			this.visibleItemListView.Size = new System.Drawing.Size(176, 307);
			this.visibleItemListView.TabIndex = 6;
			this.visibleItemListView.UseCompatibleStateImageBehavior = false;
			this.visibleItemListView.View = System.Windows.Forms.View.Details;
			// 
			// visibleItemsColumn
			// 
			this.visibleItemsColumn.Text = "Visible Items";
			this.visibleItemsColumn.Width = 172;
			// 
			// hiddenItemListView
			// 
			this.hiddenItemListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hiddenItemsColumn});
			this.hiddenItemListView.FullRowSelect = true;
			this.hiddenItemListView.GridLines = true;
			this.hiddenItemListView.Location = new System.Drawing.Point(10, 7);
			this.hiddenItemListView.Name = "hiddenItemListView";
			this.hiddenItemListView.ShowItemToolTips = true;
			this.hiddenItemListView.Size = new System.Drawing.Size(176, 307);
			this.hiddenItemListView.TabIndex = 7;
			this.hiddenItemListView.UseCompatibleStateImageBehavior = false;
			this.hiddenItemListView.View = System.Windows.Forms.View.Details;
			// 
			// hiddenItemsColumn
			// 
			this.hiddenItemsColumn.Text = "Hidden Items";
			this.hiddenItemsColumn.Width = 172;
			// 
			// ccShowHideListItemsGeneric
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.hiddenItemListView);
			this.Controls.Add(this.visibleItemListView);
			this.Controls.Add(this.sbtnHide);
			this.Controls.Add(this.sbtnShow);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "ccShowHideListItemsGeneric";
			this.Size = new System.Drawing.Size(458, 319);
			this.SizeChanged += new System.EventHandler(this.this_SizeChanged);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
