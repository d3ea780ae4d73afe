using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using MiraTro.Components.Controls.Buttons;

namespace MiraTro.Components.Controls.Imaging
{
    /// <summary>
    /// Owner-drawn button: OnPaint fills a rounded path with a vertical two-band gradient, outlines
    /// it, then draws either centred text or a centred image depending on DisplayStyle. The pressed
    /// look comes from a local flag that the mouse, keyboard and focus handlers keep up to date,
    /// not from the base Button's state.
    /// </summary>
    [DefaultEvent("Click")]
    public class ImageViewerButton : Button
    {
        /// <summary>
        /// Raw pressed flag. Mouse-down and Space/Enter set it; mouse-up, leaving the control,
        /// Escape, key-up and focus loss clear it. It is read through IsButtonPressed, which hides
        /// it in design mode.
        /// </summary>
        private bool _isButtonPressed;

        private ButtonDisplayStyle _displayStyle;

        /// <summary>
        /// Alias for the inherited Image property; DrawImage reads Image, so setting either one
        /// changes what is painted.
        /// </summary>
        public Image ButtonImage
        {
            get { return Image; }
            set { Image = value; }
        }

        /// <summary>
        /// _radius and _cornerOffset shape the corner curves in BuildButtonShape; SetStyling
        /// replaces both start values from the constructor.
        /// </summary>
        private int _radius = 1;
        private int _cornerOffset = 2;
        private Color _firstHighlightColor = SystemColors.ControlLight;
        private Color _secondHighlightColor = SystemColors.ControlLight;
        /// <summary>
        /// Hot-track and pressed fields left at Color.Empty make their getters derive a colour from
        /// the normal field. SetStyling assigns explicit values, so the derivation applies only
        /// when a field is later reset to Color.Empty.
        /// </summary>
        private Color _hotTrackSecondHighlightColor;
        private Color _hotTrackBaseColor;
        private Color _hotTrackFirstHighlightColor;
        private Color _baseColor = SystemColors.Control;
        private Color _textColor = SystemColors.ControlText;
        private Color _disabledTextColor = SystemColors.GrayText;
        private Color _pressedBaseColor;
        private Color _pressedSecondHighlightColor;
        private Color _pressedFirstHighlightColor;
        private Color _pressedInnerBorderColor;
        private Color _pressedBorderColor;
        private Color _innerBorderColor = Color.White;
        private Color _borderColor = SystemColors.ControlDark;
        private Color _hotTrackInnerBorderColor;
        private Color _hotTrackBorderColor;
        private Color _disabledBorderColor = Color.DarkGray;
        private Color _disabledBaseBackgroundColor = Color.LightGray;
        private Color _disabledFirstHighlightBackgroundColor = Color.LightGray;
        private Color _disabledSecondHighlightBackgroundColor = Color.LightGray;
        private bool _drawInnerBorder;

