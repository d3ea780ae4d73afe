/*
 * Three outcomes; an unassigned value reads as Successful, value 0.
 */
namespace com.elmeren.gui.forms
{
    public enum ActivationResultsType
    {
        Successful,
        RevokedAtServer,
        EntryCanceled
    }
}
