namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Represents a text field with a confidence value.
    /// </summary>
    public interface ITextField
    {
        /// <summary>
        /// Gets Text.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets Confidence.
        /// </summary>
        float Confidence { get; set; }
    }
}
