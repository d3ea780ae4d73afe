/*
 * Passive strip view that raises scroll, resize, load and thumbnail-click events for a presenter
 * to handle. In return it exposes calls to add, clear and trim thumbnail controls and to enable
 * either scroll button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraTro.Components.Controls.Imaging
{
	public delegate void ScrollDelegate( ScrollDirection scrollDirection );
	/// <summary>
	/// Carries the clicked thumbnail's position, as ThumbnailClicked supplies it.
	/// </summary>
	public delegate void ThumbnailSelectedDelegate( int position );

	public enum ScrollDirection
	{
		Left,
		Right,
	}

	public interface IFilmstripView
	{
		event ScrollDelegate ScrollRequested;
		event EventHandler FilmstripResized;
		event EventHandler FilmstripLoaded;
		event ThumbnailSelectedDelegate ThumbnailClicked;

		void SetBtnScrollLeftEnabled( bool enabled );

		void SetBtnScrollRightEnabled( bool enabled );

		/// <summary>
		/// Read-only count derived from the view's current width, unlike ImageCount, which counts
		/// loaded images.
		/// </summary>
		int NumberOfThumbnailsBasedOnAvailableWidth { get; }

		void AddThumbnailToControl( FilmstripThumbnail thumbnail );

		FilmstripThumbnail AddNewThumbnailControl( int thumbnailIndex, Color numberLabelColor );

		void ClearThumbnailControls();

		void RemoveLastThumbnailFromControl();

		void SetControlBackgroundColor( Color color );

		/// <summary>
		/// Write-only layout properties with WinForms Control names and types, so a Control
		/// subclass satisfies them with its own get-set properties.
		/// </summary>
		Color BackColor { set; }
		DockStyle Dock { set; }
		Point Location { set; }
		Padding Margin { set; }
		string Name { set; }
		Size Size { set; }
		int TabIndex { set; }
		bool Visible { get; set; }

		int ThumbnailSize { get; }
	}
}
