/*
 * Four line item scopes numbered 0 to 3; the default value 0 is AllLineItems.
 */
namespace com.elmeren.gui.controls.printing
{
    /// Summary description for enumWhichLineItems.
    public enum enumWhichLineItems
    {
        AllLineItems,
        CurrentLineItem,
        SelectedLineItem,
        EntireER
    } 
}