        /// <summary>
        /// Applies the default grey palette. It runs from the constructor, so each assignment
        /// passes through a setter that invalidates and repaints; calling it again later overwrites
        /// any customised colours.
        /// </summary>
        protected void SetStyling()
        {
            BaseColor = Color.Gainsboro;
            BorderColor = Color.DarkGray;
            CornerOffset = 1;
            DisplayStyle = ButtonDisplayStyle.Image;
            DrawInnerBorder = true;
            FirstHighlightColor = Color.Gainsboro;
            HotTrackBaseColor = Color.FromArgb(200, 200, 200);
            HotTrackBorderColor = Color.DarkGray;
            HotTrackFirstHighlightColor = Color.FromArgb(200, 200, 200);
            HotTrackInnerBorderColor = Color.FromArgb(210, 210, 210);
            HotTrackSecondHighlightColor = Color.FromArgb(215, 215, 215);
            InnerBorderColor = Color.White;
            PressedBaseColor = Color.FromArgb(180, 180, 180);
            PressedBorderColor = Color.FromArgb(130, 130, 130);
            PressedFirstHighlightColor = Color.FromArgb(180, 180, 180);
            PressedInnerBorderColor = Color.FromArgb(190, 190, 190);
            PressedSecondHighlightColor = Color.FromArgb(195, 195, 195);
            Radius = 1;
            SecondHighlightColor = Color.White;
            TextColor = SystemColors.ControlText;
            DisabledBorderColor = Color.DarkGray;
            DisabledBaseBackgroundColor = Color.LightGray;
            DisabledFirstHighlightBackgroundColor = Color.LightGray;
            DisabledSecondHighlightBackgroundColor = Color.LightGray;
        }
        /// <summary>
        /// Hidden from the editor's member lists; the getter and setter pass straight through to
        /// the base property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }
        #region Styling Properties
        /// <summary>
        /// Chooses what OnPaint draws over the background; any value other than Text or Image makes
        /// OnPaint throw ArgumentOutOfRangeException. Like every styling setter, it calls
        /// Invalidate then Update, so the repaint happens at once rather than at the next paint
        /// message.
        /// </summary>
        [Category("Fanciness")]
        public ButtonDisplayStyle DisplayStyle
        {
            get { return _displayStyle; }
            set
            {
                _displayStyle = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Distance from each corner at which a straight edge ends and the corner curve begins in
        /// BuildButtonShape.
        /// </summary>
        [Category("Fanciness")]
        protected int CornerOffset
        {
            get { return _cornerOffset; }
            set
            {
                _cornerOffset = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Inset, on both axes, of the middle point of each corner curve; with CornerOffset and
        /// Radius both 1, as SetStyling sets them, each corner is rounded by one pixel.
        /// </summary>
        [Category("Fanciness")]
        protected int Radius
        {
            get { return _radius; }
            set
            {
                _radius = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Top stop of the gradient that GetBlend builds. In high contrast mode this getter returns
        /// ButtonFace, as BaseColor and SecondHighlightColor do, so the gradient flattens to a
        /// single colour.
        /// </summary>
        [Category("Fanciness")]
        protected Color FirstHighlightColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _firstHighlightColor;
            }

            set
            {
                _firstHighlightColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Fills the lower half of the button, positions 0.5 to 1 of the gradient.
        /// </summary>
        [Category("Fanciness")]
        protected Color BaseColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _baseColor;
            }

            set
            {
                _baseColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Colour at position 0.49, so the upper half blends from FirstHighlightColor to this
        /// colour, followed by a sharp step to BaseColor.
        /// </summary>
        [Category("Fanciness")]
        protected Color SecondHighlightColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _secondHighlightColor;
            }

            set
            {
                _secondHighlightColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// When unset, this is the stored first highlight darkened by 10% through
        /// ControlPaint.Dark. The fallback reads the field, not the property, so only the first
        /// check applies the high-contrast substitution.
        /// </summary>
        [Category("Fanciness")]
        protected Color HotTrackFirstHighlightColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _hotTrackFirstHighlightColor == Color.Empty ? ControlPaint.Dark(_firstHighlightColor, 0.1f) : _hotTrackFirstHighlightColor;
            }

            set
            {
                _hotTrackFirstHighlightColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Falls back to the stored base colour darkened by 10% when the field is Color.Empty.
        /// </summary>
        [Category("Fanciness")]
        protected Color HotTrackBaseColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _hotTrackBaseColor == Color.Empty ? ControlPaint.Dark(_baseColor, 0.1f) : _hotTrackBaseColor;
            }

            set
            {
                _hotTrackBaseColor = value;
                Invalidate();
                Update();
            }
        }
        [Category("Fanciness")]
        protected Color HotTrackSecondHighlightColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _hotTrackSecondHighlightColor == Color.Empty ? ControlPaint.Dark(_secondHighlightColor, 0.1f) : _hotTrackSecondHighlightColor;
            }

            set
            {
                _hotTrackSecondHighlightColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Pressed fallbacks darken the stored colour by 30%, three times the hot-track amount.
        /// </summary>
        [Category("Fanciness")]
        protected Color PressedFirstHighlightColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _pressedFirstHighlightColor == Color.Empty ? ControlPaint.Dark(_firstHighlightColor, 0.3f) : _pressedFirstHighlightColor;
            }

            set
            {
                _pressedFirstHighlightColor = value;
                Invalidate();
                Update();
            }
        }
        [Category("Fanciness")]
        protected Color PressedBaseColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _pressedBaseColor == Color.Empty ? ControlPaint.Dark(_baseColor, 0.3f) : _pressedBaseColor;
            }

            set
            {
                _pressedBaseColor = value;
                Invalidate();
                Update();
            }
        }
        [Category("Fanciness")]
        protected Color PressedSecondHighlightColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _pressedSecondHighlightColor == Color.Empty ? ControlPaint.Dark(_secondHighlightColor, 0.3f) : _pressedSecondHighlightColor;
            }

