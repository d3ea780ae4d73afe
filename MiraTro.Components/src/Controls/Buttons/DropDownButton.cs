/*
 * Draws a gradient button that opens its ContextMenuStrip just below itself on click and paints a
 * small black down-pointing triangle near its right edge. It shares the base class's
 * _isButtonPressed flag so the button keeps its pressed colors while the menu is open. When the
 * menu is about to close, it either cancels the close or clears that flag and repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using MiraTro.Components.Controls.Buttons;

namespace MiraTro.Components.Controls.Buttons
{
    /// <summary>
    /// Gradient button that shows its context menu below itself when clicked.
    /// </summary>
    public class DropDownButton : MiraTro.Components.Controls.Buttons.GradientButton
    {
        private IContainer components;

        #region Constructor

        /// <summary>
		/// Initializes a new instance of the <see cref="DropDownButton"/> class.
		/// </summary>
        public DropDownButton()
        {            
            InitializeComponent();
            // Each time a strip is assigned, the handler below hooks its Closing event, so a strip
            // set after construction still resets the pressed look.
            this.ContextMenuStripChanged += new EventHandler( DropDownButton_ContextMenuStripChanged );
		}

        private void DropDownButton_ContextMenuStripChanged( object sender, EventArgs e )
        {
            if ( this.ContextMenuStrip != null )
            {
                this.ContextMenuStrip.Closing += new ToolStripDropDownClosingEventHandler( ContextMenuStrip_Closing );
            }
        }

        /// <summary>
        /// A click on the button itself while the menu is open reports AppClicked with the cursor
        /// inside, so the close is cancelled and the menu stays up. Any other close, such as
        /// Escape, a click elsewhere or an item click, clears the pressed look and repaints.
        /// </summary>
        private void ContextMenuStrip_Closing( object sender, ToolStripDropDownClosingEventArgs e )
        {
            if ( this.DisplayRectangle.Contains( this.PointToClient( Cursor.Position ) ) 
                  && e.CloseReason == ToolStripDropDownCloseReason.AppClicked )
            {
                e.Cancel = true;                
            }
            else
            {
                _isButtonPressed = false;
                Invalidate(); 
            }
        }

        #endregion

        #region Paint


        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            DrawGlyph( e );
        }

        /// <summary>
        /// For a 75×23 display rectangle, x = 75 − 6 − 5 = 64 and y = (23 − 3) / 2 = 10, so the
        /// filled triangle runs (64,10) → (70,10) → (67,13).
        /// </summary>
        private void DrawGlyph( PaintEventArgs args )
        {
            int glyphWidth = 6;
            int glyphHeight = 3;

            int x = DisplayRectangle.Width - glyphWidth - 5;
            int y = ( DisplayRectangle.Height - glyphHeight ) / 2;

            GraphicsPath path = new GraphicsPath();
            path.AddLine( x, y, x + glyphWidth, y );
            path.AddLine( x + glyphWidth, y, x + glyphWidth / 2, y + glyphHeight );
            path.AddLine( x + glyphWidth / 2, y + glyphHeight, x, y );

            args.Graphics.FillPath( Brushes.Black, path);
        }

        #endregion

        #region Mouse events

        protected override void OnMouseLeave( EventArgs e )
        {
            // The base handler clears _isButtonPressed first; the lines below set it again while
            // the menu is showing, so this order must stay.
            base.OnMouseLeave( e );
            // Don't disable the pressed out state.
            // leave a 'pressed/button-up' state for the context menu.
            if ( this.ContextMenuStrip == null || !this.ContextMenuStrip.Visible )
                _isButtonPressed = false;
            else
                _isButtonPressed = true;

            Invalidate();
        }

        #endregion

        protected override void OnClick( EventArgs e )
        {
            base.OnClick( e );
            // Point (0, Height) is in the button's client coordinates, so the menu's top-left
            // corner sits at the button's bottom-left corner.
            if ( this.ContextMenuStrip != null )
                this.ContextMenuStrip.Show( this, new Point( 0, this.Height ) );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

    }

}
