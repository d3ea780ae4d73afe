/*
 * Selects whether a button shows text or an image.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Controls.Buttons
{
    public enum ButtonDisplayStyle
    {
        Text,
        Image,
    }
}
