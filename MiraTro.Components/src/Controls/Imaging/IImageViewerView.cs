using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiraTro.Components.Imaging;

namespace MiraTro.Components.Controls.Imaging
{
	/// <summary>
	/// View for the image viewer and its button bar; it raises user actions as events and exposes
	/// layout setters for the hosting form.
	/// </summary>
	public interface IImageViewerView
	{
		event MouseEventHandler MouseUp;
		event MouseEventHandler MouseDown;
		event MouseEventHandler MouseMove;
		event ImageSelectedDelegate ImageSelected;
		event ImageViewerControls.ButtonClickDelegate DeleteClicked;
		event ImageViewerControls.ButtonClickDelegate ReorderClicked;
		event ImageViewerControls.ButtonClickDelegate PageBackwardClicked;
		event ImageViewerControls.ButtonClickDelegate PageForwardClicked;
		event ImageViewerControls.ButtonClickDelegate AdjustImageClicked;
		event ImageViewerControls.ButtonClickDelegate RotateLeftClicked;
		event ImageViewerControls.ButtonClickDelegate RotateRightClicked;

		BorderStyle BorderStyle { set; }
		Padding Margin { set; }
		Size MinimumSize { set; }
		ViewerSizeMode SizeMode { set; }
		Color BackColor { set; }
		/// <summary>
		/// Write-only; a copy of the displayed image comes back from ImageFromViewerToByteArray.
		/// </summary>
		Byte[] Image { set; }
		/// <summary>
		/// Which thumbnail is selected in the embedded filmstrip.
		/// </summary>
		int SelectedImageIdInFilmstrip { get; }
		int ThumbnailSize { get; }
		DockStyle Dock { set; }
		Point Location { set; }
		string Name { set; }
		Size Size { set; }
		int TabIndex { set; }
		int Width { get; }
		Cursor Cursor { set; }
		int ImageHeight { get; }
		int ImageWidth { get; }
		bool DeleteEnabled { set; }
		bool ReorderEnabled { set; }
		bool PageBackwardEnabled { set; }
		bool PageForwardEnabled { set; }
		bool MultiPageControlsEnabled { set; }
		/// <summary>
		/// Readable as well as settable so callers can check whether image adjustment is on before
		/// offering it.
		/// </summary>
		bool ImageAdjustmentEnabled { get; set; }
		int SelectedImagePosition { get; set; }
		Image SelectedImage { set; }
		bool FilmstripVisibility { get; set; }
		bool ImageAdjustmentVisible { get; set; }
		int PageNumber { get; set; }
		int PageCount { get; set; }


		/// <summary>
		/// Gets whether the currently displayed image can be rotated. 
		/// 
		/// This is mostly to support Paint Shop Photo. PSP doesn't support rotation of 
		/// images that have more than one frame, so we should disable the rotation
		/// buttons when an image like that is being displayed. 
		/// </summary>
		bool CanRotate { get; }

		bool Focus();

		/// <summary>
		/// Returns the image currently shown by the viewer as bytes.
		/// </summary>
		Byte[] ImageFromViewerToByteArray();
		
		void ClearAllImages();

		void ZoomIn();
		void ZoomOut();
		void ZoomToDefault();

		/// <summary>
		/// Turns all of the viewer's buttons on or off together.
		/// </summary>
		void SetViewerControlsEnabled( bool enabled );

		/// <summary>
		/// Updates the page label from a page number and a page count.
		/// </summary>
		void SetPageNumberLabel( int pageNumber, int pageCount );

		void RefreshImage();

		void SetImages( List<IImageToProcess> filmStripImages, int selectedImagePosition );

		/// <summary>
		/// Explicitly set the image to be displayed by the viewer. 
		/// </summary>
		/// <param name="imageData"></param>
		void SetImage( Byte[] imageData );

		/// <summary>
		/// Tells the user the current image cannot be rotated at this time.
		/// </summary>
		void NotifyUserNoRotationNow();
	}
}
