/*
 * Paints tool strips with a custom look on top of the professional renderer: a white-to-gainsboro
 * gradient behind the strip, an orange framed tile behind each item image, shifted image and text
 * positions, and rounded buttons whose opacity follows a per-item animator. The animators live in
 * a dictionary keyed by item. InitializeItem fills it, or RenderNormal does on first paint, every
 * button paint reads it, and Dispose disposes its values. Drop-down menus, overflow panels and
 * high-contrast mode fall back to base drawing or system colors. Every rounded shape comes from
 * BuildRoundedRectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiraTro.Components.Controls
{
    // This is a custom render class for the .NET 2.0 toolstrip.  It draws 
    // gradient backgrounds, framed images, animated rounded buttons and 
    // adjusts the image locations differently.
    public class AwesomeToolStripRenderer : ToolStripProfessionalRenderer, IDisposable
{
    #region Constants

    /// <summary>
    /// Alpha limits that RenderNormal checks to tell when a fade in or out has finished.
    /// </summary>
    private const int COMPLETELY_OPAQUE = 255;
    private const int COMPLETELY_TRANSPARENT = 0;

    /// <summary>
    /// Stops of the image-tile gradient from light to dark; GetIconBackgroundBrush repeats the last
    /// one so the tile's lower half is flat.
    /// </summary>
    private static readonly Color _orangeBegin = Color.FromArgb(249, 181, 133);
    private static readonly Color _orangeMiddle = Color.FromArgb(246, 148, 77);
    private static readonly Color _orangeEnd = Color.FromArgb(244, 121, 32);

    /// <summary>
    /// Image-tile frame colors; the lighter one is used for disabled items.
    /// </summary>
    private static readonly Color _borderColor = Color.FromArgb(90, 92, 95);
    private static readonly Color _inactiveBorderColor = Color.FromArgb(150, 150, 150);

    #endregion

    #region Public Methods

    public AwesomeToolStripRenderer()
        : base()
    {
        // Radius 1 with factor 1 gives image frames one-pixel corners; the fields are readonly, so
        // this holds for the renderer's lifetime.
        this._cornerRadius = 1;
        this._cornerRadiusInsetFactor = 1;
    }

    #endregion

    #region Protected Methods

    protected override void InitializeItem(ToolStripItem item)
    {
        // An item initialized again on the same renderer keeps the animator it already has.
        // Every item gets an animator, but only buttons and
        // drop-down buttons ever read theirs.
        if (!_buttonAnimators.ContainsKey(item))
            _buttonAnimators.Add(item, new ToolStripItemAnimator(item));
            // Base initialization still runs for items that already had an animator.
            base.InitializeItem(item);
        }

    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
        // Drop-down menus and overflow panels keep the professional look, so only the main strip
        // gets the gradient.
        if (e.ToolStrip is ToolStripDropDownMenu)
            {
            base.OnRenderToolStripBackground(e);
            return;
        }
        if (e.ToolStrip is ToolStripOverflow)
        {
            base.OnRenderToolStripBackground(e);
                return;
            }

        // High contrast gets a flat system control color; otherwise the fill is a vertical
        // gradient from white to gainsboro and back to white. The brush is disposed once the fill
        // is done.
        using (Brush brush = SystemInformation.HighContrast ?
                new SolidBrush(SystemColors.Control) :
                GetBackgroundBrush(
                    e.AffectedBounds, Color.White, Color.Gainsboro))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

    protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
    {
        // The frame is the image rectangle shifted right by Padding.Left - 2 and grown a pixel on
        // every side, e.g. image (4,3,16,16) with left padding 4 becomes (6,3,16,16) and then
        // (5,2,18,18).
        Rectangle rect = GetImageBorderBounds(e.ImageRectangle, e.Item.Padding);
        Rectangle adjusted = GetAdjustedImageBounds(e.ImageRectangle,
            e.Item.Padding);
        GraphicsPath roundedFrame =
            BuildRoundedRectangle(rect, _cornerRadius, _cornerRadiusInsetFactor);

        // Disabled items get a flat gray tile and the lighter frame instead of the orange
        // gradient.
        using (Brush iconbrush = e.Item.Enabled ?
            GetIconBackgroundBrush(rect) :
            new SolidBrush(SystemColors.GrayText))
        {
            using (Pen framepen = new Pen(
                e.Item.Enabled ? _borderColor : _inactiveBorderColor))
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

                e.Graphics.FillPath(iconbrush, roundedFrame);
                e.Graphics.DrawPath(framepen, roundedFrame);
            }
        }
        // The image is drawn after the tile so it sits on top, at the same shift as the frame but
        // without the inflation, so it stays centered inside it.
        base.OnRenderItemImage(new ToolStripItemImageRenderEventArgs(
            e.Graphics, e.Item, e.Image, adjusted));
    }

    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
        // Text moves only when the item has an image, by Padding.Left + 2, four pixels more than
        // the image; with left padding 4 the image moves 2 and the text moves 6.
        Rectangle rect = (e.Item.Image == null) ?
            e.TextRectangle : GetAdjustedTextBounds(
                e.TextRectangle, e.Item.Padding);

        // Disabled text is always gray; enabled text on a hovered item uses MenuText, overriding
        // the color the caller passed.
        Color textcolor = e.Item.Enabled ? e.TextColor : SystemColors.GrayText;
        if (e.Item.Selected && e.Item.Enabled)
            textcolor = SystemColors.MenuText;

        ToolStripItemTextRenderEventArgs reformedArgs = 
            new ToolStripItemTextRenderEventArgs(
                e.Graphics, e.Item, e.Text, rect,
                textcolor, e.TextFont, e.TextFormat);
        base.OnRenderItemText(reformedArgs);
    }

    /// <summary>
    /// Drop-down buttons and plain buttons share DrawBackground.
    /// </summary>
    protected override void OnRenderDropDownButtonBackground(
        ToolStripItemRenderEventArgs e)
    {
        DrawBackground(e.Item, e.Graphics);
    }

    protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
    {
        DrawBackground(e.Item, e.Graphics);
    }

    #endregion

    #region Private Methods

    private void DrawBackground(ToolStripItem item, Graphics graphics)
    {
        // Only these two item types get a background; any other item reaching here is left
        // unpainted.
        if (item is ToolStripButton || item is ToolStripDropDownButton)
        {
            if (SystemInformation.HighContrast)
            {
                this.RenderHighContrast(graphics, item);
            }
            else
            {
                this.RenderNormal(item, graphics);
            }
        }
    }

    /// <summary>
    /// Chooses a fade direction on every paint: it fades in while the item is pressed, hovered or
    /// checked and not yet fully opaque, and fades out otherwise until fully transparent. The
    /// animator's current Alpha then tints all three paths below, so the button fades with it. An
    /// item the tool strip never handed to InitializeItem (Mono's does not) gets its animator here.
    /// </summary>
    private void RenderNormal(ToolStripItem item, Graphics g)
    {
        if (!_buttonAnimators.ContainsKey(item))
            InitializeItem(item);
        // The fade-out branch needs the item to be neither pressed, hovered nor checked. A fully
        // opaque active item or a fully transparent idle item therefore triggers no call.
        if ((item.Pressed || item.Selected || ItemIsACheckedButton(item)) &&
            _buttonAnimators[item].Alpha != COMPLETELY_OPAQUE)
            _buttonAnimators[item].AnimateIn();
        else if (!item.Selected && !item.Pressed &&
                 !ItemIsACheckedButton(item) &&
                 _buttonAnimators[item].Alpha != COMPLETELY_TRANSPARENT)
            _buttonAnimators[item].AnimateOut();

        // Three nested shapes come from the item size. For a 23x22 item the frame is (1,1,20,19),
        // the fill (0,0,22,21) and the highlight (1,1,20,23), which reaches past the bottom.
        Rectangle rect = new Rectangle(Point.Empty, item.Size);
        rect.Height -= 3;
        rect.Width -= 3;
        rect.Offset(1, 1);
        // Radius 1 with factor 3 means straight edges stop 3 px short of each corner, and each
        // corner curve passes 1 px diagonally inside it.
        GraphicsPath path = BuildRoundedRectangle(rect, 1, 3);

        Rectangle borderRect = new Rectangle(Point.Empty, item.Size);
        borderRect.Width -= 1;
        borderRect.Height -= 1;
        GraphicsPath borderPath = BuildRoundedRectangle(borderRect, 1, 3);

        Rectangle highlightRect = new Rectangle(Point.Empty, item.Size);
        highlightRect.Width -= 3;
        highlightRect.Height += 1;
        highlightRect.Offset(1, 1);
        GraphicsPath highlightPath = BuildRoundedRectangle(highlightRect, 1, 3);

        // Pressed or checked buttons use a darkened light gray; all other states use plain light
        // gray.
        Color buttonColor = Color.LightGray;
        Color backgroundColor =
            item.Pressed || ItemIsACheckedButton(item) ?
            ControlPaint.Dark(buttonColor, 1.5f) :
            Color.LightGray;

        g.SmoothingMode = SmoothingMode.AntiAlias;

        // The fill and frame take the animator's current alpha. The inner highlight caps alpha at
        // 100, fades to transparent down the button, and is 2 px wide while pressed.
        using (Brush brush = GetPressedBrush(rect,
            Color.FromArgb(_buttonAnimators[item].Alpha, backgroundColor)))
        {
            using (Pen framePen = new Pen(
                Color.FromArgb(
                    _buttonAnimators[item].Alpha,
                    ControlPaint.Dark(backgroundColor, 0.4f))))
            {
                using (Pen innerBorder = new Pen(new LinearGradientBrush(
                    highlightRect, Color.FromArgb(
                        Math.Min(_buttonAnimators[item].Alpha, 100),
                        ControlPaint.Dark(backgroundColor, 0.3f)),
                        Color.Transparent, 90), item.Pressed ? 2 : 1))
                {
                    // The fill covers the larger border path, then the smaller frame and the
                    // highlight are drawn over it in that order.
                    g.FillPath(brush, borderPath);
                    g.DrawPath(framePen, path);
                    g.DrawPath(innerBorder, highlightPath);
                }
            }
        }
    }

    /// <summary>
    /// Only ToolStripButton exposes Checked, so drop-down buttons never count as checked here.
    /// </summary>
    private bool ItemIsACheckedButton(ToolStripItem item)
    {
        ToolStripButton button = item as ToolStripButton;
        return button != null && button.Checked;
    }

    /// <summary>
    /// High contrast has no animation. A hovered or pressed item is filled with HotTrack, a hovered
    /// item that is not pressed is also outlined, and an idle item draws nothing.
    /// </summary>
    private void RenderHighContrast(Graphics g, ToolStripItem item)
    {
        Rectangle rect = new Rectangle(Point.Empty, item.Size);
        rect.Width -= 1;
        rect.Height -= 1;

        if (item.Selected || item.Pressed)
        {
            g.FillRectangle(SystemBrushes.HotTrack, rect);
        }

        if (item.Selected && !item.Pressed)
        {
            g.DrawRectangle(SystemPens.ButtonHighlight, rect);
        }
    }

    /// <summary>
    /// The vertical blend has a hard break between 0.49 and 0.5. The top half runs from strongly to
    /// mildly lightened, and the bottom half from the color itself to a slightly lightened one.
    /// Each stop is given the input alpha explicitly, so the fade applies to the whole gradient.
    /// </summary>
    private static Brush GetPressedBrush(Rectangle bounds, Color color)
    {
        // The end colors passed here are not painted; InterpolationColors replaces them.
        LinearGradientBrush brush = new LinearGradientBrush(
            bounds, Color.Empty, Color.Empty, 90);

        ColorBlend blend = new ColorBlend(4);
        blend.Colors = new Color[]{
            Color.FromArgb(color.A, ControlPaint.Light(color, 1.4f)),
            Color.FromArgb(color.A, ControlPaint.Light(color, .7f)),
            Color.FromArgb(color.A, color),
            Color.FromArgb(color.A, ControlPaint.Light(color, .4f))};
        blend.Positions = new float[]{0f, .49f, .5f, 1f};
        brush.InterpolationColors = blend;

        return brush;
    }

    /// <summary>
    /// Same 0.49/0.5 split as the pressed brush, without any alpha handling.
    /// </summary>
    private static Brush GetIconBackgroundBrush(Rectangle rect)
    {
        LinearGradientBrush brush = new LinearGradientBrush(
            rect, Color.Empty, Color.Empty, 90);

        ColorBlend blend = new ColorBlend(4);
        blend.Colors = new Color[]{
            _orangeBegin, _orangeMiddle, _orangeEnd, _orangeEnd};
        blend.Positions = new float[]{0f, .49f, .5f, 1f};
        brush.InterpolationColors = blend;

        return brush;
    }

    /// <summary>
    /// color1 sits at the top and bottom edges and color2 at 30% down, giving a band that is darker
    /// near the top.
    /// </summary>
    private static Brush GetBackgroundBrush(Rectangle rect,
        Color color1, Color color2)
    {
        ColorBlend blend = new ColorBlend()
        {
            Colors = new Color[]{ 
                color1, color2, color1 },
            Positions = new float[]{ 0, .30f, 1 }
        };

        LinearGradientBrush brush =
            new LinearGradientBrush(rect, color1, color2, 90)
            { InterpolationColors = blend };

        return brush;
    }

    private static GraphicsPath BuildRoundedRectangle(
        Rectangle rect, int radius, int radiusOffsetFactor)
    {
        return BuildRoundedRectangle(
            rect, radius, radius, radius, radius, radiusOffsetFactor);
    }

    /// <summary>
    /// Each straight edge stops radius times factor from its corner. Each corner is a curve with
    /// tension 1 through that edge end, the point radius in from both sides, and the start of the
    /// next edge. Example: rect (0,0,20,19), radius 1, factor 3 gives a left edge from (0,16) to
    /// (0,3), then a curve through (1,1) to (3,0).
    /// </summary>
    private static GraphicsPath BuildRoundedRectangle(
        Rectangle rect, int upperLeftRadius, int upperRightRadius,
        int lowerRightRadius, int lowerLeftRadius, int radiusOffsetFactor)
    {
        GraphicsPath roundedRect = new GraphicsPath();

        int realupperleftradius = upperLeftRadius * radiusOffsetFactor;
        int reallowerleftradius = lowerLeftRadius * radiusOffsetFactor;
        int realupperrightradius = upperRightRadius * radiusOffsetFactor;
        int reallowerrightradius = lowerRightRadius * radiusOffsetFactor;

        // left side
        roundedRect.AddLine(
            new Point(rect.X,
                rect.Y + rect.Height - reallowerleftradius),
            new Point(rect.X,
                rect.Y + realupperleftradius));

        // upper left corner
        roundedRect.AddCurve(new Point[]
        {
            new Point(rect.X,
                rect.Y + realupperleftradius),
            new Point(rect.X + upperLeftRadius,
                rect.Y + upperLeftRadius),
            new Point(rect.X + realupperleftradius, rect.Y)
        }, 1f);

        // upper side
        roundedRect.AddLine(
            new Point(rect.X + realupperleftradius, rect.Y),
            new Point(rect.X + rect.Width - realupperrightradius,
                rect.Y));

        // upper right corner
        roundedRect.AddCurve(new Point[]
        {
            new Point(rect.X + rect.Width - realupperrightradius, rect.Y),
            new Point(rect.X + rect.Width - upperRightRadius,
                rect.Y + upperRightRadius),
            new Point(rect.X + rect.Width, rect.Y + realupperrightradius)
        }, 1f);

        // right side
        roundedRect.AddLine(
            new Point(rect.X + rect.Width,
                rect.Y + realupperrightradius),
            new Point(rect.X + rect.Width,
                rect.Y + rect.Height - reallowerrightradius));

        // lower right corner
        roundedRect.AddCurve(new Point[]
        {
            new Point(rect.X + rect.Width,
                rect.Y + rect.Height - reallowerrightradius),
            new Point(rect.X + rect.Width - lowerRightRadius,
                rect.Y + rect.Height - lowerRightRadius),
            new Point(rect.X + rect.Width - reallowerrightradius,
                rect.Y + rect.Height)
        }, 1f);

        // lower side
        roundedRect.AddLine(
            new Point(rect.X + rect.Width - reallowerrightradius,
                rect.Y + rect.Height),
            new Point(rect.X + reallowerleftradius,
                rect.Y + rect.Height));

        // lower left corner
        roundedRect.AddCurve(new Point[]
        {
            new Point(rect.X + reallowerleftradius,
                rect.Y + rect.Height),
            new Point(rect.X + lowerLeftRadius,
                rect.Y + rect.Height - lowerLeftRadius),
            new Point(rect.X, rect.Y + rect.Height - reallowerleftradius)
        }, 1f);

        return roundedRect;
    }

    /// <summary>
    /// Uses the same horizontal shift as GetImageBorderBounds without inflating, so the image and
    /// its frame share a center.
    /// </summary>
    private static Rectangle GetAdjustedImageBounds(
        Rectangle imageRectangle, Padding itemPadding)
    {
        imageRectangle.Offset(itemPadding.Left - 2, 0);
        return imageRectangle;
    }

    private static Rectangle GetImageBorderBounds(
        Rectangle rect, Padding itemPadding)
    {
        rect.Offset(itemPadding.Left - 2, 0);
        rect.Inflate(1, 1);
        return rect;
    }

    private static Rectangle GetAdjustedTextBounds(
        Rectangle rect, Padding itemPadding)
    {
        rect.Offset(itemPadding.Left + 2, 0);
        return rect;
    }

    #endregion Private Members

    #region Private Members

    /// <summary>
    /// Keyed by item reference; nothing here removes entries, so each item keeps its animator until
    /// Dispose.
    /// </summary>
    private readonly Dictionary<ToolStripItem,
        ToolStripItemAnimator> _buttonAnimators =
            new Dictionary<ToolStripItem, ToolStripItemAnimator>();

    private readonly int _cornerRadius;
    private readonly int _cornerRadiusInsetFactor;

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Disposes every animator but leaves the dictionary entries in place; null entries are
    /// skipped.
    /// </summary>
    public void Dispose()
    {
        if (_buttonAnimators != null)
        {
            foreach (ToolStripItemAnimator animator in _buttonAnimators.Values)
            {
                if (animator != null)
                {
                    animator.Dispose();
                }
            }
        }
    }

    #endregion
}
}
