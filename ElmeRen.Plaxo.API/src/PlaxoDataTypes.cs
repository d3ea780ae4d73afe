namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// Contains all information about the extra data types that may be sent.
	/// </summary>
	public enum PlaxoDataTypes
	{
		/// <summary>
		/// Specifies valid Plaxo Compressed GUID.
		/// </summary>
		GUID=0
	}
}
