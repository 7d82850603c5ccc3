using System;
using System.Security.Cryptography;
using System.Text;

namespace Validator
{
    /// <summary>
    /// The local files (Config.dat and the trial Tag in the registry) and the server's signature.
    /// A file is AES-256-CBC with a random IV, followed by an HMAC-SHA256 over IV and ciphertext, all in
    /// Base64: IV (16 bytes) | ciphertext | HMAC (32 bytes). Both keys are derived with HKDF-SHA256 from
    /// the fixed label below: they keep the files from being read or edited by hand, not from a reader of
    /// this code. What binds a licence to a machine is the server's RSA signature (VerifySignature).
    /// </summary>
    class Encryption
    {
        private const int IvLength = 16;
        private const int MacLength = 32;
        private static readonly byte[] KeySeed = Encoding.UTF8.GetBytes("Validator local files");
        private static readonly byte[] AesKey = HKDF.DeriveKey(HashAlgorithmName.SHA256, KeySeed, 32, null, Encoding.UTF8.GetBytes("AES-256-CBC"));
        private static readonly byte[] MacKey = HKDF.DeriveKey(HashAlgorithmName.SHA256, KeySeed, 32, null, Encoding.UTF8.GetBytes("HMAC-SHA256"));

        public static string EncryptFile(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = AesKey;
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                byte[] data = new byte[IvLength + cipher.Length + MacLength];
                aes.IV.CopyTo(data, 0);
                cipher.CopyTo(data, IvLength);
                HMACSHA256.HashData(MacKey, data.AsSpan(0, IvLength + cipher.Length)).CopyTo(data, IvLength + cipher.Length);
                return Convert.ToBase64String(data);
            }
        }

        /// <summary>
        /// The text that EncryptFile wrote, or null when it cannot be read back. With checkIntegrity,
        /// text whose HMAC does not match (altered, or not written by EncryptFile) gives null too.
        /// </summary>
        public static string DecryptFile(string cipherText, bool checkIntegrity)
        {
            if (checkIntegrity && !VerifyFile(cipherText))
            {
                return null;
            }
            try
            {
                byte[] data = Convert.FromBase64String(cipherText);
                using (Aes aes = Aes.Create())
                {
                    aes.Key = AesKey;
                    byte[] plain = aes.DecryptCbc(data.AsSpan(IvLength, data.Length - IvLength - MacLength), data.AsSpan(0, IvLength));
                    return Encoding.UTF8.GetString(plain);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// True when the text is as EncryptFile wrote it: its HMAC matches. Null or altered text is refused.
        /// </summary>
        public static bool VerifyFile(string cipherText)
        {
            if (cipherText == null)
            {
                return false;
            }
            byte[] data;
            try
            {
                data = Convert.FromBase64String(cipherText);
            }
            catch (FormatException)
            {
                return false;
            }
            if (data.Length < IvLength + 16 + MacLength)
            {
                return false;
            }
            byte[] mac = HMACSHA256.HashData(MacKey, data.AsSpan(0, data.Length - MacLength));
            return CryptographicOperations.FixedTimeEquals(mac, data.AsSpan(data.Length - MacLength));
        }

        /// <summary>
        /// Checks the licence server's signature over message with the public key from Position.ini
        /// (Regime.m_productHwinfoPublicKey).
        /// </summary>
        public static bool VerifySignature(byte[] message, byte[] signature)
        {
            return VerifySignature(message, signature, Regime.m_productHwinfoPublicKey);
        }

        /// <summary>
        /// RSA signature check: SHA-256 with PKCS#1 v1.5 padding, the public key as PEM
        /// (SubjectPublicKeyInfo, line breaks optional). Any failure is a refusal.
        /// </summary>
        internal static bool VerifySignature(byte[] message, byte[] signature, string publicKeyPem)
        {
            try
            {
                using (RSA rsa = RSA.Create())
                {
                    rsa.ImportFromPem(publicKeyPem);
                    return rsa.VerifyData(message, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is CryptographicException)
            {
                return false;
            }
        }
    }
}
