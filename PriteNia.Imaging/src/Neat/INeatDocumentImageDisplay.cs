using PriteNia.Imaging;

namespace PriteNia.Imaging.Neat
{
	/// <summary>
	/// Document image display (image result from image recognition).
	/// </summary>
	public interface INeatDocumentImageDisplay : IDocumentImageDisplay{
		/// <summary>
		/// Build new result display.
		/// </summary>
		/// <param name="image">source image (document to display).</param>
		/// <returns>image with result display.</returns>
		INeatImage BuildDisplay(INeatImage image);

		/// <summary>
		/// Build new result display.
		/// </summary>
		/// <param name="image">source image (document to display), will be replaced with new image.</param>
		void BuildDisplay(ref INeatImage image);
	}
}
