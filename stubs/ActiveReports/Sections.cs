// Stand-in for DataDynamics ActiveReports: report sections and the section collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace DataDynamics.ActiveReports
{
	public enum NewPage { None, Before, After, BeforeAfter }

	/// <summary>
	/// A band of the report. Format runs before the band is laid out, BeforePrint just before it is drawn.
	/// </summary>
	public abstract class Section
	{
		private readonly ControlCollection _controls = new ControlCollection();

		public string Name { get; set; } = "";
		public float Height { get; set; }
		public Color BackColor { get; set; } = Color.Transparent;
		public NewPage NewPage { get; set; } = NewPage.None;
		public ControlCollection Controls { get { return _controls; } }

		public event EventHandler Format;
		public event EventHandler BeforePrint;

		internal void OnFormat() { if (Format != null) Format(this, EventArgs.Empty); }
		internal void OnBeforePrint() { if (BeforePrint != null) BeforePrint(this, EventArgs.Empty); }
	}

	public class ReportHeader : Section { }
	public class ReportFooter : Section { }
	public class PageHeader : Section { }
	public class PageFooter : Section { }
	public class GroupHeader : Section { }
	public class GroupFooter : Section { }
	public class Detail : Section { }

	/// <summary>
	/// The sections in print order, by index or by name.
	/// </summary>
	public class SectionCollection : IEnumerable
	{
		private readonly List<Section> _sections = new List<Section>();

		public Section this[string name]
		{
			get { return _sections.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
		}

		internal void Add(Section section) { _sections.Add(section); }
		public void Remove(Section section) { _sections.Remove(section); }
		internal void Clear() { _sections.Clear(); }
		public IEnumerator GetEnumerator() { return _sections.GetEnumerator(); }

		/// <summary>Adds an empty report header at the start and a report footer at the end, where missing.</summary>
		public void InsertReportHF()
		{
			if (Find<ReportHeader>() == null) _sections.Insert(0, new ReportHeader { Name = "ReportHeader" });
			if (Find<ReportFooter>() == null) _sections.Add(new ReportFooter { Name = "ReportFooter" });
		}

		internal T Find<T>() where T : Section
		{
			return (T)_sections.Find(s => s is T);
		}

		internal List<T> FindAll<T>() where T : Section
		{
			return _sections.FindAll(s => s is T).ConvertAll(s => (T)s);
		}
	}
}
