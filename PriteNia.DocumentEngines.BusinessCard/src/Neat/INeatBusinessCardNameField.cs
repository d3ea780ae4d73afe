/*
 * Presents a name as an ITextField whose prefix, first, middle, last, suffix and title parts are
 * each an ITextField with get and set. The new modifier hides the same-named
 * IBusinessCardNameField members, so implementers must supply both sets.
 */
using PriteNia.Common;
using PriteNia.Imaging.Neat;
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    public interface INeatBusinessCardNameField : IBusinessCardNameField, ITextField
    {
        new ITextField Prefix
        {
            get;
            set;
        }
        new ITextField First
        {
            get;
            set;
        }
        new ITextField Middle
        {
            get;
            set;
        }
        new ITextField Last
        {
            get;
            set;
        }
        new ITextField Suffix
        {
            get;
            set;
        }
        new ITextField Title
        {
            get;
            set;
        }
    }
}//end root name space
