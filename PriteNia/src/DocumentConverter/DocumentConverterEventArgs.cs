using System;

namespace PriteNia.DocumentConverter
{
    /// <summary>
    /// Event data raised as pages of a document are converted, carrying the document and how many
    /// pages are done so far.
    /// </summary>
    public class DocumentConverterEventArgs<TDocument, TPage> : EventArgs
        where TDocument : IDocument<TPage>
        where TPage : IDocumentPage
    {
        /// <summary>
        /// Both values are fixed at construction; the properties are read-only, so handlers cannot
        /// change the progress they report.
        /// </summary>
        TDocument m_document;
        int m_numCompleted;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentConverterEventArgs&lt;TDocument, TPage&gt;"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="pagesComplete">The count.</param>
        public DocumentConverterEventArgs(TDocument document, int pagesComplete)
        {
            m_document = document;
            m_numCompleted = pagesComplete;
        }

        /// <summary>
        /// Gets the document.
        /// </summary>
        /// <value>The document.</value>
        public TDocument Document
        {
            get { return m_document; }
        }

        /// <summary>
        /// Gets the num completed.
        /// </summary>
        /// <value>The num completed.</value>
        public int PagesComplete
        {
            get { return m_numCompleted; }
        }
    }
}
