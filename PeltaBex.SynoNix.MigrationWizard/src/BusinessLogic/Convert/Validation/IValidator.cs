/*
 * Compares a source table with a destination table of type T, and raises Validated with the table
 * name, the rows compared and the outcome.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
    public delegate void TableValidated(string tableName, int rowsCompared, bool isValid);

    public interface IValidator<T>
    {
        bool Validate(T source, T destination, string tableName);
        event TableValidated Validated;
    }
}
