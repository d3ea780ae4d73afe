/*
 * Reads the small descriptor XML into a TaxDataFileInfo, taking the first Version and Uri elements
 * found anywhere under the root.
 */
using System.Xml;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal class TaxDataInfoXmlParser : ITaxDataInfoParser
    {
        public TaxDataFileInfo Parse(string xml)
        {
            var fileInfo = new TaxDataFileInfo();

            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xml);

            XmlElement root = xmlDocument.DocumentElement;
            if (root == null)
                return fileInfo;

            // A missing Version element makes the indexer yield null, which throws. Text that
            // System.Version rejects, such as "1", throws too.
            fileInfo.Version = new System.Version(root.GetElementsByTagName("Version")[0].InnerText);
            fileInfo.Uri = root.GetElementsByTagName("Uri")[0].InnerText;

            return fileInfo;
        }
    }
}
