using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace PriteNia.OCR
{
    /// <summary>
    /// OCR Engine Character
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OCREngineCharacter : IOCREngineCharacter
    {
        /// <summary>
        /// Fields are set only in the constructor and exposed read-only, so an instance never
        /// changes after it is built.
        /// </summary>
        private Rectangle m_bounds;
        private char m_char;
        private CharacterType m_type;

        /// <summary>
        /// Initializes a new instance of the <see cref="OCREngineCharacter"/> class.
        /// </summary>
        public OCREngineCharacter()
            : this('\0', CharacterType.Unknown, Rectangle.Empty)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OCREngineCharacter"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="type">The type.</param>
        /// <param name="bounds">The bounds.</param>
        public OCREngineCharacter(char code, CharacterType type, Rectangle bounds)
        {
            m_type = type;
            m_bounds = bounds;
            m_char = code;
        }

        #region IOCREngineCharacter Members

        /// <summary>
        /// Gets the bounds.
        /// </summary>
        /// <value>
        /// The bounds.
        /// </value>
        public Rectangle Bounds
        {
            get { return m_bounds; }
        }

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        public char Code
        {
            get { return m_char; }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public CharacterType Type
        {
            get { return m_type; }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Rectangle is a struct, so this clone shares no state with the original.
            return new OCREngineCharacter(m_char, m_type, m_bounds);
        }

        #endregion
    }
}
