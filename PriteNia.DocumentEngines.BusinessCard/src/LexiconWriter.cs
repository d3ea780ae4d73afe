/*
 * Writes named lexicons into one binary store. The store holds an Int32 lexicon count, then one
 * header per lexicon (its own offset, name, data offset and record count), then each lexicon's
 * strings in header order. Each Write reads back every lexicon already stored through
 * LexiconReader and rejects a name that matches one case-insensitively. It then rewrites all
 * headers, appends the new one, and rewrites all string data after the header block, patching each
 * header's data offset in place.
 */
namespace PriteNia.DocumentEngines.BusinessCard
{
    using System;
    using System.IO;
    using System.Collections.Generic;

    class LexiconWriter : IDisposable
    {
        BinaryWriter _writer;

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="LexiconWriter"/> class.
        /// </summary>
        /// <param name="output">The output stream to write lexicon data to</param>
        public LexiconWriter(Stream output)
        {
            _writer = new BinaryWriter(output);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="LexiconWriter"/> class.
        /// </summary>
        /// <param name="filePath">Output file path</param>
        public LexiconWriter(string filePath) : this(File.Create(filePath))
        {
        }
        #endregion

        #region Private Members

        List<Lexicon> ReadExistingData()
        {
            List<Lexicon> l = new List<Lexicon>();

            // An empty stream means a fresh store, so the first Write starts at offset 0. The path
            // constructor uses File.Create, which truncates, so a writer built from a path always
            // starts here.
            if (_writer.BaseStream.Length == 0)
                return l;
            _writer.Seek(0, SeekOrigin.Begin);

            // Both readers share the writer's stream and are never closed, since closing a
            // BinaryReader closes the stream it wraps.
            LexiconReader r = new LexiconReader(_writer.BaseStream);
            BinaryReader br = new BinaryReader(_writer.BaseStream);
            int n = br.ReadInt32();

            for (int i = 0; i < n; ++i)
            {
                Lexicon.LexiconHeader h = r.ReadFileHeader(_writer.BaseStream.Position);
                // ReadLexicon seeks back to offset 0 and then to the data, so the position just
                // after this header is saved and restored before the next header is read.
                long pos = _writer.BaseStream.Position;

                l.Add(r.ReadLexicon(h.dbName));

                _writer.BaseStream.Seek(pos, SeekOrigin.Begin);
            }

            return l;
        }

        /// <summary>
        /// Rewrites a header at the offset stored in it, writing Name rather than header.dbName.
        /// With keepPosition the stream stays just after the header and that position is returned,
        /// so consecutive calls lay headers end to end; without it the stream goes back to where it
        /// was.
        /// </summary>
        long SaveHeader(Lexicon lex, bool keepPosition)
        {
            long currentPos = _writer.BaseStream.Position;
            _writer.BaseStream.Seek(lex.header.headerOffset, SeekOrigin.Begin);
            _writer.Write(lex.header.headerOffset);
            _writer.Write(lex.Name);
            _writer.Write(lex.header.dataOffset);
            _writer.Write(lex.header.recordCount);

            if (!keepPosition)
                _writer.BaseStream.Seek(currentPos, SeekOrigin.Begin);
            else
                currentPos = _writer.BaseStream.Position;

            return currentPos;
        }
        #endregion

        #region Public Methods

        public void Write(Lexicon lexicon)
        {
            List<Lexicon> existingLexicons = ReadExistingData();

            for (int i = 0; i < existingLexicons.Count; ++i)
            {
                if (existingLexicons[i].Name.ToUpper() == lexicon.Name.ToUpper())
                    throw new Exception("A lexicon with that name already exists!");
            }

            // Existing headers go back to their stored offsets, starting at 4 right after the
            // count. The new header therefore lands just past the last one, over the start of the
            // old data region, which is rewritten below.
            _writer.Seek(0, SeekOrigin.Begin);
            _writer.Write(existingLexicons.Count + 1);
            foreach (Lexicon l in existingLexicons)
                SaveHeader(l, true);

            lexicon.header.dbName = lexicon.Name;
            lexicon.header.headerOffset = _writer.BaseStream.Position;
            lexicon.header.recordCount = lexicon.Data.Count;
            lexicon.header.dataOffset = 0;
            SaveHeader(lexicon, true);
            existingLexicons.Add(lexicon);

            // A data offset is known only once the preceding strings are written, so each header
            // is patched in place and the stream returned to the data position. The patch keeps
            // the header's size because the offset is a fixed 8-byte value, and it reaches the
            // stream only, since l is a copy of the list element.
            for(int i = 0; i < existingLexicons.Count; ++i)
            {
                Lexicon l = existingLexicons[i];
                l.header.dataOffset = _writer.BaseStream.Position;
                SaveHeader(l, false);

                for(int j = 0; j < l.Data.Count; ++j)
                    _writer.Write(l.Data[j]);
            }

            _writer.Flush();
        }

        public void Flush()
        {
            if (_writer != null)
                _writer.Flush();
        }

        public void Close()
        {
            if (_writer != null)
                _writer.Close();
        }
        #endregion

        #region Dispose Methods

        public void Dispose()
        {
            Close();
        }

        #endregion
    }
}
