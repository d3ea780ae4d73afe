// Stand-in for DevExpress.Utils and DevExpress.LookAndFeel: styles, alignments and formats. Styles are kept
// (name, colours, font) so the code can read them back; painting ignores them.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace DevExpress.Utils {
    [Flags]
    public enum StyleOptions {
        None = 0, StyleEnabled = 1, UseBackColor = 2, UseForeColor = 4, UseFont = 8, UseWordWrap = 16,
        UseHorzAlignment = 32, UseVertAlignment = 64, UseDrawFocusRect = 128, UseDrawEndEllipsis = 256, UseImage = 512,
        UseBorderColor = 1024, UseBorderStyle = 2048, UseStringFormat = 4096, UseTextOptions = 8192
    }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>
    /// How a value is turned into text: FormatString applied through IFormattable.
    /// </summary>
    public class FormatInfo {
        private FormatType formatType = FormatType.None;
        private string formatString = "";

        public FormatType FormatType { get { return formatType; } set { formatType = value; } }
        public string FormatString { get { return formatString; } set { formatString = value ?? ""; } }

        public string GetDisplayText(object value) {
            if (value == null || value is DBNull) return "";
            IFormattable f = value as IFormattable;
            if (f != null && FormatString.Length > 0 && FormatType != FormatType.None) {
                if (FormatString.IndexOf('{') >= 0) return string.Format(FormatString, value);
                return f.ToString(FormatString, CultureInfo.CurrentCulture);
            }
            return value.ToString();
        }
    }

    public class ViewStyle {
        private string styleName = "", parentName;
        private Font font;
        private StyleOptions options = StyleOptions.StyleEnabled;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private Color backColor = Color.Empty, foreColor = Color.Empty;
        private bool wordWrap;
        private object image;

        public ViewStyle() {}
        public ViewStyle(string styleName) : this(styleName, null) {}
        public ViewStyle(string styleName, string parentName) {
            this.styleName = styleName;
            this.parentName = parentName;
        }
        /// <summary>
        /// The imageList, drawFocusRect and drawEndEllipsis arguments are dropped in this stub,
        /// which has no properties to read them back from. The DevExpress style keeps them.
        /// </summary>
        public ViewStyle(string styleName, string parentName, Font font, string imageList, StyleOptions options, bool wordWrap, bool drawFocusRect, bool drawEndEllipsis, HorzAlignment hAlignment, VertAlignment vAlignment, object image, Color backColor, Color foreColor)
            : this(styleName, parentName) {
            this.font = font;
            this.options = options;
            this.wordWrap = wordWrap;
            this.hAlignment = hAlignment;
            this.vAlignment = vAlignment;
            this.image = image;
            this.backColor = backColor;
            this.foreColor = foreColor;
        }

        public string StyleName { get { return styleName; } set { styleName = value; } }
        public string ParentName { get { return parentName; } set { parentName = value; } }
        public Font Font { get { return font; } set { font = value; } }
        public StyleOptions Options { get { return options; } set { options = value; } }
        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; } }
        public Color BackColor { get { return backColor; } set { backColor = value; } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; } }
        public bool WordWrap { get { return wordWrap; } set { wordWrap = value; } }
        public object Image { get { return image; } set { image = value; } }
    }

    public class ViewStyleEx : ViewStyle {
        private Color backColor2 = Color.Empty;
        private LinearGradientMode gradientMode;

        public ViewStyleEx(string styleName, string parentName) : base(styleName, parentName) {}
        public ViewStyleEx(string styleName, string parentName, Font font, StyleOptions options, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
            : base(styleName, parentName, font, "", options, false, false, false, HorzAlignment.Default, VertAlignment.Default, null, backColor, foreColor) {
            this.backColor2 = backColor2;
            this.gradientMode = gradientMode;
        }
        public ViewStyleEx(string styleName, string parentName, string imageList, bool wordWrap, bool drawFocusRect, bool drawEndEllipsis, HorzAlignment hAlignment, VertAlignment vAlignment, object image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
            : this(styleName, parentName, null, imageList, wordWrap, drawFocusRect, drawEndEllipsis, hAlignment, vAlignment, image, backColor, foreColor, backColor2, gradientMode) {}
        public ViewStyleEx(string styleName, string parentName, Font font, string imageList, bool wordWrap, bool drawFocusRect, bool drawEndEllipsis, HorzAlignment hAlignment, VertAlignment vAlignment, object image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
            : base(styleName, parentName, font, imageList, StyleOptions.StyleEnabled, wordWrap, drawFocusRect, drawEndEllipsis, hAlignment, vAlignment, image, backColor, foreColor) {
            this.backColor2 = backColor2;
            this.gradientMode = gradientMode;
        }

        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; } }
        public LinearGradientMode GradientMode { get { return gradientMode; } set { gradientMode = value; } }
    }

    /// <summary>
    /// Named styles of a control; AddReplace puts a style under a name, replacing any earlier one.
    /// </summary>
    public class StyleCollection {
        private readonly Hashtable styles = new Hashtable();

        public ViewStyle this[string name] { get { return (ViewStyle)styles[name]; } }
        public void AddReplace(string name, ViewStyle style) { styles[name] = style; }
    }

    /// <summary>
    /// Shows tool tips for the controls of a form through a Windows Forms ToolTip.
    /// </summary>
    public class ToolTipController : Component {
        /// <summary>
        /// This stub keeps only the style and shows no tool tips. DevExpress's ToolTipController
        /// displays tips for the controls it serves.
        /// </summary>
        private ViewStyle style = new ViewStyle("ToolTip");

        public ToolTipController() {}
        public ToolTipController(IContainer container) { if (container != null) container.Add(this); }

        public ViewStyle Style { get { return style; } set { style = value; } }
    }
}

namespace DevExpress.LookAndFeel {
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel {
        private LookAndFeelStyle style = LookAndFeelStyle.Flat;
        private bool useDefaultLookAndFeel = true, useWindowsXPTheme;

        public LookAndFeelStyle Style { get { return style; } set { style = value; } }
        public bool UseDefaultLookAndFeel { get { return useDefaultLookAndFeel; } set { useDefaultLookAndFeel = value; } }
        public bool UseWindowsXPTheme { get { return useWindowsXPTheme; } set { useWindowsXPTheme = value; } }
    }
}
