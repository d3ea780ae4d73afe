namespace PriteNia.DocumentEngines.BusinessCard
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This structure represents a set of words that make up a lexicon. These lexicons are used by the business card engine to
    /// adjust the interpretation of letters based upon the context in which they appear.
    /// </summary>
    [Serializable]
    internal struct Lexicon : ICloneable
    {
        List<string> _data;
        string _name;

        /// <summary>
        /// The offsets are file positions; they are kept here because a header is rewritten in
        /// place once its data position is known.
        /// </summary>
        internal LexiconHeader header;

        /// <summary>
        /// Creates a new instance of the <see cref="Lexicon"/> class
        /// </summary>
        /// <param name="name">Name of lexicon</param>
        public Lexicon(string name)
        {
            _name = name;
            _data = new List<string>();
            header = new LexiconHeader();
            header.dataOffset = 0;
            header.recordCount = 0;
            header.headerOffset = 0;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Lexicon"/> class
        /// </summary>
        /// <param name="name">Name of lexicon</param>
        /// <param name="data">Data lexicon should contain</param>
        public Lexicon(string name, List<string> data)
        {
            _name = name;
            _data = data;
            header = new LexiconHeader();
            header.dataOffset = 0;
            header.headerOffset = 0;
            header.recordCount = data.Count;
        }

        /// <summary>
        /// Gets or a sets the data of the lexicon
        /// </summary>
        public List<string> Data
        {
            // A default struct has a null list, so a list is made on first read.
            get
            {
                if (_data == null)
                    _data = new List<string>();

                return _data;
            }

            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the lexicon
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }
        
        #region ICloneable Members

        public object Clone()
        {
            // A shallow copy: the clone shares the same data list.
            return MemberwiseClone();
        }

        #endregion

        internal struct LexiconHeader
        {
            public long headerOffset;
            public string dbName;
            public long dataOffset;
            public int recordCount;
        }
    }
}
