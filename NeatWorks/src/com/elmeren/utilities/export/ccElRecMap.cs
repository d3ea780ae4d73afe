using System.Collections;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// The mapped values of one receipt, in the order of its mappings.
	/// </summary>
	internal class ccElRecMap
	{
		private readonly string sDocumentID;
		private readonly ArrayList aoValueMapList = new ArrayList();

		public ccElRecMap(string sDocumentID)
		{
			this.sDocumentID = sDocumentID;
		}

		public string DocumentID
		{
			get { return sDocumentID; }
		}

		/// <summary>
		/// ccValueMap items.
		/// </summary>
		public ArrayList ValueMapList
		{
			get { return aoValueMapList; }
		}

		/// <summary>
		/// The value mapped to the export field, or null when the receipt has no mapping for it.
		/// </summary>
		public ccValueMap getValueMap(string sExportMap)
		{
			foreach (ccValueMap oValueMap in aoValueMapList)
			{
				if (sExportMap.Equals(oValueMap.ExportMap))
				{
					return oValueMap;
				}
			}
			return null;
		}
	}
}
