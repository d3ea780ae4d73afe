/*
 * Exposes the database version as a read-only string.
 */
namespace MiraTro.Components.Database
{
	using System;

	public interface IDatabaseVersion
	{
		string Version { get; }
	}
}
