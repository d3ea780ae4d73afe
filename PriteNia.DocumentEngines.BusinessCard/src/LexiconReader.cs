namespace PriteNia.DocumentEngines.BusinessCard
{
    using System;
    using System.IO;

    class LexiconReader : IDisposable
    {
        BinaryReader _reader;
        Lexicon.LexiconHeader dbHeader;

        /// <summary>
        /// Creates a new instance of the <see cref="LexiconReader"/> class.
        /// </summary>
        /// <param name="input">Input stream to read lexicon data from.</param>
        public LexiconReader(Stream input)
        {
            _reader = new BinaryReader(input);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="LexiconReader"/> class.
        /// </summary>
        /// <param name="filePath">Path to file to read lexicon data from</param>
        public LexiconReader(string filePath) : this(File.OpenRead(filePath))
        {
        }

        #region Private methods

        /// <summary>
        /// The file starts with an Int32 header count, then the headers one after another; names
        /// match without regard to case, and a missing name throws.
        /// </summary>
        internal Lexicon.LexiconHeader ReadFileHeader(string name)
        {
            int c = _reader.ReadInt32();
            for (int i = 0; i < c; ++i)
            {
                Lexicon.LexiconHeader fh = ReadFileHeader(_reader.BaseStream.Position);
                if (fh.dbName.ToUpper() == name.ToUpper())
                    return fh;
            }

            throw new ArgumentException("Name not found in the database.", "name"); 
        }

        internal Lexicon.LexiconHeader ReadFileHeader(long headerOffset)
        {
            Lexicon.LexiconHeader h = new Lexicon.LexiconHeader();

            // Header layout is Int64 header offset, length-prefixed name, Int64 data offset, Int32
            // record count, the same order SaveHeader writes.
            _reader.BaseStream.Seek(headerOffset, SeekOrigin.Begin);
            h.headerOffset = _reader.ReadInt64();
            h.dbName = _reader.ReadString();
            h.dataOffset = _reader.ReadInt64();
            h.recordCount = _reader.ReadInt32();
            return h;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the underlying <see cref="Stream"/> the reader is using as a source.
        /// </summary>
        public Stream BaseStream
        {
            get { return _reader.BaseStream; }
        }

        /// <summary>
        /// Gets the number of records in the lexicon
        /// </summary>
        public int RecordCount
        {
            get { return dbHeader.recordCount; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the data from the currently loaded source.
        /// </summary>
        /// <returns></returns>
        public Lexicon ReadLexicon(string name)
        {
            // Seeks back to the start, because the header count is read from the stream's current
            // position.
            this.Reset();

            // Read off the information from the database
            Lexicon l = new Lexicon();
            l.Name = name;

            dbHeader = ReadFileHeader(name);
            l.header = dbHeader;

            _reader.BaseStream.Seek(l.header.dataOffset, SeekOrigin.Begin);
            // The count comes from the header that was just read, so records are read from
            // dataOffset.
            for (int i = 0; i < this.RecordCount; ++i)
                l.Data.Add(_reader.ReadString());

            return l;
        }

        /// <summary>
        /// Resets the <see cref="LexiconReader"/> to its original position of the currently
        /// loaded source.
        /// </summary>
        public void Reset()
        {
            if (_reader != null && _reader.BaseStream.CanSeek)
                _reader.BaseStream.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Closes the underlying source and releases all resources used
        /// </summary>
        public void Close()
        {
            if (_reader != null)
                _reader.Close();
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Close();
        }

        #endregion
    }
}
