/*
 * Presenter contract for a thumbnail strip. It loads a list of images with a chosen selection, or
 * adds them one at a time. It tracks the selected image by position and raises ImageSelected with
 * that position.
 */
using System.Collections.Generic;
using System.Drawing;
using MiraTro.Components.Imaging;

namespace MiraTro.Components.Controls.Imaging
{
	public interface IFilmstripPresenter
	{
		event ImageSelectedDelegate ImageSelected;
		int ThumbnailControlCount { get; }
		int ImageCount { get; }

		void SetImages( List<IImageToProcess> imagesToProcess, int selectedImagePosition );
		int AddImage( FilmstripImage newImage );
		void ClearAllImages();
		void ClearSelection();
		Image SelectedImage { get; set; }
		int SelectedImagePosition { get; set; }
		Color ThumbnailLabelColor { get; set; }
		Color ControlBackground { get; set; }
		bool Visible { get; set; }
	}
}
