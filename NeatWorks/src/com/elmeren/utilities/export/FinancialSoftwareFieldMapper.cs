/*
 * Loads an XML resource embedded in this assembly, named by prefixing the given file name with the
 * com.elmeren.utilities.export namespace, into a new DataSet through ReadXml.
 */
using System.Data;
using System.IO;
using System.Reflection;

namespace com.elmeren.utilities.export
{
    internal class FinancialSoftwareFieldMapper
    {
        internal DataSet MDataSet(string fileName)
        {
            string newProjectNamespace = "com.elmeren.utilities.export";
            Stream stream = GetType().Assembly.GetManifestResourceStream(newProjectNamespace + "." + fileName);
            DataSet ds = new DataSet();
            ds.ReadXml(stream);
            return ds;
        }
    }
}
