/*
 * Declares a yes-or-no check of whether a given file path exists.
 */
namespace SupportCenter
{
    public interface IFileExistenceVerifier
    {
        bool FileExists(string filePath);
    }
}
