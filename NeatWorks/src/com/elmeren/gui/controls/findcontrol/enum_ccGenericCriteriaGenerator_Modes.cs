namespace com.elmeren.gui.controls.findcontrol
{
    /// C# Conversion of original Java VB Classes.
    public enum enum_ccGenericCriteriaGenerator_Modes
    {
        /// <summary>
        /// Whether criteria are added one at a time, several at once, or edited.
        /// </summary>
        SingleAdd,
        MultipleAdd,
        Edit
    }
}
