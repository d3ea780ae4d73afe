using System;

namespace MiraTro.Components.IO
{
    /// <summary>
    /// Reports progress by file count, for example 3 of 10.
    /// </summary>
    public delegate void FileProgressDelegate(int currentFile, int totalFiles);

    /// <summary>
    /// File system wrapper that lets code be tested without touching the disk.
    /// </summary>
    public interface IFileUtilities
    {
        /// <summary>
        /// Deletes the specified file. If the file does not exist no exception is thrown
        /// </summary>
        /// <param name="fileName">The file to delete</param>
        void Delete(string fileName);

        /// <summary>
        /// Determines whether the specified file exists
        /// </summary>
        /// <param name="fileName">The path to check</param>
        /// <returns>True if the file exists</returns>
        bool Exists(string fileName);

        /// <summary>
        /// Moves the specified file to the specified destination path
        /// </summary>
        /// <param name="file">The file to move</param>
        /// <param name="path">The path to move the file to</param>
        void Move(string file, string path);

        /// <summary>
        /// Folder for temporary files.
        /// </summary>
        string GetTempPath();
        void Copy(string file, string path);
        /// <summary>
        /// When overwrite is false, an existing file at path is not replaced.
        /// </summary>
        void Copy(string file, string path, bool overwrite);

        /// <summary>
        /// Gets the number of free bytes on the specified drive
        /// </summary>
        /// <param name="drive">The drive to get free space of</param>
        /// <returns>The number of free bytes on the specified drive</returns>
        long GetDiskFreeSpace(string drive);

        /// <summary>
        /// Gets the root directory of the specified path
        /// </summary>
        /// <param name="path">The path to get the root directory from</param>
        /// <returns>The root directory of the specified path</returns>
        string GetRootDir(string path);

        /// <summary>
        /// Size of one file in bytes.
        /// </summary>
        long GetFileSize(string fileName);

        /// <summary>
        /// Total size of a folder in bytes, which callers compare with free disk space before
        /// writing.
        /// </summary>
        long GetFolderSize(string folderPath);

        /// <summary>
        /// Gets the specified file's creation time
        /// </summary>
        /// <param name="name">The path to get the creation time from</param>
        /// <returns>The creation time of the access file specified by path</returns>
        DateTime GetCreationTime(string name);

        /// <summary>
        /// Moves all of the contents of the specified folder into the destination folder, including subdirectories. 
        /// Will overwrite existing files and folders. 
        /// The folder itself will not be moved. 
        /// </summary>
        /// <param name="folder">the path to the folder</param>
        /// <param name="destinationFolder">the folder to move the contents to</param>
        void MoveFolderContents(string folder, string destinationFolder);

        /// <summary>
        /// Creates a new directory (and all parent directories if needed) at the specified path
        /// </summary>
        /// <param name="path">The path to create the new directory</param>
        void CreateDirectory(string path);

        /// <summary>
        /// Determines whether the specified directory exists
        /// </summary>
        /// <param name="path">The path to check</param>
        /// <returns>True if the directory exists</returns>
        bool DirectoryExists(string path);

        /// <summary>
        /// Empties the folder of all files and all subdirectories
        /// </summary>
        /// <param name="path">The path to the folder</param>
        void EmptyFolder(string path);

        /// <summary>
        /// Strips the file name or last folder off a full file path 
        /// </summary>
        /// <param name="path">The full path including the file with extension</param>
        /// <returns>the directory portion of a full file path</returns>
        string GetFolderFromFullPath(string path);

        /// <summary>
        /// Returns true when files can be written to path, checked before a backup is written
        /// there.
        /// </summary>
        bool CanWriteToPath(string path);

        /// <summary>
        /// Checks to see if the file is able to be read.
        /// If the file doesn't exist, an exception will be thrown.
        /// </summary>
        bool CanReadFile(string fileName);

        /// <summary>
        /// Turns the byte number into its appropriate MB's or KB's descriptive size
        /// </summary>
        string GetFileSizeDescription(long size);

        /// <summary>
        /// Returns true while another process holds the file open, so it cannot be replaced yet.
        /// </summary>
        bool FileIsInUse(string filename);

        /// <summary>
        /// Returns the file system directory that corresponds to the specified SpecialFolder enumerated value.
        /// </summary>
        /// <param name="specialFolder">SpecialFolder enumerated value to retrieve the path to.</param>
        /// <returns>Path to the special folder.</returns>
        string GetSpecialFolder(Environment.SpecialFolder specialFolder);

        /// <summary>
        /// Determines whether the specified file is read-only.
        /// One known way that a file gets to be "read-only" is from a CD.
        /// </summary>
        /// <param name="fileName">Fully qualified path to the file.</param>
        /// <returns><b>True</b> if the file is read-only.</returns>
        bool FileIsReadOnly(string fileName);

        /// <summary>
        /// Returns the extension from a path without the '.'.
        /// </summary>
        /// <param name="path">Fully qualified path to a file.</param>
        /// <returns>Extension from a path without the '.'.</returns>
        string GetFileExtension(string path);

        /// <summary>
        /// Combines two strings into one path.
        /// Handles whether or not the first string has the trailing backslash.
        /// </summary>
        /// <param name="path1">The first path</param>
        /// <param name="path2">The second path</param>
        /// <returns>The combined string path.</returns>
        string PathCombine(string path1, string path2);

        /// <summary>
        /// Retrieves the filename and extension of a fully qualified path.
        /// </summary>
        /// <param name="path">The specified path.</param>
        /// <returns>The file name and extension of the specified path.</returns>
        string GetFileName(string path);
    }
}
