/*
 * Names the two fill styles for a cell brush: clear or solid.
 */
namespace DevExpress.XtraExport
{
	public enum BrushStyle
	{
	    Clear,
		Solid
	};

}
