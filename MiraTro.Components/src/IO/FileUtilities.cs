using System;
using System.IO;
using com.elmeren.utilities.interop;

namespace MiraTro.Components.IO
{
    public class FileUtilities : IFileUtilities
    {
        public const double KiloBytes = 1024;
        public const double MegaBytes = 1048576.0;

        #region IFileUtilities Members

        /// <summary>
        /// Returns the xpsecial folder: do not lock.  All of the special folders are always available.
        /// </summary>
        /// <param name="specialFolder"></param>
        /// <returns></returns>
        /// <remarks>
        /// http://support.microsoft.com/kb/310294
        /// If the folder is locked on the server, you will receive the 
        /// following error message: 
        /// System.IO.DirectoryNotFoundException: Could not find a part of path path-name.
        /// </remarks>
        public string GetSpecialFolder(Environment.SpecialFolder specialFolder)
        {
            return Environment.GetFolderPath(specialFolder);
        }

        public bool CanWriteToPath(string path)
        {
            try
            {
                // Checks writability by actually creating and then deleting a probe file in the
                // folder; any exception, including an invalid path, reports false.
                string probePath = path + "\\" + Path.GetRandomFileName();
                using (FileStream probe = new FileStream(probePath, FileMode.CreateNew, FileAccess.Write))
                {
                }

                File.Delete(probePath);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only an access-denied error returns false; a missing file or a sharing violation still
        /// throws.
        /// </summary>
        public bool CanReadFile(string fileName)
        {
            try
            {
                using (FileStream fileStream = File.OpenRead(fileName))
                {
                    fileStream.Close();
                    return true;
                }
            }
            catch (UnauthorizedAccessException)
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


        public long GetDiskFreeSpace(string path)
        {
            string drive = Path.GetPathRoot(path);

            // This counts all free space on the volume, not only what is available to
            // the caller's quota.
            return new DriveInfo(drive).TotalFreeSpace;
        }


        public string GetRootDir(string path)
        {
            FileInfo info = new FileInfo(path);
            // The root name is the drive, such as "C:\", or the share root for UNC paths.
            return info.Directory.Root.Name;
        }


        public string GetTempPath()
        {
            return Path.GetTempPath();
        }


        /// <summary>
        /// Any failure to get an exclusive open counts as in use, including access denied; a
        /// missing file counts as not in use.
        /// </summary>
        public bool FileIsInUse(string filename)
        {
            if (!File.Exists(filename)) return false;

            FileStream fileStream = null;
            try
            {
                fileStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None);
                return false;
            }
            catch (Exception)
            {
                return true;
            }
            finally
            {
                if (fileStream != null) fileStream.Close();
            }
        }


        public long GetFileSize(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            return fileInfo.Length;
        }

        public long GetFolderSize(string folderPath)
        {
            DirectoryInfo dir = new DirectoryInfo(folderPath);
            FileInfo[] entries = dir.GetFiles("*", SearchOption.AllDirectories);
            // Returns the total size in bytes of all files in the folder and its subfolders.
            long size = 0;
            foreach (FileInfo entry in entries)
            {
                size += entry.Length;
            }
            return size;
        }


        public DateTime GetCreationTime(string name)
        {
            return File.GetCreationTime(name);
        }


        /// <summary>
        /// Moves files and subfolders; a file already at the destination is replaced, and a
        /// subfolder already there receives the moved contents.
        /// </summary>
        public void MoveFolderContents(string folder, string destinationFolder)
        {
            string[] files = Directory.GetFiles(folder);
            foreach (string file in files)
            {
                string fileName = Path.Combine(destinationFolder, new FileInfo(file).Name);

                Delete(fileName);
                Move(file, fileName);
            }

            foreach (string directory in Directory.GetDirectories(folder))
            {
                string directoryName = Path.Combine(destinationFolder, new DirectoryInfo(directory).Name);

                CreateDirectory(directoryName);
                MoveFolderContents(directory, directoryName);
                Directory.Delete(directory);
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



        /// <summary>
        /// Leaves the folder itself in place. A read-only or locked file makes the delete throw
        /// with the remaining contents left as they were.
        /// </summary>
        public void EmptyFolder(string path)
        {
            if (!Directory.Exists(path)) return;

            // Delete all files in the Directory
            string[] files = Directory.GetFiles(path);
            foreach (string filePath in files)
            {
                File.Delete(filePath);
            }

            // Delete all child Directories
            string[] subDirectoryPaths = Directory.GetDirectories(path);
            foreach (string directoryPath in subDirectoryPaths)
            {
                Directory.Delete(directoryPath, true);
            }
        }

        public string GetFolderFromFullPath(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            return fileInfo.DirectoryName;
        }

        public string GetFileSizeDescription(long size)
        {
            string description;
            // Sizes up to exactly 1 MB are shown in KB; for example, 1048576 gives "1024.00 KB"
            // and 1572864 gives "1.50 MB".
            if (size > MegaBytes)
            {
                // The float cast keeps about 7 significant digits, so very large sizes lose
                // precision before rounding.
                double megaSize = Math.Round(((float)size) / MegaBytes, 2);
                description = megaSize.ToString("0.00") + " MB";
            }
            else if (size > 0)
            {
                description = (Math.Round(((float)size) / KiloBytes, 2)).ToString("0.00") + " KB";
            }
            else
            {
                // Zero and negative sizes both read "0 KB".
                description = "0 KB";
            }
            return description;
        }

        public bool FileIsReadOnly(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            if (!fileInfo.Exists) return false;
            FileAttributes attributes = fileInfo.Attributes;
            return (attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        public string GetFileExtension(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            return fileInfo.Extension;
        }

        public string PathCombine(string path1, string path2)
        {
            return Path.Combine(path1,path2);
        }

        public string GetFileName(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            return fileInfo.Name;
        }

        #endregion
    }
}
