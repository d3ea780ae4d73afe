/*
 * Turns the names from GetFileNames into full paths by prefixing GetFilePath, and sorts them by
 * whether the upper-cased name contains IMAGEDB.
 */
using System.Collections.Generic;

namespace MiraTro.Components.Database {
    public abstract class BaseDatabaseLocation : IDatabaseLocation {
        public abstract string GetFilePath();

        public abstract List<string> GetFileNames();

        public List<string> ImageDataFiles {
            get {
                var imgDataFiles = new List<string>();

                // Both abstract methods are called anew on every get. The path is joined without a
                // separator, so GetFilePath has to end with one.
                foreach (string fileName in GetFileNames()) {
                    // Upper-casing makes the match case-insensitive, so a name like imagedb2
                    // counts as an image file.
                    if (fileName.ToUpper().Contains("IMAGEDB")) {
                        imgDataFiles.Add(GetFilePath() + fileName);
                    }
                }

                return imgDataFiles;
            }
        }

        public List<string> MainDataFiles {
            get {
                var mainDataFiles = new List<string>();

                foreach (string fileName in GetFileNames()) {
                    // This is the exact complement of ImageDataFiles, so each name falls into one
                    // list or the other.
                    if (!fileName.ToUpper().Contains("IMAGEDB")) {
                        mainDataFiles.Add(GetFilePath() + fileName);
                    }
                }
                return mainDataFiles;
            }
        }

        public List<string> AllFiles {
            get {
                var dataFiles = new List<string>();

                foreach (string fileName in GetFileNames()) {
                    dataFiles.Add(GetFilePath() + fileName);
                }

                return dataFiles;
            }
        }
    }
}
