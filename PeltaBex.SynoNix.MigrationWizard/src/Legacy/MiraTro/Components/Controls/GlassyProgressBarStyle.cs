/*
 * Selects a progress bar that shows a known amount of progress or one that runs without a known
 * amount.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Controls
{
    public enum GlassyProgressBarStyle
    {
        Determinate,
        Indeterminate
    }
}
