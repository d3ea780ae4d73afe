/*
 * Edits the container comment text of a ccDigitalDocContainerComment in a memo editor limited to
 * 255 characters. pnlBlank, the editor and the label all sit in pnlComments. populateCommentPanel
 * moves pnlBlank in front of or behind the other two depending on IAmADummy. populateCommentObject
 * copies the editor text back without checking that flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.documents.lineitem.comment;

namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Comment panel for a document container. A dummy comment shows an empty panel in place of the
	/// editor.
	/// </summary>
	internal class ccDigitalDocContainerPanel : ccSupplimentalPanel
	{
		//	Designer controls
		#region *** Designer controls ***
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.MemoEdit meComments;
		private System.Windows.Forms.Label lblComments;
		/// <summary>
		/// Empty, transparent filler docked to fill pnlComments; when brought to the front, it
		/// covers the editor and label.
		/// </summary>
		private System.Windows.Forms.Panel pnlBlank;
		private System.Windows.Forms.Panel pnlComments;
		#endregion Designer controls

		#region *** Designer code ***
		private void InitializeComponent()
		{
			this.pnlComments = new System.Windows.Forms.Panel();
			this.meComments = new DevExpress.XtraEditors.MemoEdit();
			this.lblComments = new System.Windows.Forms.Label();
			this.pnlBlank = new System.Windows.Forms.Panel();
			this.pnlComments.SuspendLayout();
			this.meComments.Properties.BeginInit();
			this.SuspendLayout();
			// 
			// pnlComments
			// 
			this.pnlComments.BackColor = System.Drawing.Color.Transparent;
			this.pnlComments.Controls.Add(this.meComments);
			this.pnlComments.Controls.Add(this.lblComments);
			this.pnlComments.Controls.Add(this.pnlBlank);
			this.pnlComments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlComments.Location = new System.Drawing.Point(0, 0);
			this.pnlComments.Name = "pnlComments";
			this.pnlComments.Size = new System.Drawing.Size(590, 120);
			this.pnlComments.TabIndex = 274;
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
			this.meComments.Size = new System.Drawing.Size(572, 80);
			this.meComments.TabIndex = 0;
			// 
			// lblComments
			// 
			this.lblComments.AutoSize = true;
			this.lblComments.BackColor = System.Drawing.Color.Transparent;
			this.lblComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblComments.ForeColor = System.Drawing.Color.Black;
			this.lblComments.Location = new System.Drawing.Point(8, 8);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(59, 13);
			this.lblComments.TabIndex = 210;
			this.lblComments.Text = "Comments:";
			// 
			// pnlBlank
			// 
			this.pnlBlank.BackColor = System.Drawing.Color.Transparent;
			this.pnlBlank.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBlank.Location = new System.Drawing.Point(0, 0);
			this.pnlBlank.Name = "pnlBlank";
			this.pnlBlank.Size = new System.Drawing.Size(590, 120);
			this.pnlBlank.TabIndex = 209;
			// 
			// ccDigitalDocContainerPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pnlComments);
			this.Name = "ccDigitalDocContainerPanel";
			this.Size = new System.Drawing.Size(590, 120);
			this.pnlComments.ResumeLayout(false);
			this.pnlComments.PerformLayout();
			this.meComments.Properties.EndInit();
			this.ResumeLayout(false);

		}
		#endregion Designer code

		// Main constructor
		public ccDigitalDocContainerPanel() : base( true )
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

			// Any other comment type, or null, only sets oComment, and the z-order and the editor
			// text stay as the last comment left them.
			ccDigitalDocContainerComment cComment = comment as ccDigitalDocContainerComment;
			if( cComment != null )
			{
				// pnlBlank is docked to fill pnlComments, so z-order alone decides whether it
				// covers the editor and label.
				if( !cComment.IAmADummy )
				{
					pnlBlank.SendToBack();
					pnlComments.BringToFront();
				}
				else
				{
					pnlBlank.BringToFront();
					pnlComments.SendToBack();
					// For a dummy, the editor keeps any earlier text.
					return;
				}
				// Reached only for a non-dummy container comment, so after such a load the editor
				// shows that comment's text.
				this.meComments.Text =  cComment.DigitalDocContainerComment;
			}
		}

		public override com.elmeren.documents.lineitem.comment.acComment populateCommentObject( com.elmeren.documents.lineitem.comment.acComment comment )
		{
			// Any other comment type is returned unchanged.
			ccDigitalDocContainerComment cComment = comment as ccDigitalDocContainerComment;
			if( cComment != null )
			{
				cComment.DigitalDocContainerComment = this.meComments.Text;
				return cComment;
			}
			return comment;
		}
	}
}
