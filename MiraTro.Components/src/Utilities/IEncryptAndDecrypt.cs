/*
 * Encrypts and decrypts byte arrays, either with a caller-supplied key and initialization vector
 * or without them. Text can be decrypted from a string or encrypted into a named file.
 */
using System.Security.Cryptography;

namespace MiraTro.Components.Utilities
{
	public interface IEncryptAndDecrypt
	{
		byte[] Encrypt( byte[] ayUnEncryptedBytes, byte[] ayEncryptionPassword,
			byte[] ayInitializationVector );
		byte[] Encrypt( byte[] ayUnEcryptedBytes );
		void Encrypt( 
			string sUnEncryptedText, string sEncryptedFileName, bool bThrowError );

		byte[] Decrypt( byte[] ayEncryptedBytes, byte[] ayEncryptionPassword,
			byte[] ayInitializationVector );
		string Decrypt( string sEncryptedText );
		byte[] Decrypt( byte[] ayEncryptedBytes );
	}
}
