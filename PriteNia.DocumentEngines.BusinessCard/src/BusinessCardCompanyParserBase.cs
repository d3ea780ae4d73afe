namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET company parser wrapper.
    /// </summary>
    /// <typeparam name="TField">The type of the company field that the company parser returns.</typeparam>
    public abstract class BusinessCardCompanyParserBase<TField> : TextFieldParserBase<TField>, IBusinessCardCompanyParserBase<TField>
        where TField : IBusinessCardCompanyField
    {
    }

    /// <summary>
    /// Parser class for finding the BusinessCard company field in BusinessCard text.
    /// </summary>
    public class BusinessCardCompanyParser : BusinessCardCompanyParserBase<IBusinessCardCompanyField>, IBusinessCardCompanyParser
    {

        /// <summary>
        /// Parses BusinessCard text to find and format a company field.
        /// </summary>
        /// <param name="text">The BusinessCard text to parse.</param>
        /// <param name="cleanInput">Value indicating whether the text should be cleaned before parsing.</param>
        /// <returns>The company field that was found.</returns>
        public override IBusinessCardCompanyField Parse(ref string text, bool cleanInput)
        {
            // Ignores both the text and the cleanInput flag, and always returns an empty company
            // field. The text passed by ref is never changed.
            return new BusinessCardCompanyField();
        }

    }
}
