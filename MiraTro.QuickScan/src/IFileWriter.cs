/*
 * Single-method contract for writing a byte array to a given path.
 */
namespace MiraTro.QuickScan
{
	public interface IFileWriter
	{
		void Write(string path, byte[] data);
	}
}
