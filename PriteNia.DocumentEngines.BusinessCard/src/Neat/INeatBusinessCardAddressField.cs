/*
 * Because these members use new, they hide the same-named members of IBusinessCardAddressField. A
 * class implementing this interface must supply both sets of members, and callers that hold only
 * the base interface reach the base declarations rather than these text-field ones.
 */
using PriteNia.DocumentEngines;
using PriteNia.Common;
using PriteNia.Imaging.Neat;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    // the address parts are redeclared as text fields
    public interface INeatBusinessCardAddressField : IBusinessCardAddressField, ITextField
    {
        /// <summary>
        /// All seven address parts, starting with this header, are redeclared the same way with a
        /// getter and a setter.
        /// </summary>
        new ITextField AddressHeader
        {
            get;
            set;
        }
        new ITextField Street1
        {
            get;
            set;
        }
        new ITextField Street2
        {
            get;
            set;
        }
        new ITextField City
        {
            get;
            set;
        }
        new ITextField State
        {
            get;
            set;
        }
        new ITextField PostalCode
        {
            get;
            set;
        }
        new ITextField Country
        {
            get;
            set;
        }
    }
}//end root namespace
