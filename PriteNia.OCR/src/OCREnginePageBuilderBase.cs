using System.Drawing;

namespace PriteNia.OCR
{
    /// <summary>
    /// OCR Engine Page Builder Base
    /// </summary>
    /// <typeparam name="TPage">The type of page.</typeparam>
    /// <typeparam name="TCharList">The type of character list.</typeparam>
    /// <typeparam name="TChar">The type of character.</typeparam>
    public abstract class OCREnginePageBuilderBase<TPage, TCharList, TChar> : IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
    {
        #region IOCREnginePageBuilderBase<TPage,TCharList,TChar> Members

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public abstract void Reset();

		/// <summary>
		/// Builds a page.
		/// </summary>
		/// <returns></returns>
		public abstract TPage BuildPage();

        /// <summary>
        /// Sets the page data.
        /// </summary>
        /// <param name="text">The extraced OCR text.</param>
        /// <param name="image">The image to associate with the extraced <paramref name="text"/>.</param>
        public abstract void SetPageData(string text, byte[] image);

        /// <summary>
        /// Adds the character.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="type">The type.</param>
        /// <param name="bounds">The bounds.</param>
        public abstract void AddCharacter(char code, CharacterType type, Rectangle bounds);

        #endregion
    }
}
