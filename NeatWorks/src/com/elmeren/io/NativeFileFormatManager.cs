using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.utilities;
using MiraTro.Components.Branding;
using MiraTro.Components.IO;

namespace com.elmeren.io
{
	/// <summary>
	/// The suite's own file format: the selected folders (expense reports, document folders) or
	/// contacts, with their documents, images and comments, serialized into one file (.nrx, .nrf,
	/// .nrt; optionally zipped). List values travel as both the list item and its text, so that on
	/// import each is found in, or added to, the local lists (DeserializeListItem).
	/// </summary>
	internal static class NativeFileFormatManager
	{
		#region Constants

		public const string sEXPENSE_REPORT_EXTENSION = ".nrx";
		public const string sDIGITAL_DOC_CONTAINER_EXTENSION = ".nrf";
		public const string sCONTACT_EXTENSION = ".nrt";
		public const string sZIP_EXTENSION = ".zip";

		#endregion

		#region Archive / Export

		/// <summary>
		/// Writes the containers to a file the user picks, then removes them from the database.
		/// Returns the file's path, or "" when the user cancelled.
		/// </summary>
		public static string ArchiveDocuments(enumObjectTypes eGridType, List<ccID> oIDs)
		{
			List<acContainer> lstContainers = GetContainers(eGridType, oIDs);
			string sFilePath = WriteContainers(eGridType, lstContainers, true, ExportDialogDisplayMode.Archive);
			if (sFilePath != "")
			{
				foreach (acContainer oContainer in lstContainers)
				{
					oContainer.delete(true);
				}
			}
			return sFilePath;
		}

		/// <summary>
		/// Writes the containers to a file. bAskForFile false writes a temporary file (to attach to an
		/// e-mail) without asking anything. Returns the file's path, or "" when the user cancelled.
		/// </summary>
		public static string ExportDocuments(enumObjectTypes eGridType, List<ccID> oIDs, bool bAskForFile)
		{
			return WriteContainers(eGridType, GetContainers(eGridType, oIDs), bAskForFile, ExportDialogDisplayMode.Export);
		}

		/// <summary>
		/// Selected IDs are containers on a container grid, and documents on a document grid, whose
		/// containers are written whole.
		/// </summary>
		private static List<acContainer> GetContainers(enumObjectTypes eGridType, List<ccID> oIDs)
		{
			ccContainerCache oCache = ccObjectManager.getContainerCache(eGridType);
			List<acContainer> lstContainers = new List<acContainer>();
			foreach (ccID oID in oIDs)
			{
				acContainer oContainer = oCache.getContainer(oID) ?? oCache.getContainerByDocID(oID);
				if (oContainer != null && !lstContainers.Contains(oContainer))
				{
					lstContainers.Add(oContainer);
				}
			}
			return lstContainers;
		}

		public static string GetExtension(enumObjectTypes eGridType)
		{
			if (ccObjectManager.getContainerCache(eGridType) == ccObjectManager.getContactContainerCache())
			{
				return sCONTACT_EXTENSION;
			}
			if (ccObjectManager.getContainerCache(eGridType) == ccObjectManager.getDDContainerCache())
			{
				return sDIGITAL_DOC_CONTAINER_EXTENSION;
			}
			return sEXPENSE_REPORT_EXTENSION;
		}

		private static string WriteContainers(enumObjectTypes eGridType, List<acContainer> lstContainers, bool bAskForFile, ExportDialogDisplayMode eMode)
		{
			string sExtension = GetExtension(eGridType);
			string sDefaultName = Application.ProductName + " " + DateTime.Now.ToString("yyyy-MM-dd") + sExtension;
			string sFilePath;
			bool bZip = false;

			if (bAskForFile)
			{
				List<acDocument> lstDocuments = new List<acDocument>();
				foreach (acContainer oContainer in lstContainers)
				{
					lstDocuments.Add(oContainer);
				}
				using (ccNRExportDialog oConfirmDialog = new ccNRExportDialog(eMode))
				{
					oConfirmDialog.DocumentList = lstDocuments;
					oConfirmDialog.DefaultFileNameWithExtension = sDefaultName;
					if (oConfirmDialog.ShowDialog(ccObjectManager.getMDI()) != DialogResult.OK)
					{
						return "";
					}
					bZip = oConfirmDialog.UserWantsAZipFile;
					sDefaultName = oConfirmDialog.EnteredFileNameWithExtension;
				}

				SaveFileDialog oSaveFileDialog = new SaveFileDialog();
				oSaveFileDialog.FileName = sDefaultName;
				oSaveFileDialog.Filter = bZip ? "Zip files (*.zip)|*.zip" : Application.ProductName + " files (*" + sExtension + ")|*" + sExtension;
				if (oSaveFileDialog.ShowDialog(ccObjectManager.getMDI()) != DialogResult.OK)
				{
					return "";
				}
				sFilePath = bZip ? Path.ChangeExtension(oSaveFileDialog.FileName, sZIP_EXTENSION) : oSaveFileDialog.FileName;
			}
			else
			{
				string sTempFolder = Path.Combine(ccNameFactory.PROGRAM_TEMP_FOLDER, Guid.NewGuid().ToString());
				Directory.CreateDirectory(sTempFolder);
				sFilePath = Path.Combine(sTempFolder, sDefaultName);
			}

			if (bZip)
			{
				string sNRFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(sFilePath) + sExtension);
				Serialize(lstContainers, sNRFile);
				if (File.Exists(sFilePath))
				{
					File.Delete(sFilePath);
				}
				new XceedZipFacade().Zip(sFilePath, new List<string>(new string[] { sNRFile }));
				File.Delete(sNRFile);
			}
			else
			{
				Serialize(lstContainers, sFilePath);
			}
			return sFilePath;
		}

