/*
 * Computes a CRC32 checksum of a byte array and returns it as a string.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
	public interface ICRC32Calculator
	{
		string Calculate( Byte[] Value );
	}
}
