namespace MiraTro.Components.Database.Procedures
{
    /// <summary>
    /// The tax country a user works in, as the callers pass it in @Country.
    /// </summary>
    internal enum Country
    {
        USA = 1,
        Slovenia = 2,
        Croatia = 3
    }
}
