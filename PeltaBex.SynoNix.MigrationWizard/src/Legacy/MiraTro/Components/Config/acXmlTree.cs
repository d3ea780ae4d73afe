/*
 * Holds a flat list of string key and value pairs that XmlSerializer writes as repeated Entry
 * elements, each with a Key and a Value child. The public m_ fields carry the serialized data, and
 * the XmlIgnore properties wrap them for code. setValue replaces by removing the first matching
 * entry and then appending, so a key set this way appears once and moves to the end. Lookups
 * compare keys with a case-sensitive Equals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Config
{
	[Serializable]
	[XmlType("XmlTree", Namespace = "ElmeRen.Core.Utilities")]
	[XmlRoot]
	public class acXmlTree
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, ElementName = "Entry")]
		public List<XmlTreeEntry> m_entriesCollection;

		[XmlIgnore]
		public List<XmlTreeEntry> Entries
		{
			get
			{
				// Creating the list lazily means callers never get null, even after deserializing
				// a document with no entries.
				if (m_entriesCollection == null)
				{
					m_entriesCollection = new List<XmlTreeEntry>();
				}
				return m_entriesCollection;
			}
			set { m_entriesCollection = value; }
		}

		public void setValue(string sKey, string sValue)
		{
			var e = new XmlTreeEntry(sKey, sValue);
			removeValue(sKey);
			Entries.Add(e);
		}

		public string getValue(string sKey)
		{
			// A missing key gives an empty string, which is the same as a key stored with an empty
			// value.
			var sResult = string.Empty;

			var theEnumerator = Entries.GetEnumerator();
			while (theEnumerator.MoveNext())
			{
				// Key.Equals is called on each stored key, so an entry with a null key throws
				// during the search.
				if (theEnumerator.Current.Key.Equals(sKey))
				{
					sResult = theEnumerator.Current.Value;
					break;
				}
			}

			return sResult;
		}

		public void removeValue(string sKey)
		{
			var theEnumerator = Entries.GetEnumerator();
			while (theEnumerator.MoveNext())
			{
				if (theEnumerator.Current.Key.Equals(sKey))
				{
					Entries.Remove(theEnumerator.Current);
					// Leaving the loop right after Remove avoids moving a List enumerator after
					// the list changed, which would throw. Only the first match is removed.
					break;
				}
			}
		}
	}

	[Serializable]
	[XmlRoot]
	[XmlType("XmlTreeEntry", Namespace = "ElmeRen.Core.Utilities")]
	public class XmlTreeEntry
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, ElementName = "Key")]
		public string m_key;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, ElementName = "Value")]
		public string m_value;

		[XmlIgnore]
		public string Key
		{
			get { return m_key; }
			set { m_key = value; }
		}

		[XmlIgnore]
		public string Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor.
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
		public ConfigFile()
		{
		}
	}
}
