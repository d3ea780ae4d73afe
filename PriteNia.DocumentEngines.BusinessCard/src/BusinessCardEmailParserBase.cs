namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET email parser wrapper.
    /// </summary>
    /// <typeparam name="TField">The type of the email field that the email parser returns.</typeparam>
    public abstract class BusinessCardEmailParserBase<TField> : TextFieldParserBase<TField>, IBusinessCardEmailParserBase<TField>
        where TField : IBusinessCardEmailField
    {
    }

    /// <summary>
    /// Parser class for finding the BusinessCard email field in BusinessCard text.
    /// </summary>
    public class BusinessCardEmailParser : BusinessCardEmailParserBase<IBusinessCardEmailField>, IBusinessCardEmailParser
    {

        /// <summary>
        /// Parses BusinessCard text to find and format an email field.
        /// </summary>
        /// <param name="text">The BusinessCard text to parse.</param>
        /// <param name="cleanInput">Value indicating whether the text should be cleaned before parsing.</param>
        /// <returns>The email field that was found.</returns>
        public override IBusinessCardEmailField Parse(ref string text, bool cleanInput)
        {
            // Ignores both the text and the cleanInput flag, and always returns an empty email
            // field. The text passed by ref is never changed.
            return new BusinessCardEmailField();
        }

    }
}
