using System;

namespace PriteNia.Classification
{
    /// <summary>
    /// Provides a base implentation of the <see cref="global::PriteNia.Classification.ITextClassifier{TResult, TClass}" />
    /// </summary>
    /// <typeparam name="TResult">The resulting document classification object</typeparam>
    /// <typeparam name="TClass">The generic class this classifier represents.</typeparam>
    public abstract class TextClassifier<TResult, TClass> : ITextClassifier<TResult, TClass>
        where TResult : IClassifierResult<TClass>
    {

        #region ITextClassifier<TResult,TClass> Members

        /// <summary>
        /// Classifies the specified text using the specified text classifier.
        /// </summary>
        /// <param name="text">The text to classify.</param>
        public abstract TResult Classify(string text);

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
