namespace MiraTro.Components.Database.Procedures
{
    /// <summary>
    /// Parameter names shared by the procedure replacements.
    /// </summary>
    internal static class Param
    {
        public const string UserId = "@UserId";
        public const string Country = "@Country";
    }
}
