/*
 * Adds up the on-disk size in bytes of every file the database location reports, skipping files
 * that do not exist, so a location with no files present gives 0.
 */
using System.IO;

namespace MiraTro.Components.Database
{
    internal class DatabaseSize
    {
        private readonly IDatabaseLocation _databaseLocation;


        public DatabaseSize(IDatabaseLocation databaseLocation)
        {
            _databaseLocation = databaseLocation;
        }


        public long SizeBytes
        {
            get
            {
                long sizeBytes = 0;
                foreach (string file in _databaseLocation.AllFiles)
                {
                    if (File.Exists(file))
                    {
                        var info = new FileInfo(file);
                        sizeBytes += info.Length;
                    }
                }
                return sizeBytes;
            }
        }
    }
}
