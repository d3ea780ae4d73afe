namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET website parser wrapper.
    /// </summary>
    /// <typeparam name="TField">The type of the website field that the website parser returns.</typeparam>
    public abstract class BusinessCardWebsiteParserBase<TField> : TextFieldParserBase<TField>, IBusinessCardWebsiteParserBase<TField>
        where TField : IBusinessCardWebsiteField
    {
    }

    /// <summary>
    /// Parser class for finding the BusinessCard website field in BusinessCard text.
    /// </summary>
    public class BusinessCardWebsiteParser : BusinessCardWebsiteParserBase<IBusinessCardWebsiteField>, IBusinessCardWebsiteParser
    {

        /// <summary>
        /// Parses BusinessCard text to find and format a website field.
        /// </summary>
        /// <param name="text">The BusinessCard text to parse.</param>
        /// <param name="cleanInput">Value indicating whether the text should be cleaned before parsing.</param>
        /// <returns>The website field that was found.</returns>
        public override IBusinessCardWebsiteField Parse(ref string text, bool cleanInput)
        {
            // Ignores both the text and the cleanInput flag, and always returns an empty website
            // field. The text passed by ref is never changed.
            return new BusinessCardWebsiteField();
        }

    }
}
