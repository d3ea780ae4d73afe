/*
 * Stores a TaxDataSet as XML in the single file named by ccNameFactory.TAX_INFO_FILE, and hands
 * the conversion both ways to the injected parser. Write replaces the whole file each time.
 */
using System;
using System.IO;
using MiraTro.Components.Branding;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal class TaxDataDiskAccess : ITaxDataDiskAccess
    {
        private readonly ITaxDataSetParser _setParser;

        public TaxDataDiskAccess(ITaxDataSetParser setParser)
        {
            if (setParser == null)
            {
                throw new ArgumentNullException("setParser");
            }

            _setParser = setParser;
        }

        public void Write(TaxDataSet data)
        {
            string xml = _setParser.Compose(data);

            File.WriteAllText(ccNameFactory.TAX_INFO_FILE, xml);
        }

        public TaxDataSet Read()
        {
            string xml = 
                File.Exists(ccNameFactory.TAX_INFO_FILE) ? 
                File.ReadAllText(ccNameFactory.TAX_INFO_FILE) : 
                string.Empty;

            // A missing or empty file gives an empty set with NoVersion. XML the parser rejects
            // throws from Parse.
            return string.IsNullOrEmpty(xml) ? new TaxDataSet() : _setParser.Parse(xml);
        }
    }
}
