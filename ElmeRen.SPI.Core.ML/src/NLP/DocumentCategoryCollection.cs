using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Configuration;
using System.Drawing;
using System.Threading;
using ElmeRen.SPI.Core.ML.NLP.FeatureSelection;
using ElmeRen.SPI.Core.ML.NN;
using ElmeRen.SPI.Core.ML.NN.Data;
using ElmeRen.SPI.Core.ML.Utilities.Strings;

namespace ElmeRen.SPI.Core.ML.NLP {
    [Serializable]
    public class DocumentCategoryCollection : List<DocumentCategory> {
        float[] _tfidf;
        IFeatureSelection _featureSelection = null;
        StopWordHandler _stopWordHandler = null;

        List<string> _masterTermList = new List<string>();
        List<string> _selectedFeatures = new List<string>();

        #region Constructor & Properties
        /// <summary>
        /// Constructor. Creates a new instance of the collection, an optional feature selection algorithm and stop word handler can be used.
        /// </summary>
        /// <param name="featureSelection">The feature selection algorithm. Can be omitted.</param>
        /// <param name="stopWordHandler">The stop word handler. Can be omitted.</param>
        public DocumentCategoryCollection(IFeatureSelection featureSelection, StopWordHandler stopWordHandler) {
            _featureSelection = featureSelection;
            _stopWordHandler = stopWordHandler;
        }

