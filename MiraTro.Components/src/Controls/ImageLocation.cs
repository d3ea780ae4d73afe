/*
 * Three placements for an image: centered, at the bottom, or at the top.
 */
namespace MiraTro.Components.Controls
{
	public enum ImageLocation
	{
		Centered,
		Bottom,
		Top
	}
}
