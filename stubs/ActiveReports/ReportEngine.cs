// Stand-in for DataDynamics ActiveReports: the engine behind ActiveReport.Run. It raises ReportStart and
// DataInitialize, walks the records (data source rows, FetchData calls, or one pass with neither), raises
// each section's Format and BeforePrint, turns the visible controls into drawn items and lays the sections
// out on pages (page header and footer on every page) or, for a subreport, one below the other.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports
{
	internal class RenderedSection
	{
		public readonly List<PageItem> Items = new List<PageItem>();
		public float Height;
	}

	internal class ReportEngine
	{
		private static readonly Graphics MeasureGraphics = CreateMeasureGraphics();

		private readonly ActiveReport _report;
		private IList _rows;
		private PropertyDescriptorCollection _columns;

		// Page state of a paged run.
		private Page _page;
		private float _y, _bodyTop, _bottom;
		private bool _breakPending;
		// Output of an inline (subreport) run.
		private RenderedSection _inline;

		public ReportEngine(ActiveReport report)
		{
			_report = report;
		}

		#region Runs

		public void RunPaged()
		{
			Start();
			foreach (Section oSection in Snapshot())
			{
				if (oSection is PageHeader || oSection is PageFooter)
					continue;
				if (oSection is ReportHeader && _page == null)
				{
					// The report header comes first on the first page, above the page header.
					OpenPage(false);
					Print(oSection);
					PrintPageHeader();
					_bodyTop = _y;
					continue;
				}
				PrintSection(oSection);
			}
			if (_page == null)
				OpenPage(true);
			ClosePage();
		}

		/// <summary>Runs a subreport: every section but the page header and footer, one below the other.</summary>
		public RenderedSection RunInline()
		{
			_inline = new RenderedSection();
			Start();
			foreach (Section oSection in Snapshot())
			{
				if (!(oSection is PageHeader || oSection is PageFooter))
					PrintSection(oSection);
			}
			return _inline;
		}

		private List<Section> Snapshot()
		{
			List<Section> lstSections = new List<Section>();
			foreach (Section oSection in _report.Sections)
				lstSections.Add(oSection);
			return lstSections;
		}

		private void Start()
		{
			_report.OnReportStart();
			object oSource = _report.DataSource;
			if (oSource is IListSource)
				oSource = ((IListSource)oSource).GetList();
			_rows = oSource as IList;
			if (_rows != null)
			{
				_columns = ListBindingHelper.GetListItemProperties(_rows);
				foreach (PropertyDescriptor oColumn in _columns)
					_report.Fields.Add(oColumn.Name);
			}
			_report.OnDataInitialize();
		}

		private void PrintSection(Section section)
		{
			if (section is Detail)
			{
				foreach (bool bRecord in Records())
					Print(section);
			}
			else
			{
				Print(section);
			}
		}

		/// <summary>One step per detail record: data source rows, FetchData until EOF, or a single pass.</summary>
		private IEnumerable<bool> Records()
		{
			if (_rows != null)
			{
				foreach (object oRow in _rows)
				{
					foreach (PropertyDescriptor oColumn in _columns)
						_report.Fields[oColumn.Name].Value = oColumn.GetValue(oRow);
					if (!_report.OnFetchData(false))
						yield break;
					yield return true;
				}
			}
			else if (_report.HasFetchData)
			{
				while (_report.OnFetchData(true))
					yield return true;
			}
			else
			{
				yield return true;
			}
		}

		private void Print(Section section)
		{
			foreach (ARControl oControl in section.Controls)
			{
				Field oField = oControl.DataField.Length > 0 ? _report.Fields[oControl.DataField] : null;
				if (oField != null)
					oControl.Bind(oField.Value);
			}
			section.OnFormat();
			if (_page != null && _y > _bodyTop && (section.NewPage == NewPage.Before || section.NewPage == NewPage.BeforeAfter))
				_breakPending = true;
			section.OnBeforePrint();
			RenderedSection oRendered = Render(section);
			if (_inline != null)
			{
				Add(_inline.Items, oRendered.Items, 0, _inline.Height);
				_inline.Height += oRendered.Height;
			}
			else
			{
				Place(oRendered);
			}
			if (section.NewPage == NewPage.After || section.NewPage == NewPage.BeforeAfter)
				_breakPending = true;
		}

		#endregion

		#region Pages

		private void OpenPage(bool withHeader)
		{
			SizeF oPaper = _report.PageSettings.PaperSize;
			_page = new Page(oPaper.Width, oPaper.Height,
				_report.PageSettings.Orientation == PageOrientation.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait);
			_report.Document.Pages.Add(_page);
			_y = _report.PageSettings.Margins.Top;
			PageFooter oFooter = _report.Sections.Find<PageFooter>();
			_bottom = oPaper.Height - _report.PageSettings.Margins.Bottom - (oFooter != null ? oFooter.Height : 0);
			if (withHeader)
				PrintPageHeader();
			_bodyTop = _y;
		}

		private void PrintPageHeader()
		{
			PageHeader oHeader = _report.Sections.Find<PageHeader>();
			if (oHeader == null)
				return;
			oHeader.OnFormat();
			oHeader.OnBeforePrint();
			RenderedSection oRendered = Render(oHeader);
			Add(_page.Items, oRendered.Items, _report.PageSettings.Margins.Left, _y);
			_y += oRendered.Height;
		}

		private void ClosePage()
		{
			PageFooter oFooter = _report.Sections.Find<PageFooter>();
			if (oFooter == null)
				return;
			oFooter.OnFormat();
			oFooter.OnBeforePrint();
			RenderedSection oRendered = Render(oFooter);
			Add(_page.Items, oRendered.Items, _report.PageSettings.Margins.Left, _page.Height - _report.PageSettings.Margins.Bottom - oFooter.Height);
		}

		/// <summary>
		/// Puts a section at the current position, starting a new page when it does not fit. A section taller
		/// than a whole page is cut: items starting below the page's end go on the next page.
		/// </summary>
		private void Place(RenderedSection rendered)
		{
			if (_page == null)
				OpenPage(true);
			if (_breakPending || (_y + rendered.Height > _bottom && _y > _bodyTop))
			{
				_breakPending = false;
				ClosePage();
				OpenPage(true);
			}
			float fLeft = _report.PageSettings.Margins.Left;
			float fDone = 0;
			List<PageItem> lstItems = rendered.Items;
			while (_y + rendered.Height - fDone > _bottom + 0.001f && _bottom - _y > 0.1f)
			{
				float fCut = fDone + (_bottom - _y);
				List<PageItem> lstHere = lstItems.FindAll(i => i.Bounds.Top < fCut);
				Add(_page.Items, lstHere, fLeft, _y - fDone);
				lstItems = lstItems.FindAll(i => i.Bounds.Top >= fCut);
				fDone = fCut;
				ClosePage();
				OpenPage(true);
			}
			Add(_page.Items, lstItems, fLeft, _y - fDone);
			_y += rendered.Height - fDone;
		}

		private static void Add(List<PageItem> target, List<PageItem> items, float dx, float dy)
		{
			foreach (PageItem oItem in items)
			{
				oItem.Offset(dx, dy);
				target.Add(oItem);
			}
		}

		#endregion

		#region Rendering

		/// <summary>
		/// Turns the section's visible controls into drawn items relative to the section's corner. Text boxes
		/// that can grow and subreports take the height their content needs; controls lying below a control that
		/// grew move down by as much, and the section grows to hold them all.
		/// </summary>
		private RenderedSection Render(Section section)
		{
			RenderedSection oRendered = new RenderedSection { Height = section.Height };
			List<ARControl> lstVisible = new List<ARControl>();
			Dictionary<ARControl, float> dicHeight = new Dictionary<ARControl, float>();
			Dictionary<ARControl, RenderedSection> dicSubReports = new Dictionary<ARControl, RenderedSection>();
			foreach (ARControl oControl in section.Controls)
			{
				if (!oControl.Visible)
					continue;
				lstVisible.Add(oControl);
				float fHeight = oControl.Height;
				TextBox oTextBox = oControl as TextBox;
				if (oTextBox != null && oTextBox.Text.Length > 0)
					fHeight = Math.Max(fHeight, Measure(oTextBox));
				SubReport oSubReport = oControl as SubReport;
				if (oSubReport != null && oSubReport.Report != null)
				{
					dicSubReports[oControl] = new ReportEngine(oSubReport.Report).RunInline();
					fHeight = Math.Max(fHeight, dicSubReports[oControl].Height);
				}
				dicHeight[oControl] = fHeight;
			}
			// A control moves down by the growth of every control that ends above its top.
			Dictionary<ARControl, float> dicShift = new Dictionary<ARControl, float>();
			foreach (ARControl oControl in lstVisible)
			{
				float fShift = 0;
				foreach (ARControl oAbove in lstVisible)
					if (oAbove.Top + oAbove.Height <= oControl.Top + 0.001f)
						fShift += dicHeight[oAbove] - oAbove.Height;
				dicShift[oControl] = fShift;
			}
			foreach (ARControl oControl in lstVisible)
			{
				RectangleF oBounds = new RectangleF(oControl.Left, oControl.Top + dicShift[oControl], oControl.Width, dicHeight[oControl]);
				if (oControl is TextControl)
				{
					TextControl oText = (TextControl)oControl;
					oRendered.Items.Add(new TextItem { Bounds = oBounds, Text = oText.Text ?? "", Font = oText.Font, Alignment = oText.Alignment });
				}
				else if (oControl is Shape)
				{
					oRendered.Items.Add(new BoxItem { Bounds = oBounds, LineColor = Color.Black, LineStyle = LineStyle.Solid, LineWeight = 1f });
				}
				else if (oControl is Line)
				{
					Line oLine = (Line)oControl;
					oRendered.Items.Add(new LineItem
					{
						Bounds = oBounds, From = new PointF(oLine.X1, oLine.Y1 + dicShift[oControl]), To = new PointF(oLine.X2, oLine.Y2 + dicShift[oControl])
					});
				}
				else if (oControl is Picture)
				{
					Picture oPicture = (Picture)oControl;
					if (PageItem.IsShown(oPicture.BackColor))
						oRendered.Items.Add(new BoxItem { Bounds = oBounds, BackColor = oPicture.BackColor, LineStyle = LineStyle.Transparent });
					oRendered.Items.Add(new ImageItem
					{
						Bounds = oBounds, Image = oPicture.Image, SizeMode = oPicture.SizeMode, Alignment = oPicture.PictureAlignment,
						Border = oPicture.LineStyle == LineStyle.Transparent ? null : new BoxItem
						{
							Bounds = oBounds, BackColor = Color.Transparent, LineColor = oPicture.LineColor,
							LineStyle = oPicture.LineStyle, LineWeight = oPicture.LineWeight
						}
					});
				}
				else if (dicSubReports.ContainsKey(oControl))
				{
					Add(oRendered.Items, dicSubReports[oControl].Items, oBounds.Left, oBounds.Top);
				}
				oRendered.Height = Math.Max(oRendered.Height, oBounds.Bottom);
			}
			if (PageItem.IsShown(section.BackColor))
				oRendered.Items.Insert(0, new BoxItem
				{
					Bounds = new RectangleF(0, 0, _report.PrintWidth, oRendered.Height), BackColor = section.BackColor, LineStyle = LineStyle.Transparent
				});
			return oRendered;
		}

		private static float Measure(TextControl text)
		{
			lock (MeasureGraphics)
			{
				using (StringFormat oFormat = TextItem.MakeFormat(text.Alignment))
					return MeasureGraphics.MeasureString(text.Text, text.Font, new SizeF(Math.Max(text.Width, 0.01f) * 96f, 100000f), oFormat).Height / 96f;
			}
		}

		private static Graphics CreateMeasureGraphics()
		{
			Bitmap oBitmap = new Bitmap(1, 1);
			oBitmap.SetResolution(96f, 96f);
			return Graphics.FromImage(oBitmap);
		}

		#endregion
	}
}
