/*
 * Names the four colour slots of a cell style: font, brush background, brush foreground and
 * border.
 */
namespace DevExpress.XtraExport
{
	public enum ColorItemType
	{
	    FontColor,
		BrushBKColor,
		BrushFGColor,
		BorderColor
	}
}
