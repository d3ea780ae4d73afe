using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ElmeRen.SPI.Core.ML.Utilities.Strings;

namespace ElmeRen.SPI.Core.ML.NLP {
    [Serializable]
    public class DocumentCategory {
        private StopWordHandler _stopWordHandler = null;
        private string _name = string.Empty;
        private List<Size> _sizes = new List<Size>();
        private List<string> _documents = new List<string>();
        private List<string> _termList = new List<string>();
        /// <summary>
        /// Keyed by a term's index in _termList; the value is the term's total count across all
        /// documents in the category.
        /// </summary>
        private Dictionary<int, int> _termFrequency = new Dictionary<int, int>();
        /// <summary>
        /// Keyed by document index, then term index, giving that term's count in that document.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> _documentTermFreq = new Dictionary<int, Dictionary<int, int>>();

        public DocumentCategory(string name) {
            _name = name;
        }

        public StopWordHandler StopWordHandler {
            get { return _stopWordHandler; }
            set { _stopWordHandler = value; }
        }

        public List<string> TermList {
            get { return _termList; }
            set { _termList = value; }
        }

        public Dictionary<int, int> TermFrequency {
            get { return _termFrequency; }
            set { _termFrequency = value; }
        }

        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the collection of documents belonging to this category.
        /// </summary>
        public List<string> Documents {
            get { return _documents;  }
            set { _documents = value; }
        }

        /// <summary>
        /// Gets or sets the collection of document sizes. Optional.
        /// </summary>
        public List<Size> DocumentSizes {
            get { return _sizes; }
            set { _sizes = value; }
        }

        public Dictionary<int, Dictionary<int, int>> DocumentTermFrequency {
            get { return _documentTermFreq; }
            set { _documentTermFreq = value; }
        }
        /// <summary>
        /// Initializes the docment category for feature selection and tfidf computation.
        /// Generates term frequency tables and a master term list.
        /// </summary>
        public void Initialize() {
            // Rebuilding from scratch makes Initialize repeatable, but indices from a previous run
            // become invalid.
            _termList = new List<string>();
            _termFrequency = new Dictionary<int, int>();
            _documentTermFreq = new Dictionary<int, Dictionary<int, int>>();

            for (int d = Documents.Count, i = 0; i < d; i++) {
                string document = Documents[i];
                Utilities.Strings.TermFrequency.TermFrequencyData termData = Utilities.Strings.TermFrequency.GenerateFrequencyTable(document, _stopWordHandler);

                if (!_documentTermFreq.ContainsKey(i))
                    _documentTermFreq.Add(i, new Dictionary<int, int>());

                foreach (string key in termData.Keys) {
                    // Contains and IndexOf are linear scans, so the cost grows with the square of
                    // the vocabulary size.
                    if (!_termList.Contains(key)) _termList.Add(key);
                    int index = _termList.IndexOf(key);

                    if (!_termFrequency.ContainsKey(index))
                        _termFrequency.Add(index, termData[key]);
                    else
                        _termFrequency[index] += termData[key];

                    // Each term occurs once per document's frequency table, so the first count
                    // recorded is the document's count.
                    if (!_documentTermFreq[i].ContainsKey(index))
                        _documentTermFreq[i][index] = termData[key];
                }
            }
        }

        /// <summary>
        /// Adds a document as a string to the collection, no size is entered.
        /// </summary>
        /// <param name="documentContents"></param>
        public void AddDocument(string documentContents) {
            // Null or empty documents are dropped silently.
            if(string.IsNullOrEmpty(documentContents)) return;
            Documents.Add(documentContents);
        }

        /// <summary>
        /// Adds a document as a string to the collection, with a document size passed in.
        /// Document sizes are optional arguments for neural processing.
        /// </summary>
        /// <param name="documentContents">The document contents</param>
        /// <param name="docSize">The size of the document</param>
        public void AddDocument(string documentContents, Size docSize) {
            AddDocument(documentContents);
            // The size is added even when the document was dropped, so sizes and documents can
            // fall out of step.
            DocumentSizes.Add(docSize);
        }

        /// <summary>
        /// Adds a document as a TextReader to the collection.
        /// </summary>
        /// <param name="reader">The TextReader containing the document</param>
        public void AddDocument(TextReader reader) {
            AddDocument(reader.ReadToEnd());
        }
        /// <summary>
        /// Adds a document as a TextReader to the collection, with a document size passed in.
        /// Document sizes are optional arguments for neural processing.
        /// </summary>
        /// <param name="reader">The TextReader containing the document</param>
        /// <param name="docSize">The size of the document</param>
        public void AddDocument(TextReader reader, Size docSize) {
            AddDocument(reader);
            DocumentSizes.Add(docSize);
        }
    }
}
