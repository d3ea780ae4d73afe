/*
 * Holds encrypted database passwords and decrypts them on demand. The static constructor builds
 * one EncryptAndDecrypt from the fixed password and salt. Each property passes its Base64 constant
 * through that instance's Decrypt on every read, and the EncryptDecrypt setter replaces the
 * instance for all later reads.
 */
namespace MiraTro.Components.Utilities
{
    using System.Text;

    internal static class DatabasePasswords
    {
        /// <summary>
        /// DO NOT CHANGE THIS!!!
        /// IT WILL CAUSE US TO NOT BE ABLE TO CONNECT TO DATABASES
        /// </summary>
        private const string EncryptionPassword = "Suite-Db-Key-7140";

        /// <summary>
        /// All four constants hold the same ciphertext, so every password property returns the same
        /// plaintext.
        /// </summary>
        private const string sOLD_2_1_ENCRYPTED_DB_SA_PASSWORD =
            "US79xqlnbOSi5O81OqUZ+cXnQR/WHmCqP7T8SLAwyy0ihCAql02F8jvQyXu+ueY3";

        private const string sOLD_2_5_ENCRYPTED_DB_SA_PASSWORD =
            "US79xqlnbOSi5O81OqUZ+cXnQR/WHmCqP7T8SLAwyy0ihCAql02F8jvQyXu+ueY3";

        private const string sENCRYPTED_DB_SA_PASSWORD =
            "US79xqlnbOSi5O81OqUZ+cXnQR/WHmCqP7T8SLAwyy0ihCAql02F8jvQyXu+ueY3";

        private const string sENCRYPTED_DB_BACKUP_PASSWORD =
            "US79xqlnbOSi5O81OqUZ+cXnQR/WHmCqP7T8SLAwyy0ihCAql02F8jvQyXu+ueY3";

        /// <summary>
        /// These are the ASCII bytes of the salt text; together with the password they feed the key
        /// and IV derivation inside EncryptAndDecrypt.
        /// </summary>
        private static readonly byte[] EncryptionSalt = Encoding.ASCII.GetBytes("Suite-Salt-2291");

        static DatabasePasswords()
        {
            _encryptAndDecrypt = new EncryptAndDecrypt(EncryptionPassword, EncryptionSalt);
        }

        /// <summary>
        /// Every property shares this instance. Assigning another IEncryptAndDecrypt through the
        /// setter changes what they all return, and assigning null makes each property throw
        /// NullReferenceException.
        /// </summary>
        private static IEncryptAndDecrypt _encryptAndDecrypt;
        public static IEncryptAndDecrypt EncryptDecrypt
        {
            get { return _encryptAndDecrypt; }
            set { _encryptAndDecrypt = value; }
        }

        public static string DatabaseConnectionPassword
        {
            // Decryption runs on each get, and nothing is cached.
            get { return _encryptAndDecrypt.Decrypt(sENCRYPTED_DB_SA_PASSWORD); }
        }

        public static string DatabaseConnectionPassword_v251_to_v252
        {
            get { return _encryptAndDecrypt.Decrypt(sOLD_2_5_ENCRYPTED_DB_SA_PASSWORD); }
        }

        public static string DatabaseConnectionPassword_Pre_v251
        {
            get { return _encryptAndDecrypt.Decrypt(sOLD_2_1_ENCRYPTED_DB_SA_PASSWORD); }
        }

        public static string DatabaseBackupPassword
        {
            get { return _encryptAndDecrypt.Decrypt(sENCRYPTED_DB_BACKUP_PASSWORD); }
        }
    }
}
