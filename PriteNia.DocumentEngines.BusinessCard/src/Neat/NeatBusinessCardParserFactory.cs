/*
 * Supplies the Neat implementations of the six field parsers (name, address, company, email, phone
 * and website) to the generic factory base. Every Create call returns a new parser instance, so
 * callers never share parser state such as the website parser's match list.
 */
namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
	public class NeatBusinessCardParserFactory : BusinessCardParserFactoryBase<INeatBusinessCardNameParser, INeatBusinessCardNameField, INeatBusinessCardAddressParser, INeatBusinessCardAddressField, INeatBusinessCardCompanyParser, INeatBusinessCardCompanyField, INeatBusinessCardPhoneParser, INeatBusinessCardPhoneField, INeatBusinessCardEmailParser, INeatBusinessCardEmailField, INeatBusinessCardWebsiteParser, INeatBusinessCardWebsiteField>, INeatBusinessCardParserFactory
	{
		public override INeatBusinessCardNameParser CreateNameParser()
		{
			return new NeatBusinessCardNameParser();
		}

		public override INeatBusinessCardAddressParser CreateAddressParser()
		{
			return new NeatBusinessCardAddressParser();
		}

		public override INeatBusinessCardCompanyParser CreateCompanyParser()
		{
			return new NeatBusinessCardCompanyParser();
		}

		public override INeatBusinessCardEmailParser CreateEmailParser()
		{
			return new NeatBusinessCardEmailParser();
		}

		public override INeatBusinessCardPhoneParser CreatePhoneParser()
		{
			return new NeatBusinessCardPhoneParser();
		}

		public override INeatBusinessCardWebsiteParser CreateWebsiteParser()
		{
			return new NeatBusinessCardWebsiteParser();
		}

	}
}