        /// <summary>
        /// Gets or sets the selected features to be included in 
        /// term frequency tables
        /// </summary>
        public List<string> SelectedFeatures {
            get { return _selectedFeatures; }
            set { _selectedFeatures = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="IFeatureSelection"/> object to perform feature selection on
        /// this document category collection.
        /// </summary>
        /// <seealso cref="ElmeRen.SPI.Core.ML.NLP"/>
        /// <seealso cref="DocumentCategoryCollection.SelectFeatures"/>
        public IFeatureSelection FeatureSelection {
            get { return _featureSelection; }
            set { _featureSelection = value; }
        }

        /// <summary>
        /// Gets or sets the master term list (the term list for the collection of document categories).
        /// </summary>
        public List<string> MasterTermList {
            get { return _masterTermList; }
            set { _masterTermList = value; }
        }

        /// <summary>
        /// Gets or Sets the Term frequency inverse document frequency values. Computed after feature selection and initialization.
        /// </summary>
        public float[] TFIDF {
            get { return _tfidf; }
            set { _tfidf = value; }
        }

        #endregion

        #region Methods

        private delegate void InitializeCategoryDelegate(DocumentCategory category);

        void initializeCategory(DocumentCategory category) {
            category.Initialize();
        }

        /// <summary>
        /// Runs Initialize on every category in parallel through asynchronous delegates; EndInvoke
        /// waits for each and rethrows any exception it raised.
        /// </summary>
        void startCategoryInitialization() {
            InitializeCategoryDelegate d = new InitializeCategoryDelegate(initializeCategory);

            int arrLen = this.Count;
            var waitHandles = new IAsyncResult[arrLen];
            var waitableHandles = new WaitHandle[arrLen];
            for (int i = 0; i < arrLen; i++) {
                waitHandles[i] = d.BeginInvoke(this[i], null, null);
                waitableHandles[i] = waitHandles[i].AsyncWaitHandle;
            }
            foreach (var abstr in waitHandles)
                d.EndInvoke(abstr);
        }

        /// <summary>
        /// Initializes the document category collection for feature selection and tfidf computations based on feature selection.
        /// </summary>
        public void Initialize() {
            int totalDocuments = 0;
            _masterTermList = new List<string>();

            // Categories must be initialized before their term lists are read below.
            startCategoryInitialization();

            int totalTerms = 0;
            for (int i = 0; i < Count; i++) {
                DocumentCategory c = this[i] as DocumentCategory;
                for (int tc = c.TermList.Count, j = 0; j < tc; j++) {
                    string key = c.TermList[j];
                    if (!_masterTermList.Contains(key))
                        _masterTermList.Add(key);
                    // Relies on TermFrequency keys being term indices 0 to Count-1, which
                    // DocumentCategory.Initialize produces.
                    totalTerms += c.TermFrequency[j];
                }
                totalDocuments += c.Documents.Count;
            }

            _tfidf = new float[_masterTermList.Count];
            for (int ix = 0; ix < _masterTermList.Count; ix++) {
                string term = _masterTermList[ix];
                int documentsContainingTerm = 0;
                int termCount = 0;
                for (int cols = 0; cols < Count; cols++) {
                    DocumentCategory cat = this[cols];
                    int index = cat.TermList.IndexOf(term);
                    if (index != -1) {
                        for (int doc = 0; doc < cat.Documents.Count; doc++)
                            if (cat.DocumentTermFrequency[doc].ContainsKey(index)) {
                                termCount += cat.DocumentTermFrequency[doc][index];
                                documentsContainingTerm++;
                            }
                    }
                }
                
                // A term in every document gets idf 0; with 10 documents and 2 containing the
                // term, idf is ln 5, about 1.61.
                float idf = (float)Math.Log((float)totalDocuments / (float)documentsContainingTerm); //Normalization not necessary for classification but if outputting tfidf values this is appropriate
                // tf is relative to all term occurrences in the collection, not to one document;
                // with 30 occurrences out of 1000, tf is 0.03.
                float tf = (float)termCount/(float)totalTerms;
                _tfidf[ix] = tf * idf;
            }
        }

        /// <summary>
        /// Adds a document category to this category collection. The stop word handler is automatically given.
        /// </summary>
        /// <param name="category">The category to add</param>
        /// <seealso cref="ElmeRen.SPI.Core.ML.NLP.StopWordHandler"/>
        public new void Add(DocumentCategory category) {
            category.StopWordHandler = _stopWordHandler;
            base.Add(category);
        }

        /// <summary>
        /// Selects the features of the documents using the currently selected features algorithm.
        /// </summary>
        public void SelectFeatures() {
            // Requires a feature selection algorithm; the constructor allows null.
            _selectedFeatures = _featureSelection.SelectFeatures(this);
        }

        public DocumentCategory ClassifyDocument(string documentContents, Size documentSize, NeuralNetwork network) {
            TermFrequency.TermFrequencyData termData = TermFrequency.GenerateFrequencyTable(documentContents, _stopWordHandler);
            DataPattern input = new DataPattern();
            // Input order must match the training layout: width, height, then one count per
            // selected feature in SelectedFeatures order.
            input.InputValues.Add(documentSize.Width);
            input.InputValues.Add(documentSize.Height);
            for (int c = SelectedFeatures.Count, i = 0; i < c; i++) {
                string feature = SelectedFeatures[i];
                if (termData.ContainsKey(feature))
                    input.InputValues.Add(termData[feature]);
                else
                    input.InputValues.Add(0);
            }

            NeuralNetwork.ExecuteNetwork(ref network, input.InputValues);
            
            // First index is bias node.
            double highestProbability = 0.0;
            int winningIndex = 0;
            // Output neurons start at index 1, and output i maps to category i-1, so categories
            // must be in the same order as the network outputs.
            for (int i = 1; i <= network.Layers[network.OutputLayerPtr].Neurons; i++) {
                double probability = network.Layers[network.OutputLayerPtr].Output[i];
                // If every output is 0 or lower, the first category is returned.
                if (probability > highestProbability) {
                    highestProbability = probability;
                    winningIndex = i-1;
                }
    
            }
            return this[winningIndex];
        }

        private void SaveToDB() {
            SqlConnection c = new SqlConnection(ConfigurationManager.AppSettings["SqlResearchConnection"]);
            c.Open();
            // Clears the stored data before writing, so each save replaces everything.
            SqlCommand cmd = new SqlCommand("pr_clear_all", c);

            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.ExecuteNonQuery();

            // For each category add it, each document, and each document term frequency
            for (int i = 0; i < Count; i++) {
                DocumentCategory cat = this[i];
                // select @@identity returns the id of the row just inserted so children can
                // reference it.
                cmd = new SqlCommand("INSERT INTO DocumentCategory (Name) VALUES (@Name) select @@identity", c);
                cmd.Parameters.AddWithValue("@Name", cat.Name ?? string.Empty);
                int catId = Convert.ToInt32(cmd.ExecuteScalar());
                for (int j = 0; j < cat.Documents.Count; j++) {
                    string doc = cat.Documents[j];
                    cmd = new SqlCommand("INSERT INTO DocumentCategoryDocuments (DocumentCategoryId, Text) VALUES (@CategoryId, @Text) select @@identity", c);
                    cmd.Parameters.AddWithValue("@CategoryId", catId);
                    cmd.Parameters.AddWithValue("@Text", doc);
                    int docId = Convert.ToInt32(cmd.ExecuteScalar());
                    // Keys are indices into this category's own term list, translated to text
                    // before looking up the shared term table.
                    foreach (int key in cat.DocumentTermFrequency[j].Keys) {
                        cmd = new SqlCommand("SELECT TermId From DocumentMasterTermList WHERE Term=@Term", c);
                        cmd.Parameters.AddWithValue("@Term", cat.TermList[key]);
                        // ExecuteScalar returns null when no row matches, which casts to an int?
                        // without a value.
                        int? termid = (int?)cmd.ExecuteScalar();
                        if (!termid.HasValue) {
                            cmd = new SqlCommand("INSERT INTO DocumentMasterTermList (Term) VALUES (@Term) select @@identity", c);
                            cmd.Parameters.AddWithValue("@Term", cat.TermList[key]);
                            termid = Convert.ToInt32(cmd.ExecuteScalar());
                        }

                        cmd = new SqlCommand("INSERT INTO DocumentTermFrequency (TermId, DocumentId, Frequency) VALUES (@TermId, @DocumentId, @Frequency)", c);
                        cmd.Parameters.AddWithValue("@TermId", termid.Value);
                        cmd.Parameters.AddWithValue("@DocumentId", docId);
                        cmd.Parameters.AddWithValue("@Frequency", cat.DocumentTermFrequency[j][key]);
                        cmd.ExecuteNonQuery();
                    }

                }
            }

            for (int i = 0; i < MasterTermList.Count; i++) {
                cmd = new SqlCommand("SELECT TermId From DocumentMasterTermList WHERE Term=@Term", c);
                cmd.Parameters.AddWithValue("@Term", MasterTermList[i]);
                // Each master term is expected to have been inserted above through some category's
                // documents.
                int termid = (int)cmd.ExecuteScalar();
                cmd = new SqlCommand("INSERT INTO TFIDF (TermId, TFIDF) VALUES (@TermId, @TFIDF)", c);
                cmd.Parameters.AddWithValue("@TermId", termid);
                cmd.Parameters.AddWithValue("@TFIDF", _tfidf[i]);
                cmd.ExecuteNonQuery();

            }

            c.Close();
        }



        #endregion


    }
}
