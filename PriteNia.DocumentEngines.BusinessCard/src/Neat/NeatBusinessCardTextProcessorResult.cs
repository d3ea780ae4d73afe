/*
 * Holds the six parsed business card fields (name, address, company, phone, email and website) for
 * the Neat text processor and passes them to the generic base unchanged.
 */
namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
	/// <summary>
	/// The result of processing business card text.
	/// </summary>
	public class NeatBusinessCardTextProcessorResult : BusinessCardTextProcessorResultBase<INeatBusinessCardNameField, INeatBusinessCardAddressField, INeatBusinessCardCompanyField, INeatBusinessCardPhoneField, INeatBusinessCardEmailField, INeatBusinessCardWebsiteField>, INeatBusinessCardTextProcessorResult
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NeatBusinessCardTextProcessorResult"/> class.
		/// </summary>
		public NeatBusinessCardTextProcessorResult()
			: this(new NeatBusinessCardNameField(), new NeatBusinessCardAddressField(), new NeatBusinessCardCompanyField(), new NeatBusinessCardPhoneField(), new NeatBusinessCardEmailField(), new NeatBusinessCardWebsiteField())
		{
		}

		/// <summary>
		/// Used when fields are already parsed; the parameterless form fills every slot with a new
		/// empty Neat field, which the engine relies on when it has no text processor.
		/// </summary>
		public NeatBusinessCardTextProcessorResult(INeatBusinessCardNameField name, INeatBusinessCardAddressField address, INeatBusinessCardCompanyField company, INeatBusinessCardPhoneField phone, INeatBusinessCardEmailField email, INeatBusinessCardWebsiteField website)
			: base(name, address, company, phone, email, website)
		{
		}
	}
}
