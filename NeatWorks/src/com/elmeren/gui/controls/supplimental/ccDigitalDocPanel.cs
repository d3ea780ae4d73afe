/*
 * Edits three text sections of a ccDigitalDocComment (notes, address and attendees) through one
 * memo editor, with a link per section in the table's top row and a small icon beside each link
 * that shows when that section holds text. Every switch runs setComment, which stores the editor
 * into the field named by iActiveComment and refreshes the icons. It then runs one of setNotes,
 * setAddress or setAttendees, which bolds its link, loads its text and only then changes
 * iActiveComment. Focus events keep editor and fields in step, and populateCommentObject flushes
 * the editor before copying all three fields out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.documents.lineitem.comment;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// One editor serves three sections. The section being edited lives in the editor, and the
	/// other two live in sNotes, sAddress and sAttendees.
	/// </summary>
	internal class ccDigitalDocPanel : ccSupplimentalPanel
	{
		/// <summary>
		/// Section ids, used only as iActiveComment values; any other value makes the switches in
		/// setComment and setActiveComment do nothing.
		/// </summary>
		private const int NOTES = 1;
		private const int ADDRESS = 2;
		private const int ATTENDEES = 3;
		/// <summary>
		/// Each instance of this panel tracks its own active section.
		/// populateCommentPanel resets it to NOTES.
		/// </summary>
		private int iActiveComment = NOTES;

		//	Designer controls
		#region *** Designer controls ***
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.MemoEdit meComments;
		private System.Windows.Forms.LinkLabel lnkAttendees;
		private System.Windows.Forms.LinkLabel lnkAddress;
		private System.Windows.Forms.LinkLabel lnkNotes;
		/// <summary>
		/// Six columns: each link sits left of its icon, the second and fourth columns are fixed at
		/// 15 pixels, and the last takes the remaining width; the editor spans all six in the
		/// second row.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.PictureBox attendeesIcon;
		private System.Windows.Forms.PictureBox addressIcon;
		private System.Windows.Forms.PictureBox notesIcon;
		#endregion Designer controls

		#region *** Designer code ***
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccDigitalDocPanel));
			this.meComments = new DevExpress.XtraEditors.MemoEdit();
			this.lnkAttendees = new System.Windows.Forms.LinkLabel();
			this.lnkAddress = new System.Windows.Forms.LinkLabel();
			this.lnkNotes = new System.Windows.Forms.LinkLabel();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.attendeesIcon = new System.Windows.Forms.PictureBox();
			this.addressIcon = new System.Windows.Forms.PictureBox();
			this.notesIcon = new System.Windows.Forms.PictureBox();
			this.meComments.Properties.BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.attendeesIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addressIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.notesIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// meComments
			// 
			this.tableLayoutPanel.SetColumnSpan(this.meComments, 6);
			this.meComments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.meComments.Location = new System.Drawing.Point(10, 21);
			this.meComments.Margin = new System.Windows.Forms.Padding(10, 5, 10, 10);
			this.meComments.Name = "meComments";
			this.meComments.Properties.MaxLength = 255;
			this.meComments.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.meComments.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, true, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.Black);
			this.meComments.Size = new System.Drawing.Size(375, 89);
			this.meComments.TabIndex = 0;
			this.meComments.GotFocus += new System.EventHandler(this.meComments_GotFocus);
			this.meComments.LostFocus += new System.EventHandler(this.meComments_LostFocus);
			// 
			// lnkAttendees
			// 
			this.lnkAttendees.AutoSize = true;
			this.lnkAttendees.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.lnkAttendees.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkAttendees.LinkColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(0)))), ((System.Int32)(((System.Byte)(149)))), ((System.Int32)(((System.Byte)(211)))));
			this.lnkAttendees.Location = new System.Drawing.Point(165, 3);
			this.lnkAttendees.Margin = new System.Windows.Forms.Padding(20, 3, 0, 0);
			this.lnkAttendees.Name = "lnkAttendees";
			this.lnkAttendees.Size = new System.Drawing.Size(55, 13);
			this.lnkAttendees.TabIndex = 214;
			this.lnkAttendees.TabStop = true;
			this.lnkAttendees.Text = "Attendees";
			this.lnkAttendees.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAttendees_LinkClicked);
			// 
			// lnkAddress
			// 
			this.lnkAddress.AutoSize = true;
			this.lnkAddress.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.lnkAddress.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkAddress.LinkColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(0)))), ((System.Int32)(((System.Byte)(149)))), ((System.Int32)(((System.Byte)(211)))));
			this.lnkAddress.Location = new System.Drawing.Point(85, 3);
			this.lnkAddress.Margin = new System.Windows.Forms.Padding(20, 3, 0, 0);
			this.lnkAddress.Name = "lnkAddress";
			this.lnkAddress.Size = new System.Drawing.Size(45, 13);
			this.lnkAddress.TabIndex = 213;
			this.lnkAddress.TabStop = true;
			this.lnkAddress.Text = "Address";
			this.lnkAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddress_LinkClicked);
			// 
			// lnkNotes
			// 
			this.lnkNotes.AutoSize = true;
			this.lnkNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkNotes.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.lnkNotes.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkNotes.LinkColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(0)))), ((System.Int32)(((System.Byte)(149)))), ((System.Int32)(((System.Byte)(211)))));
			this.lnkNotes.Location = new System.Drawing.Point(10, 3);
			this.lnkNotes.Margin = new System.Windows.Forms.Padding(10, 3, 0, 0);
			this.lnkNotes.Name = "lnkNotes";
			this.lnkNotes.Size = new System.Drawing.Size(40, 13);
			this.lnkNotes.TabIndex = 212;
			this.lnkNotes.TabStop = true;
			this.lnkNotes.Text = "Notes";
			this.lnkNotes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNotes_LinkClicked);
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 6;
			this.tableLayoutPanel.ColumnStyles.Add((new System.Windows.Forms.ColumnStyle()));
			this.tableLayoutPanel.ColumnStyles.Add((new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F)));
			this.tableLayoutPanel.ColumnStyles.Add((new System.Windows.Forms.ColumnStyle()));
			this.tableLayoutPanel.ColumnStyles.Add((new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F)));
			this.tableLayoutPanel.ColumnStyles.Add((new System.Windows.Forms.ColumnStyle()));
			this.tableLayoutPanel.ColumnStyles.Add((new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F)));
			this.tableLayoutPanel.Controls.Add(this.attendeesIcon, 5, 0);
			this.tableLayoutPanel.Controls.Add(this.addressIcon, 3, 0);
			this.tableLayoutPanel.Controls.Add(this.notesIcon, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.meComments, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.lnkNotes, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.lnkAttendees, 4, 0);
			this.tableLayoutPanel.Controls.Add(this.lnkAddress, 2, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add((new System.Windows.Forms.RowStyle()));
			this.tableLayoutPanel.RowStyles.Add((new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F)));
			this.tableLayoutPanel.Size = new System.Drawing.Size(395, 120);
			this.tableLayoutPanel.TabIndex = 275;
			// 
			// attendeesIcon
			// 
			this.attendeesIcon.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.attendeesIcon.Image = ((System.Drawing.Image)(resources.GetObject("attendeesIcon.Image")));
			this.attendeesIcon.Location = new System.Drawing.Point(220, 6);
			this.attendeesIcon.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.attendeesIcon.Name = "attendeesIcon";
			this.attendeesIcon.Size = new System.Drawing.Size(10, 10);
			this.attendeesIcon.TabIndex = 218;
			this.attendeesIcon.TabStop = false;
			this.attendeesIcon.Text = " ";
			this.attendeesIcon.Visible = false;
			// 
			// addressIcon
			// 
			this.addressIcon.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.addressIcon.Image = ((System.Drawing.Image)(resources.GetObject("addressIcon.Image")));
			this.addressIcon.Location = new System.Drawing.Point(130, 6);
			this.addressIcon.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.addressIcon.Name = "addressIcon";
			this.addressIcon.Size = new System.Drawing.Size(10, 10);
			this.addressIcon.TabIndex = 217;
			this.addressIcon.TabStop = false;
			this.addressIcon.Text = " ";
			this.addressIcon.Visible = false;
			// 
			// notesIcon
			// 
			this.notesIcon.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.notesIcon.Image = ((System.Drawing.Image)(resources.GetObject("notesIcon.Image")));
			this.notesIcon.Location = new System.Drawing.Point(50, 6);
			this.notesIcon.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.notesIcon.Name = "notesIcon";
			this.notesIcon.Size = new System.Drawing.Size(10, 10);
			this.notesIcon.TabIndex = 216;
			this.notesIcon.TabStop = false;
			this.notesIcon.Text = " ";
			this.notesIcon.Visible = false;
			// 
			// ccDigitalDocPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ccDigitalDocPanel";
			this.Size = new System.Drawing.Size(395, 120);
			this.meComments.Properties.EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.attendeesIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addressIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.notesIcon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Designer code

		/// <summary>
		/// Shared font instances for the links; the bold one marks the active section.
		/// </summary>
		private readonly System.Drawing.Font NORMAL_FONT = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		private readonly System.Drawing.Font SELECTED_FONT = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		/// <summary>
		/// Stored texts of the three sections; the active one can lag behind the editor until
		/// setComment runs.
		/// </summary>
		private string sAddress;
		private string sAttendees;
		private string sNotes;

		// Main constructor
		public ccDigitalDocPanel() : base( true )
		{
			InitializeComponent();
			SetupContextMenus();
		}

		// The overridden Dispose method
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

		// *** Comment handler stuff
		public override void populateCommentPanel( com.elmeren.documents.lineitem.comment.acComment comment )
		{
			oComment = comment;

			ccDigitalDocComment cComment = comment as ccDigitalDocComment;

			if( cComment == null )
				return;

			if( cComment.IAmADummy )
			{
				// A dummy hides the whole table and leaves the stored section texts as they were.
				tableLayoutPanel.Visible = false;
				return;
			}

			tableLayoutPanel.Visible = true;
			// These overwrite the fields outright, so nothing from the previously loaded comment
			// carries over.
			sNotes = cComment.Notes;
			sAddress = cComment.Address;
			sAttendees = cComment.Attendees;

			// The editor is loaded before setNotes runs, because setNotes first saves the editor
			// into sNotes. In the other order, the previous item's text would replace the loaded
			// notes.
			iActiveComment = NOTES;
			setActiveComment();
		}

		public override com.elmeren.documents.lineitem.comment.acComment populateCommentObject( com.elmeren.documents.lineitem.comment.acComment comment )
		{
			ccDigitalDocComment cComment = comment as ccDigitalDocComment;
			if( cComment != null )
			{
				// This saves the pending edit and refreshes the icons before the three fields are
				// copied out.
				setComment();
				// Example: with ADDRESS active and "abc" in the editor, setComment stores "abc" in
				// sAddress and shows addressIcon. setActiveComment then writes "abc" back and
				// setAddress stores it again, leaving ADDRESS active.
				setActiveComment();
				cComment.Notes = sNotes;
				cComment.Address = sAddress;
				cComment.Attendees = sAttendees;
				return cComment;
			}
			return comment;
		}

		/// <summary>
		/// This must run while iActiveComment still names the section whose text is in the editor.
		/// Each icon shows only when its section holds text.
		/// </summary>
		private void setComment()
		{
			switch( iActiveComment )
			{
				case NOTES:
					sNotes = this.meComments.Text;
					break;
				case ADDRESS:
					sAddress = this.meComments.Text;
					break;
				case ATTENDEES:
					sAttendees = this.meComments.Text;
					break;
			}
			notesIcon.Visible = !string.IsNullOrEmpty( sNotes ) && sNotes.Length > 0;
			addressIcon.Visible = !string.IsNullOrEmpty( sAddress ) && sAddress.Length > 0;
			attendeesIcon.Visible = !string.IsNullOrEmpty( sAttendees ) && sAttendees.Length > 0;
		}

		private void setActiveComment()
		{
			// Each branch writes the stored field into the editor before calling its set method,
			// so the setComment inside that method reads back the same value and any unsaved
			// editor text is replaced. Callers that must keep it run setComment first.
			switch( iActiveComment )
			{
				case NOTES:
					this.meComments.Text = sNotes;
					setNotes();
					break;
				case ADDRESS:
					this.meComments.Text = sAddress;
					setAddress();
					break;
				case ATTENDEES:
					this.meComments.Text = sAttendees;
					setAttendees();
					break;
			}
		}

		private void lnkNotes_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			if( iActiveComment == NOTES )
				return;
			// Example: with ADDRESS active and "abc" typed, setNotes stores "abc" in sAddress,
			// shows addressIcon, loads sNotes into the editor and makes NOTES active.
			setNotes();
			// Focusing raises GotFocus, which reloads the active section. The caret then goes to
			// the end of the text.
			this.meComments.Focus();
			this.meComments.SelectionStart = this.meComments.Text.Length;
		}

		private void setNotes()
		{
			setComment();

			SetControlFont( lnkAddress, NORMAL_FONT );
			SetControlFont( lnkAttendees, NORMAL_FONT );
			SetControlFont( lnkNotes, SELECTED_FONT );

			this.meComments.Text = sNotes;
			// This is assigned last, so the setComment call above stored the editor text under the
			// section being left.
			iActiveComment = NOTES;
		}

		private void lnkAddress_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			if( iActiveComment == ADDRESS )
				return;
			setAddress();
			this.meComments.Focus();
			this.meComments.SelectionStart = this.meComments.Text.Length;
		}

		/// <summary>
		/// Same save, bold, load, then assign order as setNotes, for the address section.
		/// </summary>
		private void setAddress()
		{
			setComment();

			SetControlFont( lnkNotes, NORMAL_FONT );
			SetControlFont( lnkAttendees, NORMAL_FONT );
			SetControlFont( lnkAddress, SELECTED_FONT );

			this.meComments.Text = sAddress;
			iActiveComment = ADDRESS;
		}

		private void lnkAttendees_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			if( iActiveComment == ATTENDEES )
				return;
			setAttendees();
			this.meComments.Focus();
			this.meComments.SelectionStart = this.meComments.Text.Length;
		}

		/// <summary>
		/// Same order again, for the attendees section.
		/// </summary>
		private void setAttendees()
		{
			setComment();

			SetControlFont( lnkNotes, NORMAL_FONT );
			SetControlFont( lnkAddress, NORMAL_FONT );
			SetControlFont( lnkAttendees, SELECTED_FONT );

			this.meComments.Text = sAttendees;
			iActiveComment = ATTENDEES;
		}

		/// <summary>
		/// Accepts any Control, though the three links are its only callers.
		/// </summary>
		private void SetControlFont( Control linkLabel, Font font )
		{
			// Font.Equals compares by value, so an equal font from elsewhere also counts as
			// already set.
			if( !linkLabel.Font.Equals( font ) )
				linkLabel.Font = font;
		}

		private void meComments_GotFocus(object sender, EventArgs e)
		{
			// Reloads the active section's stored text into the editor, replacing whatever it
			// held.
			setActiveComment();
		}

		private void meComments_LostFocus(object sender, EventArgs e)
		{
			// setComment saves the typing first, so the reload that follows keeps the edit.
			setComment();
			setActiveComment();
		}
	}
}
