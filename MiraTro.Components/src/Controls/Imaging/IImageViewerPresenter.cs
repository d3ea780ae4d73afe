/*
 * Presenter contract for an image viewer. It passes on mouse and button-click events from the
 * viewer's controls, rotates the shown image, and sets either a single image or a filmstrip list.
 * It also holds the page number and count, filmstrip visibility and the selected position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MiraTro.Components.Imaging;

namespace MiraTro.Components.Controls.Imaging
{
	public interface IImageViewerPresenter
	{
		event MouseEventHandler MouseMove;
		event MouseEventHandler MouseUp;
		event MouseEventHandler MouseDown;
		event ImageViewerPresenter.ImageRotatedDelegate ImageRotated;
		event ImageSelectedDelegate ImageSelected;
		event ImageViewerControls.ButtonClickDelegate DeleteClicked;
		event ImageViewerControls.ButtonClickDelegate ReorderClicked;
		event ImageViewerControls.ButtonClickDelegate PageBackwardClicked;
		event ImageViewerControls.ButtonClickDelegate PageForwardClicked;
		event ImageViewerControls.ButtonClickDelegate AdjustImageClicked;
		event ImageViewerControls.ButtonClickDelegate RotateLeftClicked;
		event ImageViewerControls.ButtonClickDelegate RotateRightClicked;

		/// <summary>
		/// Write-only, so callers can switch the multi-page controls on or off but cannot read
		/// their state back.
		/// </summary>
		bool MultiPageControlsEnabled { set; }

		int PageNumber { get; set; }

		int PageCount { get; set; }

		bool FilmstripVisibility { get; set; }

		int SelectedImagePosition { get; set; }

		void RotateLeft();

		void RotateRight();

		/// <summary>
		/// Explicitly set the image to be displayed by the viewer. 
		/// </summary>
		/// <param name="imageData"></param>
		void SetImage( Byte[] imageData );

		/// <summary>
		/// Loads a filmstrip list and marks which position in it starts selected.
		/// </summary>
		void SetImages( List<IImageToProcess> filmStripImages, int selectedImagePosition );
	}
}
