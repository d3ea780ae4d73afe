/*
 * Encrypts and decrypts data with Rijndael, using a 32-byte key and 16-byte IV derived from the
 * stored password and salt through PasswordDeriveBytes. The overloads that take no key derive one
 * and call the key-and-IV overloads, which stream bytes through a CryptoStream into memory. Text
 * is UTF-16 before encryption and after decryption. The file overload writes raw encrypted bytes,
 * while the string Decrypt expects Base64. Each call builds a fresh PasswordDeriveBytes, so every
 * call derives the same key and IV and the overloads can read each other's output.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Logging;

namespace PeltaBex.SynoNix.MigrationWizard.Utilities
{
    /// <summary>
    /// A good encryption/decryption class. Doesn't do a lot of the stupid character
    /// conversions and length checking that really bog other classes down.
    /// </summary>
    internal class EncryptAndDecrypt : IEncryptAndDecrypt
    {
        /// <summary>
        /// The encryption pass. Make it up but enter it the same way.
        /// </summary>
        private readonly byte[] _password;

        /// <summary>
        /// The encryption salt.
        /// </summary>
        private readonly byte[] _salt;

        /// <summary>
        /// Creates an EncryptAndDecrypt
        /// </summary>
        /// <param name="password">The password.</param>
        /// <param name="salt">The salt bytes.</param>
        public EncryptAndDecrypt(string password, byte[] salt)
        {
            // Encoding.ASCII turns any non-ASCII character into '?', so passwords that differ only
            // in such characters derive the same key.
            this._password = Encoding.ASCII.GetBytes(password);
            this._salt = salt;
        }

        /// <summary>
        /// Encrypts some bytes.
        /// </summary>
        public byte[] Encrypt(byte[] ayUnEncryptedBytes, byte[] ayEncryptionPassword, byte[] ayInitializationVector)
        {
            MemoryStream msUnEncrypted = new MemoryStream();
            Rijndael rdAlgorithm = Rijndael.Create();

            rdAlgorithm.Key = ayEncryptionPassword;
            rdAlgorithm.IV = ayInitializationVector;

            CryptoStream csEncrypted = new CryptoStream(msUnEncrypted, rdAlgorithm.CreateEncryptor(), CryptoStreamMode.Write);

            csEncrypted.Write(ayUnEncryptedBytes, 0, ayUnEncryptedBytes.Length);
            // Closing writes the final padded block into the memory stream; without it the last
            // block would be missing. With the default PKCS7 padding, 10 input bytes become 16,
            // and 16 become 32.
            csEncrypted.Close();

            // MemoryStream.ToArray still works after the CryptoStream has closed the underlying
            // stream.
            return msUnEncrypted.ToArray();
        }

        /// <summary>
        /// Encrypts bytes.
        /// </summary>
        /// <param name="ayUnEcryptedBytes">Bytes to encrypt</param>
        public byte[] Encrypt(byte[] ayUnEcryptedBytes)
        {
            // This is the actual encryption routine.
            PasswordDeriveBytes DeriveBytes = new PasswordDeriveBytes(_password, _salt);

            // The key is read before the IV because GetBytes returns successive bytes on each
            // call. Swapping the two calls here or in Decrypt would derive different values, and
            // decryption would fail.
            return Encrypt(ayUnEcryptedBytes, DeriveBytes.GetBytes(32), DeriveBytes.GetBytes(16));
        }

        public void Encrypt(string sUnEncryptedText, string sEncryptedFileName, bool bThrowError)
        {
            FileStream fsEncrypted = null;

            try
            {
                if (System.IO.File.Exists(sEncryptedFileName))
                {
                    // FileMode.Create truncates the existing file, so a longer older ciphertext
                    // leaves no trailing bytes.
                    fsEncrypted = new FileStream(sEncryptedFileName, FileMode.Create, FileAccess.Write);
                }
                else
                {
                    fsEncrypted = new FileStream(sEncryptedFileName, FileMode.OpenOrCreate, FileAccess.Write);
                }
            
                // This is the actual encryption routine.
                PasswordDeriveBytes DeriveBytes = new PasswordDeriveBytes(_password, _salt);

                Rijndael myRijndael = Rijndael.Create();
                myRijndael.Key = DeriveBytes.GetBytes(32);
                myRijndael.IV = DeriveBytes.GetBytes(16);

                // UTF-16 uses two bytes per character here, so a 5-character string gives 10
                // bytes, which encrypt to one 16-byte block.
                byte[] ayBytes = Encoding.Unicode.GetBytes(sUnEncryptedText);
                byte[] ayBytesToWrite = Encrypt(ayBytes);
                
                // The bytes are written as they are, not Base64, so they must be Base64-encoded
                // before being passed to Decrypt(string).
                fsEncrypted.Write(ayBytesToWrite, 0, ayBytesToWrite.Length);
                fsEncrypted.Close();
            }
            catch (Exception ex)
            {
                // When bThrowError is false, a failure such as an unwritable path is only logged,
                // and the method returns normally.
                if (bThrowError)
                {
                    throw;
                }
                else
                {
                    ccErrorLogger.logError("EncryptAndDecrypt", "Encrypt", ex);
                }
            }
            finally
            {
                fsEncrypted = null;
            }
        }

        public byte[] Decrypt(byte[] ayEncryptedBytes, byte[] ayEncryptionPassword, byte[] ayInitializationVector)
        {
            MemoryStream msEncrypted = new MemoryStream();
            Rijndael rdAlgorithm = Rijndael.Create();

            rdAlgorithm.Key = ayEncryptionPassword;
            rdAlgorithm.IV = ayInitializationVector;

            CryptoStream csUnEncrypted = new CryptoStream(msEncrypted, rdAlgorithm.CreateDecryptor(), CryptoStreamMode.Write);

            csUnEncrypted.Write(ayEncryptedBytes, 0, ayEncryptedBytes.Length);
            // Closing processes the final block and strips its padding, so the result has the
            // original plaintext length.
            csUnEncrypted.Close();

            return msEncrypted.ToArray();
        }

        public string Decrypt(string sEncryptedText)
        {
            // Convert.FromBase64String throws FormatException on input that is not valid Base64.
            byte[] ayBytes = Convert.FromBase64String(sEncryptedText);

            PasswordDeriveBytes DeriveBytes = new PasswordDeriveBytes(_password, _salt);

            byte[] ayUnEncryptedBytes = this.Decrypt(ayBytes, DeriveBytes.GetBytes(32), DeriveBytes.GetBytes(16));

            // This must stay UTF-16 to match the encoding used by the file-writing Encrypt.
            return Encoding.Unicode.GetString(ayUnEncryptedBytes);
        }

        public byte[] Decrypt(byte[] ayEncryptedBytes)
        {
            // This is the actual decryption routine.
            PasswordDeriveBytes DeriveBytes = new PasswordDeriveBytes(_password, _salt);

            return Decrypt(ayEncryptedBytes, DeriveBytes.GetBytes(32), DeriveBytes.GetBytes(16));
        }

    }
}
