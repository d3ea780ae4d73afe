/*
 * Saves a byte array to the given file path in one call.
 */
using System.IO;

namespace MiraTro.QuickScan
{
    public class FileWriter : IFileWriter
    {
        public void Write(string path, byte[] data)
        {
            // Creates the file, or fully overwrites any existing one.
            File.WriteAllBytes(path, data);
        }
    }
}