            set
            {
                _pressedSecondHighlightColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Colour DrawText uses for enabled text; high contrast forces ControlText.
        /// </summary>
        [Category("Fanciness")]
        protected Color TextColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ControlText;
                return _textColor;
            }

            set
            {
                _textColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Colour DrawText uses while the control is disabled; high contrast forces GrayText.
        /// </summary>
        [Category("Fanciness")]
        protected Color DisabledTextColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.GrayText;
                return _disabledTextColor;
            }

            set
            {
                _disabledTextColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Outline colour for non-default buttons; high contrast forces ButtonShadow for this and
        /// the other border colours.
        /// </summary>
        [Category("Fanciness")]
        protected Color BorderColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonShadow;
                return _borderColor;
            }

            set
            {
                _borderColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Colour drawn on the inset path. A default button always draws it; other buttons draw it
        /// only when DrawInnerBorder is true.
        /// </summary>
        [Category("Fanciness")]
        protected Color InnerBorderColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _innerBorderColor;
            }

            set
            {
                _innerBorderColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Falls back to the unmodified stored border colour, with no darkening, when unset.
        /// </summary>
        [Category("Fanciness")]
        protected Color HotTrackBorderColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonShadow;

                return _hotTrackBorderColor == Color.Empty ? _borderColor : _hotTrackBorderColor;
            }

            set
            {
                _hotTrackBorderColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Has no fallback: if the field was never assigned, Color.Empty is returned as is.
        /// </summary>
        [Category("Fanciness")]
        protected Color HotTrackInnerBorderColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _hotTrackInnerBorderColor;
            }

            set
            {
                _hotTrackInnerBorderColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Like HotTrackBorderColor, falls back to the stored border colour without darkening.
        /// </summary>
        [Category("Fanciness")]
        protected Color PressedBorderColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonShadow;

                return _pressedBorderColor == Color.Empty ? _borderColor : _pressedBorderColor;
            }

