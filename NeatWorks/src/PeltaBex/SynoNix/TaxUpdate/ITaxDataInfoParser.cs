/*
 * Turns a text string into a TaxDataFileInfo through a single Parse call.
 */
namespace PeltaBex.SynoNix.TaxUpdate
{
    internal interface ITaxDataInfoParser
    {
        TaxDataFileInfo Parse(string text);
    }
}
