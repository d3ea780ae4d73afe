namespace com.elmeren.gui.controls.printing
{
    /// <summary>
    /// Summary description for ccScale.
    /// </summary>
    public enum ccScale
    {
        /// <summary>
        /// Values are explicit, from 0 to 2.
        /// </summary>
        Millimeter = 0,
        Inch = 1,
        Pixel = 2
    }
}
