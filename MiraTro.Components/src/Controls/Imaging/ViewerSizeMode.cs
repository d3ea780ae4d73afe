/*
 * Ways the viewer can size or place an image in its area.
 */
namespace MiraTro.Components.Controls.Imaging
{
	public enum ViewerSizeMode
	{
		Normal,
		StretchImage,
		AutoSize,
		CenterImage,
		ZoomImage,
		BestFit
	}
}
