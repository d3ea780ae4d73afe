/*
 * Decides whether the databases are usable through four checks run in order: every file exists,
 * every file can be read, no file is read-only, and a connection can be obtained for each name in
 * DatabaseNames.DbNames. The first failing check returns false, so later checks only run when
 * earlier ones pass. File access goes through IFileUtilities and connections through
 * IDatabaseConnection, both passed to the constructor.
 */
using System;
using MiraTro.Components.IO;

namespace MiraTro.Components.Database
{
    internal class DatabaseValidator
    {
        private readonly IDatabaseLocation _databaseLocation;
        private readonly IFileUtilities _fileUtilities;
        private readonly IDatabaseConnection _connection;

        public DatabaseValidator(IDatabaseLocation databaseLocation, IFileUtilities fileUtilities, IDatabaseConnection connection)
        {
            _databaseLocation = databaseLocation;
            _fileUtilities = fileUtilities;
            _connection = connection;
        }


        public bool IsValid()
        {
            if (!AllFilesExist())
            {
                return false;
            }

            if (!AllFilesAreReadable())
            {
                return false;
            }

            if (!NoFilesAreReadOnly())
            {
                return false;
            }

            if (!DatabasesConnect())
            {
                return false;
            }

            return true;
        }


        private bool AllFilesExist()
        {
            foreach (var file in _databaseLocation.AllFiles)
            {
                if (!_fileUtilities.Exists(file))
                {
                    return false;
                }
            }
            return true;
        }


        private bool AllFilesAreReadable()
        {
            foreach (var file in _databaseLocation.AllFiles)
            {
                if (!_fileUtilities.CanReadFile(file))
                {
                    return false;
                }
            }
            return true;
        }


        private bool NoFilesAreReadOnly()
        {
            foreach (var file in _databaseLocation.AllFiles)
            {
                if (_fileUtilities.FileIsReadOnly(file))
                {
                    return false;
                }
            }
            return true;
        }


        private bool DatabasesConnect()
        {
            foreach (var name in DatabaseNames.DbNames)
            {
                if (!CanConnect(name))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Any exception while getting the connection counts as failure; the connection returned is
        /// not used further.
        /// </summary>
        private bool CanConnect(string database)
        {
            try
            {
                _connection.GetConnection(database);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
