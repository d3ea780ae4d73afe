/*
 * Holds one encoded image as a byte array, along with a page index and a page number. Picture
 * facts such as size, resolution and bit depth decode the bytes with System.Drawing on every read.
 * Format, compression and blank detection each create and release a native facade or detector per
 * call. Every edit (crop, resize, rotate, zoom, binarize, enhance) creates a short-lived Neat
 * worker that replaces m_imageData through ref, and Convert and Save(format) replace it with a new
 * encoding, so later reads see the changed image. Every Load path ends in Load(byte[]), which
 * resets the page index to 0 and the page number to 1.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PriteNia.Common;

namespace PriteNia.Imaging.Neat
{
	/// <summary>
	/// An encoded page image. The picture facts are read with System.Drawing; every change runs
	/// through the Neat imaging commands and replaces the encoded bytes this object holds.
	/// </summary>
	public class NeatImage : INeatImage
	{
		private byte[] m_imageData;
		/// <summary>
		/// Only Encode reads this value, and it passes it to every converter it creates.
		/// </summary>
		private int m_jpegQuality = 100;
		private int m_pageIndex;
		private int m_pageNumber = 1;


		#region Constructors
		/// <summary>
		/// Leaves m_imageData null; ImageFormat, CompressionLevel, the decoding properties and
		/// every edit need a Load first.
		/// </summary>
		public NeatImage()
		{
		}

		public NeatImage(string imagePath)
		{
			Load(imagePath);
		}

		public NeatImage(byte[] imageData)
		{
			Load(imageData);
		}

		public NeatImage(Stream imageStream)
		{
			Load(imageStream);
		}

		public NeatImage(Image image)
		{
			Load(image);
		}
		#endregion



		#region Properties
		/// <summary>
		/// Returns the held array itself, so a caller that writes into it changes this image.
		/// </summary>
		public byte[] ImageData
		{
			get { return m_imageData; }
		}

		public int Height
		{
			// Each of these properties decodes the bytes into a new Image, reads one value and
			// disposes it, so reading Width and then Height decodes twice.
			get { using (Image image = ToImage()) return image.Height; }
		}

		public int Width
		{
			get { using (Image image = ToImage()) return image.Width; }
		}

		public Size Size
		{
			get { using (Image image = ToImage()) return image.Size; }
		}

		public int HorizontalResolution
		{
			// Rounded to the nearest integer, so 299.7 dpi reads as 300.
			get { using (Image image = ToImage()) return (int)Math.Round(image.HorizontalResolution); }
		}

		public int VerticalResolution
		{
			get { using (Image image = ToImage()) return (int)Math.Round(image.VerticalResolution); }
		}

		public int BitDepth
		{
			// Bits per pixel of the decoded format; Format24bppRgb, for example, gives 24.
			get { using (Image image = ToImage()) return Image.GetPixelFormatSize(image.PixelFormat); }
		}

		public NeatImageFormat ImageFormat
		{
			// Detected by the native engine on each read, not cached.
			get { return GetFormat(m_imageData); }
		}

		/// <summary>
		/// The compression the engine finds in the encoded data.
		/// </summary>
		public int CompressionLevel
		{
			get
			{
				int factor;
				IntPtr facade = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
				try
				{
					// The facade is released in the finally block even when HandleInteropError
					// throws.
					ImagingInterop.Instance.HandleInteropError(ImagingInterop.Instance.ncDetectCompressionFactorBuffer(facade, m_imageData, m_imageData.Length, out factor));
				}
				finally
				{
					ImagingInterop.Instance.ncDisposeNCImageFacadeObj(out facade);
				}
				return factor;
			}
		}

		public bool IsBlankPage
		{
			// Creates and disposes a detector, and with it a native facade, on every read.
			get { using (var detector = new NeatBlankPageDetector()) return detector.IsBlankPage(m_imageData); }
		}

		public int PageIndex
		{
			get { return m_pageIndex; }
		}

		public int PageNumber
		{
			get { return m_pageNumber; }
		}
		#endregion



		#region Image Operations
		public void Crop()
		{
			// Passing by ref lets the cropper replace the array with the edited encoding.
			using (var cropper = new NeatImageCropper()) cropper.Execute(ref m_imageData);
		}

		public void Crop(Rectangle cropRegion)
		{
			using (var cropper = new NeatImageCropper()) cropper.Execute(ref m_imageData, cropRegion);
		}

		public void Resize(int width, int height)
		{
			using (var resizer = new NeatImageResizer()) resizer.Resize(ref m_imageData, width, height);
		}

		public void Rotate(double rotationAngle)
		{
			using (var rotator = new NeatImageRotator()) rotator.Rotate(ref m_imageData, rotationAngle);
		}

		public void Rotate(ImageRotation rotation, int slope)
		{
			using (var rotator = new NeatImageRotator()) rotator.Rotate(ref m_imageData, rotation, slope);
		}

		public void Zoom(double zoomFactor)
		{
			using (var zoomer = new NeatImageZoomer()) zoomer.Zoom(ref m_imageData, zoomFactor);
		}

		public void Binarize()
		{
			using (var binarizer = new NeatImageAutoBinarizer()) binarizer.Execute(ref m_imageData);
		}

		public void Enhance()
		{
			using (var enhancer = new NeatImageEnhancer()) enhancer.Execute(ref m_imageData);
		}

		/// <summary>
		/// Quality used when the image is next encoded as JPEG.
		/// </summary>
		public void SetJPEGCompressionQuality(int quality)
		{
			// No range check is made here; the value takes effect at the next encode.
			m_jpegQuality = quality;
		}

		public void Convert(NeatImageFormat desiredFormat)
		{
			// Encode reads the current format from the old bytes before they are replaced.
			m_imageData = Encode(desiredFormat);
		}
		#endregion



		#region Load / Save
		/// <summary>
		/// The native validator checks the file before it is read into memory.
		/// </summary>
		public void Load(string imagePath)
		{
			// The engine refuses a file that holds no image it can read.
			IntPtr facade = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
			try
			{
				bool valid;
				NeatImageFormat format;
				ImagingInterop.Instance.HandleInteropError(ImagingInterop.Instance.ncValidateImageFormat(facade, imagePath, out valid, out format));
				// An unreadable file ends with InvalidDataException, and the image keeps whatever
				// it held before.
				if (!valid) throw new InvalidDataException("The file is not an image: " + imagePath);
			}
			finally
			{
				ImagingInterop.Instance.ncDisposeNCImageFacadeObj(out facade);
			}
			// Load(byte[]) resets the page index to 0 and the page number to 1.
			Load(File.ReadAllBytes(imagePath));
		}

		/// <summary>
		/// The engine hands the page back encoded in the format of the file.
		/// </summary>
		public void LoadPage(string imagePath, int pageIndex)
		{
			IntPtr facade = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
			try
			{
				// The format comes from the whole file read into memory, while the engine reads
				// the page itself from the path.
				NeatImageFormat format = GetFormat(File.ReadAllBytes(imagePath));
				IntPtr page;
				int pageLength;
				ImagingInterop.Instance.HandleInteropError(ImagingInterop.Instance.ncLoadImagePage(facade, imagePath, pageIndex, format, out page, out pageLength));
				byte[] pageData = new byte[pageLength];
				// The native buffer is copied into a managed array before ncFreeMemory releases
				// it.
				System.Runtime.InteropServices.Marshal.Copy(page, pageData, 0, pageLength);
				ImagingInterop.Instance.ncFreeMemory(page);
				m_pageNumber = ImagingInterop.Instance.ncGetPageNumber(facade, imagePath);
				Load(pageData);
				// Set after Load, because Load resets the page index to 0.
				m_pageIndex = pageIndex;
			}
			finally
			{
				ImagingInterop.Instance.ncDisposeNCImageFacadeObj(out facade);
			}
		}

		public void Load(byte[] imageData)
		{
			// The array is kept by reference, not copied.
			if (imageData == null) throw new ArgumentNullException("imageData");
			m_imageData = imageData;
			m_pageIndex = 0;
			m_pageNumber = 1;
		}

		public void Load(Stream imageStream)
		{
			using (var memoryStream = new MemoryStream())
			{
				// Copies from the stream's current position to its end.
				imageStream.CopyTo(memoryStream);
				Load(memoryStream.ToArray());
			}
		}

		public void Load(Image image)
		{
			using (var memoryStream = new MemoryStream())
			{
				// An image whose RawFormat is MemoryBmp, such as a bitmap built in memory, is
				// saved as PNG; any other image keeps its own format.
				image.Save(memoryStream, image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.MemoryBmp.Guid ? System.Drawing.Imaging.ImageFormat.Png : image.RawFormat);
				Load(memoryStream.ToArray());
			}
		}

		public void Save(string imagePath, NeatImageFormat desiredFormat)
		{
			// Encodes to the file without changing the held bytes, unlike Save(NeatImageFormat),
			// which keeps the new encoding.
			File.WriteAllBytes(imagePath, Encode(desiredFormat));
		}

		public void Save(Stream imageStream, NeatImageFormat desiredFormat)
		{
			byte[] data = Encode(desiredFormat);
			// Writes at the stream's current position and leaves the stream open.
			imageStream.Write(data, 0, data.Length);
		}

		/// <summary>
		/// Encodes the image in the given format (JPEG at the set quality), keeps that encoding and
		/// returns it as a System.Drawing image.
		/// </summary>
		public Image Save(NeatImageFormat desiredFormat)
		{
			// The caller owns the returned Image and must dispose it.
			m_imageData = Encode(desiredFormat);
			return ToImage();
		}
		#endregion



		#region Helpers
		private byte[] Encode(NeatImageFormat desiredFormat)
		{
			IImageConverter converter;
			var factory = new NeatImageConverterFactory();
			// Any other format throws NotSupportedException before a converter is created.
			switch (desiredFormat)
			{
				case NeatImageFormat.Jpeg: converter = factory.CreateJpegConverter(); break;
				case NeatImageFormat.Bitmap: converter = factory.CreateBitmapConverter(); break;
				case NeatImageFormat.Tiff: converter = factory.CreateTiffConverter(); break;
				case NeatImageFormat.Gif: converter = factory.CreateGifConverter(); break;
				case NeatImageFormat.Png: converter = factory.CreatePngConverter(); break;
				default: throw new NotSupportedException("Unsupported image format: " + desiredFormat);
			}
			using (converter)
			{
				// The quality is set on whichever converter was chosen.
				converter.SetCompressionQuality(m_jpegQuality);
				// The source format is detected afresh so the converter knows what it is decoding.
				return converter.Convert(m_imageData, ImageFormat);
			}
		}

		private static NeatImageFormat GetFormat(byte[] imageData)
		{
			NeatImageFormat format;
			IntPtr facade = ImagingInterop.Instance.ncCreateNCImageFacadeObj();
			try
			{
				// A null buffer fails at imageData.Length; the finally block still releases the
				// facade.
				ImagingInterop.Instance.HandleInteropError(ImagingInterop.Instance.ncGetImageFormatFromBuffer(facade, imageData, imageData.Length, out format));
			}
			finally
			{
				ImagingInterop.Instance.ncDisposeNCImageFacadeObj(out facade);
			}
			return format;
		}

		private Image ToImage()
		{
			// The stream stays open because System.Drawing needs it for the whole life of the
			// returned Image.
			return Image.FromStream(new MemoryStream(m_imageData));
		}
		#endregion



		#region Dispose
		public void Dispose()
		{
			// Only drops the byte array; no native object outlives the call that created it.
			m_imageData = null;
		}
		#endregion
	}
}
