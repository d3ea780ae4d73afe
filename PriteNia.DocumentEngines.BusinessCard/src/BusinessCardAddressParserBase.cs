namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET Address parser wrapper.
    /// </summary>
    /// <typeparam name="TField">The type of the Address field that the Address parser returns.</typeparam>
    public abstract class BusinessCardAddressParserBase<TField> : TextFieldParserBase<TField>, IBusinessCardAddressParserBase<TField> 
        where TField : IBusinessCardAddressField
    {
    }

    /// <summary>
    /// Parser class for finding the BusinessCard Address field in BusinessCard text.
    /// </summary>
    public class BusinessCardAddressParser : BusinessCardAddressParserBase<IBusinessCardAddressField>, IBusinessCardAddressParser
    {
        /// <summary>
        /// Parses BusinessCard text to find and format a Address field.
        /// </summary>
        /// <param name="text">The BusinessCard text to parse.</param>
        /// <param name="cleanInput">Value indicating whether the text should be cleaned before parsing.</param>
        /// <returns>The Address field that was found.</returns>
        public override IBusinessCardAddressField Parse(ref string text, bool cleanInput)
        {
            // Ignores both the text and the cleanInput flag, and always returns an empty address
            // field. The text passed by ref is never changed.
            return new BusinessCardAddressField();
        }

    }
}
