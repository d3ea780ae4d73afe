using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using com.elmeren.documents;
using com.elmeren.gui.forms;
using com.elmeren.state;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// The mappings of one financial software export (DEFAULT_QIF, DEFAULT_IIF, DEFAULT_OFX): which
	/// receipt field goes to which field of the export file.
	/// </summary>
	[Serializable]
	internal class ccFinancialSoftwareExportMappingGroup : ccExportMappingGroup, ISerializable
	{
		public ccFinancialSoftwareExportMappingGroup(string sGroupName) : base(sGroupName) { }

		protected ccFinancialSoftwareExportMappingGroup(SerializationInfo info, StreamingContext context)
			: base(info, context) { }

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Maps each receipt to the export fields of this group. For a field backed by a list (vendor,
		/// category...) the value exported is the list item's text, and a mapping made for that one
		/// list item wins over the mapping of the whole field. A receipt without a value for a mapped
		/// field gets DBNull, so the formats can reject it.
		/// </summary>
		public List<ccElRecMap> mapElRecs(List<acDocument> lstDocuments, ccGridDescriptorManager oDescriptorManager)
		{
			List<ccElRecMap> lstElRecMaps = new List<ccElRecMap>();
			ccMultiValueHashTable htReceiptMappings = getMappingTable(DocumentType.iRECEIPT);

			foreach (acDocument oDocument in lstDocuments)
			{
				ccElRecMap oElRecMap = new ccElRecMap(oDocument.ID.ToString());
				if (htReceiptMappings != null)
				{
					foreach (string sDescriptorID in htReceiptMappings.Keys)
					{
						ccGridDescriptor oDescriptor = oDescriptorManager.GetDescriptorByID(Int32.Parse(sDescriptorID));
						if (oDescriptor == null)
						{
							continue;
						}

						object oValue = oDocument.getValue(oDescriptor.FieldName);
						ccExportMapping oMapping = null;
						ccList oList = ccObjectManager.getListManager().getList(oDescriptor.FieldName);
						if (oList != null && oValue != null && oValue.ToString() != "")
						{
							ccID oListItemID = new ccID(oValue.ToString());
							oMapping = getExportMapping(oDescriptor, oListItemID, DocumentType.iRECEIPT);
							ccListItem oListItem = oList.getValueById(oListItemID);
							oValue = (oListItem == null) ? null : oListItem.ItemValue;
						}
						if (oMapping == null)
						{
							oMapping = getExportMapping(oDescriptor, (ccID)null, DocumentType.iRECEIPT);
						}

						if (oMapping != null && !oMapping.Deleted)
						{
							oElRecMap.ValueMapList.Add(new ccValueMap(oMapping.MapValue, oValue ?? DBNull.Value));
						}
					}
				}
				lstElRecMaps.Add(oElRecMap);
			}
			return lstElRecMaps;
		}
	}
}
