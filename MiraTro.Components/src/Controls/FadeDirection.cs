namespace MiraTro.Components.Controls
{
	/// <summary>
	/// Constants used when fading the GlassyProgressBar control
	/// </summary>
	internal enum FadeDirection
	{
		/// <summary>
		/// Direction in which a GlassyProgressBar fade runs.
		/// </summary>
		In, Out
	}
}
