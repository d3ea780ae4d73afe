namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// None is the default value, so an unset rotation leaves the image unchanged.
    /// </summary>
    public enum WorkflowImageRotation
    {
        None,
        Left,
        Right,

        /// <summary>
        /// The same members under the names the main program and the components use.
        /// </summary>
        ROTATE_CCW = Left,
        ROTATE_CW = Right,
        NR_ROTATE_90 = Right
    }
}
