/*
 * Edits one vendor list entry through a text box for its name and a combo box for its linked
 * expense category. Assigning SortedCategoryList fills the combo with "None" followed by the
 * non-deleted categories. Assigning OriginalItem then loads the name and selects the combo entry
 * for the vendor's stored category link. Every edit in either box runs VerifyDirtyState, which
 * compares the fields with the original item and its stored link and reports changes in dirty
 * state to the base class. GenerateItemData turns the current fields into a list item plus the
 * chosen category ID for the caller.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using MiraTro.Components.Logging;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls.listmanager
{
	/// <summary>
	/// Summary description for ccListItemControl.
	/// </summary>
	internal class ccManageVendorListItemControl : acManageListItemControl
	{
		/// <summary>
		/// Used both as the control's Name and as the class label in logged errors.
		/// </summary>
		private const string sCLASSNAME = "ccManageVendorListItemControl";
		
		private DevExpress.XtraEditors.TextEdit teValue;
		private System.Windows.Forms.Label lblListItemName;
		private DevExpress.XtraEditors.ComboBoxEdit cbeCategory;
		private System.Windows.Forms.Label lblExpenseCategory;
		/// <summary>
		/// Starts empty, so the lookups in OriginalItem and SelectedCategoryMatches can run before
		/// any list has been assigned.
		/// </summary>
		private ArrayList oSortedCategoryList = new ArrayList();

		public override ccListItem OriginalItem
		{
			set
			{
				// The handlers are detached while the fields are filled in and reattached at the
				// end, so loading an item does not run VerifyDirtyState against half-set values.
				teValue.TextChanged -= new EventHandler(teValue_TextChanged);
				cbeCategory.SelectedIndexChanged -= new EventHandler(cbeCategory_SelectedIndexChanged);

				base.OriginalItem = value;

				if (OriginalItem != null)
				{
					//determine whether item belongs to category or not
					ccID voExpenseCategoryID = ccObjectManager.getVendorExpenseCategoryLinkManager().getVendorsExpenseCategoryID(OriginalItem.ID);

					//if not, then set selected item to None
					if (voExpenseCategoryID == null || voExpenseCategoryID.ToString().Equals("0"))
					{
						cbeCategory.SelectedIndex = 0;
					}
						//if it does, set the index to the proper category listing
					else
					{
						// The index is the count of non-deleted categories ahead of the match. For
						// [A deleted, B, C] with C stored, A is skipped, B adds one and C breaks,
						// giving 1.
						int iSelectedIndex = 0;
						for (int iCounter = 0; iCounter < oSortedCategoryList.Count; iCounter++)
						{
							ccListItem poCategory = (ccListItem)oSortedCategoryList[iCounter];
							if (!poCategory.Deleted)
							{
								if (poCategory.ID.Equals(voExpenseCategoryID))
								{
									break;
								}
								// Reaching the last entry without a match falls back to index 0.
								if (iCounter == oSortedCategoryList.Count - 1)
								{
									iSelectedIndex = 0;
									break;
								}
								iSelectedIndex++;
							}
						}

						cbeCategory.SelectedIndex = iSelectedIndex;
					}

					//set list value
					teValue.Text = OriginalItem.ItemValue;
					teValue.Reset();
				}
				else
				{
					teValue.Text = "";
					cbeCategory.SelectedIndex = 0;
				}

				//set focus
				teValue.Focus();

				teValue.TextChanged += new EventHandler(teValue_TextChanged);
				cbeCategory.SelectedIndexChanged += new EventHandler(cbeCategory_SelectedIndexChanged);
			}		
		}
	
		public ArrayList SortedCategoryList
		{
			get
			{
				return oSortedCategoryList;
			}
			// Rebuilds the combo as "None" followed by each non-deleted category's ItemValue. A
			// null value keeps the previous internal list but leaves only "None" in the combo. The
			// category lookup in OriginalItem walks this list, so it must be assigned first for
			// the stored category to be found.
			set
			{
				//clear out categories
				cbeCategory.Properties.Items.Clear();
				cbeCategory.Properties.Items.Add("None");
	
				if (value != null)
				{
					//set our internal list equal to the signaled one
					oSortedCategoryList = value;

					//add on the categories for viewing
					for (int iCounter = 0;iCounter < oSortedCategoryList.Count;iCounter++)
					{
						ccListItem poCategory = oSortedCategoryList[iCounter] as ccListItem;
						if (!poCategory.Deleted)
						{
							cbeCategory.Properties.Items.Add(poCategory.ItemValue);
						}					
					}
				}

				//select the 'None' item
				cbeCategory.SelectedIndex = 0;
			}		
		}

		public ccManageVendorListItemControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//set tips
			string vsTip = "This is the list item value.";
			tipHelper.SetToolTip(lblListItemName,vsTip);
			teValue.ToolTip = vsTip;
			vsTip = "This is the expense category for the vendor.";
			tipHelper.SetToolTip(lblExpenseCategory,vsTip);
			cbeCategory.ToolTip = vsTip;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.teValue = new DevExpress.XtraEditors.TextEdit();
			this.cbeCategory = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblListItemName = new System.Windows.Forms.Label();
			this.lblExpenseCategory = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.teValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeCategory.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// teValue
			// 
			this.teValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.teValue.EditValue = "";
			this.teValue.Location = new System.Drawing.Point(106, 8);
			this.teValue.Margin = new System.Windows.Forms.Padding(2);
			this.teValue.Name = "teValue";
			this.teValue.Properties.MaxLength = 50;
			this.teValue.Size = new System.Drawing.Size(151, 20);
			this.teValue.TabIndex = 1;
			this.teValue.TextChanged += new System.EventHandler(this.teValue_TextChanged);
			// 
			// cbeCategory
			// 
			this.cbeCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbeCategory.EditValue = "";
			this.cbeCategory.Location = new System.Drawing.Point(106, 28);
			this.cbeCategory.Margin = new System.Windows.Forms.Padding(2);
			this.cbeCategory.Name = "cbeCategory";
			this.cbeCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeCategory.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.cbeCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbeCategory.Size = new System.Drawing.Size(151, 20);
			this.cbeCategory.TabIndex = 2;
			this.cbeCategory.SelectedIndexChanged += new System.EventHandler(this.cbeCategory_SelectedIndexChanged);
			// 
			// lblListItemName
			// 
			this.lblListItemName.AutoSize = true;
			this.lblListItemName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblListItemName.Location = new System.Drawing.Point(5, 10);
			this.lblListItemName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblListItemName.Name = "lblListItemName";
			this.lblListItemName.Size = new System.Drawing.Size(80, 13);
			this.lblListItemName.TabIndex = 22;
			this.lblListItemName.Text = "List Item Name:";
			// 
			// lblExpenseCategory
			// 
			this.lblExpenseCategory.AutoSize = true;
			this.lblExpenseCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExpenseCategory.Location = new System.Drawing.Point(5, 30);
			this.lblExpenseCategory.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblExpenseCategory.Name = "lblExpenseCategory";
			this.lblExpenseCategory.Size = new System.Drawing.Size(96, 13);
			this.lblExpenseCategory.TabIndex = 23;
			this.lblExpenseCategory.Text = "Expense Category:";
			// 
			// ccManageVendorListItemControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.lblExpenseCategory);
			this.Controls.Add(this.lblListItemName);
			this.Controls.Add(this.cbeCategory);
			this.Controls.Add(this.teValue);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = sCLASSNAME;
			this.Size = new System.Drawing.Size(266, 50);
			((System.ComponentModel.ISupportInitialize)(this.teValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeCategory.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		
		#region Public Methods and Properties

		public override void Initialize()
		{
			base.Initialize ();
			
			//clear text
			teValue.Text = "";

			//set value to none
			if (cbeCategory.Properties.Items.Count > 0)
			{
				// Selects "None" when the combo has entries; otherwise -1 leaves nothing selected.
				cbeCategory.SelectedIndex = 0;
			}
			else
			{
				cbeCategory.SelectedIndex = -1;
			}
		}		

		/// <summary>
		/// Generates the list item value using the current state of the control 
		/// </summary>
		/// <returns>The list item that has been created by interacting with the user interface element</returns>
		public override Object[] GenerateItemData()
		{
			string vsMethodName = "GenerateItemData()"; 
			try
			{
				ccListItem poListItem = null;

				//create a new list item
				if (OriginalItem == null)
				{
					poListItem = new ccListItem(new ccID(ObjectType),ObjectType,teValue.Text.Trim());
				}
				else
				{
					poListItem = OriginalItem.Clone() as ccListItem;

					//set list value
					poListItem.ItemValue = teValue.Text.Trim();
				}

				//generate the category item
				ccID mccChosenCategoryID = null;
				// "None" maps to ID "0", the same value that loading treats as no category. Other
				// choices are matched by display text against SortedCategoryList, deleted entries
				// included; the first match wins, and no match leaves the ID null.
				if (cbeCategory.SelectedItem.ToString().Equals("None"))
				{
					mccChosenCategoryID = new ccID("0");
				}
				else
				{
					for (int iCounter = 0; iCounter < SortedCategoryList.Count; iCounter++)
					{
						ccListItem poCategory = SortedCategoryList[iCounter] as ccListItem;
						if (poCategory.ItemValue.Equals(cbeCategory.SelectedItem.ToString()))
						{
							mccChosenCategoryID = poCategory.ID;
							break;
						}
					}
				}

				// Callers receive the list item followed by the category ID.
				return 
					new object[]
						{
							poListItem
							,mccChosenCategoryID
						};
			}
			catch (Exception poException)
			{
				// Any exception is logged, and null is returned in place of the array.
				ccErrorLogger.logError(sCLASSNAME,vsMethodName,poException);
				return null;
			}
		}
		#endregion


		#region Private GUI methods and properties

		/// <summary>
		/// Reports only transitions between clean and dirty. A new item turns dirty once its
		/// trimmed text is non-empty. An existing item turns dirty when its text is non-blank and
		/// either the name or the category differs from what is stored. Blank text always returns
		/// it to clean.
		/// </summary>
		private void VerifyDirtyState()
		{
			if(!IsDirty)
			{
				if(OriginalItem == null)
				{
					if(teValue.Text.Trim().Length > 0)
					{
						this.ItemDirtyStateChanged(true);						
					}
				}
				else
				{
					if(!teValue.Text.Trim().Equals("") && (!(teValue.Text.Trim().Equals(OriginalItem.ItemValue.Trim()) && SelectedCategoryMatches(ccObjectManager.getVendorExpenseCategoryLinkManager().getVendorsExpenseCategoryID(OriginalItem.ID)))))
					{
						this.ItemDirtyStateChanged(true);						
					}
				}
			}
			else
			{
				if(OriginalItem == null)
				{
					if(teValue.Text.Trim().Length == 0)
					{
						this.ItemDirtyStateChanged(false);						
					}
				}
				else
				{
					if(teValue.Text.Trim().Equals("") || (teValue.Text.Trim().Equals(OriginalItem.ItemValue.Trim()) && SelectedCategoryMatches(ccObjectManager.getVendorExpenseCategoryLinkManager().getVendorsExpenseCategoryID(OriginalItem.ID))))
					{
						this.ItemDirtyStateChanged(false);						
					}
				}
			}

		}

		/// <summary>
		/// Maps the combo's SelectedIndex back to a category by counting non-deleted entries from
		/// -1, so index 0 is the first non-deleted entry.
		/// </summary>
		private bool SelectedCategoryMatches(ccID voStoredID)
		{
			// The form puts "None" (ID 0) first in the list, so skipping deleted categories
			// gives the combo's positions.
			int iComboIndex = -1;
			ccID voSelectedID = null;
			for (int iCounter = 0; iCounter < oSortedCategoryList.Count; iCounter++)
			{
				ccListItem poCategory = (ccListItem)oSortedCategoryList[iCounter];
				if (!poCategory.Deleted)
				{
					iComboIndex++;
					if (iComboIndex == cbeCategory.SelectedIndex)
					{
						voSelectedID = poCategory.ID;
						break;
					}
				}
			}
			// An unmatched selection or ID "0" counts as None, and None matches only a stored null
			// or "0".
			if (voSelectedID == null || voSelectedID.ToString().Equals("0"))
			{
				return voStoredID == null || voStoredID.ToString().Equals("0");
			}
			return voSelectedID.Equals(voStoredID);
		}

		/// <summary>
		/// Both handlers run the same dirty-state check.
		/// </summary>
		private void teValue_TextChanged(object sender, EventArgs e)
		{
			VerifyDirtyState();
		}

		private void cbeCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			VerifyDirtyState();
		}

		#endregion

	}
}
