/*
 * Fixes the generic business card engine base to Neat types. These are the result, the imaging
 * interface, the five OCR pieces (engine, page builder, page, character list and character), the
 * text processor with its result, and a parser and field pair for each of name, address, company,
 * phone, email and website.
 */
using PriteNia.DocumentEngines;
using PriteNia.Imaging.Neat;
using PriteNia.OCR;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    public interface INeatBusinessCardEngine:
        IBusinessCardEngineBase
        <
            INeatBusinessCardEngineResult,
            INeatBusinessCardImaging,
            IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter,
            INeatBusinessCardTextProcessor, INeatBusinessCardTextProcessorResult,
            INeatBusinessCardNameParser, INeatBusinessCardNameField,
            INeatBusinessCardAddressParser, INeatBusinessCardAddressField,
            INeatBusinessCardCompanyParser, INeatBusinessCardCompanyField,
            INeatBusinessCardPhoneParser, INeatBusinessCardPhoneField,
            INeatBusinessCardEmailParser, INeatBusinessCardEmailField,
            INeatBusinessCardWebsiteParser, INeatBusinessCardWebsiteField
		>
    {
        /// <summary>
        /// Process hides the base member, takes an INeatImage and returns the Neat result type;
        /// callers that hold only the base interface reach the base declaration instead.
        /// </summary>
        new INeatBusinessCardEngineResult Process(INeatImage image);
    }
}//end root name space
