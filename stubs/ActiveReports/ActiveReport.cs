// Stand-in for DataDynamics ActiveReports: the section report. LoadLayout reads a plain layout XML (.rpx)
// embedded resource; Run raises the report events over the data source (or over FetchData in unbound mode)
// and lays the sections out on pages of the Document.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ARDocument = DataDynamics.ActiveReports.Document.Document;
using ARPageOrientation = DataDynamics.ActiveReports.Document.PageOrientation;

namespace DataDynamics.ActiveReports
{
	public class ReportException : Exception
	{
		public ReportException(string message) : base(message) { }
		public ReportException(string message, Exception inner) : base(message, inner) { }
	}

	public class Margins
	{
		public float Top { get; set; } = 1f;
		public float Bottom { get; set; } = 1f;
		public float Left { get; set; } = 1f;
		public float Right { get; set; } = 1f;
	}

	/// <summary>
	/// Paper, orientation and margins (inches) of the pages a report lays out.
	/// </summary>
	public class PageSettings
	{
		private readonly Margins _margins = new Margins();

		public Margins Margins { get { return _margins; } }
		public ARPageOrientation Orientation { get; set; } = ARPageOrientation.Default;
		public PaperKind PaperKind { get; set; } = PaperKind.Letter;

		/// <summary>Paper size in inches as it lies for the orientation.</summary>
		internal SizeF PaperSize
		{
			get
			{
				SizeF oSize = PaperKind == PaperKind.Legal ? new SizeF(8.5f, 14f)
					: PaperKind == PaperKind.A4 ? new SizeF(8.27f, 11.69f) : new SizeF(8.5f, 11f);
				return Orientation == ARPageOrientation.Landscape ? new SizeF(oSize.Height, oSize.Width) : oSize;
			}
		}
	}

	public class ActiveReport : Component
	{
		public delegate void FetchEventHandler(object sender, FetchEventArgs eArgs);

		public class FetchEventArgs : EventArgs
		{
			/// <summary>Unbound reports end when a FetchData handler leaves this true.</summary>
			public bool EOF { get; set; } = true;
		}

		private readonly SectionCollection _sections = new SectionCollection();
		private readonly FieldCollection _fields = new FieldCollection();
		private readonly PageSettings _pageSettings = new PageSettings();
		private readonly ARDocument _document = new ARDocument();

		public event EventHandler ReportStart;
		public event EventHandler DataInitialize;
		public event FetchEventHandler FetchData;

		public SectionCollection Sections { get { return _sections; } }
		public FieldCollection Fields { get { return _fields; } }
		public PageSettings PageSettings { get { return _pageSettings; } }
		public ARDocument Document { get { return _document; } }
		public float PrintWidth { get; set; } = 6.5f;
		public object DataSource { get; set; }

		/// <summary>The real product takes a licence key here; the stand-in needs none.</summary>
		public void SetLicense(string licenseKey)
		{
		}

		#region Layout

		/// <summary>
		/// Loads the sections and controls from the layout XML embedded in type's assembly under resourceName.
		/// </summary>
		public void LoadLayout(Type type, string resourceName)
		{
			using (Stream oStream = type.Assembly.GetManifestResourceStream(resourceName))
			{
				if (oStream == null)
					throw new ReportException("Layout resource not found: " + resourceName);
				LoadLayout(oStream);
			}
		}

		/// <summary>
		/// Reads a layout: &lt;ActiveReportLayout PrintWidth=".."&gt; holding the page's &lt;Margins Left=".." .../&gt; and &lt;Section Type="Detail" Name=".." Height=".."&gt;
		/// elements, each holding controls (&lt;TextBox Name=".." Left=".." Top=".." .../&gt;) in index order. Every other
		/// attribute sets the property of that name.
		/// </summary>
		public void LoadLayout(Stream stream)
		{
			XmlDocument oXml = new XmlDocument();
			oXml.Load(stream);
			_sections.Clear();
			SetProperties(this, oXml.DocumentElement, "");
			foreach (XmlElement oMarginsElement in oXml.DocumentElement.SelectNodes("Margins"))
				SetProperties(PageSettings.Margins, oMarginsElement, "");
			foreach (XmlElement oSectionElement in oXml.DocumentElement.SelectNodes("Section"))
			{
				Section oSection = (Section)Create(oSectionElement.GetAttribute("Type"));
				SetProperties(oSection, oSectionElement, "Type");
				foreach (XmlElement oControlElement in oSectionElement.ChildNodes.OfType<XmlElement>())
				{
					ARControl oControl = (ARControl)Create(oControlElement.Name);
					SetProperties(oControl, oControlElement, "");
					oSection.Controls.Add(oControl);
				}
				_sections.Add(oSection);
			}
		}

		private static object Create(string typeName)
		{
			Type oType = typeof(ActiveReport).Assembly.GetType("DataDynamics.ActiveReports." + typeName);
			if (oType == null || !(typeof(Section).IsAssignableFrom(oType) || typeof(ARControl).IsAssignableFrom(oType)))
				throw new ReportException("Unknown layout element: " + typeName);
			return Activator.CreateInstance(oType);
		}

		private static void SetProperties(object target, XmlElement element, string skip)
		{
			foreach (XmlAttribute oAttribute in element.Attributes)
			{
				if (oAttribute.Name == skip)
					continue;
				PropertyInfo oProperty = target.GetType().GetProperty(oAttribute.Name);
				if (oProperty == null || !oProperty.CanWrite)
					throw new ReportException("Unknown layout attribute " + oAttribute.Name + " on " + element.Name);
				oProperty.SetValue(target, ParseValue(oProperty.PropertyType, oAttribute.Value), null);
			}
		}

		/// <summary>Fonts are written "Family,Size[,Bold][,Italic][,Underline]"; colours as names or #RRGGBB.</summary>
		private static object ParseValue(Type type, string value)
		{
			if (type == typeof(string)) return value;
			if (type == typeof(float)) return float.Parse(value, CultureInfo.InvariantCulture);
			if (type == typeof(bool)) return bool.Parse(value);
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(Color)) return ColorTranslator.FromHtml(value);
			if (type == typeof(Font))
			{
				string[] asParts = value.Split(',');
				FontStyle eStyle = FontStyle.Regular;
				for (int i = 2; i < asParts.Length; i++)
					eStyle |= (FontStyle)Enum.Parse(typeof(FontStyle), asParts[i].Trim());
				return new Font(asParts[0].Trim(), float.Parse(asParts[1], CultureInfo.InvariantCulture), eStyle);
			}
			throw new ReportException("Layout value of type " + type.Name + " not supported");
		}

		#endregion

		#region Run

		public void Run()
		{
			Run(false);
		}

		/// <summary>
		/// Runs the report into Document. The document is built in full before Run returns, so syncDocument
		/// changes nothing.
		/// </summary>
		public void Run(bool syncDocument)
		{
			_document.Pages.Clear();
			ReportEngine oEngine = new ReportEngine(this);
			oEngine.RunPaged();
		}

		internal void OnReportStart() { if (ReportStart != null) ReportStart(this, EventArgs.Empty); }
		internal void OnDataInitialize() { if (DataInitialize != null) DataInitialize(this, EventArgs.Empty); }

		/// <summary>Raises FetchData; returns false at the end of the data.</summary>
		internal bool OnFetchData(bool eof)
		{
			FetchEventArgs oArgs = new FetchEventArgs { EOF = eof };
			if (FetchData != null) FetchData(this, oArgs);
			return !oArgs.EOF;
		}

		internal bool HasFetchData { get { return FetchData != null; } }

		#endregion
	}
}
