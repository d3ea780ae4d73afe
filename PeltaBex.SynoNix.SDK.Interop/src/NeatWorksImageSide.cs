namespace PeltaBex.SynoNix.SDK.Interop
{
	/// <summary>
	/// Used to specify the side of the media that is being returned.
	/// </summary>
	public enum NeatWorksImageSide
	{
        /// <summary>
		/// Image side unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Front side of paper
		/// </summary>
		Front = 1,
		/// <summary>
		/// Back side of paper
		/// </summary>
		Rear = 2,
	}
}
