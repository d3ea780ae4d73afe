/*
 * Base user control for comment panels: it builds a right-click menu from two parallel arrays of
 * labels and handlers. It implements cut, copy, paste and delete of the panel's comment through
 * the clipboard that ccObjectManager returns for the active form's object type. Subclasses
 * override populateCommentPanel to show a comment and populateCommentObject to write editor values
 * back. The handlers call populateCommentObject before putting a comment on the clipboard, and
 * populateCommentPanel after a paste. oComment must be set before ToString or the cut, copy or
 * paste handlers run, since they dereference it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.elmeren.gui.menus;
using MiraTro.Components.Logging;
using com.elmeren.gui.events;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.state;
using com.elmeren.utilities;
using DevComponents.DotNetBar;


namespace com.elmeren.gui.controls.supplimental
{
	/// <summary>
	/// Summary description for ccSupplimentalPanel.
	/// </summary>
	internal class ccSupplimentalPanel : System.Windows.Forms.UserControl
	{
		#region Local Vars and Constants ************************************
		// Constants ***********************************************
		private const String sCLASSNAME = "ccSupplimentalPanel";

		/// <summary>
		/// Null until a subclass assigns it, normally in populateCommentPanel.
		/// </summary>
		protected acComment oComment;
		/// <summary>
		/// Entry i must match aoEventHandler[i], because both arrays go to ccContextMenu together.
		/// </summary>
		private readonly String[] asContextMenuItems;
		private EventHandler[] aoEventHandler;
		private ccContextMenu oBaseContextMenu;
		#endregion ********************************************** Local Vars and Constants




		/// <summary>
		/// The default constructor includes cut, copy and paste in the menu.
		/// </summary>
		public ccSupplimentalPanel() : this(true)
		{}



		/// <summary>
		/// Fixed at construction; it chooses between the four-item menu and the one-item menu.
		/// </summary>
		private readonly bool bIncludeCutCopyPaste = true;
		public ccSupplimentalPanel( bool includeCutCopyPaste )
		{
			this.bIncludeCutCopyPaste = includeCutCopyPaste;


			// initially setup our context menus and event handlers, setup into respective containers
			if ( this.bIncludeCutCopyPaste )
			{
				this.asContextMenuItems = 
					new String[] { @"Cut Comments", @"Copy Comments", @"Paste Comments", @"Delete Comments" };
			}
			else
			{
				this.asContextMenuItems = new string[] { @"Delete Comments" };
			}

			// This must run before the menu is built, because the menu takes aoEventHandler.
			this.SetupEventHandlers();
			
			this.oBaseContextMenu = new ccContextMenu( this.asContextMenuItems, null, 
				this.aoEventHandler, new System.EventHandler( this.MenuPopUpEventHandler ), 
				null );

			// Only MouseDown on the panel itself is wired here; clicks on child controls reach
			// panel_MouseDown only if a subclass wires them too.
			MouseDown += new MouseEventHandler( this.panel_MouseDown );
		}

		public virtual void setCallBackDelegate( commentCallBackDelegate ocommentCallBackDelegate )
		{ }
		/// <summary>
		/// The clipboard flag is ignored by default and the call goes to the one-argument overload.
		/// </summary>
		public virtual void populateCommentPanel( acComment comment, bool bIsFromClipboard )
		{
			populateCommentPanel( comment );
		}

		public virtual void populateCommentPanel( acComment comment )
		{
		}

        /// <summary>
        /// The focus argument is likewise ignored here.
        /// </summary>
        public virtual void populateCommentPanel(acComment comment, ccHasFocus oFocus)
        {

            this.populateCommentPanel(comment);
        }

		/// <summary>
		/// By default nothing is written back and the same instance is returned.
		/// </summary>
		public virtual acComment populateCommentObject( acComment comment )
		{
			return comment ;
		}
		
		public void SetupContextMenus()
		{}
		private void SetupEventHandlers() 
		{
			if ( this.bIncludeCutCopyPaste )
			{
				this.aoEventHandler = new System.EventHandler[] 
				{
					new System.EventHandler( this.CutHandler ),
					new System.EventHandler( this.CopyHandler ),
					new System.EventHandler( this.PasteHandler ),
					new System.EventHandler( this.ClearHandler )
				};
			}
			else
			{
				this.aoEventHandler = new System.EventHandler[] 
				{
					new System.EventHandler( this.ClearHandler )
				};
			}
		}

		public override string ToString() 
		{
			// Throws a NullReferenceException if oComment has not been set yet.
			return acComment.lookupCommentName(this.oComment.ObjectType);
		}


		#region Event Handlers *******************************************************

        protected virtual void panel_MouseDown(object sender, MouseEventArgs e)
        {
            String sMETHOD = "panel_MouseDown()";

            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    Point oPoint = new Point(e.X, e.Y);

                    // Mouse coordinates are relative to the label, so its Left and Top shift them
                    // into panel coordinates; a click at (5,2) on a label at (12,5) opens the menu
                    // at (17,7).
                    if (sender is Label)
                    {
                        Label sender_label = sender as Label;
                        oPoint = new Point(e.X + sender_label.Left, e.Y + sender_label.Top);
                    }

                    // Show the context menu where the pointer is
                    this.oBaseContextMenu.Show(this, oPoint);
                }
                else
                {
                    // Recreate the context menu so it matches the control
                    oBaseContextMenu.Dispose();
                    // Any non-right button disposes the menu and rebuilds it from the same arrays.
                    this.oBaseContextMenu = new ccContextMenu( asContextMenuItems, null,
                            aoEventHandler, new System.EventHandler( MenuPopUpEventHandler ),
                            null);
                }
            }
            catch (Exception eee)
            {
                // Errors are logged and not rethrown, so a failing click does not propagate.
                ccErrorLogger.logError(sCLASSNAME, sMETHOD, eee);
            }

        }


		
		public void MenuPopUpEventHandler(object sender, System.EventArgs e) 
		{

		}

		public void CutHandler(object sender, System.EventArgs e) 
		{
			String sMETHOD = "CutHandler(object, EventArgs)";
			try
			{
				ccNRClipBoard oClipBoard = ccObjectManager.getClipBoard( 
					ccObjectManager.getActiveFormObjectType() );
				// With no clipboard for this form type, nothing happens.
				if ( oClipBoard == null ) { return; }
				// Slot 0 holds the single clipboard comment; answering No leaves it untouched.
				if ( oClipBoard.getDocument( 0 ) != null )
				{
					if ( MessageBox.Show( "There is a comment already on the clipboard, do you wish to overwrite it?",
						"Overwrite clipboard contents?", MessageBoxButtons.YesNo ).Equals( DialogResult.No ) ) 
						return;
				}

				oClipBoard.clearClipBoard();

				// The static field is shared by every panel; a paste of a CUT clears the panel of
				// the cut comment's MyControl and drops the field when it names that panel.
				acComment._oPreviousCommentPanel = this.oComment.MyControl;
				// Cut stores the live comment, after syncing it from the editors, so a later paste
				// can reach the source panel through MyControl.
				oClipBoard.setDocument( populateCommentObject( this.oComment ), ClipboardItemType.Comment );
				oClipBoard.setDocumentOperation( enumDocumentOperation.CUT );
			}
			catch (Exception eee)
			{
				ccErrorLogger.logError(sCLASSNAME, sMETHOD, eee, "There was an error processing a cut.", false, false);
			}
		}
		
		public void CopyHandler(object sender, System.EventArgs e) 
		{
			String sMETHOD = "Copyhandler(object, EventArgs)";
			try
			{
				ccNRClipBoard oClipBoard = ccObjectManager.getClipBoard( 
					ccObjectManager.getActiveFormObjectType() );
				if ( oClipBoard == null ) { return; }
				if ( oClipBoard.getDocument( 0 ) != null )
				{
					if ( MessageBox.Show( "There is a comment already on the clipboard, do you wish to overwrite it?", 
						"Overwrite clipboard contents?", MessageBoxButtons.YesNo ).Equals( DialogResult.No ) ) 
						return;
				}

				oClipBoard.clearClipBoard();
				// Unlike Cut, Copy stores a Clone and marks the operation COPY, so a later paste
				// does not touch the source panel.
				oClipBoard.setDocument( populateCommentObject( this.oComment ).Clone(), ClipboardItemType.Comment );
				oClipBoard.setDocumentOperation( enumDocumentOperation.COPY );
			}
			catch (Exception eee)
			{
				ccErrorLogger.logError(sCLASSNAME, sMETHOD, eee, "There was an error processing a copy.", false, false);
			}
		}
		
		public virtual void PasteHandler(object sender, System.EventArgs e) 
		{
			String sMETHOD = "PasteHandler(object, EventArgs)";
			try
			{
				ccNRClipBoard oClipBoard = ccObjectManager.getClipBoard( 
							ccObjectManager.getActiveFormObjectType() );
				if ( oClipBoard == null ) { return; }

				if ( oClipBoard.getDocument( 0 ) != null )
				{
					// Clipboard content that is not a comment is ignored without a message.
					acComment oNewComment = oClipBoard.getDocument( 0 ) as acComment;
					if ( oNewComment == null )
					{
						return;
					}

					// first compare the name of the current panel to the name of the pasted comment to ensure that the correct
					// type is being pasted
					if ( this.oComment.GetType().ToString().Equals( oNewComment.GetType().ToString() ) )
					{
						// The clipboard item is cloned before it is bound to this panel, so the
						// item that was on the clipboard keeps its own MyControl.
						acComment oClonedComment = (acComment) oNewComment.Clone();
					
						// they're the same, replace the contents of the current comment with the contents of the comment stored in the 
						// clipboard.  custom code has to handle the details (map/grid, etc.)
						if ( oClipBoard.getDocumentOperation() == enumDocumentOperation.CUT )
						{
							// On CUT the source's grid cell is removed and the editors of the
							// cut comment's own panel are cleared. The original comment then gets
							// those cleared values and is flagged IsDeleted.
							ccObjectManager.GridCellDrawManager.RemoveCell(
								oNewComment.LineItemID, 
								oNewComment.DescriptorID);
							// The static link is dropped when it names the source panel, before
							// that panel is cleared.
							if ( acComment._oPreviousCommentPanel == oNewComment.MyControl )
								acComment._oPreviousCommentPanel = null;
							oNewComment.MyControl.ClearHandler(this,null);
							oNewComment.MyControl.populateCommentObject( oNewComment ).IsDeleted = true;
						}

						// The clone now belongs to this panel, so a later cut from here points
						// back to this panel.
						oClonedComment.MyControl = this;
						// populate the grid/map panel with the comment data
						populateCommentPanel( oClonedComment, true );
						// The clipboard is emptied after every successful paste, whether COPY or
						// CUT, so a comment pastes only once.
						oClipBoard.clearClipBoard();
					}
					else
					{
						// The full type names are compared, so two different comment subclasses
						// never match even if they share a base.
						MessageBox.Show( ccObjectManager.getMDI(), 
							"This action cannot be completed because the pasting of comments is column type specific (for receipts) and row type specific (for documents)." +
							"\n\n" + @"Tip: To paste specific comment text, use Ctrl+C (for copy), Ctrl+V (for paste), Ctrl+X (for cut).",
							"Unexpected Comment Information" );
					}
				}
				else
				{
					MessageBox.Show( ccObjectManager.getMDI(), 
						"There is no copied comment to paste.", "No Comment To Paste" );
				}
			}
			catch (Exception eee)
			{
				ccErrorLogger.logError(sCLASSNAME, sMETHOD, eee, "There was an error processing a paste.", false, false);
			}
		}
		
		public virtual void ClearHandler(object sender, System.EventArgs e) 
		{
			String sMETHOD = "ClearHandler(object, EventArgs)";
			try
			{
				// clear out the current control
				Panel oPanel = (Panel) this.Controls[0];

				// Only direct children of that panel are visited; the count is read once, since
				// the loop changes values and not the collection.
				for ( int iIndex = oPanel.Controls.Count, i = 0; i < iIndex ; i++ )
				{
					Control oControl = oPanel.Controls[i];
					// Labels and buttons keep their text. CalcEdit is set to "0", CheckEdit is
					// unchecked, and every other editor gets empty text; in ccAir that covers both
					// TextEdits, both DateEdits and the MemoEdit.
					if ( ! (oControl is Label) && ! (oControl is Button) && ! (oControl is DevExpress.XtraEditors.SimpleButton) )
					{
						if ( oControl is DevExpress.XtraEditors.CalcEdit )
						{
							oControl.Text = "0";
						}
						else if ( oControl is DevExpress.XtraEditors.CheckEdit )
						{
							((DevExpress.XtraEditors.CheckEdit)oControl).Checked = false;
						}
						else
						{
							oControl.Text = "";
						}
					}
				}
			}
			catch (Exception eee)
			{
				ccErrorLogger.logError(sCLASSNAME, sMETHOD, eee, "There was an error processing a clear.", false, false);
			}
		}
		#endregion ***************************************************** Event Handlers
	}
}
