using System.Drawing;

namespace PriteNia.OCR.Neat
{
    /// <summary>
    /// Neat OCR Engine Page Builder
    /// </summary>
    public class NeatOCREnginePageBuilder : OCREnginePageBuilder, INeatOCREnginePageBuilder
    {
        /// <summary>
        /// Holds the page being assembled; SetPageData and AddCharacter write into it until
        /// BuildPage hands it off.
        /// </summary>
        private IOCREnginePage m_page;

        /// <summary>
        /// Initializes a new instance of the <see cref="NeatOCREnginePageBuilder"/> class.
        /// </summary>
        public NeatOCREnginePageBuilder()
        {
            m_page = new OCREnginePage();
        }

        #region IOCREnginePageBuilderBase<IOCREnginePage,IOCREngineCharacterList,IOCREngineCharacter> Members

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public override void Reset()
        {
            lock (m_lockObj)
            {
                m_page = new OCREnginePage();
            }
        }

        
        /// <summary>
        /// Builds a page.
        /// </summary>
        /// <returns></returns>
        public override IOCREnginePage BuildPage()
        {
            IOCREnginePage ret = null;
            lock (m_lockObj)
            {
                // The new page takes the existing character list itself, not a copy, so the
                // returned page owns the characters gathered so far.
                ret = new OCREnginePage(m_page.Text, m_page.Image, m_page.Characters);
                // A fresh page replaces the handed-off one, so later AddCharacter calls cannot
                // reach the list now held by the returned page.
                m_page = new OCREnginePage();
            }
            return ret;
        }

        /// <summary>
        /// Sets the page data.
        /// </summary>
        /// <param name="text">The extraced OCR text.</param>
        /// <param name="image">The image to associate with the extraced <paramref name="text"/>.</param>
        public override void SetPageData(string text, byte[] image)
        {
            lock (m_lockObj)
            {
                m_page.Text = text;
                m_page.Image = image;
            }
        }

        /// <summary>
        /// Adds the character.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="type">The type.</param>
        /// <param name="bounds">The bounds.</param>
        public override void AddCharacter(char code, CharacterType type, Rectangle bounds)
        {
            lock (m_lockObj)
            {
                m_page.Characters.Add(new OCREngineCharacter(code, type, bounds));
            }
        }

        #endregion

        /// <summary>
        /// The lock is static, so every builder instance in the process serializes on this one
        /// object, not only calls on the same builder.
        /// </summary>
        private static readonly object m_lockObj = new object();
    }
}
