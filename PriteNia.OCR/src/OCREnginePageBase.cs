using System;
using System.Drawing;

namespace PriteNia.OCR
{
    /// <summary>
    /// OCR Engine Page Base
    /// </summary>
    /// <typeparam name="TCharList">The type of character list.</typeparam>
    /// <typeparam name="TChar">The type of character.</typeparam>
    public abstract class OCREnginePageBase<TCharList, TChar> : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
    {
        /// <summary>
        /// Text and image default to string.Empty and null when only a character list is given.
        /// </summary>
        private string m_text;
        private byte[] m_image;
        private TCharList m_charList;

        /// <summary>
        /// Initializes a new instance of the <see cref="OCREnginePageBase{TCharList, TChar}"/> class.
        /// </summary>
        /// <param name="charList">The char list.</param>
        public OCREnginePageBase(TCharList charList)
            : this(string.Empty, null, charList) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="OCREnginePageBase{TCharList, TChar}"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="image">The image.</param>
        /// <param name="charList">The char list.</param>
        public OCREnginePageBase(string text, byte[] image, TCharList charList)
        {
            m_text = text;
            m_image = image;
            // The list is stored by reference, not copied; changes made through the caller's
            // reference show on this page too.
            m_charList = charList;
        }

        #region IOCREnginePageBase<TCharList,TChar> Members

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public byte[] Image
        {
            get
            {
                return m_image;
            }
            set
            {
                // The byte array is kept by reference, so later changes to the caller's array are
                // visible through this page.
                m_image = value;
            }
        }

        /// <summary>
        /// Gets the characters.
        /// </summary>
        /// <value>
        /// The characters.
        /// </value>
        public TCharList Characters
        {
            get
            {
                return m_charList;
            }
            set
            {
                // Setting null is allowed and stored, after which code that calls Characters.Add
                // will throw.
                m_charList = value;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            
        }

        #endregion
    }
}
