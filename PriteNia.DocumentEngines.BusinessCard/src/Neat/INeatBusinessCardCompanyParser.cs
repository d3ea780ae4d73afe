/*
 * Declares a company parser built on both the business card company parser base and the text field
 * parser base, fixed to INeatBusinessCardCompanyField. Its Address, Name, EmailAddress and Website
 * members are redeclared with new, and it adds an OriginalText string.
 */
using PriteNia.Common;
using PriteNia.Imaging.Neat;
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    public interface INeatBusinessCardCompanyParser : IBusinessCardCompanyParserBase<INeatBusinessCardCompanyField>, ITextFieldParserBase<INeatBusinessCardCompanyField>
    {
        /// <summary>
        /// Address and Name are narrowed to the Neat field interfaces, while EmailAddress and
        /// Website become plain ITextField.
        /// </summary>
        new INeatBusinessCardAddressField Address
        {
            get;
            set;
        }
        new INeatBusinessCardNameField Name
        {
            get;
            set;
        }
        new ITextField EmailAddress
        {
            get;
            set;
        }
        string OriginalText
        {
            get;
            set;
        }
        new ITextField Website
        {
            get;
            set;
        }
    }
}//end root name space
