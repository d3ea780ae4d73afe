/*
 * Compares a source row with a destination row and returns whether the pair is valid.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
    public interface IRowValidator
    {
        bool Validate(object[] sourceRow, object[] destinationRow);
    }
}
