// Stand-in for DataDynamics ActiveReports: the report viewer control (a toolbar over a scrolling view of the
// document's pages) and its toolbar tools.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DataDynamics.ActiveReports.Toolbar
{
	public enum ButtonStyle { Push, Toggle, DropDown, NoDropDown }

	public class Tool
	{
		public int Id { get; set; }
		public string Caption { get; set; } = "";
		public string ToolTip { get; set; } = "";
		public bool Enabled { get; set; } = true;
		public int ImageIndex { get; set; } = -1;
	}

	public class Button : Tool
	{
		public ButtonStyle ButtonStyle { get; set; } = ButtonStyle.Push;
	}

	public class Separator : Tool
	{
	}

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(Tool tool) { Tool = tool; }
		public Tool Tool { get; private set; }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class ToolsCollection : IEnumerable
	{
		private readonly List<Tool> _tools = new List<Tool>();
		internal event EventHandler Changed;

		public int Count { get { return _tools.Count; } }
		public Tool this[int index] { get { return _tools[index]; } }

		internal void Add(Tool tool) { _tools.Add(tool); OnChanged(); }
		public void Insert(int index, Tool tool) { _tools.Insert(index, tool); OnChanged(); }
		public void RemoveAt(int index) { _tools.RemoveAt(index); OnChanged(); }
		public IEnumerator GetEnumerator() { return _tools.GetEnumerator(); }

		private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	public class Toolbar
	{
		private readonly ToolsCollection _tools = new ToolsCollection();

		public ToolsCollection Tools { get { return _tools; } }
		public Font Font { get; set; }
	}
}

namespace DataDynamics.ActiveReports.Viewer
{
	using DataDynamics.ActiveReports.Toolbar;
	using ARDocument = DataDynamics.ActiveReports.Document.Document;

	public enum ViewType { Normal, PrintLayout, MultiPage }

	public class ReportViewer
	{
		internal event EventHandler Changed;
		private int _currentPage, _cols = 1, _rows = 1;
		private ViewType _viewType = ViewType.Normal;
		private float _zoom = 1f;

		public int CurrentPage { get { return _currentPage; } set { _currentPage = value; OnChanged(); } }
		public int MultiplePageCols { get { return _cols; } set { _cols = Math.Max(1, value); OnChanged(); } }
		public int MultiplePageRows { get { return _rows; } set { _rows = Math.Max(1, value); OnChanged(); } }
		public ViewType ViewType { get { return _viewType; } set { _viewType = value; OnChanged(); } }
		internal float Zoom { get { return _zoom; } set { _zoom = Math.Max(0.1f, Math.Min(4f, value)); OnChanged(); } }

		private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	/// <summary>
	/// These settings are only stored: this stub's Viewer never shows a contents pane, unlike the
	/// ActiveReports viewer, which shows the document's table of contents beside the pages.
	/// </summary>
	public class TableOfContents
	{
		public string Text { get; set; } = "";
		public int Width { get; set; }
		public bool Enabled { get; set; } = true;
	}

	/// <summary>
	/// Shows the document's pages: one below the other, or MultiplePageCols across in the multi-page view.
	/// The built-in tools print, zoom, change the view and move between pages; every tool click is also
	/// raised as ToolClick.
	/// </summary>
	public class Viewer : UserControl
	{
		// Ids of the built-in tools, in the order of the default toolbar.
		internal const int TOC = 1, PRINT = 2, COPY = 3, FIND = 4, SINGLE_PAGE = 5, MULTI_PAGE = 6, CONTINUOUS = 7,
			ZOOM_OUT = 8, ZOOM_IN = 9, PREVIOUS = 10, NEXT = 11, BACK = 12, FORWARD = 13;

		private readonly DataDynamics.ActiveReports.Toolbar.Toolbar _toolbar = new DataDynamics.ActiveReports.Toolbar.Toolbar();
		private readonly ReportViewer _reportViewer = new ReportViewer();
		private readonly TableOfContents _tableOfContents = new TableOfContents();
		private readonly ToolStrip _toolStrip = new ToolStrip();
		private readonly Panel _scroller = new Panel();
		private readonly PagesCanvas _canvas;
		private ARDocument _document = new ARDocument();

		public event ToolClickEventHandler ToolClick;

		public Viewer()
		{
			_canvas = new PagesCanvas(this);
			_scroller.Dock = DockStyle.Fill;
			_scroller.AutoScroll = true;
			_scroller.BackColor = Color.Gray;
			_scroller.Controls.Add(_canvas);
			_toolStrip.Dock = DockStyle.Top;
			Controls.Add(_scroller);
			Controls.Add(_toolStrip);

			object[,] aoDefaults = {
				{ TOC, "Contents" }, { 0, null }, { PRINT, "Print" }, { 0, null }, { COPY, "Copy" }, { 0, null },
				{ FIND, "Find" }, { 0, null }, { SINGLE_PAGE, "Single Page" }, { MULTI_PAGE, "Multiple Pages" },
				{ CONTINUOUS, "Continuous" }, { 0, null }, { ZOOM_OUT, "Zoom Out" }, { ZOOM_IN, "Zoom In" }, { 0, null },
				{ 0, null }, { PREVIOUS, "Previous Page" }, { NEXT, "Next Page" }, { 0, null }, { 0, null },
				{ BACK, "Back" }, { FORWARD, "Forward" } };
			for (int i = 0; i < aoDefaults.GetLength(0); i++)
			{
				if (aoDefaults[i, 1] == null)
					_toolbar.Tools.Add(new Separator());
				else
					_toolbar.Tools.Add(new DataDynamics.ActiveReports.Toolbar.Button { Id = (int)aoDefaults[i, 0], Caption = (string)aoDefaults[i, 1], ToolTip = (string)aoDefaults[i, 1] });
			}
			_toolbar.Tools.Changed += (s, e) => RebuildToolStrip();
			_reportViewer.Changed += (s, e) => _canvas.Relayout();
			RebuildToolStrip();
		}

		public ARDocument Document
		{
			get { return _document; }
			set { _document = value ?? new ARDocument(); _reportViewer.CurrentPage = 0; }
		}

		public ReportViewer ReportViewer { get { return _reportViewer; } }
		public DataDynamics.ActiveReports.Toolbar.Toolbar Toolbar { get { return _toolbar; } }
		public TableOfContents TableOfContents { get { return _tableOfContents; } }

		private void RebuildToolStrip()
		{
			_toolStrip.Items.Clear();
			foreach (Tool oTool in _toolbar.Tools)
			{
				if (oTool is Separator)
				{
					_toolStrip.Items.Add(new ToolStripSeparator());
					continue;
				}
				ToolStripButton oButton = new ToolStripButton(oTool.Caption) { ToolTipText = oTool.ToolTip, Enabled = oTool.Enabled, Tag = oTool };
				oButton.Click += (s, e) => OnToolClick((Tool)((ToolStripItem)s).Tag);
				_toolStrip.Items.Add(oButton);
			}
			if (_toolbar.Font != null)
				_toolStrip.Font = _toolbar.Font;
		}

		/// <summary>
		/// Only Print, the three view tools, the two zoom tools and Previous/Next act here;
		/// Contents, Copy, Find, Back and Forward only raise ToolClick in this stub, while the
		/// ActiveReports viewer handles those tools itself, for example by opening its find pane or
		/// its table of contents.
		/// </summary>
		private void OnToolClick(Tool tool)
		{
			switch (tool.Id)
			{
				case PRINT: _document.Print(true, true, true); break;
				case SINGLE_PAGE: _reportViewer.ViewType = ViewType.Normal; break;
				case MULTI_PAGE: _reportViewer.ViewType = ViewType.MultiPage; break;
				case CONTINUOUS: _reportViewer.ViewType = ViewType.PrintLayout; break;
				case ZOOM_OUT: _reportViewer.Zoom /= 1.25f; break;
				case ZOOM_IN: _reportViewer.Zoom *= 1.25f; break;
				case PREVIOUS: ShowPage(_reportViewer.CurrentPage - 1); break;
				case NEXT: ShowPage(_reportViewer.CurrentPage + 1); break;
			}
			if (ToolClick != null)
				ToolClick(this, new ToolClickEventArgs(tool));
		}

		private void ShowPage(int page)
		{
			if (page < 0 || page >= _document.Pages.Count)
				return;
			_reportViewer.CurrentPage = page;
			_scroller.AutoScrollPosition = new Point(0, _canvas.PageTop(page));
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			_canvas.Relayout();
		}

		/// <summary>Draws the pages at the zoom, each in a white sheet with a gap around it.</summary>
		private class PagesCanvas : Control
		{
			private const int GAP = 12;
			private readonly Viewer _viewer;

			public PagesCanvas(Viewer viewer)
			{
				_viewer = viewer;
				DoubleBuffered = true;
				BackColor = Color.Gray;
			}

			private int Columns
			{
				get { return _viewer._reportViewer.ViewType == ViewType.MultiPage ? _viewer._reportViewer.MultiplePageCols : 1; }
			}

			private float PixelsPerInch
			{
				get
				{
					float fZoom = _viewer._reportViewer.Zoom;
					return _viewer._reportViewer.ViewType == ViewType.MultiPage ? 96f * fZoom / Columns : 96f * fZoom;
				}
			}

			public int PageTop(int page)
			{
				int iTop = GAP;
				for (int i = Columns; i <= page; i += Columns)
					iTop += RowHeight(i - Columns) + GAP;
				return iTop;
			}

			private int RowHeight(int firstPage)
			{
				float fHeight = 0;
				for (int i = firstPage; i < Math.Min(firstPage + Columns, _viewer._document.Pages.Count); i++)
					fHeight = Math.Max(fHeight, _viewer._document.Pages[i].Height);
				return (int)(fHeight * PixelsPerInch);
			}

			public void Relayout()
			{
				int iWidth = GAP, iHeight = GAP;
				for (int i = 0; i < _viewer._document.Pages.Count; i += Columns)
				{
					int iRowWidth = GAP;
					for (int j = i; j < Math.Min(i + Columns, _viewer._document.Pages.Count); j++)
						iRowWidth += (int)(_viewer._document.Pages[j].Width * PixelsPerInch) + GAP;
					iWidth = Math.Max(iWidth, iRowWidth);
					iHeight += RowHeight(i) + GAP;
				}
				Size = new Size(iWidth, iHeight);
				Invalidate();
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint(e);
				float fDpi = e.Graphics.DpiX;
				for (int i = 0; i < _viewer._document.Pages.Count; i++)
				{
					DataDynamics.ActiveReports.Document.Page oPage = _viewer._document.Pages[i];
					int iLeft = GAP;
					for (int j = i - i % Columns; j < i; j++)
						iLeft += (int)(_viewer._document.Pages[j].Width * PixelsPerInch) + GAP;
					Rectangle oSheet = new Rectangle(iLeft, PageTop(i), (int)(oPage.Width * PixelsPerInch), (int)(oPage.Height * PixelsPerInch));
					if (!oSheet.IntersectsWith(e.ClipRectangle))
						continue;
					e.Graphics.FillRectangle(Brushes.White, oSheet);
					oPage.Draw(e.Graphics, new RectangleF(oSheet.X / fDpi, oSheet.Y / fDpi, oSheet.Width / fDpi, oSheet.Height / fDpi));
				}
			}
		}
	}
}
