namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// Unknown is the default value, 0, so a new WorkflowData starts with this type.
    /// </summary>
    public enum WorkflowDocumentType
    {
        Unknown,
        Unclassified,
        Receipt,
        BusinessCard,
        Document
    }
}
