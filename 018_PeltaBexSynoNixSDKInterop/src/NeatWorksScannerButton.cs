namespace PeltaBex.SynoNix.SDK.Interop
{
	/// <summary>
	/// Used to determine which scanner button was interacted with.
	/// </summary>
	/// <remarks>
	/// Not all scanners have a Pdf button.
	/// </remarks> 
	public enum NeatWorksScannerButton
	{
		/// <summary>
		/// Scan button
		/// </summary>
		Scan    = 0,
		/// <summary>
		/// Pdf button
		/// </summary>
		Pdf     = 1
	}
}
