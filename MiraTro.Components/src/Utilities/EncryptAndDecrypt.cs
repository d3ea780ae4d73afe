namespace MiraTro.Components.Utilities
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using MiraTro.Components.Logging;

    /// <summary>
    /// Rijndael with a 32-byte key and a 16-byte IV, both derived from the fixed password and salt,
    /// so the same input always gives the same output.
    /// </summary>
    internal class EncryptAndDecrypt : IEncryptAndDecrypt
    {
        private readonly byte[] _password;
        private readonly byte[] _salt;

        public EncryptAndDecrypt(string password, byte[] salt)
        {
            _password = Encoding.ASCII.GetBytes(password);
            _salt = salt;
        }

        #region Encryption

        /// <summary>
        /// Encrypt is overloaded, this is the main Encrypt used internally in this class
        /// </summary>
        /// <param name="ayUnEncryptedBytes"></param>
        /// <param name="ayEncryptionPassword"></param>
        /// <param name="ayInitializationVector"></param>
        /// <returns></returns>
        public byte[] Encrypt(byte[] ayUnEncryptedBytes, byte[] ayEncryptionPassword, byte[] ayInitializationVector)
        {
            MemoryStream oMemoryStream = new MemoryStream();
            Rijndael oRijndael = Rijndael.Create();

            oRijndael.Key = ayEncryptionPassword;
            oRijndael.IV = ayInitializationVector;

            CryptoStream cryptoStream = new CryptoStream(oMemoryStream, oRijndael.CreateEncryptor(),
                                                         CryptoStreamMode.Write);
            cryptoStream.Write(ayUnEncryptedBytes, 0, ayUnEncryptedBytes.Length);
            // Close flushes the final padded block; reading the MemoryStream before it would lose
            // the tail. ToArray still works on the closed stream.
            cryptoStream.Close();

            return oMemoryStream.ToArray();
        }

        public byte[] Encrypt(byte[] ayUnEcryptedBytes)
        {
            PasswordDeriveBytes oDerivedPassword = 
                new PasswordDeriveBytes(_password, _salt);
            // A fresh PasswordDeriveBytes is needed on every call. The first 32 bytes become the
            // key and the next 16 the IV, evaluated left to right. Reusing one instance or
            // swapping the calls gives different values and breaks decryption of existing data.
            return Encrypt(ayUnEcryptedBytes, oDerivedPassword.GetBytes(32), oDerivedPassword.GetBytes(16));
        }

        public void Encrypt(string sUnEncryptedText, string sEncryptedFileName, bool bThrowError)
        {
            FileStream encryptedFile = null;
            try
            {
                // First need to create a file stream to store the file
                if (File.Exists(sEncryptedFileName))
                {
                    // An existing file is overwritten, so it holds only this ciphertext.
                    encryptedFile = new FileStream(sEncryptedFileName, FileMode.Create, FileAccess.Write);
                }
                else
                {
                    encryptedFile = new FileStream(sEncryptedFileName,
                                                       FileMode.OpenOrCreate, FileAccess.Write);
                }

                // Then we need to turn the password into Key and IV
                // We are using salt to make it harder to guess our key
                // using a dictionary attack - 
                // trying to guess a password by enumerating all possible words
                PasswordDeriveBytes password =
                    new PasswordDeriveBytes(_password, _salt);
                Rijndael oRijndael = Rijndael.Create();

                // Turns a password into one of the keys
                oRijndael.Key = password.GetBytes(32);
                // Turns a password into an IV
                oRijndael.IV = password.GetBytes(16);
                byte[] ayUnEncryptedText;
                // Text is encoded as UTF-16 (Encoding.Unicode), matching Decrypt(string).
                ayUnEncryptedText = Encoding.Unicode.GetBytes(sUnEncryptedText);

                byte[] ayEncryptedText;
                ayEncryptedText = this.Encrypt(ayUnEncryptedText);
                encryptedFile.Write(ayEncryptedText, 0, ayEncryptedText.Length);
                encryptedFile.Close();
            }
            catch (Exception e)
            {
                // When bThrowError is false, failures are only logged and the caller gets no
                // signal.
                if (bThrowError)
                {
                    throw;
                }
                else
                {
                    ccErrorLogger.logError("EncryptAndDecrypt", "Encrypt", e);
                }
            }
            finally
            {
                encryptedFile = null;
            }
        }
       
        /// <summary>
        /// Main decrypt taking proper args
        /// </summary>
        /// <param name="ayEncryptedBytes"></param>
        /// <param name="ayEncryptionPassword"></param>
        /// <param name="ayInitializationVector"></param>
        /// <returns></returns>
        public byte[] Decrypt(byte[] ayEncryptedBytes, byte[] ayEncryptionPassword, byte[] ayInitializationVector)
        {
            MemoryStream oMemoryStream = new MemoryStream();
            Rijndael oRijndael = Rijndael.Create();
            oRijndael.Key = ayEncryptionPassword;
            oRijndael.IV = ayInitializationVector;

            CryptoStream cryptoStream = new CryptoStream(oMemoryStream, oRijndael.CreateDecryptor(),
                                                         CryptoStreamMode.Write);
            cryptoStream.Write(ayEncryptedBytes, 0, ayEncryptedBytes.Length);
            // With a wrong key or corrupted input, the padding check fails here and a
            // CryptographicException is thrown.
            cryptoStream.Close();

            return oMemoryStream.ToArray();
        }

        /// <summary>
        /// more conveniently take a string instead of an even more obscure byte array
        /// </summary>
        /// <param name="sEncryptedText"></param>
        /// <returns></returns>
        public string Decrypt(string sEncryptedText)
        {
            // Input must be Base64; anything else throws FormatException before any decryption.
            byte[] ayEncryptedBytes = Convert.FromBase64String(sEncryptedText);

            PasswordDeriveBytes oDerrivedPassword = new PasswordDeriveBytes(_password, _salt);
            byte[] ayUnEncryptedBytes = Decrypt(ayEncryptedBytes, oDerrivedPassword.GetBytes(32),
                                                oDerrivedPassword.GetBytes(16));
            return Encoding.Unicode.GetString(ayUnEncryptedBytes);
        }

        /// <summary>
        /// The easiest decrypt we can think of, simply take a bunch of encrypted bytes, and obtain password via known key&salt
        /// </summary>
        /// <param name="ayEncryptedBytes"></param>
        /// <returns></returns>
        public byte[] Decrypt(byte[] ayEncryptedBytes)
        {
            PasswordDeriveBytes oDerrivedPassword = new PasswordDeriveBytes(_password, _salt);
            return this.Decrypt(ayEncryptedBytes, oDerrivedPassword.GetBytes(32), oDerrivedPassword.GetBytes(16));
        }

        #endregion
    }
}
