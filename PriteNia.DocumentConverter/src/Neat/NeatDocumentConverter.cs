using System;
using System.Runtime.CompilerServices;

namespace PriteNia.DocumentConverter.Neat
{
    /// <summary>
	/// A tool for converting Neat documents to other formats.
	/// </summary>
	public abstract class NeatDocumentConverter : INeatDocumentConverter
    {
		/// <summary>
		/// Null means the limit has not been fetched yet. A zero or negative result from
		/// GetPageLimit is still cached like any other value.
		/// </summary>
		private int? m_pageLimit = null;

        /// <summary>
        /// The constructor does no work, so the page limit is not fetched until PageLimit is first
        /// read.
        /// </summary>
        public NeatDocumentConverter()
        {
        }

        #region Events

        /// <summary>
        /// Starting with an empty delegate means the field is never null while it is only changed
        /// through add and remove. NotifyPageConverted can then invoke it without a null check,
        /// even when no handler has subscribed.
        /// </summary>
        private EventHandler<DocumentConverterEventArgs<INeatDocument, INeatDocumentPage>> m_onPageConverted = delegate { };

        /// <summary>
        /// An event that is fired when a page of the specified document is successfully converted.
        /// </summary>
        public event EventHandler<DocumentConverterEventArgs<INeatDocument, INeatDocumentPage>> OnPageConverted
        {
            // Synchronized locks on the instance during add and remove, so concurrent subscribers
            // do not lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onPageConverted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onPageConverted -= value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Performs cleanup on the converter to release system resources.
        /// </summary>
        public abstract void Dispose();
		
		/// <summary>
		/// Converts a specified document to its associated document format and saves the file to disk.
		/// </summary>
		/// <param name="document">The <see cref="INeatDocument" /> document to be converted.</param>
		/// <param name="fileName">The name of the file to be created.</param>
		public abstract void Convert(INeatDocument document, string fileName);

        /// <summary>
        /// Fires the <see cref="OnPageConverted" /> event.
        /// </summary>
        /// <param name="document">The document that triggered the event.</param>
        /// <param name="pagesComplete">The number of pages that have been converted.</param>
        protected void NotifyPageConverted(INeatDocument document, int pagesComplete)
        {
            // The field is read without the lock. A handler added or removed during the call may
            // or may not be invoked. An exception thrown by a handler propagates into the Convert
            // implementation that called this method.
            m_onPageConverted(this, new DocumentConverterEventArgs<INeatDocument, INeatDocumentPage>(document, pagesComplete));
        }

        #endregion

        #region PageLimit

		/// <summary>
		/// Specifies the maximum number of pages that the converter can process.
		/// </summary>
		public int PageLimit
		{
			// The first read calls GetPageLimit and caches the result. Later reads return the
			// cached value and never call it again.
			get
            {
				// This check and the assignment are not synchronized, so concurrent first reads
				// may each call GetPageLimit.
				if (!m_pageLimit.HasValue)
					m_pageLimit = GetPageLimit();
				return m_pageLimit.Value;
			}
		}
		
		/// <summary>
		/// Should retrieve the page limit of the converter.
		/// </summary>
		/// <returns>The page limit of this document converter.</returns>
		protected abstract int GetPageLimit();
		
		#endregion
	}
}
