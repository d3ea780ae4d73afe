namespace com.elmeren.utilities.export
{
	/// <summary>
	/// One value of a receipt and the export field (ExportMap, e.g. "OFXNameFieldID") it goes to.
	/// </summary>
	internal class ccValueMap
	{
		private readonly string sExportMap;
		private readonly object oValue;

		public ccValueMap(string sExportMap, object oValue)
		{
			this.sExportMap = sExportMap;
			this.oValue = oValue;
		}

		public string ExportMap
		{
			get { return sExportMap; }
		}

		/// <summary>
		/// The value as the receipt holds it; DBNull when the receipt has none.
		/// </summary>
		public object Value
		{
			get { return oValue; }
		}
	}
}
