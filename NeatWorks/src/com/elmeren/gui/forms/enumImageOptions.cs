/*
 * Image print layouts numbered from 1, so a zero value names none.
 */
namespace com.elmeren.gui.forms
{
    public enum enumImageOptions
    {
        PrintToSizeInOrder = 1,
        PrintToSizeBestFit = 2,
        PrintFixedSize4PerPage = 3,
        PrintFixedSize1PerPage = 4
    }
}
