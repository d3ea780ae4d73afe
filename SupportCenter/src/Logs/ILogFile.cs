/*
 * Produces a log into a TextWriter, or into a folder, returning a string.
 */
using System.IO;


namespace SupportCenter.Logs
{
    internal interface ILogFile
    {
        void GenerateLog(TextWriter writer);

        string WriteLog(string folderPath);
    }
}
