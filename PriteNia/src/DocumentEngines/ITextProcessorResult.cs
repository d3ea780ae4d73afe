namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Represents the result of processing OCR text (marker interface).
    /// </summary>
    public interface ITextProcessorResult
    {
    }

    /// <summary>
    /// Represents an abstract factory of field parsers (marker interface).
    /// </summary>
    public interface IFieldParserFactory
    {
    }

    /// <summary>
    /// Represents a field parser fixed to ITextField.
    /// </summary>
    public interface ITextFieldParser : ITextFieldParserBase<ITextField>
    {
    }
}
