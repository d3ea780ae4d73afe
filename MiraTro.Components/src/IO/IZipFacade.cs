/*
 * Zip archive contract with password overloads for creating, extending and extracting archives. It
 * can also query an archive for size, file count, validity or text content without extracting it.
 * Progress arrives through two events.
 */
using System.Collections.Generic;
using MiraTro.Components.IO;

namespace MiraTro.Components.IO
{
    /// <summary>
    /// Reports progress as a byte percentage together with the name of the file it refers to.
    /// </summary>
    public delegate void PercentCompleteDelegate(byte percent, string filename);

    public interface IZipFacade
    {
        void Zip(string zipFileName, List<string> files);
        void Zip(string zipFileName, List<string> files, string password);
        void Unzip(string zipFileName, string destinationFolder);
        void Unzip(string zipFileName, string destinationFolder, string password);
        event PercentCompleteDelegate PercentZipComplete;
        /// <summary>
        /// Reuses FileProgressDelegate from IFileUtilities, which passes the current and total file
        /// counts.
        /// </summary>
        event FileProgressDelegate FileProgress;

        void AddFolderToZip(string zipFileName, string folderName);

        void AddFolderToZip(string zipFileName, string folderName, string password);

        void AddVirtualFileToZip(string zipFileName, string fileName, string version, string password);

        string ReadTextFileFromZip(string zipFileName, string filePathInZip);

        string ReadTextFileFromZip(string zipFileName, string filePathInZip, string password);

        long GetFileSize(string zipFileName, string file);

        long GetFileSize(string zipFileName, List<string> files);

        void Zip(string file, string relativePathInZip, List<string> files, string password);

        long GetFolderSize(string zipFileName, string folderName);

        void Unzip(string zipFileName, string relativePathInZip, string destinationFolder, string password);

        bool IsValidZipFile(string fileName);

        int GetFileCount(string zipFileName, string relativePathInZip, string password);
    }
}
