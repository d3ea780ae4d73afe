/*
 * Builds thumbnails for a list of images on a background thread, raising ThumbnailGenerated once
 * per image and GenerationComplete after the last one. ProcessImages first aborts any running
 * worker and then starts a new thread with a freshly generated name. Each worker compares its own
 * name with the current _processingThread, so a superseded worker stops raising events. A
 * thumbnail that fails to build or convert is replaced by the placeholder resource image. Both
 * events fire on the worker thread, not the caller's.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;
using MiraTro.Components.Controls.Imaging;
using MiraTro.Components.Properties;

namespace MiraTro.Components.Imaging {
	public class ThumbnailGenerator : IThumbnailGenerator {
		private readonly IImageProcessing _imageProcessor;
		private readonly int _width;
		private readonly int _height;
		private string currentThreadGuid;

		private Thread _processingThread;

		/// <summary>
		/// Empty delegate initializers let the worker raise these events without a null check.
		/// </summary>
		public event FilmstripImageGeneratedDelegate ThumbnailGenerated = delegate { };
		public event MethodInvoker GenerationComplete = delegate { };

		public bool IsGenerating {
			get { return _processingThread != null && _processingThread.IsAlive; }
		}

		public ThumbnailGenerator(IImageProcessing imageProcessor, int width, int height) {
			_imageProcessor = imageProcessor;
			_width = width;
			_height = height;
		}

		public void ProcessImages(List<IImageToProcess> imagesToProcess) {
			StopProcessingImages();
			BeginProcessing(imagesToProcess);
		}

		// This is the method that will called by the thread
		private void BackgroundImageProcessingMethod(object images) {
			List<IImageToProcess> imagesToProcess = (List<IImageToProcess>)images;

			foreach (var imageToProcess in imagesToProcess) {
				Image thumbnailImage;

				try {
					byte[] processedImage = _imageProcessor.CreateThumbnail(imageToProcess.ImageData, _width, _height);
					thumbnailImage = _imageProcessor.ConvertToImage(processedImage);
				} catch (Exception) {
					thumbnailImage = Resources.Preview_not_available;
				}

				FilmstripImage previewImage = new FilmstripImage(imageToProcess.Id, thumbnailImage);
				
				// Checked after the thumbnail is built and before raising the event, so a worker
				// replaced by a later ProcessImages call drops its result and exits the loop.
				if (IsCorrectThread == false)
					break;

				ThumbnailGenerated(previewImage);
			}

			// A worker that was superseded or stopped skips the completion event.
			if (IsCorrectThread)
				GenerationComplete();
		}

		private static Image Convert(byte[] image) {
			Image result;

			using (MemoryStream memoryStream = new MemoryStream(image))
				result = Image.FromStream(memoryStream);

			return result;
		}

		private bool IsCorrectThread {
			get {
				if (_processingThread == null)
					return false;

				// Thread names carry a per-run Guid, so only the thread started by the latest
				// BeginProcessing call matches.
				return Thread.CurrentThread.Name == _processingThread.Name;
			}
		}

		private void BeginProcessing(List<IImageToProcess> imagesToProcess) {
			_processingThread = new Thread(new ParameterizedThreadStart(BackgroundImageProcessingMethod));
			currentThreadGuid = Guid.NewGuid().ToString();
			// The Guid prefix makes each run's name unique, which IsCorrectThread depends on.
			_processingThread.Name = currentThreadGuid + "-ThumbnailGenerator";
			// Background threads do not keep the process alive on shutdown.
			_processingThread.IsBackground = true;
			_processingThread.Start(imagesToProcess);
		}

		private void StopProcessingImages() {
			if (_processingThread != null && _processingThread.IsAlive) {
				_processingThread.Abort();
				// Clearing the field makes IsCorrectThread false for the aborted worker.
				_processingThread = null;
			}
		}
	}
}
