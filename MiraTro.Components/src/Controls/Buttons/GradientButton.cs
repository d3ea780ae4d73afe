/*
 * Owner-draws a Button with a rounded, vertically graded body, a border, an inner right-and-bottom
 * line, and centered text with an optional image. Each paint picks one of three color sets (hot,
 * pressed, normal) from the protected _isButtonPressed flag and the live cursor position. Mouse,
 * keyboard and focus handlers set or clear that flag and request repaints. Every color property
 * returns a fixed system color while Windows high contrast is on, and a system preference change
 * triggers a repaint so that switch shows at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MiraTro.Components.Controls.Buttons
{
    /// <summary>
    /// Represents a Windows button control with custom color scheme.
    /// </summary>
    [DefaultEvent( "Click" )]
    [ToolboxBitmap( typeof( System.Windows.Forms.Button ) )]    
    public class GradientButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// True while a mouse button or Space/Enter is held on the button; selects the pressed
        /// colors and border and hides the inner line. Derived classes also set it.
        /// </summary>
        protected Boolean _isButtonPressed;
        /// <summary>
		/// Initializes a new instance of the <see cref="GradientButton"/> class.
		/// </summary>
        public GradientButton()
        {
			// Enable double-buffering and don't let .NET paint the background
            // or draw our text.
            SetStyle( ControlStyles.UserPaint
                      | ControlStyles.SupportsTransparentBackColor
                      | ControlStyles.AllPaintingInWmPaint
                      | ControlStyles.OptimizedDoubleBuffer, true );

			// The control is not opaque, so its background gets painted.
            SetStyle( ControlStyles.Opaque, false );
			
            _isButtonPressed = false;
			// SystemEvents holds this handler, and through it the control, until Dispose removes
			// it; a new delegate for the same method and target matches the one added here.
			SystemEvents.UserPreferenceChanged +=
				new UserPreferenceChangedEventHandler( SystemEvents_UserPreferenceChanged );           
        }
        
        protected override void Dispose(bool disposing)
        {
            SystemEvents.UserPreferenceChanged -=
                new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
            base.Dispose(disposing);
        }

		/// <summary>
		/// Turning high contrast on or off changes what every color getter returns, so a repaint
		/// picks up the new colors.
		/// </summary>
		void SystemEvents_UserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
		{
			Invalidate();
		}

        /// <summary>
        /// The corner radius r is used twice in BuildButtonShape: 3r is how far each corner reaches
        /// along its edges, and (r, r) is the curve's middle point. With the default 2, a corner
        /// spans 6 pixels.
        /// </summary>
        int _leftCornersRadius = 2;

        [Category("Appearance")]
        public int LeftCornersRadius
        {
            get
            {
                return _leftCornersRadius;
            }
            set
            {
                // Invalidate followed by Update repaints right away instead of waiting for the
                // next paint message; every appearance setter below does the same.
                _leftCornersRadius = value;
                Invalidate();
                Update();
            }
        }

        int _rightCornersRadius = 2;
        
      [Category("Appearance")]
	  public int RightCornersRadius
	  {
		  get
		  {
			  return _rightCornersRadius;
		  }
		  set
		  {
			  _rightCornersRadius = value;
			  Invalidate();
			  Update();
		  }
	  }

		Color _normalHighlightColor = SystemColors.ControlLight;
        
        [Category("Appearance")]
        public Color NormalHighlightColor
        {
            get
            {
                // The stored value is kept while high contrast is on and is returned again once it
                // is off; the other color getters follow the same pattern with their own system
                // colors.
                if( SystemInformation.HighContrast )
                    return SystemColors.ButtonFace;
                return _normalHighlightColor;
            }
            
            set
            {
                _normalHighlightColor = value;
				Invalidate();
				Update();
            }
        }

		Color _normalBaseColor = SystemColors.Control;

        [Category("Appearance")]
        public Color NormalBaseColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.ButtonFace;
                return _normalBaseColor;
            }
            
            set
            {
                _normalBaseColor = value;
				Invalidate();
				Update();
            }
        }

        Color _hotTrackHighlightColor = SystemColors.Control;
        
        [Category("Appearance")]
        public Color HotTrackHighlightColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.HotTrack;
                return _hotTrackHighlightColor;
            }
            
            set
            {
                _hotTrackHighlightColor = value;
				Invalidate();
				Update();
            }
        }

        Color _hotTrackBaseColor = SystemColors.ControlDark;

        [Category("Appearance")]
        public Color HotTrackBaseColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.HotTrack;
                return _hotTrackBaseColor;
            }
            
            set
            {
                _hotTrackBaseColor = value;
				Invalidate();
				Update();
            }
        }

        Color _pressedHighlightColor = SystemColors.ControlDark;

        [Category("Appearance")]
        public Color PressedHighlightColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.ControlDark;
                return _pressedHighlightColor;
            }
            
            set
            {
                _pressedHighlightColor = value;
				Invalidate();
				Update();
            }
        }

        Color _pressedBaseColor = SystemColors.ControlDarkDark;

        [Category("Appearance")]
        public Color PressedBaseColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.ControlDark;
                return _pressedBaseColor;
            }
            
            set
            {
                _pressedBaseColor = value;
				Invalidate();
				Update();
            }
        }
        
        Color _pressedTextColor = SystemColors.HighlightText;

        [Category("Appearance")]
        public Color PressedTextColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.ControlText;
                return _pressedTextColor;
            }
            
            set
            {
                _pressedTextColor = value;
                Invalidate();
				Update();
            }
        }

        Color _normalTextColor = SystemColors.ControlText;
        
        [Category("Appearance")]
        public Color NormalTextColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.ControlText;
                return _normalTextColor;
            }
            
            set
            {
                _normalTextColor = value;
				Invalidate();
				Update();
            }
        }

        Color _borderColor = SystemColors.ControlDark;

        [Category("Appearance")]
        public Color BorderColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.ButtonShadow;
                return _borderColor;
            }
            
            set
            {
                _borderColor = value;
				Invalidate();
				Update();
            }
        }

        Color _hotTrackBorderColor = SystemColors.ControlDarkDark;
       
        [Category("Appearance")]
        public Color HotTrackBorderColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.ButtonShadow;
                return _hotTrackBorderColor;
            }
            
            set
            {
                _hotTrackBorderColor = value;
				Invalidate();
				Update();
            }
        }

        Color _hotTrackTextColor = SystemColors.HighlightText;

        [Category("Appearance")]
        public Color HotTrackTextColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.HighlightText;
                return _hotTrackTextColor;
            }
            
            set
            {
                _hotTrackTextColor = value;
				Invalidate();
				Update();
            }
        }

        Color _pressedBorderColor = SystemColors.ButtonShadow;

        [Category("Appearance")]
        public Color PressedBorderColor
        {
            get
            {
                if( SystemInformation.HighContrast )
                    return SystemColors.ButtonShadow;
                return _pressedBorderColor;
            }
            
            set
            {
                _pressedBorderColor = value;
				Invalidate();
				Update();
            }
        }

        Color _insideBorderColor = SystemColors.ButtonShadow;

		[Category( "Appearance" )]
		public Color InsideBorderColor
		{
			get
			{
				if( SystemInformation.HighContrast )
					return SystemColors.ButtonShadow;
				return _insideBorderColor;
			}
			
			set
			{
				_insideBorderColor = value;
				Invalidate();
				Update();
			}
		}

		/// <summary>
		/// An Alt+letter matching the '&amp;' mnemonic in Text raises Click directly, without going
		/// through the pressed state, and only when the button can take focus.
		/// </summary>
		protected override bool ProcessMnemonic( char charCode )
        {
            if( CanSelect && IsMnemonic( charCode, Text ) )
            {
                OnClick( EventArgs.Empty );
                return true;
            }

            return false;
        }

        /// <summary>
        /// Space or Enter with no modifier only sets the pressed look here; the click itself comes
        /// on key-up.
        /// </summary>
        protected override void OnKeyDown( KeyEventArgs e )
        {
            // Space or Enter without modifiers puts the button in the pressed state.
            if( !e.Alt && !e.Control && !e.Shift && ( e.KeyCode == Keys.Space || e.KeyCode == Keys.Return ) )
            {
                _isButtonPressed = true;
                e.Handled = true;
            }
            // If Escape is pressed, cancel the pressed state.
            else if( e.KeyCode == Keys.Escape )
            {
                _isButtonPressed = false;
            }

            Invalidate();
            base.OnKeyDown( e );
        }

        protected override void OnKeyUp( KeyEventArgs e )
        {
            // Check that the button is pressed in case the user pressed the Enter key
            if( _isButtonPressed && !e.Alt && !e.Control && !e.Shift
                && ( e.KeyCode == Keys.Space || e.KeyCode == Keys.Return ) )
            {
                e.Handled = true;
                // The flag is cleared before the click, so the pressed look ends with the key release.
                _isButtonPressed = false;
                OnClick( EventArgs.Empty );
            }

            Invalidate();            
            base.OnKeyUp( e );
        }

        protected override void OnGotFocus( EventArgs e )
        {
            base.OnGotFocus( e );
            Invalidate();
        }

        protected override void OnLostFocus( EventArgs e )
        {
            // Make sure we stop displaying the button is pressed if the
            // user happens to be holding down the Enter key when we lose focus
            _isButtonPressed = false;

            base.OnLostFocus( e );
            Invalidate();
        }

        #region Text/Appearance

        /// <summary>
        /// Browsable and serialized so the designer shows and saves Text; the setter repaints
        /// because the text is drawn by OnPaint.
        /// </summary>
        [Browsable( true ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            // Deflate by one to stop Windows from drawing the boundaries twice
            Rectangle outerRectangle = ClientRectangle;
            // The path is drawn with a pen along its right and bottom edges, so a 75×23 client
            // area gives a shape rectangle of 0,0,74,22. Those edges then land on pixels 74 and
            // 22, which are still inside the control.
            outerRectangle.Width -= 1;
            outerRectangle.Height -= 1;

            GraphicsPath buttonPath = BuildButtonShape( outerRectangle );

            // The inner line uses a rectangle one pixel smaller on every side (1,1,72,20 in the
            // example), so it sits just inside the outer border.
            outerRectangle.Inflate( -1, -1 );

            GraphicsPath buttonShadow = BuildButtonShadow( outerRectangle );

            // Paint order: the flat BackColor fill, then the gradient body and borders, then text
            // and image on top.
            FillBackground( e );

            // IsHot is false whenever the flag is set, so the hot and pressed branches never
            // overlap.
            if( IsHot )
            {
                DrawBackground( HotTrackBaseColor,
                                HotTrackHighlightColor, e.Graphics, buttonPath, buttonShadow );
            }
            else if( _isButtonPressed )
            {
                DrawBackground( PressedBaseColor,
                                PressedHighlightColor, e.Graphics, buttonPath, buttonShadow );
            }
            else
            {
                DrawBackground( NormalBaseColor,
                                NormalHighlightColor, e.Graphics, buttonPath, buttonShadow );
            }

            DrawTextAndImage( e );
        }

        /// <summary>
        /// Covers the whole client area, so the corners cut away by the rounded shape show
        /// BackColor.
        /// </summary>
        private void FillBackground( PaintEventArgs e )
        {
            using( Brush b = new SolidBrush( BackColor) )
            {
                e.Graphics.FillRectangle( b, ClientRectangle );
            }
        }

        /// <summary>
        /// Reads the cursor position at paint time, so the hot look follows wherever the cursor is
        /// when painting happens rather than a tracked mouse state.
        /// </summary>
        private Boolean IsHot
        {
            get
            {
                return CursorIsInsideOurBounds() && !_isButtonPressed;
            }
        }

        /// <summary>
        /// Builds a clockwise outline from the bottom of the left edge: four straight edges joined
        /// by cardinal splines with tension 1. Each spline passes through three points: an edge
        /// point 3r from the corner, a point r in from both sides of the corner, and the next
        /// edge's point 3r from the corner. With r = 2, the top-left corner runs (0,6) → (2,2) →
        /// (6,0). The last curve ends where the first line starts, which closes the outline.
        /// </summary>
        private GraphicsPath BuildButtonShape( Rectangle rect )
        {
            GraphicsPath path = new GraphicsPath();

            int leftCornerXOffset = LeftCornersRadius * 3;
            int rightCornerXOffset = RightCornersRadius * 3;

            // Build 'rounded-edges'
            // Start from TopLeft corner and move ClockWise
            path.AddLine( new Point( rect.X, rect.Y + rect.Height - leftCornerXOffset ), new Point( rect.X, rect.Y + leftCornerXOffset ) );
            path.AddCurve( new Point[] { new Point( rect.X, rect.Y + leftCornerXOffset ), new Point( rect.X + LeftCornersRadius, rect.Y + LeftCornersRadius ), new Point( rect.X + leftCornerXOffset, rect.Y ) }, 1 );
            path.AddLine( new Point( rect.X + leftCornerXOffset, rect.Y ), new Point( rect.X + rect.Width - rightCornerXOffset, rect.Y ) );

            path.AddCurve( new Point[] { new Point( rect.X + rect.Width - rightCornerXOffset, rect.Y ), new Point( rect.X + rect.Width - RightCornersRadius, rect.Y + RightCornersRadius ), new Point( rect.X + rect.Width, rect.Y + rightCornerXOffset ) }, 1 );
            path.AddLine( new Point( rect.X + rect.Width, rect.Y + rightCornerXOffset ), new Point( rect.X + rect.Width, rect.Y + rect.Height - rightCornerXOffset ) );

            path.AddCurve( new Point[] { new Point( rect.X + rect.Width, rect.Y + rect.Height - rightCornerXOffset ), new Point( rect.X + rect.Width - RightCornersRadius, rect.Y + rect.Height - RightCornersRadius ), new Point( rect.X + rect.Width - rightCornerXOffset, rect.Y + rect.Height ) }, 1 );
            path.AddLine( new Point( rect.X + rect.Width - rightCornerXOffset, rect.Y + rect.Height ), new Point( rect.X + leftCornerXOffset, rect.Y + rect.Height ) );
            path.AddCurve( new Point[] { new Point( rect.X + leftCornerXOffset, rect.Y + rect.Height ), new Point( rect.X + LeftCornersRadius, rect.Y + rect.Height - LeftCornersRadius ), new Point( rect.X, rect.Y + rect.Height - leftCornerXOffset ) }, 1 );

            return path;
        }

        /// <summary>
        /// Traces only the right edge, the bottom-right corner, the bottom edge and the bottom-left
        /// corner, using the same corner math as the outline, on the rectangle inset by one pixel.
        /// </summary>
        private GraphicsPath BuildButtonShadow( Rectangle rect )
        {
            GraphicsPath path = new GraphicsPath();

            int leftCornerXOffset = LeftCornersRadius * 3;
            int rightCornerXOffset = RightCornersRadius * 3;

            path.AddLine( new Point( rect.X + rect.Width, rect.Y + rightCornerXOffset ), new Point( rect.X + rect.Width, rect.Y + rect.Height - rightCornerXOffset ) );

            path.AddCurve( new Point[] { new Point( rect.X + rect.Width, rect.Y + rect.Height - rightCornerXOffset ), new Point( rect.X + rect.Width - RightCornersRadius, rect.Y + rect.Height - RightCornersRadius ), new Point( rect.X + rect.Width - rightCornerXOffset, rect.Y + rect.Height ) }, 1 );
            path.AddLine( new Point( rect.X + rect.Width - rightCornerXOffset, rect.Y + rect.Height ), new Point( rect.X + leftCornerXOffset, rect.Y + rect.Height ) );
            path.AddCurve( new Point[] { new Point( rect.X + leftCornerXOffset, rect.Y + rect.Height ), new Point( rect.X + LeftCornersRadius, rect.Y + rect.Height - LeftCornersRadius ), new Point( rect.X, rect.Y + rect.Height - leftCornerXOffset ) }, 1 );

            return path;
        }

        /// <summary>
        /// Centers the text, shifted right by (left radius − right radius), and moves text and
        /// image apart around that center. For example, Width 75, Height 23, text measured 40×13
        /// (38 after the −2), radii 2 and 2: xText = 18 and yText = 5. With a 16×16 image,
        /// iconOffset = 9, so the text moves to 27 and the image to x = 9, y = 3.
        /// </summary>
        private void DrawTextAndImage( PaintEventArgs args )
        {
            // Calculate text coordinates
            Size contentSize = TextRenderer.MeasureText( Text, Font );
            contentSize.Width -= 2;

            // Calculate text rendering offsets
            int xText = ( Width - contentSize.Width - 0 ) / 2 + LeftCornersRadius - RightCornersRadius;
            int yText = ( Height - contentSize.Height - 0 ) / 2;
            
            // Calculate icon offsets
            int xIcon =  xText;
            int yIcon = 0;

            if( Image != null )
            {
                int iconOffset = ( Image.Width + 2 ) / 2;

                xText += iconOffset;
                xIcon -= iconOffset;

                yIcon = ( Height - Image.Height ) / 2;
            }

            // Calculate text location
            Point borderText = new Point( xText, yText );

            if( _isButtonPressed && Enabled)
            {
                xText++;
                yText++;
            }

            if( Enabled )
            {
                // Draw an image
                if( Image != null )
                {
                    args.Graphics.DrawImageUnscaled( Image, xIcon, yIcon, Image.Width, Image.Height );
                }

                // Draw text
                TextRenderer.DrawText( args.Graphics, Text, Font, borderText,
                                       _isButtonPressed ? PressedTextColor
                                           : IsHot ? HotTrackTextColor
                                                 : NormalTextColor );

                // Draw a frame around the text
                if( Focused )
                {
                    // The focus frame uses the measured text size at the text position, so it
                    // surrounds the text only, not the image.
                    ControlPaint.DrawFocusRectangle( args.Graphics,
                                                     new Rectangle( borderText, contentSize ) );
                }
            }
            else
            {
                // Draw a grayed image
                if( Image != null )
                {
                    // When disabled, no focus frame is drawn, and both image and text use the
                    // system gray look regardless of the pressed or hot state.
                    ControlPaint.DrawImageDisabled( args.Graphics, Image, xIcon,
                                                    yIcon, Color.Transparent );
                }

                // Draw grayed text
                TextRenderer.DrawText( args.Graphics, Text, Font, borderText, SystemColors.GrayText );
            }
        }

        private void DrawBackground( Color baseColor, Color highlightColor, Graphics graphics, GraphicsPath path,
                                    GraphicsPath innerBorderPath)
        {
            // An angle of 90 makes the gradient run top to bottom across the client area. The two
            // empty colors are only placeholders, because InterpolationColors replaces them on the
            // next line.
            using( LinearGradientBrush gradient = new LinearGradientBrush( ClientRectangle,
                                                                           Color.Empty, Color.Empty, 90 ) )
            {
                gradient.InterpolationColors = GetBlend( baseColor, highlightColor );

                // HighQuality smoothing antialiases the rounded curves; the setting stays on the
                // Graphics for the rest of this paint.
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.FillPath( gradient, path );

                using( Pen p = new Pen(
                         _isButtonPressed ? PressedBorderColor : ( IsHot ? HotTrackBorderColor : BorderColor ) ) )
                {
                    graphics.DrawPath( p, path );
                }

                // Leaving out the inner right/bottom line while pressed is what makes the pressed
                // state look flat.
                if( !_isButtonPressed )
                {
                    using( Pen p = new Pen( InsideBorderColor ) )
                    {
                        graphics.DrawPath( p, innerBorderPath );
                    }
                }                
            }
        }

        /// <summary>
        /// Three stops put the highlight color 30% of the way down and the base color at top and
        /// bottom. On a 23-pixel control, the brightest band is about 7 pixels from the top.
        /// </summary>
        private ColorBlend GetBlend( Color baseColor, Color highlightColor )
        {
            ColorBlend blend = new ColorBlend();

            blend.Colors = new Color[] { baseColor, highlightColor, baseColor };
            blend.Positions = new float[] { 0.0f, 0.3f, 1.0f };

            return blend;
        }

        #endregion

        #region Mouse events

        protected override void OnMouseDown( MouseEventArgs args )
        {
            base.OnMouseDown( args );

            // This is set for any mouse button, not only the left one.
            _isButtonPressed = true;
            Invalidate();
        }

        protected override void OnMouseUp( MouseEventArgs args )
        {
            base.OnMouseUp( args );

            _isButtonPressed = false;
            Invalidate();
        }

        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove( e );
            // Dragging outside clears the flag, and moving back in while still holding does not
            // set it again; only a new mouse-down does.
            if( !ClientRectangle.Contains( e.Location ) )
                _isButtonPressed = false;
        }

        protected override void OnMouseLeave( EventArgs e )
        {
            base.OnMouseLeave( e );
            // Invalidate only queues a paint, and that paint runs after the flag is cleared on the
            // next line, so it draws the unpressed state. DropDownButton depends on this clearing
            // happening inside the base call.
            Invalidate();
            _isButtonPressed = false;
        }

        protected override void OnMouseEnter( EventArgs e )
        {
            base.OnMouseEnter( e );
            // Repaints at once so the hot colors, which depend on the cursor being inside, appear
            // as soon as the mouse enters.
            Invalidate();
            Update();
        }

        #endregion
        
        #region Helpers
        
        private Boolean CursorIsInsideOurBounds()
        {
           // Cursor.Position is in screen coordinates; PointToClient converts it before it is
           // tested against the client rectangle.
           return ClientRectangle.Contains( PointToClient( Cursor.Position ) );
        }
        
        #endregion
    }
}
