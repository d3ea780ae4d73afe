/*
 * Encrypts and decrypts strings, byte arrays and files with Rijndael, and exposes stored Base64
 * ciphertexts as decrypted database passwords. Every current-format method builds a fresh
 * PasswordDeriveBytes from the same fixed password and salt, then takes 32 bytes for the key and
 * 16 for the IV. Each method therefore gets the same pair, and output from one method can be read
 * by another. Text becomes bytes as UTF-16 before encryption. File reads that fail in the current
 * format fall back to DecryptFileUsingOldEncryption, and ConvertFileEncryptionIfNecessary uses
 * that fallback to rewrite old files in the current format.
 */
#region

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using log4net;

#endregion

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Database
{
	/// <summary>
	/// Used to encrypt/decrypt database passwords and stuff in general.
	/// </summary>
	public sealed class CryptKeeper
	{
		/// <summary>
		/// Records errors that the file methods catch and do not rethrow.
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger("Neat.Components.DBConnectionCryptKeeper");
		private const string _CLASS_NAME = "CryptKeeper";

		/// <summary>
		/// Password encrypted by CryptKeeper that is used to log on to the SynoNix database.
		/// </summary>
		private const String sENCRYPTED_DB_SA_PASSWORD = @"US78jqftxSRf6V39WsSC+sJoUH/DHqGuN5Y7JGXfpi2vsKUda27X9khDrJm+wwQ0";

		/// <summary>
		/// Base64 ciphertext in the current format, decrypted on demand by
		/// DatabaseConnectionPassword_Pre_v251.
		/// </summary>
		private const String sOLD_2_1_ENCRYPTED_DB_SA_PASSWORD = @"US78jqftxSRf6V39WsSC+sJoUH/DHqGuN5Y7JGXfpi2vsKUda27X9khDrJm+wwQ0";

		/// <summary>
		/// Decrypted on demand by DatabaseConnectionPassword_v251_to_v252.
		/// </summary>
		private const String sOLD_2_5_ENCRYPTED_DB_SA_PASSWORD = @"US78jqftxSRf6V39WsSC+sJoUH/DHqGuN5Y7JGXfpi2vsKUda27X9khDrJm+wwQ0";

		/// <summary>
		/// Encrypted password that is used to log on to the SynoNix database server.
		/// </summary>
		public static string DatabaseConnectionPassword
		{
			// The value is decrypted afresh on every read, and nothing is cached.
			get { return CryptKeeper.Decrypt(CryptKeeper.sENCRYPTED_DB_SA_PASSWORD); }
		}

		/// <summary>
		/// Encrypted password that is used when upgrading 2.51 to 2.52 (because 2.51 may NOT have registered the machine with their license).
		/// </summary>
		public static string DatabaseConnectionPassword_v251_to_v252
		{
			get { return CryptKeeper.Decrypt(CryptKeeper.sOLD_2_5_ENCRYPTED_DB_SA_PASSWORD); }
		}

		/// <summary>
		/// Encrypted password that is used to log on to the SynoNix database server.
		/// This password is used for databases that are 2.1 and lower.
		/// </summary>
		public static string DatabaseConnectionPassword_Pre_v251
		{
			get { return CryptKeeper.Decrypt(CryptKeeper.sOLD_2_1_ENCRYPTED_DB_SA_PASSWORD); }
		}

		/// <summary>
		/// The password for data import tool (except for new SynoNix 3.0 full text search databases - 
		/// those use the database name as a password).
		/// </summary>
		public static String DatabaseBackupPassword //a.k.a. DatabaseXferPassword
		{
			// Reads the const declared just below, which is legal because const declaration order
			// does not matter in C#.
			get { return CryptKeeper.Decrypt(CryptKeeper.sENCRYPTED_DB_BACKUP_PASSWORD); }
		}
		private const String sENCRYPTED_DB_BACKUP_PASSWORD = @"US78jqftxSRf6V39WsSC+sJoUH/DHqGuN5Y7JGXfpi2vsKUda27X9khDrJm+wwQ0";





		/// <summary>
		/// This salt and sENCRYPTION_PASSWORD fix the key and IV for every current-format method.
		/// Changing either makes existing encrypted files and the ciphertext constants above
		/// unreadable.
		/// </summary>
		private static readonly byte[] ayKEY_SALT = Encoding.ASCII.GetBytes("Suite-Salt-2291");
		/// <summary>
		/// The old-format file decryption also uses this value, forced to 8 characters, as both key
		/// and IV.
		/// </summary>
		private const String sENCRYPTION_PASSWORD = @"Suite-Db-Key-7140";

		public CryptKeeper()
		{
		}

		/// <summary>
		/// Writes all the plaintext through a CryptoStream into memory. Close flushes the final
		/// padded block, so it must come before ToArray or the last block would be missing. Only
		/// the key and IV are set, so the Rijndael defaults apply: CBC mode, PKCS7 padding and
		/// 16-byte blocks. For example, 10 plaintext bytes give 16 bytes of output, and 16 give 32.
		/// </summary>
		public static byte[] Encrypt(byte[] ayUnEncryptedBytes, byte[] ayEncryptionPassword, byte[] ayInitializationVector)
		{
			MemoryStream oMemoryStream = new MemoryStream();
			Rijndael oRijndael = Rijndael.Create();
			oRijndael.Key = ayEncryptionPassword;
			oRijndael.IV = ayInitializationVector;
			CryptoStream oCryptStream = new CryptoStream(oMemoryStream, oRijndael.CreateEncryptor(), CryptoStreamMode.Write);
			oCryptStream.Write(ayUnEncryptedBytes, 0, ayUnEncryptedBytes.Length);
			oCryptStream.Close();
			return oMemoryStream.ToArray();
		}

		/// <summary>
		/// UTF-16 doubles the byte count. For example, "abc" becomes 6 bytes, is padded to one
		/// 16-byte block, and comes out as 24 Base64 characters.
		/// </summary>
		public static String Encrypt(String sUnEncryptedText)
		{
			byte[] ayUnEncryptedBytes = Encoding.Unicode.GetBytes(sUnEncryptedText);
			PasswordDeriveBytes oPDB = new PasswordDeriveBytes(CryptKeeper.sENCRYPTION_PASSWORD, CryptKeeper.ayKEY_SALT);
			// C# evaluates arguments left to right, so GetBytes(32) yields the key before
			// GetBytes(16) yields the IV. Every Decrypt overload relies on this same order.
			byte[] ayEncryptedBytes = CryptKeeper.Encrypt(ayUnEncryptedBytes, oPDB.GetBytes(32), oPDB.GetBytes(16));
			return Convert.ToBase64String(ayEncryptedBytes);
		}

		/// <summary>
		/// Byte-array form of the same scheme. Decrypt(byte[]) reads its output back.
		/// </summary>
		public static byte[] Encrypt(byte[] ayUnEcryptedBytes)
		{
			PasswordDeriveBytes oPDB = new PasswordDeriveBytes(CryptKeeper.sENCRYPTION_PASSWORD, CryptKeeper.ayKEY_SALT);
			return CryptKeeper.Encrypt(ayUnEcryptedBytes, oPDB.GetBytes(32), oPDB.GetBytes(16));
		}

		/// <summary>
		/// Encrypt file.
		/// </summary>
		/// <param name="sUnEncryptedFileName">Unencrypted file name</param>
		/// <param name="sEncryptedFileName">Encrypted file name</param>
		public static void Encrypt(String sUnEncryptedFileName, String sEncryptedFileName)
		{
			// Streams the source file through the encryptor in 4096-byte chunks. The source must
			// exist, or this constructor throws.
			FileStream oFSin = new FileStream(sUnEncryptedFileName, FileMode.Open, FileAccess.Read);

			FileStream oFSout;
			// An existing target is truncated by FileMode.Create so no old trailing bytes remain.
			// OpenOrCreate runs only when no file exists, so both branches start from an empty
			// file.
			if (File.Exists(sEncryptedFileName))
			{
				oFSout = new FileStream(sEncryptedFileName, FileMode.Create, FileAccess.Write);
			}
			else
			{
				oFSout = new FileStream(sEncryptedFileName, FileMode.OpenOrCreate, FileAccess.Write);
			}

			PasswordDeriveBytes oPDB = new PasswordDeriveBytes(CryptKeeper.sENCRYPTION_PASSWORD, CryptKeeper.ayKEY_SALT);

			Rijndael oRijndael = Rijndael.Create();
			oRijndael.Key = oPDB.GetBytes(32);
			oRijndael.IV = oPDB.GetBytes(16);
			CryptoStream oCryptStream = new CryptoStream(oFSout, oRijndael.CreateEncryptor(), CryptoStreamMode.Write);

			int iBufferLen = 4096;
			Byte[] buffer = new byte[iBufferLen];
			int iOutLen = 0;

			// The loop ends on the read that returns 0, after writing zero bytes. Closing the
			// CryptoStream then writes the padding block and also closes the output file.
			do
			{
				iOutLen = oFSin.Read(buffer, 0, iBufferLen);
				oCryptStream.Write(buffer, 0, iOutLen);
			}
			while (iOutLen != 0);

			oCryptStream.Close();
			oFSin.Close();
		}

		/// <summary>
		/// Writes a string as a current-format encrypted file, which Decrypt(String, bool) can read
		/// back. When bThrowError is false, any failure is only logged and the caller sees no
		/// error.
		/// </summary>
		public static void Encrypt(string sUnEncryptedText, string sEncryptedFileName, bool bThrowError)
		{
			try
			{
				FileStream oFSout;
				if (File.Exists(sEncryptedFileName))
				{
					oFSout = new FileStream(sEncryptedFileName, FileMode.Create, FileAccess.Write);
				}
				else
				{
					oFSout = new FileStream(sEncryptedFileName, FileMode.OpenOrCreate, FileAccess.Write);
				}

				PasswordDeriveBytes oPDB = new PasswordDeriveBytes(CryptKeeper.sENCRYPTION_PASSWORD, CryptKeeper.ayKEY_SALT);

				Rijndael oRijndael = Rijndael.Create();
				oRijndael.Key = oPDB.GetBytes(32);
				oRijndael.IV = oPDB.GetBytes(16);

				byte[] ayUnEncryptedBytes = Encoding.Unicode.GetBytes(sUnEncryptedText);
				// The ciphertext comes from Encrypt(byte[]), which derives its own key and IV, and
				// the whole result is built in memory before being written.
				byte[] ayBytes = Encrypt(ayUnEncryptedBytes);
				oFSout.Write(ayBytes, 0, ayBytes.Length);
				oFSout.Close();
			}
			catch (Exception x)
			{
				// A bare throw keeps the original stack trace.
				if (bThrowError)
				{
					throw;
				}
				else
				{
					_logger.Error(x);
				}
			}
		}

		/// <summary>
		/// Mirror of the byte encryptor. The padding check runs when Close processes the final
		/// block, so a wrong key or damaged data normally surfaces there as a
		/// CryptographicException.
		/// </summary>
		public static byte[] Decrypt(byte[] ayEncryptedBytes, byte[] ayEncryptionPassword, byte[] ayInitializationVector)
		{
			MemoryStream oMemoryStream = new MemoryStream();
			Rijndael oRijndael = Rijndael.Create();
			oRijndael.Key = ayEncryptionPassword;
			oRijndael.IV = ayInitializationVector;
			CryptoStream oCryptStream = new CryptoStream(oMemoryStream, oRijndael.CreateDecryptor(), CryptoStreamMode.Write);
			oCryptStream.Write(ayEncryptedBytes, 0, ayEncryptedBytes.Length);
			oCryptStream.Close();
			return oMemoryStream.ToArray();
		}

		/// <summary>
		/// Used by the password properties: it decodes the Base64, decrypts, and reads the result
		/// as UTF-16. Input that is not valid Base64 throws FormatException.
		/// </summary>
		public static String Decrypt(String sEncryptedText)
		{
			byte[] ayEncryptedBytes = Convert.FromBase64String(sEncryptedText);
			PasswordDeriveBytes oPDB = new PasswordDeriveBytes(CryptKeeper.sENCRYPTION_PASSWORD, CryptKeeper.ayKEY_SALT);
			byte[] ayUnEncryptedBytes = CryptKeeper.Decrypt(ayEncryptedBytes, oPDB.GetBytes(32), oPDB.GetBytes(16));
			return Encoding.Unicode.GetString(ayUnEncryptedBytes);
		}

		public static byte[] Decrypt(byte[] ayEncryptedBytes)
		{
			PasswordDeriveBytes oPDB = new PasswordDeriveBytes(CryptKeeper.sENCRYPTION_PASSWORD, CryptKeeper.ayKEY_SALT);
			return CryptKeeper.Decrypt(ayEncryptedBytes, oPDB.GetBytes(32), oPDB.GetBytes(16));
		}

		/// <summary>
		/// Decrypt file.
		/// Attempts first with the current password/salt. If that fails, the old fall back decryption is attempted.
		/// </summary>
		/// <param name="sEncryptedFileName"></param>
		/// <param name="sDecryptedFileName"></param>
		public static void Decrypt(string sEncryptedFileName, string sDecryptedFileName)
		{
			// If the encrypted file is missing, the method returns without creating the output
			// file.
			if (File.Exists(sEncryptedFileName))
			{
				FileStream oFSin = null;
				FileStream oFSout = null;
				try
				{
					oFSin = new FileStream(sEncryptedFileName, FileMode.Open, FileAccess.Read);

					if (File.Exists(sDecryptedFileName))
					{
						oFSout = new FileStream(sDecryptedFileName, FileMode.Create, FileAccess.Write);
					}
					else
					{
						oFSout = new FileStream(sDecryptedFileName, FileMode.OpenOrCreate, FileAccess.Write);
					}

					PasswordDeriveBytes oPDB = new PasswordDeriveBytes(CryptKeeper.sENCRYPTION_PASSWORD, CryptKeeper.ayKEY_SALT);

					Rijndael oRijndael = Rijndael.Create();
					oRijndael.Key = oPDB.GetBytes(32);
					oRijndael.IV = oPDB.GetBytes(16);
					CryptoStream oCryptStream = new CryptoStream(oFSout, oRijndael.CreateDecryptor(), CryptoStreamMode.Write);

					int iBufferLen = 4096;
					Byte[] buffer = new byte[iBufferLen];
					int iOutLen = 0;

					do
					{
						iOutLen = oFSin.Read(buffer, 0, iBufferLen);
						oCryptStream.Write(buffer, 0, iOutLen);
					}
					while (iOutLen != 0);

					oCryptStream.Close();
					oFSin.Close();
				}
				catch (Exception)
				{
					// Any failure in the current format closes both streams, including a padding
					// error on the final Close. The output is then rewritten in full from the
					// old-format decryption. File.WriteAllText writes that text as UTF-8, and an
					// error from the fallback reaches the caller.
					if (oFSin != null) oFSin.Close();
					if (oFSout != null) oFSout.Close();
					File.WriteAllText(sDecryptedFileName, DecryptFileUsingOldEncryption(sEncryptedFileName));
				}
			}
		}

		/// <summary>
		/// Returns the file's decrypted text. It tries the current format first and then the old
		/// format, unless bThrowError is set. A missing file, or an error that was logged and not
		/// thrown, gives an empty string.
		/// </summary>
		public static String Decrypt(String sEncryptedFileName, bool bThrowError)
		{
			try
			{
				if (File.Exists(sEncryptedFileName))
				{
					try
					{
						FileStream oFSin = new FileStream(sEncryptedFileName, FileMode.Open, FileAccess.Read);

						PasswordDeriveBytes oPDB = new PasswordDeriveBytes(CryptKeeper.sENCRYPTION_PASSWORD, CryptKeeper.ayKEY_SALT);

						Rijndael oRijndael = Rijndael.Create();
						oRijndael.Key = oPDB.GetBytes(32);
						oRijndael.IV = oPDB.GetBytes(16);

						// The whole file is decrypted in memory with the same key and IV that
						// Encrypt(string, string, bool) uses.
						byte[] ayEncryptedBytes = new byte[oFSin.Length];
						oFSin.Read(ayEncryptedBytes, 0, (int)oFSin.Length);
						oFSin.Close();

						byte[] ayDecryptedBytes = Decrypt(ayEncryptedBytes);
						return Encoding.Unicode.GetString(ayDecryptedBytes);
					}
					catch (Exception)
					{
						// With bThrowError set, the old format is never tried, and the outer catch
						// rethrows the error again.
						if (bThrowError)
						{
							throw;
						}

						//try it again in old fashion:
						return DecryptFileUsingOldEncryption(sEncryptedFileName);
					}
				}
			}
			catch (Exception x)
			{
				if (bThrowError)
				{
					throw;
				}
				else
				{
					_logger.Error(x);
				}
			}

			// Reached when the file is missing, or when an error was logged and not thrown.
			return "";
		}

		/// <summary>
		/// Returns true only when the file could not be read in the current format and was
		/// rewritten. In that case its old-format text is read, the file is deleted, and the text
		/// is encrypted again with Encrypt(string, string, true). False means the file is missing
		/// or is already in the current format.
		/// </summary>
		public static bool ConvertFileEncryptionIfNecessary(String sEncryptedFileName)
		{
			//handle encryption upgrade
			if (File.Exists(sEncryptedFileName))
			{
				bool bReturn;

				try
				{
					FileStream oFSin = new FileStream(sEncryptedFileName, FileMode.Open, FileAccess.Read);

					PasswordDeriveBytes oPDB = new PasswordDeriveBytes(CryptKeeper.sENCRYPTION_PASSWORD, CryptKeeper.ayKEY_SALT);

					Rijndael oRijndael = Rijndael.Create();
					oRijndael.Key = oPDB.GetBytes(32);
					oRijndael.IV = oPDB.GetBytes(16);

					byte[] ayEncryptedBytes = new byte[oFSin.Length];
					oFSin.Read(ayEncryptedBytes, 0, (int)oFSin.Length);
					oFSin.Close();

					// The result is discarded, because the call serves only to test that
					// current-format decryption succeeds.
					Decrypt(ayEncryptedBytes);

					bReturn = false;
				}
				catch (Exception)
				{
					string cFileData = DecryptFileUsingOldEncryption(sEncryptedFileName);
					FileInfo oCurrentFile = new FileInfo(sEncryptedFileName);

					// The file is deleted before re-encryption, so if Encrypt then throws, no file
					// remains. Errors from the fallback or from Encrypt reach the caller.
					oCurrentFile.Delete();

					Encrypt(cFileData, sEncryptedFileName, true);

					bReturn = true;
				}

				return bReturn;
			}
			else
			{
				return false; // the file does not exist so we reach the end of our path.
			}
		}

		/// <summary>
		/// Decrypts the old file format, in which the key and IV are both the fixed password forced
		/// to 8 characters. The file is read through a read-mode CryptoStream, decoded as ASCII,
		/// and stripped of NUL characters. A missing file gives an empty string.
		/// </summary>
		public static String DecryptFileUsingOldEncryption(String sEncryptedFileName)
		{
			if (File.Exists(sEncryptedFileName))
			{

				string sEncryptionPassword = CryptKeeper.sENCRYPTION_PASSWORD;

				int iLenPassword = sEncryptionPassword.Length;
				const int ciPasswordLength = 8;

				// A longer password keeps its first 8 characters. A 5-character one gets "012"
				// appended, because each loop index is appended as a digit.
				if (iLenPassword > ciPasswordLength)
				{
					sEncryptionPassword = sEncryptionPassword.Substring(0, ciPasswordLength);
				}
				else if (iLenPassword < ciPasswordLength)
				{
					int iAddChars = ciPasswordLength - iLenPassword;
					for (int i = 0; i < iAddChars; i++)
					{
						sEncryptionPassword += i;
					}
				}


				UnicodeEncoding UTF = new UnicodeEncoding();
				// Eight UTF-16 characters give 16 bytes. That is a valid 128-bit key and exactly
				// one block-sized IV, which is why the length is forced to 8.
				byte[] key = UTF.GetBytes(sEncryptionPassword);

				FileInfo sourceFile = new FileInfo(sEncryptedFileName);

				// FileStream(path, FileMode.Open) asks for read-write access, which a read-only
				// file would refuse. A failure to clear the flag is only logged. Setting Normal
				// also clears the file's other attributes.
				if ((sourceFile.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					try
					{
						sourceFile.Attributes = FileAttributes.Normal;
					}
					catch (Exception)
					{
						_logger.Error(sourceFile.Name + @": could not set as non read only.");
					}
				}

				FileStream fsread
					= new FileStream
						(sEncryptedFileName
						 , FileMode.Open
						);

				RijndaelManaged RMCrypto = new RijndaelManaged();

				CryptoStream cryptostreamDecr
					= new CryptoStream
						(fsread
						 , RMCrypto.CreateDecryptor(key, key)
						 , CryptoStreamMode.Read);

				// The buffer is sized to the ciphertext length, which is at least the plaintext
				// length, so any unused tail bytes stay zero.
				byte[] fsDeRead = new byte[fsread.Length];
				cryptostreamDecr.Read(fsDeRead, 0, (int)fsread.Length);
				cryptostreamDecr.Close();
				fsread.Close();

				string sDecryptedText = Encoding.ASCII.GetString(fsDeRead);
				// Removes those zero bytes along with any NULs in the data. ASCII decoding has
				// already turned non-ASCII bytes into '?'.
				sDecryptedText = sDecryptedText.Replace("\0", "");

				return sDecryptedText;
			}

			return "";
		}
	}
}
