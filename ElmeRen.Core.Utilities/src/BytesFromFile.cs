/*
 * Reads a whole file stream into one byte array; the only method is marked obsolete.
 */
using System.IO;

namespace ElmeRen.Core.Utilities
{
	public sealed class BytesFromFile
	{
		private BytesFromFile()
		{
		}

		/// <summary>
		/// Passing true makes any call to this method a compile error, not just a warning.
		/// </summary>
		[System.Obsolete("Use File.ReadAllBytes instead", true)]
		public static byte[] GetBytes(FileStream fStream)
		{
			var b = new byte[fStream.Length];
			// Each pass adds the count that Read returned to the offset, so the loop stops once
			// the buffer holds Length bytes.
			for (int r = 0; r < b.Length; r += fStream.Read(b, r, b.Length - r))
			{
			}
			return b;
		}
	} // class BytesFromFile
} // ElmeRen.Core.Utilities namespace
