using System;
using System.IO;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Utilities
{
    /// <summary>
    /// Abstracts file IO, to allow testing of all other scanning classes
    /// </summary>
    public class FileOperations : IFileOperations
    {
        #region IFileOperations Members

        /// <summary>
        /// Creates a directory if it doesn't exist already
        /// </summary>
        /// <param name="directory"></param>
        public void CreateDirectoryIfNeeded(string directory)
        {
            // Null or empty is rejected up front, since Directory.Exists would just return false
            // for it and the create call would fail less clearly.
            if (string.IsNullOrEmpty(directory))
            {
                throw new InvalidDataException("The destination directory is an empty string.");
            }

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        /// <summary>
        /// Gets the bytes of the file supplied
        /// </summary>
        /// <param name="fileNameAndPath"></param>
        public byte[] ReadFile(string fileNameAndPath)
        {
            // A missing file and an empty file both throw InvalidDataException, so callers only
            // ever get back a non-empty array.
            if (!File.Exists(fileNameAndPath))
            {
                throw new InvalidDataException(string.Format("The file {0} doesn't exist.", fileNameAndPath));
            }

            byte[] bmpBytes = File.ReadAllBytes(fileNameAndPath);
            if (bmpBytes.Length == 0)
            {
                throw new InvalidDataException("The file had no bytes.");
            }

            return bmpBytes;
        }

        /// <summary>
        /// Writes bytes to a file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="bytes"></param>
        public void WriteFile(string fileName, byte[] bytes)
        {
            // An empty array is refused so no zero-byte image file is ever written; a null array
            // throws NullReferenceException here.
            if (bytes.Length == 0)
                throw new ArgumentException("Byte array contains no bytes.", "bytes");

            File.WriteAllBytes(fileName, bytes);
        }

        /// <summary>
        /// Makes sure the file name doesn't contain undesirable characters.
        /// </summary>
        /// <param name="baseFileName"></param>
        /// <returns></returns>
        public bool IsValidBaseFileName(string baseFileName)
        {
            // True only when none of the platform's invalid file name characters appear; path
            // separators count as invalid, so a path fails.
            return baseFileName.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
        }

        /// <summary>
        /// Will return true only if the user has write permissions on the directory supplied
        /// </summary>
        /// <param name="destinationDirectory"></param>
        /// <returns></returns>
        public bool UserHasWritePermissionsOnDirectory(string destinationDirectory)
        {
            // Permission is proven by actually writing a file, because ACL checks alone can miss
            // effective rights.
            DirectoryInfo directoryInfo = new DirectoryInfo(destinationDirectory);
            if (!directoryInfo.Exists)
                return false;

            // A random name avoids clobbering an existing file in the directory.
            string tempFile = Path.Combine(directoryInfo.FullName, Path.GetRandomFileName());

            try
            {
                File.WriteAllBytes(tempFile, new byte[0]);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on success and failure; File.Delete does not throw when the file was never
                // created.
                File.Delete(tempFile);
            }

            return true;
        }

        /// <summary>
        /// Moves a file from place to another
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="destinationFile"></param>
        public void MoveFile(string sourceFile, string destinationFile)
        {
            File.Move(sourceFile, destinationFile);
        }

        /// <summary>
        /// Deletes a file from disk based on the filename/path given.
        /// </summary>
        /// <param name="filename"></param>
        public void DeleteFile(string filename)
        {
            File.Delete(filename);
        }

        /// <summary>
        /// Provides a filename/path of the bitmap file for the IInputItem.
        /// </summary>
        /// <returns></returns>
        public string GetTempFileNameAndPath(string tempDirectory, string fileExtension)
        {
            // Accepts "bmp" or ".bmp"; both give a name like "abc12xyz.q4r.bmp".
            if(!fileExtension.StartsWith("."))
                fileExtension = "." + fileExtension;

            // GetRandomFileName creates nothing on disk, unlike Path.GetTempFileName, so the
            // caller must write the file.
            return Path.Combine(tempDirectory, Path.GetRandomFileName() + fileExtension);
        }
        #endregion
    }
}
