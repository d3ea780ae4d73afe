using System.Data.SqlServerCe;

namespace MiraTro.Components.Database
{
	/// <summary>
	/// Caches the given SqlCeCommand for later retrieval. 
	/// 
	/// For more information on why you'd cache a SqlCec see MiraTro.Database.DatabaseAccess
	/// </summary>
	internal interface ICommandCache
	{
		/// <summary>
		/// Retrieves a cached command given the SQL Text of the command. 
		/// 
		/// May create a new command if command does not exist. 
		/// </summary>
		/// <returns>The cached or new command</returns>
		SqlCeCommand GetCommand( string commandText );

		/// <summary>
		/// Caches a new command into the command list in the class. 
		/// 
		/// Implicit in this command is that the command is ready to be cached, 
		/// i.e. the command must have already prepared itself via SqlCeCommand.Prepare()
		/// since we don't control how the user configures the command. 
		/// </summary>
		/// <param name="cmd">Command to cache</param>
		void CacheCommand( SqlCeCommand cmd );

		/// <summary>
		/// Check for whether command has already been cached
		/// </summary>
		/// <returns></returns>
		bool IsCached( string commandText );
	}
}
