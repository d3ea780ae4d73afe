using System.Linq;
using PriteNia.Common;

namespace PriteNia.DocumentEngines
{
	/// <summary>
	/// Represents any type that can parse data fields.
	/// </summary>
    public interface ITextFieldParserBase<TField>
        where TField : ITextField
    {
		/// <summary>
		/// Parses the field from the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
        TField Parse(ref string text, bool cleanInput);

		/// <summary>
		/// Parses the field from the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
        TField Parse(string text);
    }
}
