using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace PriteNia.OCR
{
    /// <summary>
    /// OCR Engine Base
    /// </summary>
    /// <typeparam name="TPageBuilder">The type of page builder.</typeparam>
    /// <typeparam name="TPage">The type of page.</typeparam>
    /// <typeparam name="TCharList">The type of character list.</typeparam>
    /// <typeparam name="TChar">The type of character.</typeparam>
    public abstract class OCREngineBase<TPageBuilder, TPage, TCharList, TChar> : IOCREngineBase<TPageBuilder, TPage, TCharList, TChar>, IDisposable
        where TPageBuilder : IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so PageBuilder always returns the same
        /// non-null builder for the life of the engine.
        /// </summary>
        private TPageBuilder m_builder;
        #region IOCREngineBase<TPageBuilder,TPage,TCharList,TChar> Members

        /// <summary>
        /// Recognizes the text from the specified image.
        /// </summary>
        /// <param name="image">The OCR image.</param>
        /// <returns></returns>
        public abstract TPage Recognize(Image image);

        /// <summary>
        /// Recognizes the text from the specified image.
        /// </summary>
        /// <param name="image">The OCR image.</param>
        /// <returns></returns>
        public abstract TPage Recognize(byte[] image);

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public abstract void Dispose();

        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OCREngineBase{TPageBuilder, TPage, TCharList, TChar}"/> class.
        /// </summary>
        /// <param name="pageBuilder">The page builder.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public OCREngineBase(TPageBuilder pageBuilder)
        {
            // A null builder is rejected here so derived engines can call PageBuilder without
            // checking for null.
            if (pageBuilder == null)
            {
                throw new ArgumentNullException("pageBuilder");
            }
            m_builder = pageBuilder;
        }
        /// <summary>
        /// Gets the page builder.
        /// </summary>
        /// <value>
        /// The page builder.
        /// </value>
        public TPageBuilder PageBuilder
        {
            get
            {
                return m_builder;
            }
        }
    }
}
