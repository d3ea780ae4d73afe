/*
 * Draws a TabControl entirely in its own code. OnPaint first fills the client area with
 * BackgroundColor, then draws each tab in turn: it trims the tab rectangle, builds a rounded
 * outline and decides whether the tab is selected, hot or unselected. Tabs that are not selected
 * are made shorter and lowered. Each tab is then filled with a vertical gradient (a solid color
 * under Windows high contrast), outlined, and given its image and text. Each color property
 * returns a system color while high contrast is on and otherwise the stored value; each setter
 * repaints at once. Mouse events repaint so hot tracking follows the cursor, and after the tabs
 * are drawn OnPaint finds the native up-down scroll arrows among the child windows and destroys
 * them if they are visible.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;

namespace MiraTro.Components.Controls
{
	public class BetterTabControl : TabControl
	{
	    #region Properties

        /// <summary>
        /// Command codes for GetWindow: 5 returns the first child window and 2 returns the next
        /// sibling.
        /// </summary>
        public const int GW_CHILD = 5;
        public const int GW_HWNDNEXT = 2;

	    /// <summary>
	    /// Backing fields for the color properties. Their getters return these values only while
	    /// SystemInformation.HighContrast is false.
	    /// </summary>
	    private Color _selectedBorderColor = SystemColors.ControlDark;
        private Color _selectedColor = SystemColors.Highlight;
        private Color _selectedTextColor = SystemColors.HighlightText;
        /// <summary>
        /// Starts at 0. DrawTab subtracts it from each tab's width and shifts the tab right by half
        /// of it, leaving a gap between tabs.
        /// </summary>
        private int _spaceBetweenTabs;
        private Color _unselectedBorderColor = SystemColors.ControlDark;
        private Color _unselectedColor = SystemColors.Control;
        private Color _unselectedTextColor = SystemColors.ControlText;
        private Color _hotTrackColor = SystemColors.HotTrack;
        private Color _hotTrackBorderColor = SystemColors.ControlDark;
        private Color _hotTrackTextColor = SystemColors.HighlightText;
        private Color _backgroundColor = SystemColors.Control;
        /// <summary>
        /// Picks the pen, gradient and text color for a tab. GetTabState tests Selected first, so
        /// the selected tab is never drawn as Hot.
        /// </summary>
        private enum TabState
        {
            Hot,
            Selected,
            Unselected,
        }
        /// <summary>
        /// FindUpDown uses GetWindow and GetClassName to walk the child windows and identify them
        /// by class name.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindow(IntPtr hwnd, int uCmd);
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassName(IntPtr hwnd, char[] className, int maxCount);
        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern int GetClientRect(IntPtr hwnd, [In, Out] ref Rectangle rect);
        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern bool InvalidateRect(IntPtr hwnd, ref Rectangle rect, bool bErase);

        /// <summary>
        /// UpdateUpDown uses this to decide whether the up-down window should be destroyed.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool IsWindowVisible(IntPtr hwnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern bool GetWindowRect(IntPtr hWnd, [In, Out] ref Rectangle rect);

        /// <summary>
        /// Spacing between tabs in pixels
        /// </summary>
        [Category("Fanciness")]
        public int SpaceBetweenTabs
        {
            get { return _spaceBetweenTabs; }
            set
            {
                _spaceBetweenTabs = value;
                // Invalidate marks the control dirty and Update repaints it synchronously, so the
                // new spacing shows before the setter returns.
                Invalidate();
                Update();
            }
        } 
        
        /// <summary>
        /// Color of selected tab.
        /// </summary>
        [Category("Fanciness")]
        public Color SelectedColor
        {
            get
            {
                // Under high contrast the stored color is ignored and a system color is returned.
                // Every color getter below follows this pattern, and the drawing code reads colors
                // only through these getters.
                return (SystemInformation.HighContrast) ? SystemColors.Highlight : _selectedColor;
            }
            set
            {
                _selectedColor = value;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// Color of selected tab's text.
        /// </summary>
        [Category("Fanciness")]
        public Color SelectedTextColor
        {
            get
            {
                return (SystemInformation.HighContrast) ? SystemColors.HighlightText : _selectedTextColor;
            }
            set
            {
                _selectedTextColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Color of unselected tabs' text.
        /// </summary>
        [Category("Fanciness")]
        public Color UnselectedTextColor
        {
            get
            {
                return (SystemInformation.HighContrast) ? SystemColors.ControlText : _unselectedTextColor;
            }
            set
            {
                _unselectedTextColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Color of the tab beneath the cursor.
        /// </summary>
        [Category("Fanciness")]
        public Color HotTrackColor
        {
            get
            {
                return (SystemInformation.HighContrast) ? SystemColors.HotTrack : _hotTrackColor;
            }
            set
            {
                _hotTrackColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Color of text on the tab under the cursor.
        /// </summary>
        [Category("Fanciness")]
        public Color HotTrackTextColor
        {
            get
            {
                return (SystemInformation.HighContrast) ? SystemColors.HighlightText : _hotTrackTextColor;
            }
            set
            {
                _hotTrackTextColor = value;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// Background color of all unselected tabs.
        /// </summary>
        [Category("Fanciness")]
        public Color UnselectedColor
        {
            get
            {
                return (SystemInformation.HighContrast) ? SystemColors.Control : _unselectedColor;
            }
            set
            {
                _unselectedColor = value;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// Background color of tab control and non-tab area.
        /// </summary>
        [Category("Fanciness")]
        public Color BackgroundColor
        {
            get
            {
                return (SystemInformation.HighContrast) ? SystemColors.Control : _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Border color of unselected tabs
        /// </summary>
        [Category("Fanciness")]
        public Color UnselectedBorderColor
        {
            get
            {
                return (SystemInformation.HighContrast) ? SystemColors.ButtonHighlight : _unselectedBorderColor;
            }
            set
            {
                _unselectedBorderColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Border color of selected tab
        /// </summary>
        [Category("Fanciness")]
        public Color SelectedBorderColor
        {
            get
            {
                return (SystemInformation.HighContrast) ? SystemColors.Highlight : _selectedBorderColor;
            }
            set
            {
                _selectedBorderColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Border color of hotTracked tab
        /// </summary>
        [Category("Fanciness")]
        public Color HotTrackBorderColor
        {
            get
            {
                return (SystemInformation.HighContrast) ? SystemColors.ButtonHighlight : _hotTrackBorderColor;
            }
            set
            {
                _hotTrackBorderColor = value;
                Invalidate();
                Update();
            }
        }
        #endregion

        public BetterTabControl()
		{
			// UserPaint hands all drawing to OnPaint. AllPaintingInWmPaint skips the separate
			// background erase, DoubleBuffer cuts flicker, and ResizeRedraw repaints the whole
			// control when it is resized.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

        #region Overrides

        /// <summary>
        /// Order matters here: the background fill covers the whole client area, and each tab is
        /// then drawn over it in index order.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawTabAreaBackground(e);
            // Draw tab pages
            for (int i = 0; i < TabCount; i++)
            {
                DrawTab(e.Graphics, TabPages[i], i);
            }
            // Runs after the tabs are drawn so any up-down arrows left visible by the base control
            // are removed on every paint.
            FindUpDown();
            UpdateUpDown();
        }
        #endregion
        #region Core Functions

        internal void DrawTab(Graphics g, TabPage tabPage, int nIndex)
        {
            // Get the real tab rectangle
            RectangleF recBounds = GetTabRect(nIndex);
            // Two copies of the tab rectangle are kept: recBounds shapes and fills the tab, and
            // tabTextArea places the text. For example, with GetTabRect = (10, 2, 80, 20) and
            // Padding.Y = 3, both become Y = 5, Height = 17.
            RectangleF tabTextArea = GetTabRect(nIndex);
            recBounds.Height = recBounds.Height - Padding.Y;
            recBounds.Y = recBounds.Y + Padding.Y;
            tabTextArea.Height = tabTextArea.Height - Padding.Y;
            tabTextArea.Y = tabTextArea.Y + Padding.Y;
            // Make space between tabs
            recBounds.Width -= _spaceBetweenTabs;
            // With SpaceBetweenTabs = 6, recBounds becomes X = 13, Width = 74. The integer halving
            // means an odd value such as 5 shifts the tab by only 2. The text area keeps its full
            // width.
            recBounds.Offset(_spaceBetweenTabs/2, 0);

            // Create a curvedTabShape
            var path = CreateCurvedTab(recBounds);
            // Get the state of the tab
            var tabState = GetTabState(nIndex, recBounds);

            // Non selected tabs are higher than the selected one
            if (tabState != TabState.Selected)
            {
                // The shared path, recBounds and tabTextArea are all adjusted in place, so the
                // fill, border and text move together.
                MakeTabABitSmaller(path, ref recBounds, ref tabTextArea);
            }

            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.High;
            g.CompositingQuality = CompositingQuality.HighQuality;
            // The region clips the gradient to the rounded outline and is disposed right after the
            // fill. The path is disposed at the end, once the border has been drawn.
            using (var tabRegion = new Region(path))
                DrawTabBackground(g, recBounds, tabRegion, tabState);
            DrawTabBorder(g, path, tabState);
            DrawTabTextAndImage(g, tabPage, tabTextArea, tabState);
            path.Dispose();
        }

        private TabState GetTabState(int tabIndex, RectangleF bounds)
        {
            if (SelectedIndex == tabIndex)
                return TabState.Selected;
            // Hot requires the HotTrack property. The cursor is converted to client coordinates
            // and tested against the narrowed bounds, so a cursor in the gap between tabs makes
            // neither neighbour hot.
            if (HotTrack && bounds.Contains(PointToClient(Control.MousePosition)))
                return TabState.Hot;
            return TabState.Unselected;
        }


        /// <summary>
        /// Scaling by 0.9 about y = 0 both shortens the path and pulls it upward. The translation
        /// then puts the bottom edge back where it was, so the net effect is a top edge lowered by
        /// 10% of the height.
        /// </summary>
        private static void MakeTabABitSmaller(GraphicsPath path, ref RectangleF recBounds, ref RectangleF tabTextArea)
        {
            // Make the none selected tab a bit smaller that way we can really see which tab is selected
            var scaleMatrix = new Matrix();
            scaleMatrix.Scale(1, 0.9f); // Make the height a bit smaller
            path.Transform(scaleMatrix);
            //Move it beneath the border of the selected tab
            var yOffset = path.PathPoints[0];
            var yTranslateDistance = recBounds.Y + recBounds.Height - yOffset.Y;
            // Translate our drawing areas aswell
            tabTextArea.Offset(0, yTranslateDistance);
            // Both rectangles are only moved, not resized, by the same distance as the path, so
            // text and gradient stay aligned with the lowered outline.
            recBounds.Offset(0, yTranslateDistance);
            //Move the everything down by the same distance
            var translateMatrix = new Matrix();
            translateMatrix.Translate(0, yTranslateDistance);
            path.Transform(translateMatrix);
        }

        private void DrawTabAreaBackground(PaintEventArgs e)
        {
            using (Brush fillBrush = new SolidBrush(BackgroundColor))
            {
                // Covers the whole client rectangle, including the area around the tab strip,
                // before any tab is drawn.
                e.Graphics.FillRectangle(fillBrush, ClientRectangle);
            }
        }

        private void DrawTabBorder(Graphics g, GraphicsPath path, TabState tabState)
        {
            using (var borderPen = GetBorderPen(tabState))
            {
                g.DrawPath(borderPen, path);
            }
        }

        private void DrawTabBackground(Graphics g, RectangleF bounds, Region tabRegion, TabState tabState)
        {
            // Under high contrast a solid brush is used; otherwise a gradient spanning bounds is
            // used. Either way the fill is clipped to the tab region.
            using (var backgroundBrush = (SystemInformation.HighContrast) ?
                GetHighContrastBrush(tabState) : GetBackgroundBrush(bounds, tabState))
            {
                g.FillRegion(backgroundBrush, tabRegion);
            }
        }

        private Pen GetBorderPen(TabState tabState)
        {
            // Unselected falls to the default branch. The caller disposes the returned pen.
            switch (tabState)
            {
                case TabState.Selected:
                    return new Pen(SelectedBorderColor);
                case TabState.Hot:
                    return new Pen(HotTrackBorderColor);
                default:
                    return new Pen(UnselectedBorderColor);
            }
        }

        private Brush GetHighContrastBrush(TabState tabState)
        {
            // The color getters already return system colors while high contrast is on, so these
            // solid fills use those colors.
            switch (tabState)
            {
                case TabState.Hot:
                    return new SolidBrush(HotTrackColor);
                case TabState.Selected:
                    return new SolidBrush(SelectedColor);
                case TabState.Unselected:
                    return new SolidBrush(UnselectedColor);
                default:
                    throw new ArgumentOutOfRangeException("tabState");
            }
        }
        private Brush GetBackgroundBrush(RectangleF bounds, TabState tabState)
        {
            // The two end colors given here are replaced by InterpolationColors, which defines the
            // whole blend. In vertical mode, position 0 is the top of bounds and 1 is the bottom.
            var linBrush = new LinearGradientBrush(bounds, Color.Empty, Color.Empty, LinearGradientMode.Vertical);
            switch (tabState)
            {
                case TabState.Hot:
                    linBrush.InterpolationColors = GetHotTrackBlend(HotTrackColor);
                    break;
                case TabState.Selected:
                    linBrush.InterpolationColors = GetActiveBlend(SelectedColor);
                    break;
                case TabState.Unselected:
                    linBrush.InterpolationColors = GetInactiveBlend(UnselectedColor);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("tabState");
            }
            return linBrush;
        }
        /// <summary>
        /// Lightens the base color by factors that fall from 1.4 at the top to 0.3 at 20% of the
        /// height, then rise back to 0.9 at the bottom. This gives a bright top band over a darker
        /// body.
        /// </summary>
        private static ColorBlend GetHotTrackBlend(Color color)
        {
            return new ColorBlend(4)
            {
                Colors = new[]
              {
                     ControlPaint.Light(color, 1.4f), 
                     ControlPaint.Light(color, 0.6f),
                     ControlPaint.Light(color, 0.3f), 
                     ControlPaint.Light(color, 0.9f) 
                     }, 
                Positions = new[] { 0f, 0.15f, 0.2f, 1f }
            };
        }
        /// <summary>
        /// Same shape as the hot blend, but it ends at factor 0.7, so unselected tabs finish
        /// slightly darker at the bottom than a hot tab.
        /// </summary>
        private static ColorBlend GetInactiveBlend(Color color)
        {
            return new ColorBlend(4)
            {
                Colors = new[]
                    {
                    ControlPaint.Light(color, 1.4f), 
                    ControlPaint.Light(color, 0.6f),
                    ControlPaint.Light(color, 0.3f), 
                    ControlPaint.Light(color, 0.7f)
                    }, 
                Positions = new[] { 0f, 0.15f, 0.2f, 1f }
            };
        }
        /// <summary>
        /// Five stops: a light top band fading in by 20%, the plain base color held from 20% to
        /// 60%, then a lighter tone toward the bottom.
        /// </summary>
        private static ColorBlend GetActiveBlend(Color color)
        {
            return new ColorBlend(4)
            {
                Colors=new[]
                    {
                    ControlPaint.Light(color,1.2f), 
                    ControlPaint.Light(color, 0.4f),
                    color, 
                    color, 
                    ControlPaint.Light(color, 0.4f)
                    }, 
                Positions=new[] {0f, 0.15f, 0.2f, 0.6f, 1f }
            };
        }

        private void DrawTabTextAndImage(Graphics g, TabPage tabPage, RectangleF tabTextArea, TabState tabState)
        {
            // Centering on both axes places the text in the middle of whatever tabTextArea remains
            // after the image is placed.
            var sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // Draw string. Center the text.
            Brush textBrush = null;
            switch (tabState)
            {
                case TabState.Hot:
                    textBrush = new SolidBrush(HotTrackTextColor);
                    break;
                case TabState.Selected:
                    textBrush = new SolidBrush(SelectedTextColor);
                    break;
                case TabState.Unselected:
                    textBrush = new SolidBrush(UnselectedTextColor);
                    break;
            }
            // font starts as the control's Font. The finally block disposes it only if it was
            // replaced by the bold copy, so the control's own Font is never disposed here.
            var font = Font;
            try
            {
                // Bold is used only for the selected tab, and its text is pushed 2px lower.
                // draw with bold font when tab is selected
                if (tabState == TabState.Selected)
                {
                    tabTextArea.Y += 2;
                    font = new Font(Font, FontStyle.Bold);
                }
                if (tabPage.ImageIndex != -1)
                {
                    // ImageIndex -1 means no image. Otherwise the image is taken from the
                    // control's ImageList.
                    var img = ImageList.Images[tabPage.ImageIndex];

                    SizeF stringSize = g.MeasureString(tabPage.Text, font);
                    // The image and text together are centered as one block. With area X = 13, W =
                    // 80, text width 40 and image width 16, the image goes at x = 13 + (80 − 40 −
                    // 16) / 2 = 25.
                    var imgLocation =
                        new Point(
                            (int)tabTextArea.X + (int) (tabTextArea.Width - stringSize.Width - img.Width)/2,
                            (int)tabTextArea.Y + (int) ((tabTextArea.Height - img.Height)/2));
                    // The text area then starts after the image (X = 29, W = 64). Centering 40 px
                    // of text in it gives x = 41, which is right at the image's edge.
                    tabTextArea.Width -= img.Width;
                    tabTextArea.X += img.Width;
                    g.DrawImage(img, imgLocation.X, imgLocation.Y);
                }
                g.DrawString(tabPage.Text, font, textBrush, tabTextArea, sf);
            }
            finally
            {
                if (textBrush != null)
                    textBrush.Dispose();
                if (font != Font)
                    font.Dispose();
            }
        }

        /// <summary>
        /// Builds the tab outline starting at the bottom-left point, then goes up the left side,
        /// around a 3 px curved corner, across the top, around the second corner, down the right
        /// side and back along the bottom. MakeTabABitSmaller depends on that starting point.
        /// </summary>
        private static GraphicsPath CreateCurvedTab(RectangleF recBounds)
        {
            var path = new GraphicsPath();

            // Top left corner
            path.AddLine(new PointF(recBounds.X, recBounds.Y + recBounds.Height), new PointF(recBounds.X, recBounds.Y + 3));
            // A tension of 0.1 keeps each three-point corner curve close to straight segments,
            // giving a small bevel-like rounding.
            path.AddCurve(new[]
                              {
                                  new PointF(recBounds.X, recBounds.Y + 3),
                                  new PointF(recBounds.X + 1, recBounds.Y + 1),
                                  new PointF(recBounds.X + 3, recBounds.Y)
                              }, 0.1f);
            // Top right corner
            path.AddLine(new PointF(recBounds.X + 3, recBounds.Y), new PointF(recBounds.X + recBounds.Width - 3, recBounds.Y));
            path.AddCurve(new[]
                              {
                                  new PointF(recBounds.X + recBounds.Width - 3, recBounds.Y),
                                  new PointF(recBounds.X + recBounds.Width - 1, recBounds.Y + 1),
                                  new PointF(recBounds.X + recBounds.Width, recBounds.Y + 3)
                              }, 0.1f);

            // Bottom right
            path.AddLine(new PointF(recBounds.X + recBounds.Width, recBounds.Y + 3),
                         new PointF(recBounds.X + recBounds.Width, recBounds.Y + recBounds.Height));
            // Bottom left
            path.AddLine(new PointF(recBounds.X + recBounds.Width, recBounds.Y + recBounds.Height),
                         new PointF(recBounds.X, recBounds.Y + recBounds.Height));
            return path;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Repaints on every move because GetTabState reads the live cursor position during
            // painting; that is the only way the hot tab is updated.
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Repainting once the cursor has left lets GetTabState find no tab under it, which
            // clears the hot highlight.
            Invalidate();
        }

        /// <summary>
        /// _upDownRequired is true only while an up-down child has been found and wrapped.
        /// _upDownControl is meaningful only while the flag is set.
        /// </summary>
        bool _upDownRequired;
        UpDownControl _upDownControl;

        private void FindUpDown()
        {
            bool found = false;
            // Walks the child windows from the first child through each next sibling until
            // GetWindow returns zero.
            for (IntPtr hwnd = GetWindow(Handle, 5); //GW_CHILD=5
                 hwnd != IntPtr.Zero;
                 hwnd = GetWindow(hwnd, 2))   // GW_HWNDNEXT=2
            {
                // The buffer holds up to 32 characters plus a spare slot. GetClassName returns the
                // number of characters copied, which sets the string length.
                char[] className = new char[33];
                int length = GetClassName(hwnd, className, 32);
                string s = new string(className, 0, length);
                // msctls_updown32 is the window class of the common-controls up-down (spin)
                // control.
                if (s == "msctls_updown32")
                {
                    found = true;
                    // If a wrapper already exists, it is kept and no second NativeWindow is
                    // attached.
                    if (_upDownRequired) break;
                    _upDownControl = new UpDownControl(hwnd);
                    _upDownRequired = true;
                    break;
                }
            }
            // Clearing the flag when no up-down child is found lets a later one get a fresh
            // wrapper, and makes UpdateUpDown skip the visibility check.
            if (!found && _upDownRequired)
                _upDownRequired = false;
        }

        private void UpdateUpDown()
        {
            // The flag is tested first so _upDownControl is never dereferenced before a wrapper
            // exists.
            bool visible = _upDownRequired && IsWindowVisible(_upDownControl.WindowHandle);
            // force the updown control to destroy its native window if it is visible
            // a visible updown control was observed to remove the area under the tabpages
            // the updated area to repaint apparently didn't include the scroll control area
            // with the next repaint the tabpages jumped slightly to the right, leaving wide gray area
            if (visible) _upDownControl.DestroyHandle();
        }
        /// <summary>
        /// A NativeWindow attached to the found handle through AssignHandle, which gives
        /// UpdateUpDown a DestroyHandle call on it. WindowHandle keeps the raw handle for
        /// IsWindowVisible.
        /// </summary>
        class UpDownControl : NativeWindow
        {
            public IntPtr WindowHandle { get; set; }
            public UpDownControl(IntPtr handle)
            {
                WindowHandle = handle;
                AssignHandle(handle);
            }
        }
        #endregion
    }
}
