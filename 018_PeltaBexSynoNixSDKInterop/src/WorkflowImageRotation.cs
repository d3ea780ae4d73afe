namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// None is the default value, so an unset rotation leaves the image unchanged.
    /// </summary>
    public enum WorkflowImageRotation
    {
        None,
        Left,
        Right
    }
}
