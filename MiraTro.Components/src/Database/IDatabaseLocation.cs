/*
 * Reports database file names and path, grouped into image-data, main-data and all files.
 */
using System.Collections.Generic;

namespace MiraTro.Components.Database
{
	public interface IDatabaseLocation
	{
		List<string> GetFileNames();
		string GetFilePath();

		List<string> ImageDataFiles { get; }

		List<string> MainDataFiles { get; }

		List<string> AllFiles { get; }
	}
}
