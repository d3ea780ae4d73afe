/*
 * Wraps work on zip archives: building archives from file lists, adding files, folders or a
 * virtual file, extracting, reading text files, measuring sizes, counting entries and checking
 * whether a file is a valid archive. Most operations come as overloads with and without a
 * password, and several take a relative path inside the archive. Progress reaches callers through
 * two events: FileProgress counts files, and PercentZipComplete gives a percentage together with
 * the current file name.
 */
using System.Collections.Generic;

namespace PeltaBex.SynoNix.MigrationWizard.IO
{
    /// <summary>
    /// Reports progress as the number of the current file out of the total file count.
    /// </summary>
    public delegate void FileProgressDelegate(int currentFile, int totalFiles);
    /// <summary>
    /// The percentage is typed as a byte and comes with the name of the file being processed.
    /// </summary>
    public delegate void PercentCompleteDelegate(byte percent, string filename);

    public interface IZipFacade
    {
        void Zip(string zipFileName, List<string> files);
        void Zip(string zipFileName, List<string> files, string password);
        void Unzip(string zipFileName, string destinationFolder);
        void Unzip(string zipFileName, string destinationFolder, string password);
        event PercentCompleteDelegate PercentZipComplete;
        event FileProgressDelegate FileProgress;
        void AddFileToZip(string zipFileName, string folderName);
        void AddFileToZip(string zipFileName, string folderName, string password);
        /// <summary>
        /// This overload also takes the path that the file should have inside the archive.
        /// </summary>
        void AddFileToZip(string zipFileName, string relativePathInZip, string folderName, string password);
        void AddFolderToZip(string zipFileName, string folderName);
        void AddFolderToZip(string zipFileName, string folderName, string password);
        void AddVirtualFileToZip(string zipFileName, string fileName, string version, string password);
        string ReadTextFileFromZip(string zipFileName, string filePathInZip);
        string ReadTextFileFromZip(string zipFileName, string filePathInZip, string password);
        long GetFileSize(string zipFileName, string file);
        long GetFileSize(string zipFileName, List<string> files);
        /// <summary>
        /// Zips a file list under a relative path inside the archive named by file, using a
        /// password.
        /// </summary>
        void Zip(string file, string relativePathInZip, List<string> files, string password);
        long GetFolderSize(string zipFileName, string folderName);
        void Unzip(string zipFileName, string relativePathInZip, string destinationFolder, string password);
        bool IsValidZipFile(string fileName);
        /// <summary>
        /// Counts the entries under a relative path of a password-protected archive.
        /// </summary>
        int GetFileCount(string zipFileName, string relativePathInZip, string password);
    }
}
