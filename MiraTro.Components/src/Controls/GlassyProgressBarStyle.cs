namespace MiraTro.Components.Controls
{
	/// <summary>
	/// Specifies the style of the GlassyProgressBar control
	/// </summary>
	public enum GlassyProgressBarStyle
	{
		/// <summary>
		/// Display a progress bar that indicates the amount that has been completed 
		/// (for example, 50% with a bar that is half full).
		/// </summary>
		Determinate,

		/// <summary>
		/// Display a marquee-style progress bar that indicates that a task is ongoing. 
		/// This style does not indicate how much of the process has been completed. 
		/// </summary>
		Indeterminate
	}
}
