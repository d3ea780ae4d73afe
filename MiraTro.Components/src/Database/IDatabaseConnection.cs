/*
 * Hands out a data connection for a database named by the caller.
 */
namespace MiraTro.Components.Database
{
	using System.Data;

	public interface IDatabaseConnection
	{
		IDbConnection GetConnection( string databaseName );
	}
}
