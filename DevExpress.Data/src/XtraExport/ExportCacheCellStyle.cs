/*
 * Holds the formatting of a cached export cell as value types: text colour, font and alignment,
 * background and foreground colours, brush style, and a separate border for each of the four
 * sides. Each border records whether it is the default, plus its colour and width.
 */
using System.Drawing;

namespace DevExpress.XtraExport
{
public struct ExportCacheCellBorderStyle
{
	public bool IsDefault;
	public Color Color_;
	public int Width;
};

public struct ExportCacheCellStyle
{
	public Color TextColor;
	public Font TextFont;
	public StringAlignment TextAlignment;
	public Color BkColor;
	public Color FgColor;
	public DevExpress.XtraExport.BrushStyle BrushStyle_;
	// border
	public ExportCacheCellBorderStyle LeftBorder;
	public ExportCacheCellBorderStyle TopBorder;
	public ExportCacheCellBorderStyle RightBorder;
	public ExportCacheCellBorderStyle BottomBorder;
};
}
