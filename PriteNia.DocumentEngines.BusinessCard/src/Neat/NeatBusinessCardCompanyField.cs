/*
 * Exposes the base company field through the INeatBusinessCardCompanyField interface and adds
 * nothing beyond its constructors.
 */
namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    public class NeatBusinessCardCompanyField : BusinessCardCompanyField, INeatBusinessCardCompanyField
    {
        /// <summary>
        /// Starts with empty text and zero confidence.
        /// </summary>
        public NeatBusinessCardCompanyField()
            : this(string.Empty, default(float))
        {
        }

        public NeatBusinessCardCompanyField(string text, float confidence)
            : base(text, confidence)
        {
        }
    }
}
