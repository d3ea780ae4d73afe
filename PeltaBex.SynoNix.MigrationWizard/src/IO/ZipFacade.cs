/*
 * Wraps DotNetZip behind IZipFacade to write, read and measure zip archives. The shorter overloads
 * pass null or an empty string down to the fullest overload, which does the work. Writers open the
 * archive, set its password so that entries added afterwards are encrypted, add the entries and
 * save through Save. Save turns on Zip64 where needed and forwards per-entry progress to
 * PercentZipComplete and FileProgress. Readers normalize archive paths with ArchivePath and
 * FolderPrefix and select file entries with EntriesUnder.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ionic.Zip;

namespace PeltaBex.SynoNix.MigrationWizard.IO
{
    /// <summary>
    /// IZipFacade on DotNetZip. Paths inside an archive may be written Windows style
    /// (@"\database\"); they name the folder "database" at the archive's root. Entries written
    /// with a password use the traditional zip encryption, which every zip reader opens.
    /// </summary>
    public class ZipFacade : IZipFacade
    {
        /// <summary>
        /// Both events start with an empty handler, so raising them needs no null check.
        /// PercentZipComplete carries a 0 to 100 percent and an entry name; FileProgress carries
        /// the count done and the total.
        /// </summary>
        public event PercentCompleteDelegate PercentZipComplete = delegate { };
        public event FileProgressDelegate FileProgress = delegate { };

        #region Writing

        public void Zip(string zipFileName, List<string> files)
        {
            Zip(zipFileName, files, null);
        }

        public void Zip(string zipFileName, List<string> files, string password)
        {
            Zip(zipFileName, string.Empty, files, password);
        }

        public void Zip(string file, string relativePathInZip, List<string> files, string password)
        {
            using (var zip = new ZipFile(file))
            {
                // DotNetZip applies Password to entries added after it is set, so it must come
                // before AddFile. A null password adds the entries unencrypted.
                zip.Password = password;
                foreach (var fileToAdd in files)
                {
                    // Each file keeps its own file name inside the archive folder. With an empty
                    // relativePathInZip, ArchivePath yields an empty string and the files land at
                    // the archive root.
                    zip.AddFile(fileToAdd, ArchivePath(relativePathInZip));
                }
                Save(zip);
            }
        }

        public void AddFileToZip(string zipFileName, string folderName)
        {
            AddFileToZip(zipFileName, folderName, null);
        }

        public void AddFileToZip(string zipFileName, string folderName, string password)
        {
            AddFileToZip(zipFileName, string.Empty, folderName, password);
        }

        public void AddFileToZip(string zipFileName, string relativePathInZip, string folderName, string password)
        {
            using (var zip = OpenOrCreate(zipFileName))
            {
                zip.Password = password;
                // The path passed as folderName is added with AddFile, so it names one file,
                // placed under relativePathInZip as in Zip.
                zip.AddFile(folderName, ArchivePath(relativePathInZip));
                Save(zip);
            }
        }

        public void AddFolderToZip(string zipFileName, string folderName)
        {
            AddFolderToZip(zipFileName, folderName, null);
        }

        /// <summary>
        /// The folder goes into the archive under its own name, e.g. "...\Temp\idx\" as "idx".
        /// </summary>
        public void AddFolderToZip(string zipFileName, string folderName, string password)
        {
            // Trailing separators are removed, so a path given with or without one resolves to the
            // same folder and the same name.
            var folder = new DirectoryInfo(folderName.TrimEnd('\\', '/'));
            using (var zip = OpenOrCreate(zipFileName))
            {
                zip.Password = password;
                // AddDirectory adds the folder's files and subfolders recursively under an archive
                // folder of that name.
                zip.AddDirectory(folder.FullName, folder.Name);
                Save(zip);
            }
        }

        public void AddVirtualFileToZip(string zipFileName, string fileName, string version, string password)
        {
            using (var zip = OpenOrCreate(zipFileName))
            {
                zip.Password = password;
                // The entry's content is the version string itself, written as UTF-8 without a
                // byte order mark, at the normalized path of fileName.
                zip.AddEntry(ArchivePath(fileName), version, new UTF8Encoding(false));
                Save(zip);
            }
        }

        #endregion

        #region Reading

        public void Unzip(string zipFileName, string destinationFolder)
        {
            Unzip(zipFileName, destinationFolder, null);
        }

        public void Unzip(string zipFileName, string destinationFolder, string password)
        {
            Unzip(zipFileName, string.Empty, destinationFolder, password);
        }

        /// <summary>
        /// Extracts the files under the given folder of the archive into destinationFolder,
        /// keeping their paths below that folder.
        /// </summary>
        public void Unzip(string zipFileName, string relativePathInZip, string destinationFolder, string password)
        {
            using (var zip = ZipFile.Read(zipFileName))
            {
                var entries = EntriesUnder(zip, relativePathInZip);
                // Entries are selected and then renamed using the same prefix, so each entry's
                // path below relativePathInZip becomes its path under destinationFolder. With
                // folder @"\database\", entry database/x/a.db is written to
                // destinationFolder\x\a.db.
                var prefix = FolderPrefix(relativePathInZip);
                for (int i = 0; i < entries.Count; i++)
                {
                    var target = Path.Combine(destinationFolder, entries[i].FileName.Substring(prefix.Length));
                    // An entry may sit in subfolders that do not exist yet. CreateDirectory makes
                    // the whole chain and does nothing for folders already present.
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    // File.Create overwrites any existing file at the target.
                    using (var output = File.Create(target))
                    {
                        entries[i].ExtractWithPassword(output, password);
                    }
                    // Progress counts extracted entries: with 4 entries the reports are 25, 50, 75
                    // and 100. When nothing matches, the loop never runs and nothing is reported.
                    PercentZipComplete((byte)((i + 1) * 100 / entries.Count), entries[i].FileName);
                    FileProgress(i + 1, entries.Count);
                }
            }
        }

        public string ReadTextFileFromZip(string zipFileName, string filePathInZip)
        {
            return ReadTextFileFromZip(zipFileName, filePathInZip, null);
        }

        public string ReadTextFileFromZip(string zipFileName, string filePathInZip, string password)
        {
            using (var zip = ZipFile.Read(zipFileName))
            using (var content = new MemoryStream())
            {
                // The indexer is given the normalized path, so @"\meta\v.txt" finds entry
                // meta/v.txt. It returns null for a missing name, which is handled below.
                var entry = zip[ArchivePath(filePathInZip)];
                if (entry == null)
                {
                    throw new FileNotFoundException("The archive holds no " + filePathInZip + ".", filePathInZip);
                }
                entry.ExtractWithPassword(content, password);
                // Extraction leaves the stream at its end, so it is rewound before the reader
                // starts.
                content.Position = 0;
                // StreamReader follows a byte order mark if there is one and otherwise reads
                // UTF-8.
                return new StreamReader(content).ReadToEnd();
            }
        }

        public long GetFileSize(string zipFileName, string file)
        {
            return GetFileSize(zipFileName, new List<string> { file });
        }

        public long GetFileSize(string zipFileName, List<string> files)
        {
            long size = 0;
            using (var zip = ZipFile.Read(zipFileName))
            {
                foreach (var file in files)
                {
                    var entry = zip[ArchivePath(file)];
                    // Names missing from the archive add 0 instead of failing. Sizes are
                    // uncompressed, so the total is the space the files take once extracted.
                    size += entry == null ? 0 : entry.UncompressedSize;
                }
            }
            return size;
        }

        public long GetFolderSize(string zipFileName, string folderName)
        {
            long size = 0;
            using (var zip = ZipFile.Read(zipFileName))
            {
                // Only file entries are summed, because EntriesUnder leaves out directory entries.
                // An empty folderName sums the whole archive.
                foreach (var entry in EntriesUnder(zip, folderName))
                {
                    size += entry.UncompressedSize;
                }
            }
            return size;
        }

        public int GetFileCount(string zipFileName, string relativePathInZip, string password)
        {
            using (var zip = ZipFile.Read(zipFileName))
            {
                // Counts file entries only, not directory entries. An empty path counts every file
                // in the archive.
                return EntriesUnder(zip, relativePathInZip).Count;
            }
        }

        public bool IsValidZipFile(string fileName)
        {
            // File.Exists is checked first, so a missing path returns false.
            return File.Exists(fileName) && ZipFile.IsZipFile(fileName);
        }

        #endregion

        #region Private Methods

        private static ZipFile OpenOrCreate(string zipFileName)
        {
            // Reading an existing archive keeps its entries when it is saved again. A missing file
            // starts an empty archive that Save then creates.
            return File.Exists(zipFileName) ? ZipFile.Read(zipFileName) : new ZipFile(zipFileName);
        }

        private void Save(ZipFile zip)
        {
            // Zip64 extensions are written only when sizes or entry counts go beyond the classic
            // zip limits.
            zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
            // A handler is attached on every Save, but each ZipFile is disposed after its one
            // save, so handlers do not pile up. For example, after 3 of 4 entries the report is
            // 75.
            zip.SaveProgress += (sender, e) =>
            {
                if (e.EventType == ZipProgressEventType.Saving_AfterWriteEntry)
                {
                    PercentZipComplete((byte)(e.EntriesSaved * 100 / e.EntriesTotal), e.CurrentEntry.FileName);
                    FileProgress(e.EntriesSaved, e.EntriesTotal);
                }
            };
            zip.Save();
        }

        /// <summary>
        /// An archive path in zip form: forward slashes, no leading or trailing slash.
        /// </summary>
        private static string ArchivePath(string path)
        {
            // For example, @"\database\" becomes "database", and null becomes the empty string,
            // meaning the archive root.
            return (path ?? string.Empty).Replace('\\', '/').Trim('/');
        }

        private static string FolderPrefix(string folder)
        {
            var path = ArchivePath(folder);
            // The trailing slash stops a prefix match from catching a sibling name, so "data/"
            // does not match "database/x". An empty path stays empty, and every entry name starts
            // with it.
            return path.Length == 0 ? path : path + "/";
        }

        private static List<ZipEntry> EntriesUnder(ZipFile zip, string folder)
        {
            var prefix = FolderPrefix(folder);
            var entries = new List<ZipEntry>();
            foreach (var entry in zip)
            {
                // Matching ignores case, and directory entries are left out so that callers get
                // files only.
                if (!entry.IsDirectory && entry.FileName.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase))
                {
                    entries.Add(entry);
                }
            }
            return entries;
        }

        #endregion
    }
}
