/*
 * An email field type that hands its text and confidence straight to the base class and adds no
 * logic of its own.
 */
namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
  public class NeatBusinessCardEmailField : BusinessCardEmailField, INeatBusinessCardEmailField
  {
    /// <summary>
    /// Starts a field with empty text and zero confidence by chaining to the two-argument
    /// constructor.
    /// </summary>
    public NeatBusinessCardEmailField() : this(string.Empty, 0)
    {
    }

    public NeatBusinessCardEmailField(string text, float confidence)
      : base(text, confidence)
    {
    }
  }
}
