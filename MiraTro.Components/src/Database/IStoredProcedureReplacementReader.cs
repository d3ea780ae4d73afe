using System.Data;

namespace MiraTro.Components.Database
{
	/// <summary>
	/// Stands in for a stored procedure that returns rows.
	/// </summary>
	public interface IStoredProcedureReplacementReader
	{
		/// <summary>
		/// Returns a standard data reader
		/// </summary>
		/// <returns>Standard data reader</returns>
		IDataReader Execute(ParameterCollection parameters);
	}
}
