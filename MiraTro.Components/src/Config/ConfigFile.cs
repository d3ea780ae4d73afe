/*
 * A list of string key/value pairs that XmlSerializer can read and write, each stored as an Entry
 * element with Key and Value children. Lookups and updates scan the list in order and compare keys
 * with ordinal, case-sensitive equality. ConfigFile adds nothing, so it serializes with the same
 * layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace MiraTro.Components.Config
{
    [Serializable]
    [XmlType("XmlTree", Namespace = "ElmeRen.Core.Utilities")]
    [XmlRoot]
    public class acXmlTree
    {
        #region Fields
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, ElementName = "Entry")]
        public List<XmlTreeEntry> m_entriesCollection;
        #endregion


        #region Properties
        /// <summary>
        /// Marked XmlIgnore so the list is serialized once, through the public field. The getter
        /// creates an empty list when the field is null, as after reading a document with no
        /// entries.
        /// </summary>
        [XmlIgnore]
        public List<XmlTreeEntry> Entries
        {
            set { m_entriesCollection = value; }
            get
            {
                if (m_entriesCollection == null)
                    m_entriesCollection = new List<XmlTreeEntry>();

                return m_entriesCollection;
            }
        }
        #endregion

        /// <summary>
        /// Removes the first entry with this key and appends the new one, so an updated key moves
        /// to the end. If the key appears twice, only the first copy is removed, and getValue then
        /// returns the older remaining copy.
        /// </summary>
        public void setValue(string sKey, string sValue)
        {
            var entry = new XmlTreeEntry(sKey, sValue);
            removeValue(sKey);
            Entries.Add(entry);
        }

        /// <summary>
        /// Returns the first match, or string.Empty when no entry has the key.
        /// </summary>
        public string getValue(string sKey)
        {
            string result = string.Empty;
            foreach (XmlTreeEntry entryCurr in Entries)
            {
                if (entryCurr.Key.Equals(sKey))
                {
                    result = entryCurr.Value;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returning right after Remove ends the loop before the enumerator sees the changed list,
        /// which would otherwise throw.
        /// </summary>
        public void removeValue(string sKey)
        {
            foreach (var currentEntry in Entries)
            {
                if (currentEntry.Key.Equals(sKey))
                {
                    Entries.Remove(currentEntry);
                    return;
                }
            }
        }
	}

    /// <summary>
    /// XML Tree Entry
    /// </summary>
    [Serializable]
    [XmlType("XmlTreeEntry", Namespace = "ElmeRen.Core.Utilities")]
    [XmlRoot]
    public class XmlTreeEntry
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, ElementName = "Key")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string m_key;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, ElementName = "Value")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string m_value;

        [XmlIgnore]
        public string Key { get { return m_key; } set { m_key = value; } }
        [XmlIgnore]
        public string Value { get { return m_value; } set { m_value = value; } }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create entries while reading.
        /// </summary>
        public XmlTreeEntry()
        {

        }

        public XmlTreeEntry(string sKey, string sValue)
        {
            Key = sKey;
            Value = sValue;
        }
    }

    public class ConfigFile : acXmlTree
    {
    }
}