		private static void Serialize(List<acContainer> lstContainers, string sFilePath)
		{
			using (FileStream oStream = new FileStream(sFilePath, FileMode.Create, FileAccess.Write))
			{
				new BinaryFormatter().Serialize(oStream, new ArrayList(lstContainers));
			}
		}

		/// <summary>
		/// Reads the containers written to an NR file (or the first NR file in a zip).
		/// </summary>
		public static ArrayList ReadContainers(string sFilePath)
		{
			if (IsZipFile(sFilePath))
			{
				string sTempFolder = Path.Combine(ccNameFactory.PROGRAM_TEMP_FOLDER, Guid.NewGuid().ToString());
				new XceedZipFacade().Unzip(sFilePath, sTempFolder);
				foreach (string sFile in Directory.GetFiles(sTempFolder))
				{
					return ReadContainers(sFile);
				}
				return new ArrayList();
			}
			using (FileStream oStream = new FileStream(sFilePath, FileMode.Open, FileAccess.Read))
			{
				return (ArrayList)new BinaryFormatter().Deserialize(oStream);
			}
		}

		/// <summary>
		/// A zip file starts with "PK", whatever its name.
		/// </summary>
		private static bool IsZipFile(string sFilePath)
		{
			byte[] abHeader = new byte[2];
			using (FileStream oStream = new FileStream(sFilePath, FileMode.Open, FileAccess.Read))
			{
				return oStream.Read(abHeader, 0, 2) == 2 && abHeader[0] == (byte)'P' && abHeader[1] == (byte)'K';
			}
		}

		#endregion

		#region Deserializing list values

		/// <summary>
		/// Gives the local ID of the list value a file carries under sObjectKey (the list item) and
		/// sNameKey (its text): a value the local list lacks is added to it. Returns false, leaving
		/// iID as it is, when the file carries no value.
		/// </summary>
		public static bool DeserializeListItem(enumObjectTypes eListItemType, SerializationInfo info, string sObjectKey, string sNameKey, ref int iID)
		{
			ccList oList = ccObjectManager.getListManager().getList(eListItemType + "Id");
			ccListItem oListItem = GetValue(info, sObjectKey) as ccListItem;
			string sName = GetValue(info, sNameKey) as string;
			if (oList == null)
			{
				return false;
			}

			if (oListItem != null)
			{
				oListItem = oList.ImportItem(oListItem, false);
			}
			else if (!string.IsNullOrEmpty(sName))
			{
				oListItem = oList.getValueById(oList.GetIDByValue(sName, true));
			}

			if (oListItem == null)
			{
				return false;
			}
			iID = oListItem.ID.ToInt();
			return true;
		}

		/// <summary>
		/// Tax categories are system values: one the local database has under the same ID or name is
		/// used, none is ever added. Returns false, leaving iID as it is, when there is no match.
		/// </summary>
		public static bool DeserializeTaxCategory(SerializationInfo info, string sObjectKey, string sNameKey, ref int iID)
		{
			ccList oList = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId);
			ccListItem oListItem = GetValue(info, sObjectKey) as ccListItem;
			if (oList == null || oListItem == null)
			{
				return false;
			}

			ccListItem oLocalItem = oList.getValueById(oListItem.ID);
			if (oLocalItem == null)
			{
				ccID oLocalID = oList.GetIDByValue(oListItem.ItemValue);
				oLocalItem = (oLocalID == null) ? null : oList.getValueById(oLocalID);
			}
			if (oLocalItem == null)
			{
				return false;
			}
			iID = oLocalItem.ID.ToInt();
			return true;
		}

		/// <summary>
		/// The value stored under the key, or null when the file has none (older files lack some).
		/// </summary>
		private static object GetValue(SerializationInfo info, string sKey)
		{
			foreach (SerializationEntry oEntry in info)
			{
				if (oEntry.Name == sKey)
				{
					return oEntry.Value;
				}
			}
			return null;
		}

		#endregion
	}
}
