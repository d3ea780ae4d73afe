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
		Pdf     = 1,
		/// <summary>
		/// The same buttons under the names the quick scan and its broker use
		/// </summary>
		RegularScan = Scan,
		Standard = Scan,
		SCAN_FUNCTION_1 = Scan,
		PDFScan = Pdf,
		SCAN_FUNCTION_2 = Pdf
	}
}
