/*
 * Selects XML or binary serialization.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Config
{
    public enum SerializationMode
    {
        XML,
        Binary
    }
}
