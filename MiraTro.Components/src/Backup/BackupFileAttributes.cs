/*
 * Holds what a backup archive reports about itself; Valid tells whether the other values were
 * actually read.
 */
using System;

namespace MiraTro.Components.Backup{
    public class BackupFileAttributes
    {
        public bool Valid { get; set; }
        public string Version { get; set; }
        public long Size { get; set; }
        public DateTime Date { get; set; }
    }
}