            set
            {
                _pressedBorderColor = value;
                Invalidate();
                Update();
            }
        }
        [Category("Fanciness")]
        protected Color PressedInnerBorderColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _pressedInnerBorderColor;
            }

            set
            {
                _pressedInnerBorderColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Replaces the border colour in OnPaint when the control is disabled.
        /// </summary>
        [Category("Fanciness")]
        protected Color DisabledBorderColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonShadow;
                return _disabledBorderColor;
            }

            set
            {
                _disabledBorderColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// The three disabled background colours replace the gradient stops in OnPaint when the
        /// control is disabled; the inner border colour is left unchanged in that state.
        /// </summary>
        [Category("Fanciness")]
        protected Color DisabledBaseBackgroundColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _disabledBaseBackgroundColor;
            }

            set
            {
                _disabledBaseBackgroundColor = value;
                Invalidate();
                Update();
            }
        }
        [Category("Fanciness")]
        protected Color DisabledSecondHighlightBackgroundColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _disabledSecondHighlightBackgroundColor;
            }

            set
            {
                _disabledSecondHighlightBackgroundColor = value;
                Invalidate();
                Update();
            }
        }
        [Category("Fanciness")]
        protected Color DisabledFirstHighlightBackgroundColor
        {
            get
            {
                if (SystemInformation.HighContrast) return SystemColors.ButtonFace;
                return _disabledFirstHighlightBackgroundColor;
            }

            set
            {
                _disabledFirstHighlightBackgroundColor = value;
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// High contrast forces false. The DefaultValue attribute tells the designer to skip
        /// serialising the value when it is false.
        /// </summary>
        [Category("Fanciness")]
        [DefaultValue(false)]
        protected bool DrawInnerBorder
        {
            get
            {
                if (SystemInformation.HighContrast) return false;
                return _drawInnerBorder;
            }

            set
            {
                _drawInnerBorder = value;
                Invalidate();
                Update();
            }
        }
        #endregion
        /// <summary>
        /// UserPaint, AllPaintingInWmPaint and double buffering hand all painting to OnPaint
        /// without flicker. ResizeRedraw is needed because the path and the centring both depend on
        /// the current size.
        /// </summary>
        public ImageViewerButton()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.Opaque, false);

            TabStop = true;
            // Every colour getter checks SystemInformation.HighContrast at paint time, so
            // repainting on a preference change is enough to switch palettes. Because this is a
            // static event, the subscription keeps the control reachable until Dispose removes it.
            SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;
            SetStyling();
        }
        /// <summary>
        /// Unsubscribes whether or not disposing is true, so the static event no longer refers to
        /// this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SystemEvents.UserPreferenceChanged -= SystemEvents_UserPreferenceChanged;
            base.Dispose(disposing);
        }

        private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            Invalidate();
            Update();
        }

        /// <summary>
        /// Handles access keys: when the control can be selected and the character is marked with
        /// &amp; in Text, Click is raised directly and the key is reported as consumed.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            if (CanSelect && Control.IsMnemonic(charCode, Text))
            {
                OnClick(EventArgs.Empty);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Space or Enter with no modifier enters the pressed state and marks the key as handled.
        /// Escape cancels a press, so the key-up that follows raises no click.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return))
            {
                IsButtonPressed = true;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape) IsButtonPressed = false;

            Invalidate();
            Update();
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Click fires only if a press is still active, so a key-up after Escape or after focus
        /// moved away does nothing. OnClick runs before the flag is cleared.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (IsButtonPressed && !e.Alt && !e.Control && !e.Shift)
            {
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    OnClick(EventArgs.Empty);
                    IsButtonPressed = false;
                }
            }
            Invalidate();
            Update();
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Repaints so DrawText or DrawImage can add the focus rectangle.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        /// <summary>
        /// Clears any press in progress so a key-up in another control cannot complete it, then
        /// repaints without the focus rectangle.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            IsButtonPressed = false;
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>
        /// Made visible and serialised in the designer. The setter repaints because DrawText
        /// measures and centres the text on each paint.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// Width and Height are reduced by one so a one-pixel pen on the path stays inside the
        /// client area. For a 75x23 client, the base path spans 0..74 by 0..22, and the inset path
        /// for the inner border spans 1..73 by 1..21.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var baseRectangle = ClientRectangle;
            baseRectangle.Width -= 1;
            baseRectangle.Height -= 1;

            var firstBorderRectangle = ClientRectangle;
            firstBorderRectangle.Width -= 1;
            firstBorderRectangle.Height -= 1;
            firstBorderRectangle.Inflate(-1, -1);

            var secondBorderRectangle = firstBorderRectangle;
            secondBorderRectangle.Width -= 1;
            secondBorderRectangle.Height -= 1;
            secondBorderRectangle.Inflate(-1, -1);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // Colours are read once through the properties, so the high-contrast substitutions
            // apply, and are then adjusted for the current state.
            Color firstHighlightColor = FirstHighlightColor;
            Color secondHighlightColor = SecondHighlightColor;
            Color baseColor = BaseColor;
            Color borderColor = BorderColor;
            Color innerBorderColor = InnerBorderColor;

            GraphicsPath baseRectPath = BuildButtonShape(baseRectangle);
            GraphicsPath firstBorderPath = BuildButtonShape(firstBorderRectangle);

            // Hover darkens every colour by 1%. Pressed darkens the highlights and borders by 9%
            // and the base by 20%. IsHot is false during a press, so the two branches never
            // overlap.
            if (IsHot && Enabled)
            {
                firstHighlightColor = ControlPaint.Dark(FirstHighlightColor, 0.01f);
                secondHighlightColor = ControlPaint.Dark(SecondHighlightColor, 0.01f);
                baseColor = ControlPaint.Dark(BaseColor, 0.01f);
                borderColor = ControlPaint.Dark(BorderColor, 0.01f);
                innerBorderColor = ControlPaint.Dark(InnerBorderColor, 0.01f);
            }

            else if (IsButtonPressed && Enabled)
            {
                firstHighlightColor = ControlPaint.Dark(FirstHighlightColor, 0.09f);
                secondHighlightColor = ControlPaint.Dark(SecondHighlightColor, 0.09f);
                baseColor = ControlPaint.Dark(BaseColor, 0.2f);
                borderColor = ControlPaint.Dark(BorderColor, 0.09f);
                innerBorderColor = ControlPaint.Dark(InnerBorderColor, 0.09f);
            }
            else if (!Enabled)
            {
                firstHighlightColor = DisabledFirstHighlightBackgroundColor;
                secondHighlightColor = DisabledSecondHighlightBackgroundColor;
                baseColor = DisabledBaseBackgroundColor;
                borderColor = DisabledBorderColor;
            }

            // A default button gets a black outline drawn before the near-unchanged fill, then the
            // inner border whatever DrawInnerBorder says. Other buttons are filled first and
            // outlined afterwards, so their border sits on top of the fill.
            if (Enabled && IsDefault)
            {
                DrawBorder(e.Graphics, Color.Black, 1, baseRectPath);
                DrawBackground(ControlPaint.Dark(firstHighlightColor, 0.001f), ControlPaint.Dark(secondHighlightColor, 0.001f),
                               ControlPaint.Dark(baseColor, 0.001f), e.Graphics, baseRectPath);
                DrawBorder(e.Graphics, innerBorderColor, 1, firstBorderPath);
            }
            else
            {
                DrawBackground(firstHighlightColor, secondHighlightColor, baseColor, e.Graphics, baseRectPath);
                DrawBorder(e.Graphics, borderColor, 1, baseRectPath);


                if (DrawInnerBorder && Enabled)
                {
                    DrawBorder(e.Graphics, innerBorderColor, 1, firstBorderPath);
                }
            }
            // The content is drawn last, over the background and borders.
            switch (DisplayStyle)
            {
                case ButtonDisplayStyle.Text:
                    DrawText(e);
                    break;
                case ButtonDisplayStyle.Image:
                    DrawImage(e);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Computed from the live cursor position at paint time rather than from mouse events;
        /// OnMouseEnter and OnMouseLeave only trigger the repaint. Always false in the designer and
        /// while pressed.
        /// </summary>
        private bool IsHot
        {
            get
            {
                return !DesignMode && CursorIsInsideOurBounds() && !IsButtonPressed;
            }
        }

        /// <summary>
        /// Traces the outline clockwise on screen: up the left edge, along the top, down the right
        /// edge, back along the bottom. Each corner is a cardinal curve (tension 1) from the end of
        /// one edge, through a point inset by Radius on both axes, to the start of the next edge.
        /// With offset and radius 1 on a 74x22 rectangle, the left edge runs (0,21)→(0,1) and the
        /// curve passes (1,1) to reach (1,0). The last curve ends where the first line began, so
        /// the figure closes visually.
        /// </summary>
        private GraphicsPath BuildButtonShape(Rectangle rect)
        {
            var path = new GraphicsPath();
            path.AddLine(new Point(rect.X, rect.Y + rect.Height - _cornerOffset), new Point(rect.X, rect.Y + _cornerOffset));
            path.AddCurve(new[]
                                    {
                                        new Point(rect.X, rect.Y + _cornerOffset), new Point(rect.X + Radius, rect.Y + Radius),
                                        new Point(rect.X + _cornerOffset, rect.Y)
                                    }, 1f);
            path.AddLine(new Point(rect.X + _cornerOffset, rect.Y), new Point(rect.X + rect.Width - _cornerOffset, rect.Y));
            path.AddCurve(new[]
                                    {
                                        new Point(rect.X + rect.Width - _cornerOffset, rect.Y),
                                        new Point(rect.X + rect.Width - Radius, rect.Y + Radius),
                                        new Point(rect.X + rect.Width, rect.Y + _cornerOffset)
                                    }, 1f);
            path.AddLine(new Point(rect.X + rect.Width, rect.Y + _cornerOffset),
                         new Point(rect.X + rect.Width, rect.Y + rect.Height - _cornerOffset));
            path.AddCurve(new[]
                                    {
                                        new Point(rect.X + rect.Width, rect.Y + rect.Height - _cornerOffset),
                                        new Point(rect.X + rect.Width - Radius, rect.Y + rect.Height - Radius),
                                        new Point(rect.X + rect.Width - _cornerOffset, rect.Y + rect.Height)
                                    }, 1f);
            path.AddLine(new Point(rect.X + rect.Width - _cornerOffset, rect.Y + rect.Height),
                         new Point(rect.X + _cornerOffset, rect.Y + rect.Height));
            path.AddCurve(new[]
                                    {
                                        new Point(rect.X + _cornerOffset, rect.Y + rect.Height),
                                        new Point(rect.X + Radius, rect.Y + rect.Height - Radius),
                                        new Point(rect.X, rect.Y + rect.Height - _cornerOffset)
                                    }, 1f);
            return path;
        }

        /// <summary>
        /// Centres the image with integer division: a 40-pixel-wide control and a 16-pixel image
        /// give x = 12. An image larger than the control gets a negative offset and is clipped. The
        /// focus rectangle surrounds the image with a 2-pixel margin, and disabled buttons draw a
        /// greyed copy on a transparent background.
        /// </summary>
        private void DrawImage(PaintEventArgs e)
        {
            if (Image != null)
            {
                var x = (Width - Image.Width) / 2;
                var y = (Height - Image.Height) / 2;
                if (Enabled)
                {
                    e.Graphics.DrawImage(Image, x, y, Image.Width, Image.Height);
                    if (Focused)
                    {
                        var rectangle = new Rectangle(x, y, Image.Width, Image.Height);
                        rectangle.Inflate(2, 2);
                        ControlPaint.DrawFocusRectangle(e.Graphics, rectangle);
                    }
                }
                else ControlPaint.DrawImageDisabled(e.Graphics, Image, x, y, Color.Transparent);
            }
        }

        /// <summary>
        /// Centres the measured text using float arithmetic, then truncates: a 75-pixel-wide
        /// control and 40-pixel text give 17.5, drawn at 17. The focus rectangle exactly matches
        /// the measured text size.
        /// </summary>
        private void DrawText(PaintEventArgs pevent)
        {
            var textSize = (SizeF) TextRenderer.MeasureText(Text, Font);
            float x = (Width - textSize.Width) / 2;
            float y = (Height - textSize.Height) / 2;
            if (Enabled)
            {
                TextRenderer.DrawText(pevent.Graphics, Text, Font, new Point((int) x, (int) y), TextColor);
                if (Focused) ControlPaint.DrawFocusRectangle(pevent.Graphics, new Rectangle((int) x, (int) y, (int) textSize.Width, (int) textSize.Height));
            }
            else TextRenderer.DrawText(pevent.Graphics, Text, Font, new Point((int) x, (int) y), DisabledTextColor);
        }

        /// <summary>
        /// The brush covers the whole client area at 90 degrees, so the gradient runs top to
        /// bottom. Its Color.Empty end colours are replaced by InterpolationColors, and the path
        /// clips the fill to the rounded shape.
        /// </summary>
        private void DrawBackground(Color firstHighlightColor, Color secondHighlightColor, Color baseColor,
                                    Graphics graphics, GraphicsPath path)
        {
            using (var brush = new LinearGradientBrush(ClientRectangle, Color.Empty, Color.Empty, 90.0f))
            {
                brush.InterpolationColors = GetBlend(firstHighlightColor, secondHighlightColor, baseColor);
                graphics.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Solid-fill variant that takes a single colour and fills the same path.
        /// </summary>
        private void DrawBackground(Color color, Graphics graphics, GraphicsPath path)
        {
            using (var brush = new SolidBrush(color))
            {
                graphics.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Pen width is in pixels and the pen is centred on the path, which is why OnPaint shrinks
        /// the rectangles by one pixel.
        /// </summary>
        private static void DrawBorder(Graphics graphics, Color borderColor, int borderWidth, GraphicsPath path)
        {
            using (var pen = new Pen(borderColor, borderWidth))
            {
                graphics.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Four stops: the first highlight at the top, the second at 0.49, and the base at both 0.5
        /// and 1. The top 49% therefore blends, then the colour switches almost at once to a flat
        /// base for the lower half. Colors and Positions must stay the same length.
        /// </summary>
        private static ColorBlend GetBlend(
            Color firstHighlightColor, Color secondHighlightColor, Color baseColor)
        {
            return new ColorBlend
                       {
                           Colors = new[] {firstHighlightColor, secondHighlightColor, baseColor, baseColor},
                           Positions = new float[] {0f, 0.49f, 0.5f, 1f}
                       };
        }

        /// <summary>
        /// Any mouse button sets the pressed look; the base call comes first so Button's own mouse
        /// handling still runs.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs args)
        {
            base.OnMouseDown(args);
            IsButtonPressed = true;
            Invalidate();
        }

        /// <summary>
        /// Clears only the visual flag; a mouse Click is raised by the base Button's handling.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs args)
        {
            base.OnMouseUp(args);
            IsButtonPressed = false;
            Invalidate();
        }
        /// <summary>
        /// Dragging outside the client area drops the pressed look, and moving back in does not
        /// restore it. No repaint is requested here; the next paint shows the change.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!ClientRectangle.Contains(e.Location))
                IsButtonPressed = false;
        }

        /// <summary>
        /// Clears any press and repaints so the hover colours are removed.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            IsButtonPressed = false;
            Invalidate();
        }

        /// <summary>
        /// Repaints so IsHot, which reads the cursor position, picks up the hover colours.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Invalidate();
        }

        /// <summary>
        /// Converts the screen cursor position to client coordinates before testing it against
        /// ClientRectangle.
        /// </summary>
        private bool CursorIsInsideOurBounds()
        {
            return ClientRectangle.Contains(PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Reads return the inherited font, and DrawText and MeasureText always use it; every
        /// assignment, including the designer's, is discarded.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }

            set
            {
                // Hide base.Font here so the user can't set overridden fonts.
                // The button draws its own text, so the font is taken from the parent instead.
            }
        }

        #region Internal properties for derived classes to use

        /// <summary>
        /// Design mode forces false so the designer always shows the resting look. The setter does
        /// not repaint, so callers invalidate on their own, as every handler above does except
        /// OnMouseMove.
        /// </summary>
        internal bool IsButtonPressed
        {
            get { return !DesignMode && _isButtonPressed; }
            set { _isButtonPressed = value; }
        }
        #endregion

    }
}
