namespace MiraTro.Components.Database.Procedures
{
    /// <summary>
    /// Lookup table ids, as LOOKUPTABLELOOKUP_SYSTEM numbers them.
    /// </summary>
    internal enum LookupTable
    {
        TaxSchedule = 35
    }
}
