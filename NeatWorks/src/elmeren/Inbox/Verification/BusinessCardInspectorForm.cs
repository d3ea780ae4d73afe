/*
 * Shows one inbox item as a business card for review: the scanned image beside a grid of contact
 * fields, an "Other" notes box and a comment box for the focused field. When a grid field or the
 * notes box gains focus, the comment typed for the previously focused field is saved into the
 * item's CommentData and the new field's comment is loaded.
 * _currentGridDescriptorViewerDescriptorId and _comment are the shared state linking those steps.
 * MapItemToUI fills the controls from the item. UpdateItem writes the grid values, the notes and
 * the pending comment back, then rejects a quick contact that lacks the required fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElmeRen.Inbox.Data;
using ElmeRen.Inbox.Utilities;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components;
using MiraTro.Components.Controls;
using MiraTro.Components.Controls.Imaging;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.forms.tips;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.gui.forms;

namespace ElmeRen.Inbox.Verification
{
	[DesignerCategory("Form")]
	internal partial class BusinessCardInspectorForm : BaseInspectorForm
	{
		/// <summary>
		/// Descriptor ids used as keys into the item's FieldData and CommentData dictionaries.
		/// </summary>
		private const int NOTES_DESCRIPTOR_ID = 156;
		private const int EMAIL_DESCRIPTOR_ID = 107;
		private const int QUICK_CONTACT_DESCRIPTOR_ID = 165;
		private const int FIRST_NAME_DESCRIPTOR_ID = 94;
		private const int LAST_NAME_DESCRIPTOR_ID = 96;
		private const int DISPLAY_NAME_DESCRIPTOR_ID = 98;
		private const string ADDITIONAL_FIELD_NOTES = "Additional Field Notes: ";
		private readonly IImageViewerPresenter _imageViewerPresenter;

		public BusinessCardInspectorForm()
			: base()
		{
			// Must run first, since every following line configures or subscribes to controls it
			// creates.
			InitializeComponent();

			gridDescriptorViewer.OnFieldGotFocus += gridDescriptorViewer_OnFieldGotFocus;
			this.tableLayoutPanel.Resize += tableLayoutPanel_Resize;
			this.toolStrip1.Renderer = new AwesomeToolStripRenderer();

			this.deleteToolStripButton.ToolTipText = "Delete this entire Business Card";

			this.tTip.SetToolTip(fileNowButton, "File Business Card");
			_imageViewerPresenter = new ImageViewerPresenter(this.neatImageViewer, ImageProcessing.Instance);
			SetupNeatImageViewer(_imageViewerPresenter);
			this.txtNotes.GotFocus += txtNotes_GotFocus;
			this.txtFieldSpecificNotes.LostFocus += txtFieldSpecificNotes_LostFocus;
		}

		/// <summary>
		/// Leaving the comment box commits its text under the current descriptor, then refreshes
		/// the pencil beside "Other" in case the notes comment was just added or removed.
		/// </summary>
		void txtFieldSpecificNotes_LostFocus(object sender, EventArgs e)
		{
			SaveCommentData();
			UpdateNotesCommentIndicator();
		}

		/// <summary>
		/// Grid and notes are filled from the item before the base mapping runs.
		/// </summary>
		protected override void MapItemToUI()
		{
			SetupGridDescriptorViewer(this.Item);
			this.RefreshNotesAndNotesComment();

			base.MapItemToUI();
		}

		/// <summary>
		/// A missing notes key clears the box, so text from the previously shown item does not
		/// linger.
		/// </summary>
		private void RefreshNotesAndNotesComment()
		{
			if (this.Item.FieldData.ContainsKey(NOTES_DESCRIPTOR_ID))
			{
				this.txtNotes.Text = this.Item.FieldData[NOTES_DESCRIPTOR_ID];
			}
			else
			{
				this.txtNotes.Text = String.Empty;
			}
			UpdateNotesCommentIndicator();
		}

		private void UpdateNotesCommentIndicator()
		{
			// TryGetValue leaves comment null when the key is absent, which hides the indicator.
			acComment comment;
			this.Item.CommentData.TryGetValue(NOTES_DESCRIPTOR_ID, out comment);
			this.notesCommentIndicator.Visible = (comment != null);
		}

		/// <summary>
		/// Reuses the stored comment or builds a new one that is not yet in CommentData.
		/// SaveCommentData adds it only once its text is non-empty.
		/// </summary>
		private void SetupCommentData(short descriptorId)
		{
			if (this.Item.CommentData.ContainsKey(descriptorId))
			{
				_comment = this.Item.CommentData[descriptorId];
			}
			else
			{
				_comment = new ccContactComment(enumObjectTypes.ContactComment);
				_comment.DescriptorID = descriptorId;
			}

			this.txtFieldSpecificNotes.Text = ((ccContactComment)_comment).Other;
		}

		private void SetupGridDescriptorViewer(IInboxItem item)
		{
			// Resetting to 0 makes SaveCommentData return early during the focus changes below, so
			// the previous item's comment is not written into this item.
			_currentGridDescriptorViewerDescriptorId = 0;
			gridDescriptorViewer.SetFieldData(item.FieldData, enumObjectTypes.Contact, false);
			gridDescriptorViewer.CommentData = item.CommentData;
			gridDescriptorViewer.RefreshCommentData();

			if (!gridDescriptorViewer.Visible)
			{
				gridDescriptorViewer.ConfigureFieldDataControls(false);
			}
			gridDescriptorViewer.FillFieldDataControls();


			SetInitialFormFocus();
			SetGridDescriptorViewerMaximumSize();
			UpdateOtherLabelWithSizeAndCaption();
		}

		private void SetInitialFormFocus()
		{
			this.fileNowButton.Focus();
			this.gridDescriptorViewer.Focus();
			this.gridDescriptorViewer.FocusFirstAvailableControl();
		}

		private void UpdateOtherLabelWithSizeAndCaption()
		{
			// Aligns the notes label column with the grid's label column, for example a
			// LabelColumnWidth of 77 plus a left margin of 3 gives 80.
			tableLayoutPanelFieldArea.ColumnStyles[0].Width = gridDescriptorViewer.LabelColumnWidth + gridDescriptorViewer.Margin.Left;
			// Width is capped at that column, and a height of 0 leaves height unlimited;
			// AutoEllipsis truncates longer captions.
			lblOther.MaximumSize = new Size((int)tableLayoutPanelFieldArea.ColumnStyles[0].Width, 0);
			lblOther.Text = ccObjectManager.getGridDescriptorManager(enumObjectTypes.Contact).GetDescriptor("Other").DisplayName + ":";
		}

		private void tableLayoutPanel_Resize(object sender, EventArgs e)
		{
			SetGridDescriptorViewerMaximumSize();
		}

		/// <summary>
		/// The grid may grow only into the space the separator row and notes box leave. With the
		/// designer sizes this is 482 - 11 (1px separator plus 5+5 margins) - 85 - 0 - 13 = 373. A
		/// width of 0 leaves the width unlimited.
		/// </summary>
		private void SetGridDescriptorViewerMaximumSize()
		{
			int newHeight = tableLayoutPanelFieldArea.Height - tableLayoutPanelFieldArea.GetRowHeights()[1] - this.txtNotes.Height - this.txtNotes.Margin.Top - this.txtNotes.Margin.Bottom;
			gridDescriptorViewer.MaximumSize = new Size(0, newHeight);
		}

		/// <summary>
		/// Uses the same save-then-load sequence as grid fields, keyed by the notes descriptor and
		/// with a fixed "Other" header.
		/// </summary>
		private void txtNotes_GotFocus(object sender, EventArgs e)
		{
			SaveCommentData();
			SetupCommentData(NOTES_DESCRIPTOR_ID);
			_currentGridDescriptorViewerDescriptorId = NOTES_DESCRIPTOR_ID;
			lblCommentAreaHeader.Text = ADDITIONAL_FIELD_NOTES + "Other";
		}

		private void gridDescriptorViewer_OnFieldGotFocus(short descriptorId, string descriptorDisplayName, string fieldvalue)
		{
			SaveCommentData();
			// Refreshed after saving so the grid reflects a comment that was just stored or
			// removed.
			gridDescriptorViewer.RefreshCommentData();

			SetupCommentData(descriptorId);
			_currentGridDescriptorViewerDescriptorId = descriptorId;
			lblCommentAreaHeader.Text = ADDITIONAL_FIELD_NOTES + descriptorDisplayName;
		}

		private void SaveCommentData()
		{
			// 0 means no field has been selected since the item was mapped, so there is nothing to
			// save.
			if (_currentGridDescriptorViewerDescriptorId == 0)
			{
				return;
			}

			((ccContactComment)_comment).Other = this.txtFieldSpecificNotes.Text.Trim();

			// Trimmed empty text deletes an existing entry; non-empty text stores or replaces it.
			// Empty text with no entry changes nothing, so blank comments are never added.
			if (((ccContactComment)_comment).Other.Length == 0 &&
				this.Item.CommentData.ContainsKey(_currentGridDescriptorViewerDescriptorId))
			{
				this.Item.CommentData.Remove(_currentGridDescriptorViewerDescriptorId);
			}
			else if (((ccContactComment)_comment).Other.Length > 0)
			{
				this.Item.CommentData[_currentGridDescriptorViewerDescriptorId] = _comment;
			}
		}

		private void fileNowButton_Click(object sender, EventArgs e)
		{
			FileItemNow();
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			DeleteItem();
		}

		private void gridDescriptorViewer_MouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		private void fileLaterButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Returns false only from the quick-contact check. Field data, notes and comment are
		/// already written to Item even then.
		/// </summary>
		protected override bool UpdateItem()
		{
			foreach (KeyValuePair<ccGridDescriptor, string> pair in gridDescriptorViewer.GetFieldData())
			{
				this.Item.FieldData[pair.Key.DescriptorId] = pair.Value;
			}

			// Notes text is written back when the item already carries a notes entry or the box
			// holds text, so an item without notes gains no empty entry here.
			if (this.Item.FieldData.ContainsKey(NOTES_DESCRIPTOR_ID) || this.txtNotes.Text.Length > 0)
			{
				this.Item.FieldData[NOTES_DESCRIPTOR_ID] = this.txtNotes.Text;
			}

			this.SaveCommentData();

			if (!ValidateItemCanBeSaved())
			{
				return false;
			}

			return true;
		}

		protected override bool ValidateItemCanBeFiled()
		{
			return true;
		}

		protected bool ValidateItemCanBeSaved()
		{
			bool isQuickContact = false;
			if (this.Item.FieldData.ContainsKey(QUICK_CONTACT_DESCRIPTOR_ID))
			{
				// The match is exact and case-sensitive against "True"; a missing key counts as
				// not a quick contact.
				isQuickContact = this.Item.FieldData[QUICK_CONTACT_DESCRIPTOR_ID].Equals("True");
			}

			if (isQuickContact && !IsValidQuickContact())
			{
				MessageBox.Show(this,
					"The contact must have either a display name, first name or last name, and an email address entered in order to be a quick contact.\n\n" +
					"If you wish for this contact to be a quick contact, please enter the missing information and re-check the quick contact checkbox.",
					"Missing Required Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Needs a non-blank email plus at least one non-blank first, last or display name, judged
		/// after trimming. A missing key counts as unset; for example an email with only a last
		/// name passes, and names without an email fail.
		/// </summary>
		private bool IsValidQuickContact()
		{
			bool firstNameIsSet = false;
			bool lastNameIsSet = false;
			bool emailIsSet = false;
			bool displayNameIsSet = false;

			if (this.Item.FieldData.ContainsKey(FIRST_NAME_DESCRIPTOR_ID))
			{
				firstNameIsSet = this.Item.FieldData[FIRST_NAME_DESCRIPTOR_ID].Trim() != String.Empty;
			}

			if (this.Item.FieldData.ContainsKey(LAST_NAME_DESCRIPTOR_ID))
			{
				lastNameIsSet = this.Item.FieldData[LAST_NAME_DESCRIPTOR_ID].Trim() != String.Empty;
			}

			if (this.Item.FieldData.ContainsKey(EMAIL_DESCRIPTOR_ID))
			{
				emailIsSet = this.Item.FieldData[EMAIL_DESCRIPTOR_ID].Trim() != String.Empty;
			}

			if (this.Item.FieldData.ContainsKey(DISPLAY_NAME_DESCRIPTOR_ID))
			{
				displayNameIsSet = this.Item.FieldData[DISPLAY_NAME_DESCRIPTOR_ID].Trim() != String.Empty;
			}

			if (!emailIsSet)
			{
				return false;
			}

			if (!firstNameIsSet && !lastNameIsSet && !displayNameIsSet)
			{
				return false;
			}

			return true;
		}

		private void previousToolStripButton_Click(object sender, EventArgs e)
		{
			MoveToPreviousItem();
		}

		private void nextToolStripButton_Click(object sender, EventArgs e)
		{
			MoveToNextItem();
		}

		public override bool PreviousButtonEnabled
		{
			get
			{
				return previousToolStripButton.Enabled;
			}
			set
			{
				previousToolStripButton.Enabled = value;
			}
		}

		public override bool NextButtonEnabled
		{
			get
			{
				return nextToolStripButton.Enabled;
			}
			set
			{
				nextToolStripButton.Enabled = value;
			}
		}

		protected override void DisableFiling()
		{
			this.fileNowButton.Enabled = false;
		}

		protected override void EnableFiling()
		{
			this.fileNowButton.Enabled = true;
		}

		private void BusinessCardInspectorForm_Activated(Object sender, EventArgs e)
		{
			// A tip form is built on each activation but shown only when displayMe returns true.
			ccFormTipForm obj = new ccFormTipForm("BUSINESSCARD_INSPECTOR");
			if (obj.displayMe())
			{
				obj.showTheDialogIfNeeded(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The renderer assigned in the constructor is disposed whenever it implements
			// IDisposable, whatever the disposing flag.
			if ((this.toolStrip1 != null) && (this.toolStrip1.Renderer != null) &&
				(this.toolStrip1.Renderer as IDisposable != null))
			{
				((IDisposable)this.toolStrip1.Renderer).Dispose();
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
