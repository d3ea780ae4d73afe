/*
 * Turns a list of images into thumbnails, raising ThumbnailGenerated with filmstrip entries and
 * GenerationComplete when done, while IsGenerating reports ongoing work.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MiraTro.Components.Controls.Imaging;

namespace MiraTro.Components.Imaging
{
	public delegate void FilmstripImageGeneratedDelegate(FilmstripImage entry);

	public interface IThumbnailGenerator
	{
		event FilmstripImageGeneratedDelegate ThumbnailGenerated;
		event MethodInvoker GenerationComplete;
		bool IsGenerating { get; } 
		void ProcessImages( List<IImageToProcess> imagesToProcess );
	}
}
