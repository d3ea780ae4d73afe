/*
 * Holds two small printing helpers: event data that carries a Graphics, a printer flag and a page
 * number, and a serializable paper size. The paper size remembers its constructor values as
 * defaults, so the ShouldSerialize and Reset methods can compare against them and restore them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using ARutil = System.Drawing.Drawing2D;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MiraTro.Components.Logging;

using com.elmeren.utilities;
using com.elmeren.gui.forms;

namespace com.elmeren.gui.controls.printing
{
	/// <summary>
	/// Represents the event arguments that are passed in the ARGraphics event.
	/// </summary>
	class AwGraphicsEventArgs: EventArgs
	{
		/// <summary>
		/// Set only by the constructor; the class exposes them as read-only properties.
		/// </summary>
		private Graphics	_graphics;
		private int	_pageNumber;
		private bool	_isPrinter;

		public AwGraphicsEventArgs(Graphics graphics, bool isPrinter, int pageNumber)
		{
			this._graphics		= graphics;
			this._isPrinter		= isPrinter;
			this._pageNumber	= pageNumber;
		}

		public Graphics Graphics
		{
			get
			{
				return this._graphics;
			}
		}

		public bool IsPrinter
		{
			get
			{
				return this._isPrinter;
			}
		}

		public int PageNumber
		{
			get
			{
				return this._pageNumber;
			}
		}
	} // AwGraphicsEventArgs



	/// <summary>
	/// Class that represents a simple size object but extended
	/// to handle default settings to enable thinks like
	/// compairing an instance to the default size.
	/// </summary>
	[Serializable()]
	class ccPaperSizeF
	{
		private SizeF	_sizeF			= new SizeF(0.0F, 0.0F);
		private float	_defaultWidth	= 0.0F;
		private float	_defaultHeight	= 0.0F;


		public ccPaperSizeF(float width, float height)
		{
			this._sizeF.Width	= width;
			this._sizeF.Height	= height;

			this._defaultWidth	= width;
			this._defaultHeight	= height;
		}


		/// <summary>
		/// Repaint tells a property grid to redraw all properties when this one changes.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public float Width
		{
			get
			{
				return _sizeF.Width;
			}
			set
			{
				this._sizeF.Width = value;
			}
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		public float Height
		{
			get
			{
				return _sizeF.Height;
			}
			set
			{
				this._sizeF.Height = value;
			}
		}

		/// <summary>
		/// Found by name through the ShouldSerialize/Reset convention. Both checks are true when
		/// either dimension differs, so with defaults of 8.5×11 and Height set to 14, Width is
		/// serialized too. Each Reset restores only its own dimension.
		/// </summary>
		private bool ShouldSerializeWidth()
		{
			return (this._sizeF.Width != this._defaultWidth || this._sizeF.Height != this._defaultHeight);
		}

		private void ResetWidth()
		{
			this._sizeF = new SizeF(this._defaultWidth, this._sizeF.Height);
		}

		private bool ShouldSerializeHeight()
		{
			return (this._sizeF.Width != this._defaultWidth || this._sizeF.Height != this._defaultHeight);
		}

		private void ResetHeight()
		{
			this._sizeF = new SizeF(this._sizeF.Width, this._defaultHeight);
		}

	} // ccPaperSizeF
}
