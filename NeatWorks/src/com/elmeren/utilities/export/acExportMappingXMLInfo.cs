using System.Collections.Generic;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// A set of mapped receipts on their way to one product in one output format.
	/// </summary>
	internal abstract class acExportMappingXMLInfo
	{
		private enumExportOutputType eIntuitOutputType = enumExportOutputType.UNKNOWN;
		private enumDestinationProduct eDestinationProduct;
		private List<ccElRecMap> lstElRecMappings = new List<ccElRecMap>();

		public enumExportOutputType IntuitOutputType
		{
			get { return eIntuitOutputType; }
			set { eIntuitOutputType = value; }
		}

		public enumDestinationProduct DestinationProduct
		{
			get { return eDestinationProduct; }
			set { eDestinationProduct = value; }
		}

		public List<ccElRecMap> ElRecMappings
		{
			get { return lstElRecMappings; }
			set { lstElRecMappings = value; }
		}
	}
}
