/*
 * Declares the file calls the scanning code goes through. ScanSessionFactory ensures its temp
 * directory with CreateDirectoryIfNeeded and passes the same instance to InputItemBuilderFactory.
 */
namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities
{
    public interface IFileOperations
    {
        void CreateDirectoryIfNeeded(string directory);
        byte[] ReadFile(string fileNameAndPath);
        void WriteFile(string fileName, byte[] bytes);
        bool UserHasWritePermissionsOnDirectory(string destinationDirectory);
        bool IsValidBaseFileName(string baseFileName);
        void MoveFile(string sourceFile, string destinationFile);
        void DeleteFile(string filename);
        string GetTempFileNameAndPath(string tempDirectory, string fileExtension);
    }
}
