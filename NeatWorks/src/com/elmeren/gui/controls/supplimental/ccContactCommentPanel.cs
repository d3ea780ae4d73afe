/*
 * Lets the user edit the Other text of a contact comment in one memo editor limited to 255
 * characters. populateCommentPanel keeps the comment in oComment and loads Other into the editor.
 * populateCommentObject writes the editor text back into Other. Each editor change is passed on
 * through CommentsChangedEvent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.documents.lineitem.comment;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Notes panel for a contact comment. Listeners of CommentsChangedEvent get the note length
	/// each time the editor value changes.
	/// </summary>
	internal class ccContactCommentPanel : ccSupplimentalPanel
	{
		//	Delegate for reporting the comment length
		internal delegate void CommentsChangedEventDelegate( object sender, int commentLength );
		/// <summary>
		/// Backing field for the public event: only this class can test it for null and invoke it,
		/// while callers can only add or remove handlers.
		/// </summary>
		private event CommentsChangedEventDelegate _commentsChangedEvent;

		public event CommentsChangedEventDelegate CommentsChangedEvent {
			add { _commentsChangedEvent += value; }
			remove { _commentsChangedEvent -= value; }
		}

		//	Designer controls
		#region *** Designer controls ***
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.MemoEdit meComments;
		private System.Windows.Forms.Label lblComments;
		private System.Windows.Forms.Panel pnlComments;
		#endregion Designer controls

		#region *** Designer code ***
		private void InitializeComponent()
		{
			this.pnlComments = new System.Windows.Forms.Panel();
			this.meComments = new DevExpress.XtraEditors.MemoEdit();
			this.lblComments = new System.Windows.Forms.Label();
			this.pnlComments.SuspendLayout();
			this.meComments.Properties.BeginInit();
			this.SuspendLayout();
			// 
			// pnlComments
			// 
			this.pnlComments.BackColor = System.Drawing.Color.Transparent;
			this.pnlComments.Controls.Add(this.meComments);
			this.pnlComments.Controls.Add(this.lblComments);
			this.pnlComments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlComments.Location = new System.Drawing.Point(0, 0);
			this.pnlComments.Name = "pnlComments";
			this.pnlComments.Size = new System.Drawing.Size(590, 123);
			this.pnlComments.TabIndex = 274;
			this.pnlComments.Tag = "General";
			// 
			// meComments
			// 
			this.meComments.Anchor = ((System.Windows.Forms.AnchorStyles.Top
						| System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right;
			this.meComments.Location = new System.Drawing.Point(8, 28);
			this.meComments.Name = "meComments";
			this.meComments.Properties.MaxLength = 255;
			this.meComments.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.meComments.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseWordWrap | DevExpress.Utils.StyleOptions.UseVertAlignment, true, true, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.Black);
			this.meComments.Size = new System.Drawing.Size(572, 76);
			this.meComments.TabIndex = 0;
			this.meComments.EditValueChanged += new System.EventHandler(this.meComments_EditValueChanged);
			// 
			// lblComments
			// 
			this.lblComments.AutoSize = true;
			this.lblComments.BackColor = System.Drawing.Color.Transparent;
			this.lblComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblComments.ForeColor = System.Drawing.Color.Black;
			this.lblComments.Location = new System.Drawing.Point(8, 8);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(38, 13);
			this.lblComments.TabIndex = 209;
			this.lblComments.Text = "Notes:";
			// 
			// ccContactCommentPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pnlComments);
			this.Name = "ccContactCommentPanel";
			this.Size = new System.Drawing.Size(590, 123);
			this.Tag = "Additional Information";
			this.pnlComments.ResumeLayout(false);
			this.pnlComments.PerformLayout();
			this.meComments.Properties.EndInit();
			this.ResumeLayout(false);

		}
		#endregion Designer code

		// Main constructor
		public ccContactCommentPanel() : base( false )
		{
			InitializeComponent();
			SetupContextMenus();
		}

		// The overridden Dispose method
		protected override void Dispose( bool disposing )
		{
			// disposing is true on an explicit Dispose call, and only then are the designer
			// components released before the base class disposes.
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

			// For any other comment type, or null, only oComment is updated and the editor keeps
			// its text.
			ccContactComment cComment = comment as ccContactComment;
			if( cComment != null )
			{
				// When Other is null, the editor keeps the text it already had.
				if( cComment.Other != null )
				{
					// Setting Text to the value it already holds raises no change event, so the
					// handler is called directly to still report the length.
					if( meComments.Text.Equals( cComment.Other ) )
					{
						meComments_EditValueChanged( null, null );
					}
					else
					{
						meComments.Text =  cComment.Other;
					}
				}
			}
		}

		public override com.elmeren.documents.lineitem.comment.acComment populateCommentObject( com.elmeren.documents.lineitem.comment.acComment comment )
		{
			// Other becomes the editor text as it stands, up to 255 characters; a non-contact
			// comment, or null, comes back as passed in.
			ccContactComment cComment = comment as ccContactComment;
			if( cComment != null )
			{
				cComment.Other = this.meComments.Text;
				return cComment;
			}
			return comment;
		}

		/// <summary>
		/// The reported length is at most 255 because of the editor's MaxLength.
		/// </summary>
		private void meComments_EditValueChanged(object sender, EventArgs e)
		{
			// The sender and arguments are ignored, so the direct call with nulls from
			// populateCommentPanel reports the same length as a real change.
			if( _commentsChangedEvent != null )
				_commentsChangedEvent( this, meComments.Text.Length);
		}
	}
}
