using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

using com.elmeren.documents;
using com.elmeren.gui.forms;
using MiraTro.Components.Database;

namespace com.elmeren.utilities.export
{
	/// <summary>
	/// One export mapping: a field (descriptor) of a receipt, expense report or user profile, or
	/// one list item of it, and where it goes in the export (MapValue: an Excel cell or column, or
	/// a financial software field such as "OFXNameFieldID"). Mappings are kept in groups by name.
	/// </summary>
	[Serializable]
	internal class ccExportMapping : acNRBase, ISerializable
	{
		#region Enums

		/// <summary>
		/// Kind of group the mapping belongs to (EXPORTMAPPING.MAPPINGTYPE).
		/// </summary>
		public enum enumMappingTypes
		{
			Excel = 0,
			QIF = 1,
			IIF = 2,
			OFX = 3
		}

		public enum enumSortTypes
		{
			Deleted
		}

		#endregion

		#region Member Variables

		private string sGroupName;
		private string sMapValue;
		private enumMappingTypes eMapType;
		private ccID oDescriptorID;
		private ccID oListItemID;
		private DocumentType eDocumentType;

		#endregion

		#region Constructors

		/// <summary>
		/// bFromDataStore is true for a mapping read from the database; any other mapping is new
		/// and is marked dirty so the next save writes it.
		/// </summary>
		public ccExportMapping(ccID oID, string sGroupName, string sMapValue, enumMappingTypes eMapType, ccID oDescriptorID, ccID oListItemID, DocumentType eDocumentType, bool bFromDataStore)
			: base(oID, enumObjectTypes.ExportMapping)
		{
			this.sGroupName = sGroupName;
			this.sMapValue = sMapValue;
			this.eMapType = eMapType;
			this.oDescriptorID = oDescriptorID;
			this.oListItemID = oListItemID;
			this.eDocumentType = eDocumentType;
			if (!bFromDataStore)
			{
				DirtyEvents.SendDirtyEventIfClean(this);
			}
		}

		protected ccExportMapping(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			sGroupName = info.GetString("sGroupName");
			sMapValue = info.GetString("sMapValue");
			eMapType = (enumMappingTypes)info.GetValue("eMapType", typeof(enumMappingTypes));
			oDescriptorID = info.GetValue("oDescriptorID", typeof(ccID)) as ccID;
			oListItemID = info.GetValue("oListItemID", typeof(ccID)) as ccID;
			eDocumentType = (DocumentType)info.GetValue("eDocumentType", typeof(DocumentType));
		}

		#endregion

		#region Properties

		public string GroupName
		{
			get { return sGroupName; }
			set
			{
				if (!sGroupName.Equals(value))
				{
					sGroupName = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public string MapValue
		{
			get { return sMapValue; }
			set
			{
				if (sMapValue == null || !sMapValue.Equals(value))
				{
					sMapValue = value;
					DirtyEvents.SendDirtyEventIfClean(this);
				}
			}
		}

		public enumMappingTypes MapType
		{
			get { return eMapType; }
		}

		public ccID DescriptorID
		{
			get { return oDescriptorID; }
		}

		/// <summary>
		/// The list item this mapping is for, or null when it maps the whole field.
		/// </summary>
		public ccID ListItemID
		{
			get { return oListItemID; }
		}

		public DocumentType DocumentType
		{
			get { return eDocumentType; }
		}

		/// <summary>
		/// A mapping made for one value of a field (a list item) places the receipt's total in its
		/// column, in place of the field's own value.
		/// </summary>
		public bool valueMapOveridesColumnMap()
		{
			return oListItemID != null;
		}

		#endregion

		#region Save / Serialization

		public override void save()
		{
			try
			{
				if (DirtyEvents.getDirtyBitStatus())
				{
					DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));
					NeatCommand oCommand;
					if (Deleted)
					{
						oCommand = new NeatCommand("DBPSP_PhysicalDeleteExportMapping", DBConnection.GetConnection());
						oCommand.Parameters.Add("@ExportMappingID", SqlDbType.UniqueIdentifier).Value = ID.ToGuid();
					}
					else
					{
						oCommand = new NeatCommand("DBPSP_SaveExportMapping", DBConnection.GetConnection());
						oCommand.Parameters.Add("@ExportMappingId", SqlDbType.UniqueIdentifier).Value = ID.ToGuid();
						oCommand.Parameters.Add("@GroupName", SqlDbType.NVarChar).Value = sGroupName;
						oCommand.Parameters.Add("@MappingType", SqlDbType.TinyInt).Value = (byte)eMapType;
						oCommand.Parameters.Add("@Destination", SqlDbType.NVarChar).Value = sMapValue;
						oCommand.Parameters.Add("@DescriptorId", SqlDbType.Int).Value = oDescriptorID.ToInt();
						oCommand.Parameters.Add("@ListItemId", SqlDbType.Int).Value = (oListItemID == null) ? (object)DBNull.Value : oListItemID.ToInt();
						oCommand.Parameters.Add("@DocumentType", SqlDbType.TinyInt).Value = (byte)eDocumentType;
					}
					oCommand.ExecuteNonQuery();
					DBConnection.CommitCurrentTransaction();
					DirtyEvents.produceDirtyBitClearedEvent(this);
				}
			}
			catch (Exception)
			{
				DBConnection.RollBackCurrentTransaction();
				throw;
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("sGroupName", sGroupName);
			info.AddValue("sMapValue", sMapValue);
			info.AddValue("eMapType", eMapType);
			info.AddValue("oDescriptorID", oDescriptorID);
			info.AddValue("oListItemID", oListItemID);
			info.AddValue("eDocumentType", eDocumentType);
		}

		#endregion

		#region Sorter Implementation

		/// <summary>
		/// Sorts mappings by the property named by the sort type; for Deleted, live mappings come
		/// first in ascending order.
		/// </summary>
		internal class ccExportMappingSorter : IComparer
		{
			private readonly enumSortTypes eSortType;
			private readonly bool bAscendingSortOrder;

			public ccExportMappingSorter(enumSortTypes eSortType, bool bAscendingSortOrder)
			{
				this.eSortType = eSortType;
				this.bAscendingSortOrder = bAscendingSortOrder;
			}

			public int Compare(object oData1, object oData2)
			{
				ccExportMapping oMapping1 = oData1 as ccExportMapping;
				ccExportMapping oMapping2 = oData2 as ccExportMapping;
				int nDataComparison = 0;
				if (oMapping1 == null || oMapping2 == null)
				{
					nDataComparison = (oMapping1 == null ? 0 : 1) - (oMapping2 == null ? 0 : 1);
				}
				else if (eSortType == enumSortTypes.Deleted)
				{
					nDataComparison = oMapping1.Deleted.CompareTo(oMapping2.Deleted);
				}
				return bAscendingSortOrder ? nDataComparison : -nDataComparison;
			}
		}

		#endregion
	}
}
