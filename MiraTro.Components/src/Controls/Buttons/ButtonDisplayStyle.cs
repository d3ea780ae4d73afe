/*
 * Chooses whether a button shows text or an image.
 */
namespace MiraTro.Components.Controls.Buttons
{
	public enum ButtonDisplayStyle
	{
		Text,
		Image
	}
}
