/*
 * Names seven card field kinds, with default integer values 0 through 6.
 */
namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    enum enumCardField
    {
        PERSON_NAME,
        PERSON_TITLE,
        COMPANY_NAME,
        STREET_ADDRESS,
        CITY_ADDRESS,
        STATE_ADDRESS,
        WEB_FORMAT
    }
}
