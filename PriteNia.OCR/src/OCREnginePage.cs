namespace PriteNia.OCR
{
    /// <summary>
    /// OCR Engine Page
    /// </summary>
    public class OCREnginePage : OCREnginePageBase<IOCREngineCharacterList, IOCREngineCharacter>, IOCREnginePage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OCREnginePage"/> class.
        /// </summary>
        public OCREnginePage()
            : base(new OCREngineCharacterList()) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="OCREnginePage"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="image">The image.</param>
        /// <param name="charList">The char list.</param>
        public OCREnginePage(string text, byte[] image, IOCREngineCharacterList charList)
            : base(text, image, charList) { }
    }
}
