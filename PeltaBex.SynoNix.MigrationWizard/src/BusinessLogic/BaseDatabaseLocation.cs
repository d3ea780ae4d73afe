/*
 * Turns a subclass's folder and fixed file-name list into full paths, optionally split into image
 * database files and the rest. Subclasses supply only GetFilePath and GetFileNames. Every property
 * builds a new list on each read and calls GetFilePath again for each included name, so a costly
 * lookup in GetFilePath runs many times.
 */
using System.Collections.Generic;
using System.IO;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public abstract class BaseDatabaseLocation : IDatabaseLocation
    {
        #region Abstract Methods

        public abstract string GetFilePath();
        public abstract List<string> GetFileNames();

        #endregion

        #region Properties

        public List<string> ImageDataFiles
        {
            get
            {
                var list = new List<string>();
                foreach (var fileName in GetFileNames())
                {
                    // The test is a case-insensitive substring match, so ImageDB1.bak and
                    // IMAGEDB10_Log.ldf both count as image files.
                    if (fileName.ToUpper().Contains("IMAGEDB"))
                    {
                        list.Add(Path.Combine(GetFilePath(), fileName));
                    }
                }
                return list;
            }
        }

        public List<string> MainDataFiles
        {
            get
            {
                var list = new List<string>();
                foreach (var fileName in GetFileNames())
                {
                    // This is the exact opposite test, so ImageDataFiles and MainDataFiles
                    // together hold every name exactly once.
                    if (!fileName.ToUpper().Contains("IMAGEDB"))
                    {
                        list.Add(Path.Combine(GetFilePath(), fileName));
                    }
                }
                return list;
            }
        }

        public List<string> AllFiles
        {
            get
            {
                var list = new List<string>();
                foreach (var fileName in GetFileNames())
                {
                    list.Add(Path.Combine(GetFilePath(), fileName));
                }
                return list;
            }
        }

        #endregion

        /// <summary>
        /// Ignores case and any trailing separators, so C:\Data\ and c:\data are equal. Other
        /// differences in form, such as relative segments, still make two paths unequal.
        /// </summary>
        public bool IsDatabaseLocationEqual(string directoryToCheck)
        {
            var thisPath = GetFilePath();
            thisPath = thisPath.TrimEnd(Path.DirectorySeparatorChar);
            directoryToCheck = directoryToCheck.TrimEnd(Path.DirectorySeparatorChar);
            return thisPath.ToLower() == directoryToCheck.ToLower();
        }
    }
}
