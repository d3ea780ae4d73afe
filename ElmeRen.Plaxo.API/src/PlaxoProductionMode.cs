namespace ElmeRen.Plaxo.API
{
	/// <summary>
	/// Whether it is for development or production at plaxo
	/// </summary>
	public enum PlaxoProductionMode
	{
		/// <summary>
		/// PlaxoManager's constructor passes this to PlaxoCommunicator, and it then stays fixed for
		/// that manager.
		/// </summary>
		Development=0,
		Production=1
	}
}
