/*
 * Callback signature carrying the position of the image that was selected.
 */
namespace MiraTro.Components.Controls.Imaging
{
	public delegate void ImageSelectedDelegate( int imagePosition );
}
