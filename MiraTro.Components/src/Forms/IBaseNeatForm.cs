namespace MiraTro.Components.Forms
{
    /// <summary>
    /// Base of the views that are shown as suite forms.
    /// </summary>
    public interface IBaseNeatForm
    {
    }
}
