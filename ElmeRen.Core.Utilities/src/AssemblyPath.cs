/*
 * Finds the folder that holds the running assembly. It takes the directory part of the assembly's
 * CodeBase URI and strips the leading scheme text so that a plain folder path is left.
 */
using System.IO;
using System.Reflection;

namespace ElmeRen.Core.Utilities
{
	/// <summary>
	///     This class is used to get the various paths that are used by the
	///     Neat application.
	/// </summary>
	public sealed class AssemblyPath
	{
		private AssemblyPath()
		{
		}

		/// <summary>
		///     This function is used to get the folder in which the executing
		///     assembly resides.
		/// </summary>
		public static string GetExecutingAssemblyPath()
		{
			string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
			// Drops the first six characters, the "file:" scheme and separator that the CodeBase
			// URI leaves at the front of the directory path.
			assemblyPath = assemblyPath.Substring(6, assemblyPath.Length - 6);
			return assemblyPath;
		}
	} // class AssemblyPath
} // namespace ElmeRen.Core.Utilities
