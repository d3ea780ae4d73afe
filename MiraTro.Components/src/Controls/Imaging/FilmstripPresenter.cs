/*
 * Keeps a window of thumbnail controls in step with a growing list of generated images and a
 * selected position. SetImages resets state and builds as many thumbnail controls as fit the
 * view's width or as there are inputs, whichever is smaller. It then hands the inputs to the
 * generator, whose ThumbnailGenerated events append images one at a time and refill the window.
 * Its GenerationComplete event applies a selection stored while generation ran. After each refill,
 * control i shows image _firstVisibleImagePosition + i, which SelectThumbnail relies on to find a
 * control. Scrolls, clicks and resizes arrive as view events, and resizes are ignored until the
 * view reports it has loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MiraTro.Components.Imaging;

namespace MiraTro.Components.Controls.Imaging
{
	public class FilmstripPresenter : IFilmstripPresenter
	{
		internal static int _imageIdCounter = 1;

		/// <summary>
		/// Sentinel for no selection; AdjustThumbnails also uses it to mean there is no control to
		/// the left of a new one.
		/// </summary>
		public static int NO_SELECTION_ID = -1;

		/// <summary>
		/// Images received so far, in generator order; every position in this class is an index
		/// into this list.
		/// </summary>
		private readonly List<FilmstripImage> _images = new List<FilmstripImage>();
		private readonly IFilmstripView _filmstripView;
		/// <summary>
		/// Index in _images shown by the first thumbnail control; each scroll moves it by one.
		/// </summary>
		private int _firstVisibleImagePosition;
		private int _selectedImagePosition;
		private Image _selectedImage;

		/// <summary>
		/// Set by the view's FilmstripLoaded event; until then resizes neither add nor remove
		/// controls.
		/// </summary>
		private bool _loaded;
		private Color _thumbnailLabelColor;
		private Color _controlBackgroundColor;
		private List<FilmstripThumbnail> _filmstripThumbnailsList;
		private readonly IThumbnailGenerator _generator;
		/// <summary>
		/// Count given to SetImages, used to size the controls before all thumbnails arrive, since
		/// _images grows one image at a time.
		/// </summary>
		private int _totalImageTobeProcessed;

		#region IFilmstrip

		public event ImageSelectedDelegate ImageSelected = delegate { };

		/// <summary>
		/// LoadFilmstrip returns at once here because no images exist yet.
		/// </summary>
		public FilmstripPresenter(IFilmstripView filmstripView, IThumbnailGenerator generator)
		{
			_filmstripView = filmstripView;
			_generator = generator;

			Initialize();
			LoadFilmstrip();

			//Reset Loaded property to OFF
			_loaded = false;
		}

		private void ThumbnailGeneratedHandler(FilmstripImage entry)
		{
			AddImage(entry);
		}

		public int ThumbnailControlCount
		{
			get { return _filmstripThumbnailsList.Count; }
		}

		public int ImageCount
		{
			get { return _images.Count; }
		}

		private void Initialize()
		{

			_filmstripView.ScrollRequested += FilmstripScrollHandler;
			_filmstripView.ThumbnailClicked += SelectThumbnail;
			_filmstripView.FilmstripResized += FilmstripResizeHandler;
			_filmstripView.FilmstripLoaded += FilmstripLoadHandler;

			_firstVisibleImagePosition = 0;
			// The list must exist before the ControlBackground setter below iterates it; at this
			// point that setter only colours the view, as no controls exist yet.
			_filmstripThumbnailsList = new List<FilmstripThumbnail>();
			_generator.ThumbnailGenerated += ThumbnailGeneratedHandler;
			_generator.GenerationComplete += GenerationCompleteHandler;
			_selectedImage = null;
			_selectedImagePosition = FilmstripPresenter.NO_SELECTION_ID;
			ControlBackground = SystemColors.Control;
		}

		private void GenerationCompleteHandler()
		{
			// Applies a selection that was stored while generation was still running. The stored
			// value is reset first so that PositionIsChanging is true and the selection is applied.
			int storedPosition = _selectedImagePosition;
			_selectedImagePosition = FilmstripPresenter.NO_SELECTION_ID;
			SelectThumbnail(storedPosition);
			// If SelectThumbnail rejected the position, for example because it is past the images
			// generated, the stored value is put back.
			if (_selectedImagePosition == FilmstripPresenter.NO_SELECTION_ID)
				_selectedImagePosition = storedPosition;
		}

		private void FilmstripScrollHandler(ScrollDirection scrollDirection)
		{
			switch (scrollDirection)
			{
				case ScrollDirection.Left:
					ScrollLeft();
					break;
				case ScrollDirection.Right:
					ScrollRight();
					break;
			}
		}

		private void FilmstripResizeHandler(object sender, EventArgs e)
		{
			if (_loaded)
			{
				AdjustThumbnails();
				SetScrollButtonsState();
			}
		}

		private void FilmstripLoadHandler(object sender, EventArgs e)
		{
			//_loaded will be used after the Filmstrip has been loaded already and we don't want it to invoke the Layout method again.
			_loaded = true;
		}

		/// <summary>
		/// The selected position is stored rather than applied, since no images exist yet;
		/// GenerationCompleteHandler applies it when the generator finishes. Controls are built
		/// from the input count so the strip has its final width before images arrive.
		/// </summary>
		public void SetImages(List<IImageToProcess> imagesToProcess, int selectedImagePosition)
		{
			lock (this)
			{
				_firstVisibleImagePosition = 0;
				_selectedImage = null;
				_selectedImagePosition = selectedImagePosition;
				_images.Clear();
				_totalImageTobeProcessed = imagesToProcess.Count;
				CreateFilmstripThumbnailControls(_totalImageTobeProcessed);
				_generator.ProcessImages(imagesToProcess);
			}
		}

		/// <summary>
		/// Appends a generated image and refills the window, returning the new count; the lock
		/// serialises it with SetImages and ClearAllImages.
		/// </summary>
		public int AddImage(FilmstripImage newImage)
		{
			lock (this)
			{
				_images.Add(newImage);
				LoadFilmstrip();
			}
			
			return ImageCount;
		}

		/// <summary>
		/// Refills every control from _images starting at _firstVisibleImagePosition and marks the
		/// one at the selected position.
		/// </summary>
		private void LoadFilmstrip()
		{
			if (ImageCount <= 0) return;

			//Scroll left as needed
			int currentPosition = _firstVisibleImagePosition;
			// Shifts the window left until it no longer runs past the last image, but not below
			// zero; with first 5, four controls and seven images it stops at 3, showing images 3
			// to 6.
			while (currentPosition > 0 &&
				currentPosition + ThumbnailControlCount > ImageCount)
			{
				currentPosition--;
				_firstVisibleImagePosition--;
			}

			for (int i = 0; i < ThumbnailControlCount; i++)
			{
				FilmstripThumbnail thumbnail = _filmstripThumbnailsList[i];
				thumbnail.Selected = (currentPosition == SelectedImagePosition);
				// Controls past the last image keep whatever they showed before; only their
				// Selected flag is updated.
				if ((ImageCount > 0) && (currentPosition < ImageCount))
				{
					thumbnail.Image = _images[currentPosition].Image;
					thumbnail.Position = currentPosition;
				}
				currentPosition++;
			}

			//Set state of Scroll buttons
			SetScrollButtonsState();
		}

		/// <summary>
		/// Fills the newly added control at index with the image after the one its left neighbour
		/// shows, or image 0 for the first control. It returns unchanged when that image has not
		/// been generated yet, and only ever sets Selected, never clears it.
		/// </summary>
		private void LoadThumbnail(int index)
		{
			if ((index >= this.ThumbnailControlCount) || (index < 0) || (index >= this.ImageCount)) return;

			FilmstripThumbnail thumbnail = _filmstripThumbnailsList[index];
			FilmstripThumbnail previousThumbnail;
			int previusPos = 0;
			Image previewsImage = null;

			if (index > 0)
			{
				previousThumbnail = _filmstripThumbnailsList[index - 1];
				int previousThumbnailPosition = previousThumbnail.Position;
				previusPos = previousThumbnailPosition + 1;
				if (previusPos >= this.ImageCount) return;
				
				previewsImage = _images[previusPos].Image;
			}
			else if (this.ImageCount > 0)
			{
				previewsImage = _images[previusPos].Image;
			}

			thumbnail.Visible = true;
			if (previewsImage != null)
			{
				thumbnail.Image = previewsImage;
				thumbnail.Position = previusPos;
			}
			else
			{
				throw new Exception("Could not create a thumbnail for the image.");
			}

			if (_selectedImagePosition == previusPos)
				thumbnail.Selected = true;
		}

		/// <summary>
		/// Grows or shrinks the control list toward the smaller of the width-based count and the
		/// input count.
		/// </summary>
		private void AdjustThumbnails()
		{
			//Here we'll have to
			// 1. Add or remove as many thumbnails as needed.
			// 2. Populate the appropriate thumbnails with the cached images.
			if ((ThumbnailControlCount < _filmstripView.NumberOfThumbnailsBasedOnAvailableWidth) && (ThumbnailControlCount < _totalImageTobeProcessed))
			{
				while ((ThumbnailControlCount < _filmstripView.NumberOfThumbnailsBasedOnAvailableWidth) && (ThumbnailControlCount < _totalImageTobeProcessed))
				{
					int previousThumbnailPosition = NO_SELECTION_ID;
					if (ThumbnailControlCount > 0)
					{
						FilmstripThumbnail previousThumbnail = _filmstripThumbnailsList[ThumbnailControlCount - 1];
						previousThumbnailPosition = previousThumbnail.Position;
					}

					//Add new Thumbnail control
					int controlIndex = AddThumbnailToControl();

					// When the left neighbour already shows the last input image there is no next
					// image to load, so the window shifts left instead; with ten inputs and
					// controls showing 7 to 9, adding one makes them show 6 to 9.
					if ((NO_SELECTION_ID != previousThumbnailPosition) && (_totalImageTobeProcessed == previousThumbnailPosition + 1))
					{
						//This is the case where we may load the thumbnails from the rigth.
						ScrollLeft();
					}
					else
					{
						LoadThumbnail(controlIndex);
					}
				}
			}
			else if (ThumbnailControlCount > _filmstripView.NumberOfThumbnailsBasedOnAvailableWidth ||
			   ThumbnailControlCount > _totalImageTobeProcessed)
			{
				//Remove some thumbnails
				while ((ThumbnailControlCount > _filmstripView.NumberOfThumbnailsBasedOnAvailableWidth) || 
					(ThumbnailControlCount > _totalImageTobeProcessed))
				{
					// Controls are removed only from the right end, so the window's start is
					// unchanged.
					RemoveLastThumbnailFromControl();
				}
			}
			SetScrollButtonsState();
		}

		public void ClearAllImages()
		{
			lock (this)
			{
				ClearSelection();

				_images.Clear();
				_firstVisibleImagePosition = 0;

				LoadFilmstrip();
			}
		}

		/// <summary>
		/// Does nothing, and raises no event, when there are no controls; otherwise clears every
		/// flag and raises ImageSelected with NO_SELECTION_ID.
		/// </summary>
		public void ClearSelection()
		{
			if (this.ThumbnailControlCount == 0) return;

			//Unselect every thumbnail
			foreach (FilmstripThumbnail thumbnail in _filmstripThumbnailsList)
			{
				thumbnail.Selected = false;
			}

			//Reset selection counter
			_selectedImagePosition = FilmstripPresenter.NO_SELECTION_ID;
			_selectedImage = null;

			ImageSelected(FilmstripPresenter.NO_SELECTION_ID);
		}


		/// <summary>
		/// The new control is appended after all existing ones, and its index is passed to the view
		/// as its place in the strip.
		/// </summary>
		private int AddThumbnailToControl()
		{
			int imageCountPosition = ThumbnailControlCount; // If there's no element, the position will be 0.

            FilmstripThumbnail newlyCreatedThumbnail = _filmstripView.AddNewThumbnailControl(imageCountPosition, _thumbnailLabelColor);

			_filmstripThumbnailsList.Add(newlyCreatedThumbnail);
			
			//Here we will return the FilmstripThumbnailsList index for the last created in order to load the image if needed
			return (ThumbnailControlCount - 1);
		}

		/// <summary>
		/// Scrolls the position into view first; only if it differs from the current selection does
		/// it move the highlight and raise ImageSelected. The control index is position -
		/// _firstVisibleImagePosition.
		/// </summary>
		private void SelectThumbnail(int position)
		{
			if (ThereAreNoImagesAvailable() || !PositionIsWithinRangeOfAvailableImages(position) || ThereAreNoThumbnailControls()) return;

			EnsureThumbnailIsVisible(position);
			if (PositionIsChanging(position))
			{
				UnselectAllThumbnails();
				_filmstripThumbnailsList[position - _firstVisibleImagePosition].Selected = true;
				Image image = _images[position].Image;
				_selectedImage = image;
				_selectedImagePosition = position;
				ImageSelected.Invoke(_selectedImagePosition);
			}
		}

		private bool PositionIsChanging(int position)
		{
			return (position != _selectedImagePosition);
		}

		private bool ThereAreNoThumbnailControls()
		{
			return _filmstripThumbnailsList.Count == 0;
		}

		private bool ThereAreNoImagesAvailable()
		{
			return ImageCount == 0;
		}

		private bool PositionIsWithinRangeOfAvailableImages(int position)
		{
			return position >= 0 && position < ImageCount;
		}

		private void UnselectAllThumbnails()
		{
			foreach (FilmstripThumbnail thumbnail in _filmstripThumbnailsList)
				thumbnail.Selected = false;
		}

		/// <summary>
		/// Scrolls one step at a time, each step refilling the window, until some control shows the
		/// position; callers have already checked that it is a valid image index.
		/// </summary>
		private void EnsureThumbnailIsVisible(int position)
		{
			while (!IsThumbnailCurrentlyVisible(position))
			{
				int firstPosition = _filmstripThumbnailsList[0].Position;
				int lastPosition = _filmstripThumbnailsList[ThumbnailControlCount - 1].Position;
				if (position > lastPosition)
				{
					this.ScrollRight();
				}
				else if (position < firstPosition)
				{
					this.ScrollLeft();
				}
			}
		}

		private bool IsThumbnailCurrentlyVisible(int position)
		{
			bool isVisible = false;
			foreach (FilmstripThumbnail thumbnail in _filmstripThumbnailsList)
			{
				if (thumbnail.Position == position)
				{
					isVisible = true;
					break;
				}
			}
			return isVisible;
		}

		private void CreateFilmstripThumbnailControls(int countOfImagesToDisplay)
		{
			_filmstripThumbnailsList.Clear();
			_filmstripView.ClearThumbnailControls();

			int thumbnailsBasedOnAvailWidth = _filmstripView.NumberOfThumbnailsBasedOnAvailableWidth;

			int loop = Math.Min(thumbnailsBasedOnAvailWidth, countOfImagesToDisplay);

			for (int i = 0; i < loop; i++)
			{
				AddThumbnailToControl();
			}
		}

		private void RemoveLastThumbnailFromControl()
		{
			_filmstripThumbnailsList.RemoveAt(ThumbnailControlCount - 1);
			_filmstripView.RemoveLastThumbnailFromControl();
		}

		/// <summary>
		/// When every image fits, both buttons are off; otherwise left is off at the start of the
		/// list and right is off when the last control shows the last image.
		/// </summary>
		private void SetScrollButtonsState()
		{
			if (ThumbnailControlCount >= ImageCount)
			{
				_filmstripView.SetBtnScrollLeftEnabled(false);
				_filmstripView.SetBtnScrollRightEnabled(false);
				return;
			}

			if (_firstVisibleImagePosition == 0)
			{
				//First image visible
				_filmstripView.SetBtnScrollLeftEnabled(false);
				_filmstripView.SetBtnScrollRightEnabled(true);
			}
			else if (ImageCount == _firstVisibleImagePosition + ThumbnailControlCount)
			{
				//Last image visible
				_filmstripView.SetBtnScrollLeftEnabled(true);
				_filmstripView.SetBtnScrollRightEnabled(false);
			}
			else
			{
				_filmstripView.SetBtnScrollLeftEnabled(true);
				_filmstripView.SetBtnScrollRightEnabled(true);
			}
		}

		/// <summary>
		/// Neither scroll method checks bounds itself. SetScrollButtonsState is called again
		/// because LoadFilmstrip skips it when there are no images.
		/// </summary>
		private void ScrollRight()
		{
			_firstVisibleImagePosition++;
			LoadFilmstrip();
			SetScrollButtonsState();
		}

		private void ScrollLeft()
		{
			_firstVisibleImagePosition--;
			LoadFilmstrip();
			SetScrollButtonsState();
		}

		public Image SelectedImage
		{
			get { return _selectedImage; }
			// Replaces the image at the selected position in _images and, if that position is on
			// screen, in its control; SelectedImagePosition must be a valid index, since it
			// indexes _images directly.
			set
			{
				_selectedImage = value;

				_images[SelectedImagePosition].Image = value;

				for (int i = 0; i < ThumbnailControlCount; ++i)
				{
					if (_filmstripThumbnailsList[i].Position == SelectedImagePosition)
					{
						_filmstripThumbnailsList[i].Image = value;
						return;
					}
				}
			}
		}

		public int SelectedImagePosition
		{
			get { return _selectedImagePosition; }
			// NO_SELECTION_ID clears the selection, and a position among loaded images is selected
			// at once. A later position is stored while the generator runs, for
			// GenerationCompleteHandler to apply; otherwise the value is ignored.
			set
			{
				if (FilmstripPresenter.NO_SELECTION_ID == value)
				{
					ClearSelection();
				}
				else if (ImageCount > value)
				{
					SelectThumbnail(value);
				}
				else if (_generator.IsGenerating)
				{
					//We are performing the selection operation while the generator is still working - so we must save
					// the selection until the task os done ( in technical term this is called a kluge) .
					_selectedImagePosition = value;
				}
			}
		}

		public Color ThumbnailLabelColor
		{
			get { return _thumbnailLabelColor; }
			// Controls created later also get this colour, since AddThumbnailToControl passes it
			// to the view.
			set
			{
				_thumbnailLabelColor = value;

				foreach (FilmstripThumbnail thumbnail in _filmstripThumbnailsList)
				{
					thumbnail.NumberLabelColor = _thumbnailLabelColor;
				}
			}
		}

		public Color ControlBackground
		{
			get { return _controlBackgroundColor; }
			set
			{
				_controlBackgroundColor = value;
				_filmstripView.SetControlBackgroundColor(value);

				foreach (FilmstripThumbnail thumbnail in _filmstripThumbnailsList)
				{
					thumbnail.BackColor = _controlBackgroundColor;
				}
			}
		}

        public bool Visible
        {
            get { return _filmstripView.Visible; }
            set { _filmstripView.Visible = value; }
        }

		#endregion
	}

}
