/*
 * Implements the backup and restore archive operations on top of DotNetZip. Every writing method
 * goes through OpenForWriting, which reads an existing archive or creates a new one, sets Zip64
 * and the password, and hooks save progress. It then adds or updates entries and calls Save.
 * Reading methods open the archive, select file entries under a folder prefix built by
 * FolderPrefix and EntriesUnder, and extract or measure them. The helpers turn Windows-style paths
 * into the forward-slash names stored in the archive. Both progress events are raised only through
 * ReportProgress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace MiraTro.Components.IO
{
    /// <summary>
    /// The zip archives of backup and restore, written with DotNetZip. Paths inside the archive
    /// are given the Windows way ("\database\"); they name folders from the archive's root.
    /// An archive that already exists is added to, otherwise it is created.
    /// </summary>
    public class XceedZipFacade : IZipFacade
    {
        /// <summary>
        /// Starting with empty delegates lets ReportProgress raise the events without checking for
        /// subscribers.
        /// </summary>
        public event PercentCompleteDelegate PercentZipComplete = delegate { };
        public event FileProgressDelegate FileProgress = delegate { };

        #region Zip

        public void Zip(string zipFileName, List<string> files)
        {
            Zip(zipFileName, "", files, null);
        }

        public void Zip(string zipFileName, List<string> files, string password)
        {
            Zip(zipFileName, "", files, password);
        }

        public void Zip(string file, string relativePathInZip, List<string> files, string password)
        {
            using (ZipFile zip = OpenForWriting(file, password))
            {
                foreach (string fileName in files)
                {
                    // UpdateFile replaces an entry of the same name instead of failing on a
                    // duplicate; e.g. "C:\x\a.db" with "\database\" is stored as "database/a.db".
                    zip.UpdateFile(fileName, FolderInZip(relativePathInZip));
                }
                // Entries are written only here, and SaveProgress fires during this call.
                zip.Save();
            }
        }

        public void AddFolderToZip(string zipFileName, string folderName)
        {
            AddFolderToZip(zipFileName, folderName, null);
        }

        /// <summary>
        /// The folder goes into the archive under its own name, e.g. "...\idx\" as "idx/".
        /// </summary>
        public void AddFolderToZip(string zipFileName, string folderName, string password)
        {
            // Trimming the trailing separator makes GetFileName return the folder's own name:
            // "C:\data\idx\" becomes "C:\data\idx", then "idx".
            string folder = folderName.TrimEnd('\\', '/');
            using (ZipFile zip = OpenForWriting(zipFileName, password))
            {
                zip.UpdateDirectory(folder, Path.GetFileName(folder));
                zip.Save();
            }
        }

        public void AddVirtualFileToZip(string zipFileName, string fileName, string version, string password)
        {
            using (ZipFile zip = OpenForWriting(zipFileName, password))
            {
                // The entry holds the version text itself rather than a file on disk; a null
                // version gives an empty entry.
                zip.UpdateEntry(EntryName(fileName), version ?? "");
                zip.Save();
            }
        }

        #endregion

        #region Unzip

        public void Unzip(string zipFileName, string destinationFolder)
        {
            Unzip(zipFileName, "", destinationFolder, null);
        }

        public void Unzip(string zipFileName, string destinationFolder, string password)
        {
            Unzip(zipFileName, "", destinationFolder, password);
        }

        /// <summary>
        /// Extracts the entries under relativePathInZip into destinationFolder, keeping the folders
        /// below that path.
        /// </summary>
        public void Unzip(string zipFileName, string relativePathInZip, string destinationFolder, string password)
        {
            string prefix = FolderPrefix(relativePathInZip);
            // The archive is opened without a password; the password is given to each entry as it
            // is extracted.
            using (ZipFile zip = ZipFile.Read(zipFileName))
            {
                List<ZipEntry> entries = EntriesUnder(zip, prefix);
                Directory.CreateDirectory(destinationFolder);
                for (int i = 0; i < entries.Count; i++)
                {
                    ZipEntry entry = entries[i];
                    // Strips the prefix and converts the separators: with prefix "database/",
                    // "database/sub/a.db" lands at destinationFolder\sub\a.db.
                    string target = Path.Combine(destinationFolder, entry.FileName.Substring(prefix.Length).Replace('/', Path.DirectorySeparatorChar));
                    // Creates any subfolders the entry's path needs, since only the destination
                    // root was created above.
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (FileStream output = File.Create(target))
                    {
                        // Extracting into a stream opened here lets this method choose the target
                        // path instead of DotNetZip's full archive path.
                        entry.ExtractWithPassword(output, password);
                    }
                    // Restores the entry's timestamp, which File.Create would otherwise leave at
                    // the extraction time.
                    File.SetLastWriteTime(target, entry.LastModified);
                    // Passing i + 1 counts the entry just finished, so the last call reports 100.
                    ReportProgress(i + 1, entries.Count, entry.FileName);
                }
            }
        }

        public string ReadTextFileFromZip(string zipFileName, string filePathInZip)
        {
            return ReadTextFileFromZip(zipFileName, filePathInZip, null);
        }

        public string ReadTextFileFromZip(string zipFileName, string filePathInZip, string password)
        {
            using (ZipFile zip = ZipFile.Read(zipFileName))
            {
                // The indexer gives null for a name that is not in the archive, which is turned
                // into a FileNotFoundException.
                ZipEntry entry = zip[EntryName(filePathInZip)];
                if (entry == null)
                {
                    throw new FileNotFoundException(filePathInZip + " is not in " + zipFileName);
                }
                using (var content = new MemoryStream())
                {
                    entry.ExtractWithPassword(content, password);
                    // Rewinds the stream so the reader starts at the extracted text rather than at
                    // its end.
                    content.Position = 0;
                    using (var reader = new StreamReader(content))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        #endregion

        #region Information

        public long GetFileSize(string zipFileName, string file)
        {
            return GetFileSize(zipFileName, new List<string> { file });
        }

        public long GetFileSize(string zipFileName, List<string> files)
        {
            long size = 0;
            using (ZipFile zip = ZipFile.Read(zipFileName))
            {
                foreach (string file in files)
                {
                    ZipEntry entry = zip[EntryName(file)];
                    // Names that are not in the archive add nothing instead of throwing.
                    if (entry != null)
                    {
                        // Sizes are the extracted sizes, not the compressed ones.
                        size += entry.UncompressedSize;
                    }
                }
            }
            return size;
        }

        public long GetFolderSize(string zipFileName, string folderName)
        {
            long size = 0;
            using (ZipFile zip = ZipFile.Read(zipFileName))
            {
                foreach (ZipEntry entry in EntriesUnder(zip, FolderPrefix(folderName)))
                {
                    size += entry.UncompressedSize;
                }
            }
            return size;
        }

        /// <summary>
        /// The number of files under relativePathInZip; the password is checked on the first one,
        /// so a wrong password throws.
        /// </summary>
        public int GetFileCount(string zipFileName, string relativePathInZip, string password)
        {
            using (ZipFile zip = ZipFile.Read(zipFileName))
            {
                List<ZipEntry> entries = EntriesUnder(zip, FolderPrefix(relativePathInZip));
                // Only the first entry is checked, and only when it is encrypted; an empty folder
                // or unencrypted entries skip the check.
                if (entries.Count > 0 && entries[0].UsesEncryption)
                {
                    using (Stream check = entries[0].OpenReader(password))
                    {
                        // Reading a single byte makes decryption run, which is where a wrong
                        // password throws.
                        check.ReadByte();
                    }
                }
                return entries.Count;
            }
        }

        public bool IsValidZipFile(string fileName)
        {
            // Checking File.Exists first gives false for a missing path; the true argument makes
            // DotNetZip test-extract the entries as well.
            return File.Exists(fileName) && ZipFile.IsZipFile(fileName, true);
        }

        #endregion

        #region Helpers

        private ZipFile OpenForWriting(string zipFileName, string password)
        {
            // Reading an existing archive is what makes later saves add to it instead of
            // overwriting it.
            ZipFile zip = File.Exists(zipFileName) ? ZipFile.Read(zipFileName) : new ZipFile(zipFileName);
            // Zip64 is written only when sizes or the entry count need it.
            zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
            // A null or empty password leaves the entries being added unencrypted.
            if (!string.IsNullOrEmpty(password))
            {
                zip.Password = password;
            }
            // Reports once after each entry is written; EntriesSaved counts the entries written so
            // far.
            zip.SaveProgress += delegate(object sender, SaveProgressEventArgs e)
            {
                if (e.EventType == ZipProgressEventType.Saving_AfterWriteEntry)
                {
                    ReportProgress(e.EntriesSaved, e.EntriesTotal, e.CurrentEntry.FileName);
                }
            };
            return zip;
        }

        private void ReportProgress(int done, int total, string fileName)
        {
            FileProgress(done, total);
            // Integer percentage, e.g. 3 of 8 gives 300 / 8 = 37. An empty total reports 100
            // instead of dividing by zero.
            PercentZipComplete((byte)(total == 0 ? 100 : done * 100 / total), fileName);
        }

        private static List<ZipEntry> EntriesUnder(ZipFile zip, string prefix)
        {
            var entries = new List<ZipEntry>();
            foreach (ZipEntry entry in zip)
            {
                // Directory entries are skipped, so counts and sizes cover files only. The match
                // ignores case, and an empty prefix matches every file.
                if (!entry.IsDirectory && entry.FileName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    entries.Add(entry);
                }
            }
            return entries;
        }

        /// <summary>"\database\" gives "database" (the folder argument DotNetZip takes).</summary>
        private static string FolderInZip(string relativePath)
        {
            return (relativePath ?? "").Replace('\\', '/').Trim('/');
        }

        /// <summary>"\database\" gives "database/"; the root gives "".</summary>
        private static string FolderPrefix(string relativePath)
        {
            string folder = FolderInZip(relativePath);
            return folder.Length == 0 ? "" : folder + "/";
        }

        private static string EntryName(string pathInZip)
        {
            // Leading slashes are removed because entry names are relative: "\notes\v.txt" becomes
            // "notes/v.txt".
            return (pathInZip ?? "").Replace('\\', '/').TrimStart('/');
        }

        #endregion
    }
}
