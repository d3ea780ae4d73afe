/*
 * Groups export mappings first by document type, then by descriptor ID, and carries a named group
 * through serialization. GroupMapItemsByGroupName builds groups from a flat list of mappings, and
 * the lookup methods read the per-type tables. On serialization, one table is written per document
 * type. On deserialization, the constructor parks those tables in three fields. When the group is
 * flagged for import, OnDeserialization merges each table with the matching table of the master
 * group of the same name and then calls save. save persists every mapping, drops the deleted ones
 * and makes this group the master table's entry for its name.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

using com.elmeren.state;
using com.elmeren.gui.forms;

namespace com.elmeren.utilities.export
{
    [Serializable()]
	class ccExportMappingGroup : ISerializable, IDeserializationCallback
    {
        //hashtable that collects export mapping tables where Key = DocumentType and value = ccMultiValueHashTable of the mappings for that document type
        protected Hashtable htMultiValueHashTables = new Hashtable();
        /// <summary>
        /// Hold the stored tables only between the deserialization constructor and
        /// OnDeserialization, which files them in htMultiValueHashTables and sets these fields to
        /// null.
        /// </summary>
        private ccMultiValueHashTable oExpenseReportMappings;
        private ccMultiValueHashTable oReceiptMappings;
        private ccMultiValueHashTable oUserProfileMappings;
        private string sGroupName;
        /// <summary>
        /// Neither written by GetObjectData nor read by the deserialization constructor, so after
        /// deserialization it is false unless ToBeImported sets it before OnDeserialization runs.
        /// </summary>
        private bool bToBeImported;

        /// <summary>
        /// The grouped table starts empty, so getMappingTable and the lookups return null until
        /// addExportMapping fills it.
        /// </summary>
        public ccExportMappingGroup(string sGroupName)
        {
            this.sGroupName = sGroupName;
        }

        /// <summary>
        /// Deserialization constructor for ISerializable. It only parks the three stored tables,
        /// each null when GetObjectData had no table for that type. The field initializer still
        /// runs here, so htMultiValueHashTables is an empty Hashtable until OnDeserialization fills
        /// it.
        /// </summary>
        protected ccExportMappingGroup(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.sGroupName = info.GetString("sGroupName");
            this.oExpenseReportMappings = info.GetValue("oExpenseReportMappings", typeof(ccMultiValueHashTable)) as ccMultiValueHashTable;
            this.oReceiptMappings = info.GetValue("oReceiptMappings", typeof(ccMultiValueHashTable)) as ccMultiValueHashTable;
            this.oUserProfileMappings = info.GetValue("oUserProfileMappings", typeof(ccMultiValueHashTable)) as ccMultiValueHashTable;
        }

        public string GroupName
        {
            get { return sGroupName; }
            set
            {
                if (!this.sGroupName.Equals(value))
                {
                    sGroupName = value;
                }
            }
        }

        /// <summary>
        /// Write-only switch, read only by OnDeserialization.
        /// </summary>
        public bool ToBeImported
        {
            set { this.bToBeImported = value; }
        }

        /// <summary>
        /// Runs after the whole object graph is deserialized. When the group is not flagged for
        /// import it does nothing, so the stored tables stay in their fields and the grouped table
        /// stays empty. Otherwise each of the three document types in turn is rebuilt, merged
        /// against the master, filed, and finally persisted through save.
        /// </summary>
        public void OnDeserialization(System.Object sender)
        {
            if (bToBeImported)
            {
                // A name missing from the master table gets a fresh empty group, whose
                // getMappingTable returns null for every type, so each imported table is then
                // filed unchanged.
                ccExportMappingGroup oMasterGroup = ccObjectManager.getExportMappingManager().MasterExportMappingTable[this.GroupName] as ccExportMappingGroup;
                if (oMasterGroup == null)
                {
                    oMasterGroup = new ccExportMappingGroup(this.GroupName);
                }
                //pay attention to the un-serialized member, some or all may be null for updating data from an older version
                if (oExpenseReportMappings != null)
                {
                    // The stored table gets its own deserialization callback before its contents
                    // are read; a null table becomes empty so the merge below still has something
                    // to compare.
                    oExpenseReportMappings.OnDeserialization(sender);
                }
                else
                {
                    oExpenseReportMappings = new ccMultiValueHashTable();
                }
                ccMultiValueHashTable htMasterExpenseReportMappings = oMasterGroup.getMappingTable(DocumentType.iEXPENSE_REPORT);
                if (htMasterExpenseReportMappings != null)
                {
                    ccMultiValueHashTable htNewMultiValueHashTable = this.ReplaceDocumentMappings(htMasterExpenseReportMappings, oExpenseReportMappings);
                    // Add cannot collide here, because the grouped table started empty and each
                    // type is added once.
                    htMultiValueHashTables.Add(DocumentType.iEXPENSE_REPORT, htNewMultiValueHashTable);
                }
                else
                {
                    htMultiValueHashTables.Add(DocumentType.iEXPENSE_REPORT, oExpenseReportMappings);
                }
                // Cleared once filed, so this type's data now lives only in
                // htMultiValueHashTables.
                oExpenseReportMappings = null;
                // Receipts, and then user profiles, go through the same steps as expense reports.
                if (oReceiptMappings != null)
                {
                    oReceiptMappings.OnDeserialization(sender);
                }
                else
                {
                    oReceiptMappings = new ccMultiValueHashTable();
                }
                htMasterExpenseReportMappings = oMasterGroup.getMappingTable(DocumentType.iRECEIPT);
                if (htMasterExpenseReportMappings != null)
                {
                    ccMultiValueHashTable htNewMultiValueHashTable =this.ReplaceDocumentMappings(htMasterExpenseReportMappings, oReceiptMappings);
                    htMultiValueHashTables.Add(DocumentType.iRECEIPT, htNewMultiValueHashTable);

                }
                else
                {
                    htMultiValueHashTables.Add(DocumentType.iRECEIPT, oReceiptMappings);
                }
                oReceiptMappings = null;
                if (oUserProfileMappings != null)
                {
                    oUserProfileMappings.OnDeserialization(sender);
                }
                else
                {
                    oUserProfileMappings = new ccMultiValueHashTable();
                }
                htMasterExpenseReportMappings = oMasterGroup.getMappingTable(DocumentType.iUSER_PROFILE);
                if (htMasterExpenseReportMappings != null)
                {
                    ccMultiValueHashTable htNewMultiValueHashTable =this.ReplaceDocumentMappings(htMasterExpenseReportMappings, oUserProfileMappings);
                    htMultiValueHashTables.Add(DocumentType.iUSER_PROFILE, htNewMultiValueHashTable);

                }
                else
                {
                    htMultiValueHashTables.Add(DocumentType.iUSER_PROFILE, oUserProfileMappings);
                }
                oUserProfileMappings = null;
                // save puts this merged group into the master table under its name, replacing the
                // master group it was merged from.
                save();
            }
        }

        /// <summary>
        /// Writes the three tables under the names the deserialization constructor reads. A type
        /// with no table is written as null, and OnDeserialization turns that into an empty table.
        /// bToBeImported and any document types other than these three are not written.
        /// </summary>
        virtual public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("sGroupName", sGroupName);
            info.AddValue("oExpenseReportMappings", htMultiValueHashTables[DocumentType.iEXPENSE_REPORT] as ccMultiValueHashTable);
            info.AddValue("oReceiptMappings", htMultiValueHashTables[DocumentType.iRECEIPT] as ccMultiValueHashTable);
            info.AddValue("oUserProfileMappings", htMultiValueHashTables[DocumentType.iUSER_PROFILE] as ccMultiValueHashTable);
        }

        /// <summary>
        /// Files the mapping under its descriptor ID as a string, the same key form the lookups
        /// build from ccGridDescriptor.DescriptorId.
        /// </summary>
        private static void createAssociation(ccExportMapping oExportMapping, ccMultiValueHashTable htMultiValueHashTable)
        {
            htMultiValueHashTable.Add(oExportMapping.DescriptorID.ToString(), oExportMapping);
        }

        /// <summary>
        /// Merges an imported table into the master table for one document type. The result has the
        /// master's descriptor keys. A master mapping whose ID appears in the imported list for its
        /// key is replaced by that imported mapping, and any other master mapping stays in place
        /// marked Deleted. Imported keys or IDs the master lacks are not carried over. Example:
        /// master "7" holds A(ID 1), B(ID 2) and imported "7" holds A'(ID 1), C(ID 3); the result
        /// "7" holds A' and B marked Deleted.
        /// </summary>
        private ccMultiValueHashTable ReplaceDocumentMappings(ccMultiValueHashTable oOriginalMappings, ccMultiValueHashTable oNewMappings)
        {
            ccMultiValueHashTable htMasterExpenseReportMappings;
            ArrayList keys;
            ArrayList oNewDescriptors;
            ArrayList oOriginalDescriptors;
            int iDescriptor;
            ccMultiValueHashTable htNewMultiValueHashTable = (ccMultiValueHashTable)oOriginalMappings.Clone();
            // An empty master leaves nothing to reconcile, so the imported table is returned as it
            // is and the clone is discarded.
            if (oOriginalMappings.Count > 0)
            {
                htMasterExpenseReportMappings = htNewMultiValueHashTable;
                // Keys are copied first because each key's value is reassigned below, which would
                // break enumeration of the live key collection.
                keys = new ArrayList(htMasterExpenseReportMappings.Keys);
                foreach (object key in keys)
                {
                    oOriginalDescriptors = (ArrayList)htMasterExpenseReportMappings[key];
                    if (oNewMappings.ContainsKey(key))
                    {
                        oNewDescriptors = (ArrayList)oNewMappings[key];
                        iDescriptor = 0;
                        // Enumerates a copy because slots of oOriginalDescriptors are overwritten
                        // by index during the loop; iDescriptor tracks the slot of the current
                        // mapping.
                        foreach (ccExportMapping oOriginalMapping in new ArrayList(oOriginalDescriptors))
                        {
                            bool ItemFound = false;
                            // Every imported mapping is checked, so when several share the ID, the
                            // last one ends up in the slot; each match fires the dirty event of
                            // the mapping just placed.
                            foreach (ccExportMapping oNewMapping  in oNewDescriptors)
                            {
                                if (oOriginalMapping.ID.Equals(oNewMapping.ID))
                                {
                                    ItemFound = true;
                                    oOriginalDescriptors[iDescriptor] = oNewMapping;
                                    ((ccExportMapping)oOriginalDescriptors[iDescriptor]).DirtyEvents.forceDirtyBitSetEvent(this);
                                }
                            }
                            if (!ItemFound)
                            {
                                oOriginalMapping.Deleted = true;
                            }
                            // This write runs only when no match was found, so the slot keeps the
                            // master mapping, which then carries Deleted = true.
                            if (!ItemFound)
                            {
                                oOriginalDescriptors[iDescriptor] = oOriginalMapping;
                                ((ccExportMapping)oOriginalDescriptors[iDescriptor]).DirtyEvents.forceDirtyBitSetEvent(this);
                            }
                            
                            iDescriptor++;
                        }
                    }
                    else
                    {
                        // The descriptor is absent from the import, so all its master mappings are
                        // marked Deleted but kept in the list.
                        foreach (ccExportMapping oOriginalMapping in oOriginalDescriptors)
                        {
                            oOriginalMapping.Deleted = true;
                        }
                    }
                    htMasterExpenseReportMappings[key] = oOriginalDescriptors;
                }
            }
            else
            {
                htNewMultiValueHashTable = oNewMappings;
            }
            return htNewMultiValueHashTable;
        }

        /// <summary>
        /// Builds a Hashtable from group name to a new group holding that name's mappings. The
        /// first mapping seen for a name fixes the group's class: Excel map type gives
        /// ccExcelExportMappingGroup, and any other type gives
        /// ccFinancialSoftwareExportMappingGroup. Later mappings of that name join the group
        /// whatever their map type.
        /// </summary>
        public static Hashtable GroupMapItemsByGroupName(ArrayList oExportMappingList)
        {
            Hashtable htSortedGroups = new Hashtable();
            foreach (ccExportMapping oExportMapping in oExportMappingList)
            {
                String sGroupName = oExportMapping.GroupName;
                ccExportMappingGroup oExportMappingGroup = null;
                if (htSortedGroups.Contains(sGroupName))
                {
                    oExportMappingGroup = (ccExportMappingGroup)htSortedGroups[sGroupName];
                    oExportMappingGroup.addExportMapping(oExportMapping);
                }
                else
                {

                    if (oExportMapping.MapType.Equals(ccExportMapping.enumMappingTypes.Excel))
                    {
                        oExportMappingGroup = new ccExcelExportMappingGroup(sGroupName);
                    }
                    else
                    {
                        oExportMappingGroup = new ccFinancialSoftwareExportMappingGroup(sGroupName);
                    }
                    // The group was created with this mapping's name, so addExportMapping's name
                    // check accepts it.
                    oExportMappingGroup.addExportMapping(oExportMapping);
                    htSortedGroups.Add(sGroupName, oExportMappingGroup);
                }

            }
            return htSortedGroups;
        }

        /// <summary>
        /// Returns the stored table itself, so changes made through it affect this group.
        /// </summary>
        public ccMultiValueHashTable getMappingTable(DocumentType eDocumentType)
        {
            if (htMultiValueHashTables.ContainsKey(eDocumentType))
            {
                return htMultiValueHashTables[eDocumentType] as ccMultiValueHashTable;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the stored list of mappings for the descriptor, or null when the document type
        /// or the descriptor has none.
        /// </summary>
        virtual public ArrayList getAllExportMappingForDescriptor(ccGridDescriptor oDescriptor, DocumentType eDocumentType)
        {

            if (htMultiValueHashTables.ContainsKey(eDocumentType))
            {
                ccMultiValueHashTable htMultiValueHashTable;
                htMultiValueHashTable = (ccMultiValueHashTable)htMultiValueHashTables[eDocumentType];
                return htMultiValueHashTable[oDescriptor.DescriptorId.ToString()] as ArrayList;
            }
            else return null;
        }

        /// <summary>
        /// Each table's values are per-descriptor lists, so the result holds one ArrayList per
        /// descriptor across all document types rather than individual mappings.
        /// </summary>
        virtual public ArrayList getAllExportMappings()
        {
            ccMultiValueHashTable htMultiValueHashTable;
            ArrayList oExportMappingList = new ArrayList();
            foreach (DocumentType eDocumentType in htMultiValueHashTables.Keys)
            {
                htMultiValueHashTable = (ccMultiValueHashTable)htMultiValueHashTables[eDocumentType];
                oExportMappingList.AddRange(htMultiValueHashTable.Values);
            }
            return oExportMappingList;
        }

        /// <summary>
        /// Any oListID that is not a ccID becomes null, so the search then matches only a mapping
        /// without a list item.
        /// </summary>
        virtual public ccExportMapping getExportMapping(ccGridDescriptor oDescriptor, Object oListID, DocumentType eDocumentType)
        {
            ccID oID = oListID as ccID;
            return getExportMapping(oDescriptor, oID, eDocumentType);
        }

        /// <summary>
        /// Finds the first mapping for the descriptor whose list item matches. Null matches only
        /// null; other IDs are compared by their string form, so distinct ccID objects with equal
        /// text match. Returns null when the type, the descriptor or a match is absent.
        /// </summary>
        public virtual ccExportMapping getExportMapping(ccGridDescriptor oDescriptor, ccID oListID, DocumentType eDocumentType)
        {
            if (htMultiValueHashTables.ContainsKey(eDocumentType))
            {
                ccExportMapping oExportMapping = null;
                ccMultiValueHashTable htMultiValueHashTable;
                htMultiValueHashTable = (ccMultiValueHashTable)htMultiValueHashTables[eDocumentType];
                ArrayList oExportMappings = (ArrayList)htMultiValueHashTable[oDescriptor.DescriptorId.ToString()];
                if (oExportMappings == null)
                {
                    return null;
                }
                foreach (ccExportMapping oLocalExportMapping in oExportMappings)
                {
                    if ((oListID == null && oLocalExportMapping.ListItemID == null) ||
                        (oListID != null && oLocalExportMapping.ListItemID != null && oListID.ToString().Equals(oLocalExportMapping.ListItemID.ToString())))
                    {
                        oExportMapping = oLocalExportMapping;
                        break;
                    }
                }
                return oExportMapping;
            }
            else return null;
        }

        /// <summary>
        /// A mapping belonging to another group is ignored without error; the document type's table
        /// is created on first use.
        /// </summary>
        virtual public void addExportMapping(ccExportMapping oExportMapping)
        {
            if (sGroupName.Equals(oExportMapping.GroupName))
            {
                ccMultiValueHashTable htMultiValueHashTable;
                if (htMultiValueHashTables.ContainsKey(oExportMapping.DocumentType))
                {
                    htMultiValueHashTable = htMultiValueHashTables[oExportMapping.DocumentType] as ccMultiValueHashTable;
                }
                else
                {
                    htMultiValueHashTable = new ccMultiValueHashTable();
                    htMultiValueHashTables.Add(oExportMapping.DocumentType, htMultiValueHashTable);
                }
                createAssociation(oExportMapping, htMultiValueHashTable);
            }
        }

        /// <summary>
        /// Only flags the mapping; it stays in its table until save removes it, and nothing happens
        /// when no mapping matches.
        /// </summary>
        virtual public void deleteExportMapping(ccGridDescriptor oDescriptor, ccID oListID, DocumentType eDocumentType)
        {
            ccExportMapping oExportMapping = null;
            oExportMapping = getExportMapping(oDescriptor, oListID, eDocumentType);

            if (oExportMapping != null)
            {
                oExportMapping.Deleted = true;
            }
        }

        /// <summary>
        /// Persists every mapping of every document type, removes the deleted ones from their
        /// tables, and then makes this group the master table's entry for its name.
        /// </summary>
        virtual public void save()
        {
            ccMultiValueHashTable htMultiValueHashTable;
            foreach (DocumentType eDocumentType in htMultiValueHashTables.Keys)
            {
                htMultiValueHashTable = (ccMultiValueHashTable)htMultiValueHashTables[eDocumentType];

                ArrayList oExportMappings = new ArrayList();
                if (htMultiValueHashTable.Count > 0)
                {
                    oExportMappings = new ArrayList(htMultiValueHashTable.Values);
                }
                foreach (ArrayList oExportMappingDescriptorGroup in oExportMappings)
                {
                    // Each descriptor's list is sorted with the Deleted sorter before the save
                    // pass.
                    oExportMappingDescriptorGroup.Sort(new ccExportMapping.ccExportMappingSorter(ccExportMapping.enumSortTypes.Deleted, true));
                    for (int i = 0; i < oExportMappingDescriptorGroup.Count; i++)//foreach export mapping in the gridDescriptor Group
                    {
                        ((ccExportMapping)oExportMappingDescriptorGroup[i]).save();

                        // A deleted mapping is still saved first and then removed from its
                        // descriptor's list by index. i steps back so the mapping that moves into
                        // slot i is not skipped. Example: for [A, B deleted, C], A is saved, B is
                        // saved and removed, and slot 1, now holding C, is visited next.
                        if (((ccExportMapping)oExportMappingDescriptorGroup[i]).Deleted)
                        {
                            htMultiValueHashTable.Remove(((ccExportMapping)oExportMappingDescriptorGroup[i]).DescriptorID.ToString(), i);
                            i--;
                        }
                    }
                }
            }
            // Remove comes first because Hashtable.Add throws on an existing key; removing a name
            // that is absent does nothing.
            ccObjectManager.getExportMappingManager().MasterExportMappingTable.Remove(this.GroupName);
            ccObjectManager.getExportMappingManager().MasterExportMappingTable.Add(this.GroupName, this);
        }

    }

    /// <summary>
    /// Excel-type group. It adds no behaviour of its own but keeps its class through serialization,
    /// and the runtime calls its protected constructor to rebuild it.
    /// </summary>
    [Serializable()]
    class ccExcelExportMappingGroup : ccExportMappingGroup, ISerializable
    {
        public ccExcelExportMappingGroup(string sGroupName) : base(sGroupName) { }

        protected ccExcelExportMappingGroup(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// Defers entirely to the base class, so Excel groups are stored in the same form as other
        /// groups.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

    }
}
