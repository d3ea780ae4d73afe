// Stand-in for DataDynamics ActiveReports: the report controls (TextBox, Label, Picture, Shape, Line,
// SubReport), their collection and the bound fields. Positions and sizes are in inches, as in ActiveReports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace DataDynamics.ActiveReports
{
	public enum TextAlignment { Left, Center, Right, Justify }
	public enum LineStyle { Transparent, Solid, Dash, Dot, DashDot, DashDotDot }
	public enum PictureAlignment { TopLeft, TopRight, Center, BottomLeft, BottomRight }
	public enum SizeModes { Clip, Stretch, Zoom }

	/// <summary>
	/// Base of every report control: name, place and size in inches, visibility and the bound field.
	/// </summary>
	public abstract class ARControl
	{
		private float _left, _top, _width, _height;

		public string Name { get; set; } = "";
		public virtual float Left { get { return _left; } set { _left = value; } }
		public virtual float Top { get { return _top; } set { _top = value; } }
		public virtual float Width { get { return _width; } set { _width = value; } }
		public virtual float Height { get { return _height; } set { _height = value; } }
		public bool Visible { get; set; } = true;
		public string DataField { get; set; } = "";

		public PointF Location
		{
			get { return new PointF(Left, Top); }
			set { Left = value.X; Top = value.Y; }
		}

		public SizeF Size
		{
			get { return new SizeF(Width, Height); }
			set { Width = value.Width; Height = value.Height; }
		}

		/// <summary>Takes a bound field's value before the section is formatted.</summary>
		internal virtual void Bind(object value) { }
	}

	public abstract class TextControl : ARControl
	{
		public string Text { get; set; } = "";
		public Font Font { get; set; } = new Font("Arial", 10f);
		public TextAlignment Alignment { get; set; } = TextAlignment.Left;

		internal override void Bind(object value)
		{
			Text = value == null || value == DBNull.Value ? "" : Convert.ToString(value);
		}
	}

	public class Label : TextControl
	{
	}

	public class TextBox : TextControl
	{
		public string OutputFormat { get; set; } = "";

		internal override void Bind(object value)
		{
			// The output format applies to bound values only; text set by code is shown as it is.
			IFormattable oFormattable = value as IFormattable;
			if (oFormattable != null && !(value is string) && OutputFormat.Length > 0)
				Text = oFormattable.ToString(OutputFormat, null);
			else
				base.Bind(value);
		}
	}

	public class Picture : ARControl
	{
		public Image Image { get; set; }
		public SizeModes SizeMode { get; set; } = SizeModes.Clip;
		public PictureAlignment PictureAlignment { get; set; } = PictureAlignment.TopLeft;
		public Color BackColor { get; set; } = Color.Transparent;
		public Color LineColor { get; set; } = Color.Black;
		public LineStyle LineStyle { get; set; } = LineStyle.Transparent;
		public float LineWeight { get; set; } = 1f;

		internal override void Bind(object value)
		{
			Image = value as Image;
		}
	}

	public class Shape : ARControl
	{
	}

	/// <summary>
	/// A line from (X1, Y1) to (X2, Y2). Location and Width/Height move and stretch it as a box would.
	/// </summary>
	public class Line : ARControl
	{
		public float X1 { get; set; }
		public float Y1 { get; set; }
		public float X2 { get; set; }
		public float Y2 { get; set; }

		public override float Left { get { return Math.Min(X1, X2); } set { float d = value - Left; X1 += d; X2 += d; } }
		public override float Top { get { return Math.Min(Y1, Y2); } set { float d = value - Top; Y1 += d; Y2 += d; } }
		public override float Width
		{
			get { return Math.Abs(X2 - X1); }
			set { if (X2 >= X1) X2 = X1 + value; else X1 = X2 + value; }
		}
		public override float Height
		{
			get { return Math.Abs(Y2 - Y1); }
			set { if (Y2 >= Y1) Y2 = Y1 + value; else Y1 = Y2 + value; }
		}
	}

	public class SubReport : ARControl
	{
		public ActiveReport Report { get; set; }
	}

	/// <summary>
	/// The controls of a section, by index in layout order or by name (null when no control has it).
	/// </summary>
	public class ControlCollection : IEnumerable
	{
		private readonly List<ARControl> _controls = new List<ARControl>();

		public int Count { get { return _controls.Count; } }
		public ARControl this[int index] { get { return _controls[index]; } }

		public ARControl this[string name]
		{
			get { return _controls.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
		}

		internal void Add(ARControl control) { _controls.Add(control); }
		public IEnumerator GetEnumerator() { return _controls.GetEnumerator(); }
	}

	public class Field
	{
		public Field(string name) { Name = name; }
		public string Name { get; private set; }
		public object Value { get; set; }
	}

	/// <summary>
	/// The report's fields: filled from the data source's columns, or added in DataInitialize and set in FetchData.
	/// </summary>
	public class FieldCollection
	{
		private readonly List<Field> _fields = new List<Field>();

		public Field this[string name]
		{
			get { return _fields.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }
		}

		public Field Add(string name)
		{
			Field oField = this[name];
			if (oField == null)
			{
				oField = new Field(name);
				_fields.Add(oField);
			}
			return oField;
		}
	}
}
