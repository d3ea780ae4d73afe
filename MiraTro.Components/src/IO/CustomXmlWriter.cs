using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace MiraTro.Components.IO
{
    /// <summary>
    /// Writer for the XML that CustomXmlReader reads: a writer made from a parent writes into the
    /// parent's document, so nested objects can add their own elements; End closes every element
    /// this writer opened, and the root writer gives the document with GetXml.
    /// </summary>
    public class CustomXmlWriter : IDisposable
    {
        private readonly StringBuilder _xml;
        private readonly XmlWriter _xmlWriter;
        private readonly bool _ownsWriter;
        private int _openElements;

        public CustomXmlWriter()
        {
            _xml = new StringBuilder();
            _xmlWriter = XmlWriter.Create(_xml, new XmlWriterSettings { OmitXmlDeclaration = true });
            _ownsWriter = true;
        }

        /// <summary>
        /// Without a parent this is a root writer of its own.
        /// </summary>
        public CustomXmlWriter(CustomXmlWriter parentWriter)
        {
            if (parentWriter == null)
            {
                _xml = new StringBuilder();
                _xmlWriter = XmlWriter.Create(_xml, new XmlWriterSettings { OmitXmlDeclaration = true });
                _ownsWriter = true;
            }
            else
            {
                _xml = parentWriter._xml;
                _xmlWriter = parentWriter._xmlWriter;
                _ownsWriter = false;
            }
        }

        public void Dispose()
        {
            if (_ownsWriter)
            {
                _xmlWriter.Close();
            }
        }

        /// <summary>
        /// Opens the element with one attribute, e.g. the type or storage name a reader needs
        /// before the content.
        /// </summary>
        public void Start(string elementName, string attributeName, string attributeValue)
        {
            WriteStartElement(elementName);
            _xmlWriter.WriteAttributeString(attributeName, attributeValue);
        }

        public void WriteStartElement(string elementName)
        {
            _xmlWriter.WriteStartElement(elementName);
            _openElements++;
        }

        public void WriteEndElement()
        {
            _xmlWriter.WriteFullEndElement();
            _openElements--;
        }

        /// <summary>
        /// Closes the elements this writer opened and still has open.
        /// </summary>
        public void End()
        {
            while (_openElements > 0)
            {
                WriteEndElement();
            }
        }

        /// <summary>
        /// A null value gives an empty element, which the reader takes as null (nullable types) or
        /// an empty string. Enums are written by name, dates and numbers in XML's own form.
        /// </summary>
        public void WriteElement<T>(string elementName, T value)
        {
            _xmlWriter.WriteStartElement(elementName);
            _xmlWriter.WriteString(ToXmlText(value));
            _xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// Image bytes as base 64 text, with their count in a Length attribute, as
        /// CustomXmlReader.ReadImageData expects; null writes a length of 0.
        /// </summary>
        public void WriteImageData(string elementName, byte[] imageData)
        {
            byte[] data = imageData ?? new byte[0];
            _xmlWriter.WriteStartElement(elementName);
            _xmlWriter.WriteAttributeString("Length", XmlConvert.ToString(data.Length));
            _xmlWriter.WriteBase64(data, 0, data.Length);
            _xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// The document written so far.
        /// </summary>
        public string GetXml()
        {
            _xmlWriter.Flush();
            return _xml.ToString();
        }

        private static string ToXmlText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is Enum)
            {
                return value.ToString();
            }
            if (value is DateTime)
            {
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (value is bool)
            {
                return XmlConvert.ToString((bool)value);
            }
            if (value is IFormattable)
            {
                return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            }
            return value.ToString();
        }
    }
}
