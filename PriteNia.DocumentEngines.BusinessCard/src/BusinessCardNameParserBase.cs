namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET name parser wrapper.
    /// </summary>
    /// <typeparam name="TField">The type of the name field that the name parser returns.</typeparam>
    public abstract class BusinessCardNameParserBase<TField> : TextFieldParserBase<TField>, IBusinessCardNameParserBase<TField> 
        where TField : IBusinessCardNameField
    {
    }

    /// <summary>
    /// Parser class for finding the BusinessCard name field in BusinessCard text.
    /// </summary>
    public class BusinessCardNameParser : BusinessCardNameParserBase<IBusinessCardNameField>, IBusinessCardNameParser
    {

        /// <summary>
        /// Parses BusinessCard text to find and format a name field.
        /// </summary>
        /// <param name="text">The BusinessCard text to parse.</param>
        /// <param name="cleanInput">Value indicating whether the text should be cleaned before parsing.</param>
        /// <returns>The name field that was found.</returns>
        public override IBusinessCardNameField Parse(ref string text, bool cleanInput)
        {
            // Ignores both the text and the cleanInput flag, and always returns an empty name
            // field. The text passed by ref is never changed.
            return new BusinessCardNameField();
        }

    }
}
