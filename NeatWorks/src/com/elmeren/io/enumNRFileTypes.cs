/*
 * File kinds: expense reports, configuration, business cards and digital document containers.
 */
namespace com.elmeren.io
{
    public enum enumNRFileTypes
    {
        ExpenseReports,
        Configuration,
        BusinessCards,
        DigitalDocContainer
    }
}
