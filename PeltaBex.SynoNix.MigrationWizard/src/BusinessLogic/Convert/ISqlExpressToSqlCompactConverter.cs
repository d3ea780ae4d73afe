/*
 * Converts a SQL Server Express database to SQL Server Compact; it takes no arguments and returns
 * no result.
 */
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert
{
	public interface ISqlExpressToSqlCompactConverter
	{
		void ConvertSQLExpressToCE();
	}
}
