namespace PriteNia.DocumentEngines.BusinessCard
{
    /// <summary>
    /// Base class for a .NET phone number parser wrapper.
    /// </summary>
    /// <typeparam name="TField">The type of the phone number field that the phone number parser returns.</typeparam>
    public abstract class BusinessCardPhoneParserBase<TField> : TextFieldParserBase<TField>, IBusinessCardPhoneParserBase<TField>
        where TField : IBusinessCardPhoneField
    {
    }

    /// <summary>
    /// Parser class for finding the BusinessCard phone number field in BusinessCard text.
    /// </summary>
    public class BusinessCardPhoneParser : BusinessCardPhoneParserBase<IBusinessCardPhoneField>, IBusinessCardPhoneParser
    {

        /// <summary>
        /// Parses BusinessCard text to find and format a phone number field.
        /// </summary>
        /// <param name="text">The BusinessCard text to parse.</param>
        /// <param name="cleanInput">Value indicating whether the text should be cleaned before parsing.</param>
        /// <returns>The phone number field that was found.</returns>
        public override IBusinessCardPhoneField Parse(ref string text, bool cleanInput)
        {
            // Ignores both the text and the cleanInput flag, and always returns an empty phone
            // field. The text passed by ref is never changed.
            return new BusinessCardPhoneField();
        }

    }
}
