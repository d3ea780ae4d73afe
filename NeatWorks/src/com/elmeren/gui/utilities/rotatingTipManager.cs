/*
 * Loads short RTF tips from an XML file in the program folder and hands out one at random, falling
 * back to a built-in tip when none were loaded. As each Tip element is read, its trimmed text has
 * the product-name token replaced by the running application's product name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using MiraTro.Components.Branding;

namespace com.elmeren.gui.utilities
{
    internal class RotatingTipManager : IRotatingTipManager
    {
        private static readonly string TIP_XML_FILEPATH = string.Format("{0}\\{1}", ccNameFactory.PROGRAM_FILES_FOLDER, "RotatingTips.xml");

        internal const string DEFAULT_TIP = "{\\rtf1 Organize your paper, simplify your life. }";
        internal const string PRODUCT_NAME_TOKEN = "%PRODNAME%";

        private List<string> _tipList;

        internal RotatingTipManager() : this(TIP_XML_FILEPATH) { }

        internal RotatingTipManager(string tipFilePath)
        {
            _tipList = new List<string>(50);

            // A missing file, or any error while reading, leaves the tips loaded so far (possibly
            // none), and the constructor never throws.
            try
            {
                if (File.Exists(tipFilePath))
                {
                    LoadTips(tipFilePath);
                }
            }
            catch { }
        }

        private void LoadTips(string tipFilePath)
        {
            using (XmlTextReader xmlTipReader = new XmlTextReader(tipFilePath))
            {
                // DTDs are ignored and no resolver is set, so the reader fetches no external
                // resources.
                xmlTipReader.DtdProcessing = DtdProcessing.Ignore;
                xmlTipReader.XmlResolver = null;

                while (xmlTipReader.Read())
                {
                    if (xmlTipReader.NodeType == XmlNodeType.Element && xmlTipReader.Name == "Tip")
                    {
                        string tip = xmlTipReader.ReadElementContentAsString().Trim();
                        tip = tip.Replace(PRODUCT_NAME_TOKEN, Application.ProductName);
                        _tipList.Add(tip);
                    }
                }
            }
        }

        public string GetRtfTip()
        {
            if (_tipList.Count == 0) return DEFAULT_TIP;

            Random rnd = new Random();
            // Next(Count) returns an index from 0 to Count - 1; with three tips that is 0, 1 or 2.
            int index = rnd.Next(_tipList.Count);
            return _tipList[index];
        }

    }
}
