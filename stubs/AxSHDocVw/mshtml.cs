// Stand-in for mshtml (the Internet Explorer document model): a page's address and its elements,
// read from the page's HTML tags, found by id or name as document.all does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace mshtml
{
    public interface IHTMLElement
    {
        string id { get; }

        string tagName { get; }
    }

    /// <summary>
    /// A &lt;button&gt; element.
    /// </summary>
    public interface HTMLButtonElement : IHTMLElement
    {
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }

        /// <summary>
        /// By id or name: null for none, the element for one, a collection for several (or the
        /// index-th of them); by a number: the element at that position.
        /// </summary>
        object item(object name = null, object index = null);
    }

    public interface IHTMLDocument2
    {
        IHTMLElementCollection all { get; }

        string url { get; }
    }

    internal class HtmlDocument : IHTMLDocument2
    {
        /// <summary>
        /// The stub picks out tags with a regular expression, not a real HTML parser, so tag-like
        /// text inside comments or script text also becomes an element here; a browser's
        /// document.all does not hold those.
        /// </summary>
        private static readonly Regex _tag = new Regex(@"<([a-zA-Z][a-zA-Z0-9]*)([^>]*)>");
        private static readonly Regex _attribute = new Regex(@"([a-zA-Z_][\w\-:]*)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))");

        private readonly HtmlElementCollection _all;

        internal HtmlDocument(string sUrl, string sHtml)
        {
            url = sUrl;
            List<HtmlElement> lstElements = new List<HtmlElement>();
            foreach (Match oTag in _tag.Matches(sHtml ?? ""))
            {
                Dictionary<string, string> dictAttributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (Match oAttribute in _attribute.Matches(oTag.Groups[2].Value))
                {
                    dictAttributes[oAttribute.Groups[1].Value] = oAttribute.Groups[2].Success ? oAttribute.Groups[2].Value
                                                                : (oAttribute.Groups[3].Success ? oAttribute.Groups[3].Value : oAttribute.Groups[4].Value);
                }
                string sTagName = oTag.Groups[1].Value.ToUpperInvariant();
                lstElements.Add(sTagName == "BUTTON" ? new HtmlButtonElement(sTagName, dictAttributes) : new HtmlElement(sTagName, dictAttributes));
            }
            _all = new HtmlElementCollection(lstElements);
        }

        public IHTMLElementCollection all
        {
            get { return _all; }
        }

        public string url { get; private set; }
    }

    internal class HtmlElement : IHTMLElement
    {
        private readonly Dictionary<string, string> _attributes;

        internal HtmlElement(string sTagName, Dictionary<string, string> attributes)
        {
            tagName = sTagName;
            _attributes = attributes;
        }

        public string id
        {
            get { return Attribute("id"); }
        }

        public string tagName { get; private set; }

        internal string Attribute(string sName)
        {
            string sValue;
            return _attributes.TryGetValue(sName, out sValue) ? sValue : "";
        }
    }

    internal class HtmlButtonElement : HtmlElement, HTMLButtonElement
    {
        internal HtmlButtonElement(string sTagName, Dictionary<string, string> attributes)
            : base(sTagName, attributes)
        {
        }
    }

    internal class HtmlElementCollection : IHTMLElementCollection
    {
        private readonly List<HtmlElement> _elements;

        internal HtmlElementCollection(List<HtmlElement> elements)
        {
            _elements = elements;
        }

        public int length
        {
            get { return _elements.Count; }
        }

        public object item(object name = null, object index = null)
        {
            if (name is int)
            {
                return (int)name >= 0 && (int)name < _elements.Count ? _elements[(int)name] : null;
            }
            string sName = name as string;
            List<HtmlElement> lstFound = _elements.Where(e => string.Equals(e.id, sName, StringComparison.OrdinalIgnoreCase)
                                                              || string.Equals(e.Attribute("name"), sName, StringComparison.OrdinalIgnoreCase)).ToList();
            if (index is int)
            {
                return (int)index >= 0 && (int)index < lstFound.Count ? lstFound[(int)index] : null;
            }
            if (lstFound.Count == 0)
            {
                return null;
            }
            return lstFound.Count == 1 ? (object)lstFound[0] : new HtmlElementCollection(lstFound);
        }

        public IEnumerator GetEnumerator()
        {
            return _elements.GetEnumerator();
        }
    }
}
