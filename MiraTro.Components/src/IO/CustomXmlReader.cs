using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MiraTro.Components.IO
{
    /// <summary>
    /// Reader to read XML files that have been written by a XmLWriter and written by custom code: Xml files
    /// written by the generic serializer can be read by the built-in Xml reader.  The problem is that code 
    /// isn't backwards compatible when new properties are added.
    /// </summary>
    /// <typeparam name="TargetType"></typeparam>
    public class CustomXmlReader<TargetType> : IDisposable
    {
        /// <summary>
        /// The target is passed by ref so handlers can replace it, which matters when TargetType is
        /// a value type.
        /// </summary>
        public delegate void ReadDelegate(ref TargetType page, object value);

        private TargetType _target;

        private readonly IDictionary<string, ReadHandler> _readSetups;
        private readonly StringReader _stringReader;
        private readonly XmlReader _xmlReader;
        private readonly Stream _stream;


        public CustomXmlReader(string filename, TargetType target)
        {
            _target = target;
            _readSetups = new Dictionary<string, ReadHandler>();
            _stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            _xmlReader = XmlReader.Create(_stream);
        }

        public CustomXmlReader(TargetType target, string xml)
        {
            _target = target;
            _readSetups = new Dictionary<string, ReadHandler>();
            _stringReader = new StringReader(xml);
            _xmlReader = XmlReader.Create(_stringReader);
        }

        /// <summary>
        /// The XmlReader is closed first, then whichever underlying source this instance opened.
        /// </summary>
        public void Dispose()
        {
            if (_xmlReader != null) _xmlReader.Close();
            if (_stringReader != null) _stringReader.Close();
            if (_stream != null) _stream.Close();
        }

        /// <summary>
        /// Reads a value whose type may be null or a value.  This should be a Nullable&lt;T&gt;
        /// </summary>
        /// <param name="type"></param>
        /// <returns>value</returns>
        private object GetNullableTypeValue(Type type)
        {
            Type elementType = type.GetGenericArguments()[0];
            string text = _xmlReader.ReadContentAsString();
            object value;
            // An empty element yields null for the nullable property instead of a parse failure.
            if (String.IsNullOrEmpty(text))
            {
                value = null;
            }
            else
            {
                switch (elementType.Name.ToLowerInvariant())
                {
                    // DateTime.Parse uses the current culture, so text written
                    // under a different culture may fail or parse differently.
                    case "decimal": value = Decimal.Parse(text, CultureInfo.InvariantCulture); break;
                    case "datetime": value = DateTime.Parse(text); break;
                    default: throw new InvalidOperationException("Unhandled nullable type in CustomXmlReader");
                }
            }
            return value;
        }

        /// <summary>
        /// Binary image data is in the form of an element with a length attribute and the actual image data is written as base 64 text.
        /// </summary>
        /// <returns></returns>
        public byte[] ReadImageData()
        {
            _xmlReader.MoveToAttribute("Length");
            int length = _xmlReader.ReadContentAsInt();
            byte[] imageData = new byte[length];
            // Moves off the attribute into the element's base64 text content.
            _xmlReader.Read();
            _xmlReader.ReadContentAsBase64(imageData, 0, length);
            return imageData;
        }

        struct ReadHandler
        {
            public readonly ReadDelegate Delegate;
            public readonly Type Type;

            public ReadHandler(ReadDelegate readDelegate, Type type)
            {
                this.Delegate = readDelegate;
                this.Type = type;
            }
        }

        /// <summary>
        /// Registers a handler for a dotted tag path; registering the same path twice throws from
        /// Dictionary.Add.
        /// </summary>
        public void SetupRead<U>(string tagName, ReadDelegate readDelegate)
        {
            _readSetups.Add(tagName, new ReadHandler(readDelegate, typeof(U)));
        }

        // ReSharper disable EmptyConstructor
        private class XmlFragment { } // used as token
        // ReSharper restore EmptyConstructor

        public void SetupReadFragment(string tagName, ReadDelegate readDelegate)
        {
            _readSetups.Add(tagName, new ReadHandler(readDelegate, typeof(XmlFragment)));
        }

        /// <summary>
        /// Walks the whole document once; each element's dotted path from depth 1 (the root name is
        /// left out) is looked up in the registered handlers, and unregistered elements are
        /// skipped.
        /// </summary>
        public TargetType DoReads()
        {
            IDictionary<int, string> depthNames = new Dictionary<int, string>();

            for (bool doRead = true; doRead; )
            {
                bool bypassTagRead = true;
                switch (_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        int depth = _xmlReader.Depth;
                        // Overwriting by depth is enough because GetFullTagName only reads levels
                        // up to the current depth, so stale deeper entries from earlier siblings
                        // are never used.
                        depthNames[depth] = _xmlReader.Name;
                        string name = GetFullTagName(depthNames, depth);
                        if (_readSetups.ContainsKey(name))
                        {
                            ReadHandler handler = _readSetups[name];
                            if (handler.Type.IsEnum)
                            {
                                // An Enum derived from Int32 is represented as serialized text value
                                _xmlReader.Read();
                                string text = _xmlReader.ReadContentAsString();
                                handler.Delegate(ref _target, Enum.Parse(handler.Type, text));
                            }
                            else if (handler.Type.Name == typeof(Nullable<>).Name)
                            {
                                // Nullable value
                                if (_xmlReader.IsEmptyElement)
                                {
                                    handler.Delegate(ref _target, null);
                                }
                                else
                                {
                                    _xmlReader.Read();
                                    handler.Delegate(ref _target, GetNullableTypeValue(handler.Type));
                                }
                            }
                            else if (handler.Type == typeof(Byte[]))
                            {
                                handler.Delegate(ref _target, ReadImageData());
                            }
                            else if (handler.Type == typeof(XmlFragment))
                            {
                                // Config.Custom is an Xml fragment that can be defined at another level with an xsd.
                                handler.Delegate(ref _target, _xmlReader.ReadOuterXml());
                                bypassTagRead = false;
                            }
                            else
                            {
                                // This is how we read each of the elements that has a simple scalar type
                                _xmlReader.Read();
                                handler.Delegate(ref _target, _xmlReader.ReadContentAs(handler.Type, null));
                            }
                        }
                        break;
                }
                // ReadOuterXml already advances past the fragment's end, so calling Read again
                // would skip the next sibling; after a fragment only the EOF check ends the loop.
                doRead = bypassTagRead ? _xmlReader.Read() : !_xmlReader.EOF;
            }
            return _target;
        }

        /// <summary>
        /// Builds the dotted path from level 1 to level; for example, Config at depth 1 and Custom
        /// at depth 2 give "Config.Custom". Level 0, the root, yields an empty string.
        /// </summary>
        private static string GetFullTagName(IDictionary<int, string> names, int level)
        {
            StringBuilder fullTag = new StringBuilder(100);
            for (int i = 1; i <= level; i++)
            {
                if (i > 1) fullTag.Append(".");
                fullTag.Append(names[i]);
            }
            return fullTag.ToString();
        }
    }
}
