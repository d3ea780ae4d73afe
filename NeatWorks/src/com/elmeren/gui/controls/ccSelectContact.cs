/*
 * Shows the user's email favorites as a checked list, one "Name <email>" line per favorite, and
 * returns the favorites whose lines are checked. initialize must be called to load the list; when
 * there are no favorites, the list is hidden and an instruction text is shown in its place. The
 * Check All and Uncheck All buttons are enabled or disabled to match how many lines are checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.favorites;
using MiraTro.Components.Controls.Buttons;

namespace com.elmeren.gui.controls
{
	/// <summary>
	/// Summary description for ccSelectContact.
	/// </summary>
	internal class ccSelectContact : UserControl
	{
		/// <summary>
		/// Kept in the same order as the list lines, so a checked index in clbContacts is also the
		/// index of its favorite here.
		/// </summary>
		private List<inEmailFavorite> aoContacts = new List<inEmailFavorite>();
		private Container components;
		private CheckedListBox clbContacts;
		private StandardButton sbtnUncheckAll;
		private StandardButton sbtnCheckAll;
		private TextBox tbxEmptyInstructions;

		public ccSelectContact()
		{
			InitializeComponent();
		}

		public void initialize()
		{
			// Under display scaling the buttons are resized first, then placed relative to the
			// list and each other, and Uncheck All is aligned to the top of Check All.
			if (ccDPIUtil.ScalingRequired())
			{
				ccDPIUtil.adjustWidthHeight(sbtnCheckAll);
				ccDPIUtil.adjustWidthHeight(sbtnUncheckAll);

				ccDPIUtil.adjustLeft(sbtnUncheckAll, sbtnCheckAll, 8);
				ccDPIUtil.adjustTop(sbtnCheckAll, clbContacts, 6);
				sbtnUncheckAll.Top = sbtnCheckAll.Top;
			}

			this.clbContacts.Items.Clear();
			this.aoContacts = ccObjectManager.GetFavoriteManager().getAllEmailFavorites();

			if (this.aoContacts.Count > 0)
			{
				clbContacts.Enabled = true;
				clbContacts.Visible = true;
				this.sbtnCheckAll.Enabled = true;
				this.tbxEmptyInstructions.Visible = false;
				foreach (inEmailFavorite oContact in aoContacts)
				{
					this.clbContacts.Items.Add(String.Format("{0} <{1}>", oContact.DisplayName, oContact.ContactEmail.Email));
				}
			}
			else
			{
				clbContacts.Enabled = false;
				clbContacts.Visible = false;
				this.sbtnCheckAll.Enabled = false;
				this.tbxEmptyInstructions.Visible = true;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.clbContacts = new System.Windows.Forms.CheckedListBox();
			this.sbtnUncheckAll = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.sbtnCheckAll = new MiraTro.Components.Controls.Buttons.StandardButton();
			this.tbxEmptyInstructions = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// clbContacts
			// 
			this.clbContacts.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
									   | AnchorStyles.Left)
									  | AnchorStyles.Right;
			this.clbContacts.BackColor = Color.White;
			this.clbContacts.CheckOnClick = true;
			this.clbContacts.Location = new System.Drawing.Point(4, 4);
			this.clbContacts.Name = "clbContacts";
			this.clbContacts.Size = new System.Drawing.Size(292, 109);
			this.clbContacts.TabIndex = 0;
			this.clbContacts.MouseUp += clbContacts_MouseUp;
			// 
			// sbtnUncheckAll
			// 
			this.sbtnUncheckAll.Anchor = (AnchorStyles.Bottom
										  | AnchorStyles.Left);
			this.sbtnUncheckAll.Enabled = false;
			this.sbtnUncheckAll.Location = new System.Drawing.Point(93, 119);
			this.sbtnUncheckAll.Name = "sbtnUncheckAll";
			this.sbtnUncheckAll.Size = new System.Drawing.Size(75, 21);
			this.sbtnUncheckAll.TabIndex = 8;
			this.sbtnUncheckAll.Text = "Uncheck All";
			this.sbtnUncheckAll.Click += sbtnUncheckAll_Click;
			// 
			// sbtnCheckAll
			// 
			this.sbtnCheckAll.Anchor = (AnchorStyles.Bottom
										| AnchorStyles.Left);
			this.sbtnCheckAll.Location = new System.Drawing.Point(6, 119);
			this.sbtnCheckAll.Name = "sbtnCheckAll";
			this.sbtnCheckAll.Size = new System.Drawing.Size(75, 21);
			this.sbtnCheckAll.TabIndex = 7;
			this.sbtnCheckAll.Text = "Check All";
			this.sbtnCheckAll.Click += sbtnCheckAll_Click;
			// 
			// tbxEmptyInstructions
			// 
			this.tbxEmptyInstructions.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
												| AnchorStyles.Left)
											   | AnchorStyles.Right;
			this.tbxEmptyInstructions.Location = new Point(4, 4);
			this.tbxEmptyInstructions.Multiline = true;
			this.tbxEmptyInstructions.Name = "tbxEmptyInstructions";
			this.tbxEmptyInstructions.ReadOnly = true;
			this.tbxEmptyInstructions.Size = new Size(292, 109);
			this.tbxEmptyInstructions.TabIndex = 9;
			this.tbxEmptyInstructions.Text = "To add a Quick Contact:  " + "Select a contact in the Business Card Organizer and check the Quick Contact checkbox.";
			this.tbxEmptyInstructions.Visible = false;
			// 
			// ccSelectContact
			// 
			this.BackColor = Color.WhiteSmoke;
			this.Controls.Add(this.sbtnUncheckAll);
			this.Controls.Add(this.sbtnCheckAll);
			this.Controls.Add(this.clbContacts);
			this.Controls.Add(this.tbxEmptyInstructions);
			this.Name = "ccSelectContact";
			this.Size = new Size(300, 148);
			this.ResumeLayout(false);
		}

		#endregion

		public ArrayList getSelectedContacts()
		{
			// Empty when nothing is checked or when initialize has not run.
			ArrayList alSelectedContacts = new ArrayList();

			for (int i = 0;
				 i < clbContacts.CheckedIndices.Count;
				 i++)
			{
				int iCheckIndex = clbContacts.CheckedIndices[i];
				alSelectedContacts.Add(aoContacts[iCheckIndex]);
			}

			return alSelectedContacts;
		}

		private void setCheckedStateForAll(bool bChecked)
		{
			for (int i = 0; i < clbContacts.Items.Count; i++)
			{
				clbContacts.SetItemChecked(i, bChecked);
			}

			if (bChecked)
			{
				sbtnCheckAll.Enabled = false;
				sbtnUncheckAll.Enabled = true;
			}
			else
			{
				sbtnCheckAll.Enabled = true;
				sbtnUncheckAll.Enabled = false;
			}
		}

		private void sbtnCheckAll_Click(object sender, EventArgs e)
		{
			this.setCheckedStateForAll(true);
		}

		private void sbtnUncheckAll_Click(object sender, EventArgs e)
		{
			this.setCheckedStateForAll(false);
		}

		private void clbContacts_MouseUp(object sender, MouseEventArgs e)
		{
			this.sbtnCheckAll.Enabled = true;
			this.sbtnUncheckAll.Enabled = true;

			// With 5 lines all checked, Check All is disabled; with none checked, Uncheck All is
			// disabled; with no lines at all, both conditions hold and both are disabled.
			if (this.clbContacts.CheckedItems.Count == this.clbContacts.Items.Count)
				this.sbtnCheckAll.Enabled = false;
			if (this.clbContacts.CheckedItems.Count == 0)
				this.sbtnUncheckAll.Enabled = false;
		}
	}
}
