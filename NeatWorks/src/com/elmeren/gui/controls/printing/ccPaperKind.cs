/*
 * Twelve paper sizes numbered 0 to 11; the default value 0 is A3.
 */
namespace com.elmeren.gui.controls.printing
{
    public enum ccPaperKind
    {
        A3,
        A4,
        A5,
        A6,
        B3,
        B4,
        B5,
        B6,
        Letter,
        Legal,
        Postcard,
        Custom
    }
}
