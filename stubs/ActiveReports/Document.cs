// Stand-in for DataDynamics ActiveReports: the rendered document, its pages (each a list of drawn items in
// inches) and printing through Windows Forms printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DataDynamics.ActiveReports.Document
{
	public enum PageOrientation { Default, Portrait, Landscape }

	/// <summary>
	/// The printer a document goes to. An empty name means the system's default printer.
	/// </summary>
	public class Printer
	{
		private string _printerName;

		public string PrinterName
		{
			get
			{
				if (_printerName == null)
				{
					try { _printerName = new PrinterSettings().PrinterName ?? ""; }
					catch (Exception) { _printerName = ""; }
				}
				return _printerName;
			}
			set { _printerName = value ?? ""; }
		}
	}

	public class Document
	{
		private readonly PagesCollection _pages = new PagesCollection();
		private readonly Printer _printer = new Printer();

		public PagesCollection Pages { get { return _pages; } }
		public Printer Printer { get { return _printer; } }

		/// <summary>
		/// Prints every page (or the range picked in the print dialog) on Printer.PrinterName, on the paper of
		/// the first page. Returns false when the dialog is cancelled.
		/// </summary>
		public bool Print(bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread)
		{
			using (PrintDocument oPrintDocument = new PrintDocument())
			{
				oPrintDocument.DocumentName = "Report";
				oPrintDocument.PrintController = new StandardPrintController();
				if (Printer.PrinterName.Length > 0)
					oPrintDocument.PrinterSettings.PrinterName = Printer.PrinterName;
				oPrintDocument.PrinterSettings.MinimumPage = 1;
				oPrintDocument.PrinterSettings.MaximumPage = Math.Max(1, _pages.Count);

				if (showPrintDialog)
				{
					using (PrintDialog oDialog = new PrintDialog())
					{
						oDialog.Document = oPrintDocument;
						oDialog.AllowSomePages = true;
						if (oDialog.ShowDialog() != DialogResult.OK)
							return false;
					}
				}

				int iFirst = 0, iLast = _pages.Count - 1;
				if (oPrintDocument.PrinterSettings.PrintRange == PrintRange.SomePages)
				{
					iFirst = Math.Max(0, oPrintDocument.PrinterSettings.FromPage - 1);
					iLast = Math.Min(iLast, oPrintDocument.PrinterSettings.ToPage - 1);
				}
				if (iFirst > iLast)
					return true;

				// Mono prints every page of a job on the paper the job starts with (it takes no page's own settings),
				// and a landscape job comes out of CUPS with its pages after the first turned: the job goes on the
				// first page's paper upright, and a landscape page is turned onto it, as printers print landscape.
				int iCurrent = iFirst;
				SizeF oPaper = new SizeF(Math.Min(_pages[iFirst].Width, _pages[iFirst].Height), Math.Max(_pages[iFirst].Width, _pages[iFirst].Height));
				oPrintDocument.DefaultPageSettings.Landscape = false;
				oPrintDocument.DefaultPageSettings.PaperSize = new PaperSize("Report", (int)(oPaper.Width * 100), (int)(oPaper.Height * 100));
				oPrintDocument.PrintPage += (sender, e) =>
				{
					// The page goes to the printer as a 200 dpi image, in the printer graphics' hundredths of an
					// inch, pulled back from the printable area's corner to the paper's corner.
					Page oPage = _pages[iCurrent];
					GraphicsState oState = e.Graphics.Save();
					e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
					if (oPage.Orientation == PageOrientation.Landscape)
					{
						e.Graphics.TranslateTransform(0, oPaper.Height * 100f);
						e.Graphics.RotateTransform(-90);
					}
					using (Bitmap oImage = oPage.ToBitmap(200))
						e.Graphics.DrawImage(oImage, new RectangleF(0, 0, oPage.Width * 100f, oPage.Height * 100f));
					e.Graphics.Restore(oState);
					iCurrent++;
					e.HasMorePages = iCurrent <= iLast;
				};
				oPrintDocument.Print();
			}
			return true;
		}
	}

	public class PagesCollection : IEnumerable
	{
		private readonly List<Page> _pages = new List<Page>();

		public int Count { get { return _pages.Count; } }
		public Page this[int index] { get { return _pages[index]; } }

		public void Add(Page page) { _pages.Add(page); }
		public void Insert(int index, Page page) { _pages.Insert(index, page); }
		public void RemoveAt(int index) { _pages.RemoveAt(index); }
		internal void Clear() { _pages.Clear(); }

		public void AddRange(PagesCollection pages)
		{
			_pages.AddRange(pages._pages);
		}

		public IEnumerator GetEnumerator() { return _pages.GetEnumerator(); }
	}

	/// <summary>
	/// One laid-out page: its size in inches and what is drawn on it.
	/// </summary>
	public class Page
	{
		internal readonly List<PageItem> Items = new List<PageItem>();

		internal Page(float width, float height, PageOrientation orientation)
		{
			Width = width;
			Height = height;
			Orientation = orientation;
		}

		public float Width { get; private set; }
		public float Height { get; private set; }
		public PageOrientation Orientation { get; private set; }

		/// <summary>The page drawn on white at the given resolution.</summary>
		internal Bitmap ToBitmap(int dpi)
		{
			Bitmap oBitmap = new Bitmap((int)(Width * dpi), (int)(Height * dpi), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			oBitmap.SetResolution(dpi, dpi);
			using (Graphics oGraphics = Graphics.FromImage(oBitmap))
			{
				oGraphics.Clear(Color.White);
				Draw(oGraphics, new RectangleF(0, 0, Width, Height));
			}
			return oBitmap;
		}

		/// <summary>
		/// Draws the page into bounds given in inches of the graphics' device (its DPI), whatever its page unit.
		/// Items are drawn in device pixels (the platform's text drawing does not follow other units).
		/// </summary>
		public void Draw(Graphics graphics, RectangleF bounds)
		{
			GraphicsUnit eUnit = graphics.PageUnit;
			try
			{
				graphics.PageUnit = GraphicsUnit.Pixel;
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				Canvas oCanvas = new Canvas(graphics, bounds.X * graphics.DpiX, bounds.Y * graphics.DpiY,
					bounds.Width / Width * graphics.DpiX, bounds.Height / Height * graphics.DpiY);
				foreach (PageItem oItem in Items)
					oItem.Draw(oCanvas);
			}
			finally
			{
				graphics.PageUnit = eUnit;
			}
		}
	}

	/// <summary>Maps page inches to the device pixels of a graphics.</summary>
	internal class Canvas
	{
		public readonly Graphics Graphics;
		private readonly float _x, _y, _scaleX, _scaleY;

		public Canvas(Graphics graphics, float x, float y, float scaleX, float scaleY)
		{
			Graphics = graphics;
			_x = x;
			_y = y;
			_scaleX = scaleX;
			_scaleY = scaleY;
		}

		public RectangleF Map(RectangleF inches)
		{
			return new RectangleF(_x + inches.X * _scaleX, _y + inches.Y * _scaleY, inches.Width * _scaleX, inches.Height * _scaleY);
		}

		public PointF Map(PointF inches)
		{
			return new PointF(_x + inches.X * _scaleX, _y + inches.Y * _scaleY);
		}

		/// <summary>The font at the page's scale, in points of this device.</summary>
		public Font Scale(Font font)
		{
			return new Font(font.FontFamily, Math.Max(font.SizeInPoints * _scaleY / Graphics.DpiY, 0.5f), font.Style, GraphicsUnit.Point);
		}

		public Pen Pen(Color color, float weightInPoints, LineStyle style)
		{
			Pen oPen = new Pen(color, Math.Max(weightInPoints, 0.5f) / 72f * _scaleY);
			switch (style)
			{
				case LineStyle.Dash: oPen.DashStyle = DashStyle.Dash; break;
				case LineStyle.Dot: oPen.DashStyle = DashStyle.Dot; break;
				case LineStyle.DashDot: oPen.DashStyle = DashStyle.DashDot; break;
				case LineStyle.DashDotDot: oPen.DashStyle = DashStyle.DashDotDot; break;
			}
			return oPen;
		}
	}

	#region Drawn items (inches)

	internal abstract class PageItem
	{
		public RectangleF Bounds;

		public abstract void Draw(Canvas canvas);

		public virtual void Offset(float dx, float dy)
		{
			Bounds.Offset(dx, dy);
		}

		internal static bool IsShown(Color color)
		{
			return !color.IsEmpty && color.A != 0;
		}
	}

	internal class TextItem : PageItem
	{
		public string Text;
		public Font Font;
		public TextAlignment Alignment;

		public override void Draw(Canvas canvas)
		{
			using (Font oFont = canvas.Scale(Font))
			using (StringFormat oFormat = MakeFormat(Alignment))
				canvas.Graphics.DrawString(Text, oFont, Brushes.Black, canvas.Map(Bounds), oFormat);
		}

		internal static StringFormat MakeFormat(TextAlignment alignment)
		{
			StringFormat oFormat = new StringFormat();
			oFormat.Alignment = alignment == TextAlignment.Center ? StringAlignment.Center
				: alignment == TextAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
			oFormat.Trimming = StringTrimming.Character;
			return oFormat;
		}
	}

	internal class BoxItem : PageItem
	{
		public Color BackColor;
		public Color LineColor;
		public LineStyle LineStyle;
		public float LineWeight;

		public override void Draw(Canvas canvas)
		{
			RectangleF oBounds = canvas.Map(Bounds);
			if (IsShown(BackColor))
				using (Brush oBack = new SolidBrush(BackColor))
					canvas.Graphics.FillRectangle(oBack, oBounds);
			if (LineStyle == LineStyle.Transparent || !IsShown(LineColor))
				return;
			using (Pen oPen = canvas.Pen(LineColor, LineWeight, LineStyle))
				canvas.Graphics.DrawRectangle(oPen, oBounds.X, oBounds.Y, oBounds.Width, oBounds.Height);
		}
	}

	internal class LineItem : PageItem
	{
		public PointF From, To;

		public override void Offset(float dx, float dy)
		{
			base.Offset(dx, dy);
			From = new PointF(From.X + dx, From.Y + dy);
			To = new PointF(To.X + dx, To.Y + dy);
		}

		public override void Draw(Canvas canvas)
		{
			using (Pen oPen = canvas.Pen(Color.Black, 1f, LineStyle.Solid))
				canvas.Graphics.DrawLine(oPen, canvas.Map(From), canvas.Map(To));
		}
	}

	internal class ImageItem : PageItem
	{
		public Image Image;
		public SizeModes SizeMode;
		public PictureAlignment Alignment;
		public BoxItem Border;

		public override void Offset(float dx, float dy)
		{
			base.Offset(dx, dy);
			if (Border != null) Border.Offset(dx, dy);
		}

		/// <summary>Where the image goes inside Bounds, in inches, by size mode and alignment.</summary>
		public RectangleF ImageBounds
		{
			get
			{
				if (SizeMode == SizeModes.Stretch)
					return Bounds;
				float fWidth = Image.Width / (Image.HorizontalResolution > 0 ? Image.HorizontalResolution : 96f);
				float fHeight = Image.Height / (Image.VerticalResolution > 0 ? Image.VerticalResolution : 96f);
				if (SizeMode == SizeModes.Zoom)
				{
					float fScale = Math.Min(Bounds.Width / fWidth, Bounds.Height / fHeight);
					fWidth *= fScale;
					fHeight *= fScale;
				}
				float fX = Bounds.X, fY = Bounds.Y;
				if (Alignment == PictureAlignment.Center)
				{
					fX += (Bounds.Width - fWidth) / 2;
					fY += (Bounds.Height - fHeight) / 2;
				}
				else
				{
					if (Alignment == PictureAlignment.TopRight || Alignment == PictureAlignment.BottomRight) fX += Bounds.Width - fWidth;
					if (Alignment == PictureAlignment.BottomLeft || Alignment == PictureAlignment.BottomRight) fY += Bounds.Height - fHeight;
				}
				return new RectangleF(fX, fY, fWidth, fHeight);
			}
		}

		public override void Draw(Canvas canvas)
		{
			if (Image != null)
			{
				Region oClip = canvas.Graphics.Clip;
				canvas.Graphics.SetClip(canvas.Map(Bounds), CombineMode.Intersect);
				canvas.Graphics.DrawImage(Image, canvas.Map(ImageBounds));
				canvas.Graphics.Clip = oClip;
			}
			if (Border != null)
				Border.Draw(canvas);
		}
	}

	#endregion
}
