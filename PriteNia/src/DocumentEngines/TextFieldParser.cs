namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Base class for parsing text fields.
    /// </summary>
    public abstract class TextFieldParserBase<TField> : ITextFieldParserBase<TField> where TField : ITextField
    {
        /// <summary>
        /// Parses the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="cleanInput">if set to <c>true</c> [clean input].</param>
        public abstract TField Parse(ref string text, bool cleanInput);

        /// <summary>
        /// Parses the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        public virtual TField Parse(string text)
        {
            // Passes a local copy by ref with cleanInput false, so any cleaning the parser writes
            // back is discarded and the caller's string is untouched.
            return Parse(ref text, false);
        }
    }

    /// <summary>
    /// Non-generic form fixed to ITextField for callers that need no specialised field type.
    /// </summary>
    public abstract class TextFieldParser : TextFieldParserBase<ITextField>, ITextFieldParser
    {
    }
}
