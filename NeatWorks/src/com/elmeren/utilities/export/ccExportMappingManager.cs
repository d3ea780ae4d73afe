using System;
using System.Collections;
using System.Data;

using MiraTro.Components.Database;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Reads every export mapping and keeps them as groups by group name: the Excel maps' groups
	/// and the financial software groups DEFAULT_QIF, DEFAULT_IIF and DEFAULT_OFX.
	/// </summary>
	internal class ccExportMappingManager
	{
		private const string sSELECT_EXPORT_MAPPINGS =
			"SELECT EXPORTMAPPINGID, GROUPNAME, MAPPINGTYPE, DESTINATION, DESCRIPTORID, LISTITEMID, DOCUMENTTYPE FROM EXPORTMAPPING";

		private readonly Hashtable htMasterExportMappingTable;

		public ccExportMappingManager()
		{
			htMasterExportMappingTable = ccExportMappingGroup.GroupMapItemsByGroupName(loadExportMappings());
		}

		/// <summary>
		/// Key = group name, value = ccExportMappingGroup (ccExcelExportMappingGroup or
		/// ccFinancialSoftwareExportMappingGroup).
		/// </summary>
		public Hashtable MasterExportMappingTable
		{
			get { return htMasterExportMappingTable; }
		}

		private static ArrayList loadExportMappings()
		{
			ArrayList aoExportMappings = new ArrayList();
			using (IDataReader oReader = DatabaseCalls.ExecuteReader(sSELECT_EXPORT_MAPPINGS))
			{
				while (oReader.Read())
				{
					// A mapping with no list item maps the whole field.
					ccID oListItemID = oReader.IsDBNull(5) ? null : new ccID(Convert.ToInt32(oReader.GetValue(5)));
					aoExportMappings.Add(new ccExportMapping(
						new ccID(oReader.GetValue(0).ToString()),
						oReader.GetValue(1).ToString(),
						oReader.GetValue(3).ToString(),
						(ccExportMapping.enumMappingTypes)Convert.ToInt32(oReader.GetValue(2)),
						new ccID(Convert.ToInt32(oReader.GetValue(4))),
						oListItemID,
						(DocumentType)Convert.ToInt32(oReader.GetValue(6)),
						true));
				}
			}
			return aoExportMappings;
		}
	}
}
