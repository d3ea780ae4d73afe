/*
 * Encrypts and decrypts byte arrays, either with a given password and initialization vector or
 * with no key arguments. It can also encrypt text into a named file and decrypt text.
 */
namespace PeltaBex.SynoNix.MigrationWizard.Utilities
{
    public interface IEncryptAndDecrypt
    {
        byte[] Encrypt(byte[] ayUnEncryptedBytes, byte[] ayEncryptionPassword, byte[] ayInitializationVector);

        byte[] Encrypt(byte[] ayUnEcryptedBytes);

        void Encrypt(string sUnEncryptedText, string sEncryptedFileName, bool bThrowError);

        byte[] Decrypt(byte[] ayEncryptedBytes, byte[] ayEncryptionPassword, byte[] ayInitializationVector);

        string Decrypt(string sEncryptedText);

        byte[] Decrypt(byte[] ayEncryptedBytes);
    }
}
