/*
 * Serializable pair of a PDF file name and its password, both set once by the constructor.
 */
namespace MiraTro.Components.Export
{
    using System;

    [Serializable]
    public class PdfFileInfo
    {
        public readonly string Filename;
        public readonly string Password;

        public PdfFileInfo(string filename, string password)
        {
            Filename = filename;
            Password = password;
        }
    }
}
