using System;
using System.Text;

namespace PriteNia.Classification
{
    /// <summary>
    /// Provides a base implementation of the <see cref="global::PriteNia.Classification.IDocumentClassifier{TResult, TClass}" />
    /// </summary>
    /// <typeparam name="TResult">The resulting document classification object</typeparam>
    /// <typeparam name="TClass">The generic class this classifier represents.</typeparam>
    public abstract class DocumentClassifier<TResult, TClass> :
        IDocumentClassifier<TResult, TClass>
        where TResult : IClassifierResult<TClass>
    {

        #region IDocumentClassifier<TResult,TClass> Members

        /// <summary>
        /// Classifies the specified text using the specified text classifier and the specified page classifier.
        /// </summary>
        /// <param name="text">The text to classify.</param>
        public abstract TResult Classify(string text);

        /// <summary>
        /// Classifies the specified text and image using the specified text classifier and the specified page classifier.
        /// </summary>
        /// <param name="text">The text to classify.</param>
        /// <param name="image">The image to classify. Format of image is the raw byte contents of an encoded image format supported 
        /// by the classification engine. Encoding format is determined automatically.</param>
        public abstract TResult Classify(string text, byte[] image);

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public virtual void Dispose()
        {
            //empty by design
        }

        #endregion
    }
}
