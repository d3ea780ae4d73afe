/*
 * Runs a command with a parameter collection and returns an int result.
 */
namespace MiraTro.Components.Database
{
	public interface IStoredProcedureReplacementNonQuery
	{
		int Execute(ParameterCollection parameters);
	}
}
