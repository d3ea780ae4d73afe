/*
 * Wraps System.IO file, folder, drive and path operations behind IFileUtilities. It adds probe
 * methods that return a fixed answer on any exception instead of throwing, such as the write,
 * read, in-use, network and CD-ROM checks. It also provides recursive copy, size and emptying
 * helpers, and path text helpers. Most other members let framework exceptions reach the caller.
 * Path comparisons upper-case both sides and add a trailing separator before resolving full names.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO
{
    public class FileUtilities : IFileUtilities
    {
        /// <summary>
        /// These are binary units: KiloBytes is 1024 and MegaBytes is 1024*1024 = 1048576.
        /// GetFileSizeDescription uses them.
        /// </summary>
        public const double KiloBytes = 1024.0;
        public const double MegaBytes = 1024.0*1024.0;

        #region IFileUtilities Members

        public string[] GetFiles(string path)
        {
            return Directory.GetFiles(path);
        }

        public string[] GetFileSystemEntries(string path)
        {
            return Directory.GetFileSystemEntries(path);
        }

        public string GetSpecialFolder(Environment.SpecialFolder specialFolder)
        {
            return Environment.GetFolderPath(specialFolder);
        }

        public bool CanWriteFileToPath(string path)
        {
            try
            {
                // The probe file gets a random name and FileMode.CreateNew, so the probe fails
                // rather than overwrite an existing file. The file is deleted right after, and a
                // failure in either the create or the delete gives false.
                AddSlashToDirectoryNameIfNecessary(ref path);
                // folder path must contain a trailing slash--otherwise the filename will be done improperly.
                var filePath = path + "\\" + Path.GetRandomFileName();
                using (new FileStream(filePath, FileMode.CreateNew, FileAccess.Write))
                {
                }
                File.Delete(filePath);
            }
            catch (Exception)
            {
                return false; // an exception here represents a failure. We cannot read/write to this directory
            }

            // no exceptions thrown. everything was done successfully.
            return true;
        }

        public bool CanWriteFolderToPath(string path)
        {
            try
            {
                AddSlashToDirectoryNameIfNecessary(ref path);
                // folder path must contain a trailing slash--otherwise the filename will be done improperly.
                var folderName = path + "rndtstfld";
                Directory.CreateDirectory(folderName);
                Directory.Delete(folderName);
            }
            catch (Exception)
            {
                return false; // an exception here represents a failure. We cannot read/write to this directory
            }

            // no exceptions thrown. everything was done successfully.
            return true;
        }

        public bool CanReadFolder(string path)
        {
            try
            {
                // Listing the files is the whole test; a missing folder and denied access both
                // give false.
                GetFiles(path);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool CanReadFile(string fileName)
        {
            try
            {
                // The file is opened for read and closed at once; any failure to open gives false.
                var stream = File.OpenRead(fileName);
                stream.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Delete(string fileName)
        {
            File.Delete(fileName);
        }

        public bool Exists(string fileName)
        {
            return File.Exists(fileName);
        }

        public void Move(string file, string path)
        {
            File.Move(file, path);
        }

        public void Copy(string file, string path)
        {
            File.Copy(file, path);
        }

        public void Copy(string file, string path, bool overwrite)
        {
            File.Copy(file, path, overwrite);
        }

        /// <summary>
        /// Copyies a folder and all it's contents from source to destination.
        /// Source: http://support.microsoft.com/default.aspx?scid=kb;en-us;310316
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="destinationPath"></param>
        public void CopyDirectory(string sourcePath, string destinationPath)
        {
            // Both paths are made to end with a backslash, so names can be appended by plain
            // concatenation. For example, "C:\a" plus "x.txt" gives "C:\a\x.txt".
            sourcePath = sourcePath.EndsWith(@"\") ? sourcePath : sourcePath + @"\";
            destinationPath = destinationPath.EndsWith(@"\") ? destinationPath : destinationPath + @"\";

            // A missing source is a silent no-op, and the destination is not created in that case.
            if (!Directory.Exists(sourcePath))
            {
                return;
            }

            Directory.CreateDirectory(destinationPath);

            foreach (string fileName in Directory.GetFiles(sourcePath))
            {
                var currentFile = new FileInfo(fileName);
                // Existing files at the destination are overwritten. Subfolders are copied
                // afterwards by recursion into the same method.
                currentFile.CopyTo(destinationPath + currentFile.Name, true);
            }

            foreach (string directoryName in Directory.GetDirectories(sourcePath))
            {
                var currentDirectory = new DirectoryInfo(directoryName);
                CopyDirectory(directoryName, destinationPath + currentDirectory.Name);
            }
        }

        public void WriteFile(string fileName, string text)
        {
            File.WriteAllText(fileName, text);
        }

        public bool IsDirectoryOnNetworkDrive(string folder)
        {
            // Any exception in either check returns true, so a folder whose drive cannot be
            // determined is treated as networked. Only a completed local answer returns false.
            try
            {
                // PathIsNetworkPath is tried first. Paths it does not flag fall through to the
                // drive type of the path's root.
                if (PathIsNetworkPath(folder)) //faster
                    return true; //very likely to be more acurate
                
                //not all network paths are captured by the method above (i.e. network drives? or subdirs?)
                //try to retrieve drive information
                var driveInfo = new DriveInfo(Path.GetPathRoot(folder));
                if (driveInfo.DriveType == DriveType.Network)
                    return true;
            }
            catch (Exception)
            {
                //NE-2231 - Running backup first time using stones found on CD I got an ArgumentNullException from GetPathRoot...could
                //not find a folder on the network drive that needs backup.
                //NE-3045 - Setting default location to Common Documents folder and running backup results in
                //          an exception from the DriveInfo class

                return true; //unable to determine that it's not a network folder
            }

            //is not on a network drive
            return false;
        }

        public bool IsDirectoryOnCDROMDrive(string dir)
        {
            try
            {
                // Failures here go the opposite way to the network check: any exception returns
                // false, so an undeterminable folder is not treated as a CD-ROM.
                var driveInfo = new DriveInfo(Path.GetPathRoot(dir));
                if (driveInfo.DriveType == DriveType.CDRom)
                    return true;
            }
            catch (Exception)
            {
                //NE-3727
                return false;
            }

            return false;
        }

        public Int64 GetDiskFreeSpace(string path)
        {
            // The result is the space available to the current user on the drive holding path.
            // Exceptions from GetPathRoot or DriveInfo, such as for a path without a root, are not
            // caught here.
            var rootDir = Path.GetPathRoot(path);
            var driveInfo = new DriveInfo(rootDir);
            return driveInfo.AvailableFreeSpace;
        }

        public string GetRootDir(string path)
        {
            return Path.GetPathRoot(path);
        }

        public string GetTempPath()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// Returns true of the file is in use
        /// </summary>
        public bool FileIsInUse(string filename)
        {
            if (!File.Exists(filename)) // if the file doesn't exist it isn't in use.
            {
                return false;
            }
            FileStream stream = null;
            try
            {
                // FileShare.None asks for exclusive access, so if any other handle is open the
                // call throws and the file counts as in use. Any other failure, such as denied
                // access, also returns true.
                stream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None);
                return false;
            }
            catch (Exception)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        public long GetFileSize(string fileName)
        {
            var fileInfo = new FileInfo(fileName);
            return fileInfo.Length;
        }

        /// <summary>
        /// Returns the total size in bytes of all files in the folder and its subfolders.
        /// </summary>
        public long GetFolderSize(string folderPath)
        {
            var folder = new DirectoryInfo(folderPath);
            long size = 0;
            // Sums every file under the folder recursively. A missing folder throws
            // DirectoryNotFoundException, and an access error in any subfolder propagates out of
            // the whole sum.
            foreach (var file in folder.GetFiles("*", SearchOption.AllDirectories))
            {
                size += file.Length;
            }
            return size;
        }

        public DateTime GetCreationTime(string name)
        {
            return File.GetCreationTime(name);
        }

        public DateTime GetLastWriteTime(string name)
        {
            return File.GetLastWriteTime(name);
        }

        public void MoveFolderContents(string folder, string destinationFolder)
        {
            // Only top-level files are moved, not subfolders. File.Move throws if a file of the
            // same name already exists at the destination.
            foreach (var file in Directory.GetFiles(folder))
            {
                var @fileName = new FileInfo(file).Name;
                var newFileName = Path.Combine(destinationFolder, fileName);
                Move(file, newFileName);
            }
        }

        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        public void DeleteDirectory(string path)
        {
            // The default overload deletes recursively.
            DeleteDirectory(path, true);
        }

        public void DeleteDirectory(string path, bool recurse)
        {
            // A missing folder is a no-op rather than an error.
            if (Directory.Exists(path))
            {
                Directory.Delete(path, recurse);
            }
        }

        public void EmptyFolder(string path)
        {
            // A missing folder is a no-op. Otherwise top-level files are deleted first, then each
            // subfolder with all its contents, and the folder itself stays.
            if (!Directory.Exists(path))
            {
                return;
            }

            //get the file list and delete it
            var fileList = Directory.GetFiles(path);

            foreach (var current in fileList)
            {
                File.Delete(current);
            }

            //get the folder list and delete each folder with its contents
            var folderList = Directory.GetDirectories(path);

            foreach (var current in folderList)
            {
                Directory.Delete(current, true);
            }
        }

        public string GetFolderFromFullPath(string path, bool includeTrailingSeparator)
        {
            // The separator is added only when it is requested and not already present. For
            // example, "C:\a\b.txt" gives "C:\a", or "C:\a\" when asked.
            var folder = GetFolderFromFullPath(path);

            // adds the folder seperator if needed
            if (includeTrailingSeparator
                && !folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folder += Path.DirectorySeparatorChar;
            }

            return folder;
        }

        public bool IsDirectoryRoot(string path)
        {
            var pathDirInfo = new DirectoryInfo(path);
            // A path is a root when its full name equals its root's full name: "C:\" is a root,
            // "C:\Temp" is not. PathsAreEqual makes case and trailing separators irrelevant.
            return PathsAreEqual(pathDirInfo.Root.FullName, pathDirInfo.FullName);
        }

        public bool IsDirectoryInWindowsPath(string path)
        {
            var pathDirInfo = new DirectoryInfo(path);
            var winPath = Environment.GetEnvironmentVariable("windir");
            // Only Windows sets windir; elsewhere no folder lies in a Windows folder.
            return winPath != null && Path2IsSubFolderOfPath1(winPath, pathDirInfo.FullName);
        }

        public string GetFolderFromFullPath(string path)
        {
            // Null or empty input gives an empty string. Otherwise the result is the directory
            // part of the resolved full path, so a relative name is resolved against the current
            // directory.
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            var fileInfo = new FileInfo(path);
            return fileInfo.DirectoryName;
        }

        public string GetFileSizeDescription(long size)
        {
            string memSize;

            // Sizes above 1 MB are shown in MB with two decimals, so 1572864 gives "1.50 MB".
            // Exactly 1048576 is not above the limit and shows as "1024.00 KB". Zero and negative
            // sizes give "0 KB".
            if (size > MegaBytes)
            {
                #region value is translated to mega bytes, function allows 2 decimal places

                double meg = Math.Round(size/MegaBytes, 2);
                memSize = meg.ToString("0.00") + " MB";

                #endregion
            }
            else if (size > 0)
            {
                #region value is still measured in kilobytes, function allows 2 decimal places

                double kilo = Math.Round(size/KiloBytes, 2);
                memSize = kilo.ToString("0.00") + " KB";

                #endregion
            }
            else
            {
                memSize = "0 KB";
            }
            return memSize;
        }

        public bool FileIsReadOnly(string fileName)
        {
            var info = new FileInfo(fileName);
            // A missing file is reported as not read-only instead of throwing.
            if (!info.Exists)
            {
                return false;
            }
            return (info.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        public bool FileHasAttribute(string fileName, FileAttributes attributes)
        {
            var info = new FileInfo(fileName);
            if (!info.Exists)
            {
                return false;
            }
            // All the requested flags must be set: ReadOnly|Hidden is true only when both are
            // present. A missing file gives false.
            return (info.Attributes & attributes) == attributes;
        }

        public string GetFileExtension(string path)
        {
            return new FileInfo(path).Extension;
        }

        public bool PathsAreEqual(string path1, string path2)
        {
            // Both sides are upper-cased and given a trailing separator before resolving, so
            // "c:\temp" and "C:\TEMP\" compare equal. Relative paths resolve against the current
            // directory.
            path1 = path1.ToUpperInvariant();
            path2 = path2.ToUpperInvariant();
            AddSlashToDirectoryNameIfNecessary(ref path1);
            AddSlashToDirectoryNameIfNecessary(ref path2);

            var dir1 = new DirectoryInfo(path1);
            var dir2 = new DirectoryInfo(path2);

            return dir1.FullName == dir2.FullName;
        }

        public bool Path2IsSubFolderOfPath1(string path1, string path2)
        {
            path1 = path1.ToUpperInvariant();
            path2 = path2.ToUpperInvariant();
            AddSlashToDirectoryNameIfNecessary(ref path1);
            AddSlashToDirectoryNameIfNecessary(ref path2);

            var dir1 = new DirectoryInfo(path1);
            var dir2 = new DirectoryInfo(path2);

            // Returns true when path2's full name contains path1's, so "C:\WINDOWS\" is found
            // within "C:\WINDOWS\SYSTEM32\", and identical paths also count. The trailing
            // separator stops "C:\WIN\" from matching "C:\WINDOWS\".
            return dir2.FullName.Contains(dir1.FullName);
        }

        public string PathCombine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        public string GetFileName(string path)
        {
            return new FileInfo(path).Name;
        }

        public bool PathIsValidLength(string path)
        {
            try
            {
                // Only PathTooLongException counts as invalid; any other exception from
                // GetFullPath reaches the caller.
                var fullPath = Path.GetFullPath(path);
            }
            catch (PathTooLongException)
            {
                return false;
            }
            return true;
        }


        public void AddSlashToDirectoryNameIfNecessary(ref string path)
        {
            // Uses the platform separator, so on Windows "C:\Temp" becomes "C:\Temp\". A null path
            // throws.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) path += Path.DirectorySeparatorChar;
        }

        public string GetParentDirectory(string directory)
        {
            //get the parent path and remove the slash (if needed)
            var dirInfo = new DirectoryInfo(directory);

            // Returns null for a root such as "C:\", which has no parent.
            if (dirInfo.Parent != null)
                return dirInfo.Parent.FullName;

            return null;
        }

        public void RemoveSlashFromDirectoryNameIfNecessary(ref string path)
        {
            // Removes only one trailing separator, so "C:\a\\" becomes "C:\a\".
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString())) path = path.Remove(path.Length - 1);
        }

        public bool IsValidWindowsFileName(string fileName)
        {
            var invalidChars = Path.GetInvalidFileNameChars();


            // Rejects any name that contains a character from GetInvalidFileNameChars or starts
            // with a dot, so ".config" fails. An empty name passes.
            foreach (var t in invalidChars)
            {
                if (fileName.Contains(t.ToString()))
                    return false;
            }

            if (fileName.Length > 0)
            {
                if (fileName[0].ToString().Equals("."))
                    return false;
            }

            return true;
        }

        public bool IsValidPathForSqlConnection(string fileName)
        {
            // Any single quote disqualifies the path, so "C:\it's\x.nwdb" returns false.
            if (fileName.Contains("'"))
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Tests whether the targetPath is a network path.
        /// NOTE: always returns false when pointed at a CD-ROM.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [DllImport("shlwapi.dll")]
        private static extern bool PathIsNetworkPath(string path);

        public byte[] ReadAllBytes(string fileName)
        {
            return File.ReadAllBytes(fileName);
        }

        public void EnsureCleanDirectoryExists(DirectoryInfo directory)
        {
            // An existing directory is first deleted with everything in it. Refresh makes Exists
            // reflect the change before Create runs. Only failures in the create step are wrapped;
            // a delete failure propagates as is.
            if (directory.Exists)
            {
                directory.Delete(true);
                directory.Refresh();
            }

            try
            {
                directory.Create();
                directory.Refresh();
            }
            catch (Exception exception)
            {
                // The caught exception is kept as the InnerException.
                throw new Exception(
                    string.Format("There was a problem ensuring a clean directory {0} exists.", directory.FullName),
                    exception);
            }
        }
    }
}
