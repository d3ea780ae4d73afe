/*
 * Groups the file and directory operations that callers reach through an instance: deleting,
 * copying and moving files and folders, measuring sizes and free disk space, checking permissions
 * and drive types, handling paths, and reading and writing files.
 */
using System;
using System.IO;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.NeatWorks.Components.IO
{
    /// <summary>
    /// An interface exposing access to a commonly used public static class for file 
    /// operations.
    /// </summary>
    public interface IFileUtilities
    {
        void Delete(string fileName);

        void DeleteDirectory(string path);
        /// <summary>
        /// Overload that takes a recurse flag in addition to the path.
        /// </summary>
        void DeleteDirectory(string path, bool recurse);

        bool Exists(string fileName);

        void Move(string file, string path);

        string GetTempPath();
        void Copy(string file, string path);
        /// <summary>
        /// Overload that takes an overwrite flag for the target file.
        /// </summary>
        void Copy(string file, string path, bool overwrite);

        /// <summary>
        /// Returns free space as a long, so values above the int range still fit.
        /// </summary>
        long GetDiskFreeSpace(string drive);

        string GetRootDir(string path);

        long GetFileSize(string fileName);

        long GetFolderSize(string folderPath);

        DateTime GetCreationTime(string name);

        DateTime GetLastWriteTime(string name);

        void MoveFolderContents(string folder, string destinationFolder);

        void CreateDirectory(string path);

        bool DirectoryExists(string path);

        void EmptyFolder(string path);

        string GetFolderFromFullPath(string path);

        bool CanWriteFileToPath(string path);

        bool CanReadFile(string fileName);

        /// <summary>
        /// Turns a size given as a long into descriptive text.
        /// </summary>
        string GetFileSizeDescription(long size);

        bool FileIsInUse(string filename);

        string GetSpecialFolder(Environment.SpecialFolder specialFolder);

        bool FileIsReadOnly(string fileName);

        string GetFileExtension(string path);
        string PathCombine(string path1, string path2);
        string GetFileName(string path);

        void CopyDirectory(string sourcePath, string destinationPath);

        void WriteFile(string fileName, string text);

        bool IsDirectoryOnNetworkDrive(string folder);

        bool IsDirectoryOnCDROMDrive(string dir);

        /// <summary>
        /// Overload that chooses whether the returned folder keeps a trailing separator.
        /// </summary>
        string GetFolderFromFullPath(string path, bool includeTrailingSeparator);

        bool PathsAreEqual(string path1, string path2);

        bool FileHasAttribute(string fileName, FileAttributes attributes);

        bool IsDirectoryRoot(string path);

        bool IsDirectoryInWindowsPath(string path);
        /// <summary>
        /// Argument order matters here, because path2 is the one tested as a subfolder of path1.
        /// </summary>
        bool Path2IsSubFolderOfPath1( string path1, string path2 );

        bool PathIsValidLength(string path);

        bool CanWriteFolderToPath(string path);

        bool IsValidWindowsFileName(string fileName);

        string[] GetFiles(string path);

        string[] GetFileSystemEntries(string path);
        byte[] ReadAllBytes(string fileName);

        /// <summary>
        /// Both of these methods change the caller's string in place through ref instead of
        /// returning a new path.
        /// </summary>
        void RemoveSlashFromDirectoryNameIfNecessary(ref string path);
        void AddSlashToDirectoryNameIfNecessary(ref string path);

        string GetParentDirectory(string directory);

        bool CanReadFolder(string path);
        bool IsValidPathForSqlConnection(string fileName);

        /// <summary>
        /// Takes a DirectoryInfo instead of a string, unlike the other directory members.
        /// </summary>
        void EnsureCleanDirectoryExists(DirectoryInfo directory);
    }
}
