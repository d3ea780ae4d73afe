/*
 * Groups a card's primary, secondary, mobile, fax and other numbers as ITextField members of one
 * ITextField. The new modifier hides the same-named IBusinessCardPhoneField members, so
 * implementers supply both sets.
 */
using PriteNia.Common;
using PriteNia.Imaging.Neat;
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    public interface INeatBusinessCardPhoneField : IBusinessCardPhoneField, ITextField
    {
        new ITextField PrimaryPhone
        {
            get;
            set;
        }
        new ITextField SecondaryPhone
        {
            get;
            set;
        }
        new ITextField Mobile
        {
            get;
            set;
        }
        new ITextField Fax
        {
            get;
            set;
        }
        new ITextField Other
        {
            get;
            set;
        }
    }
}//end root name space
