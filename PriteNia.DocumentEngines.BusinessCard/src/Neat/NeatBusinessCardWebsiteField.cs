namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Represents a website field in a business card with extra functionality used by the Neat view.
    /// </summary>
    public class NeatBusinessCardWebsiteField : BusinessCardWebsiteField, INeatBusinessCardWebsiteField
    {
        /// <summary>
        /// Initializes an instance of the NeatBusinessCardWebsiteField class.
        /// </summary>
        public NeatBusinessCardWebsiteField() : this(string.Empty, 0)
        {
        }


        /// <summary>
        /// Initializes an instance of the NeatBusinessCardWebsiteField class.
        /// </summary>
        /// <param name="text">The extracted text string from the business card.</param>
        /// <param name="confidence">The value of the confidence assigned to the data.</param>
        public NeatBusinessCardWebsiteField(string text, float confidence) : base(text, confidence)
        {
        }
    }
}
