/*
 * Turns a password into a Base64 string and back, using keys derived from a second string. PBKDF2
 * yields an AES key and an HMAC key, EncryptString writes the IV, the cipher text and the MAC in
 * that order, and DecryptString checks the length and the MAC before decrypting. Both sides must
 * derive their keys from the same key string and the fixed salt, or the MAC check fails.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PlanForm
{
    /// <summary>
    /// Encrypts the passwords kept in a migration plan, each with its user name as the key.
    /// </summary>
    internal static class SecureAccess
    {
        /// <summary>
        /// The salt is fixed, so the same key string derives the same keys in any run.
        /// </summary>
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("WHS2WHS.PlanForm.SecureAccess");
        private const int IvLength = 16;
        private const int MacLength = 32;

        /// <summary>
        /// Encrypts text with key (AES-CBC, random IV, HMAC-SHA256); returns Base64 of IV + cipher text + MAC.
        /// </summary>
        public static string EncryptString(string text, string key)
        {
            byte[] aesKey, macKey;
            DeriveKeys(key, out aesKey, out macKey);
            using (Aes aes = Aes.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                aes.Key = aesKey;
                // A fresh IV on each call means that encrypting the same text twice gives
                // different output.
                aes.GenerateIV();
                ms.Write(aes.IV, 0, IvLength);
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    // Null encrypts as empty; with the default PKCS7 padding that gives one
                    // 16-byte block, so the output is 16 + 16 + 32 = 64 bytes.
                    byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                    byte[] cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                    ms.Write(cipher, 0, cipher.Length);
                }
                using (HMACSHA256 hmac = new HMACSHA256(macKey))
                {
                    // The MAC covers the IV and the cipher text, which is all the stream holds at
                    // this point.
                    byte[] mac = hmac.ComputeHash(ms.ToArray());
                    ms.Write(mac, 0, mac.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Decrypts what EncryptString gave; throws CryptographicException if key is not the one it was made with.
        /// </summary>
        public static string DecryptString(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text ?? "");
            int cipherLength = data.Length - IvLength - MacLength;
            // Padded CBC output is made of whole 16-byte blocks. For example, 64 bytes leave 64 -
            // 16 - 32 = 16 and are accepted, while 50 bytes leave 2 and are refused.
            if (cipherLength <= 0 || cipherLength % 16 != 0)
            {
                throw new CryptographicException("Not an encrypted password.");
            }
            byte[] aesKey, macKey;
            DeriveKeys(key, out aesKey, out macKey);
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                byte[] mac = hmac.ComputeHash(data, 0, IvLength + cipherLength);
                int diff = 0;
                // Every byte is compared and the differences are OR-ed together, so the loop never
                // exits early.
                for (int i = 0; i < MacLength; i++)
                {
                    diff |= mac[i] ^ data[IvLength + cipherLength + i];
                }
                if (diff != 0)
                {
                    throw new CryptographicException("Wrong key or damaged data.");
                }
            }
            using (Aes aes = Aes.Create())
            {
                byte[] iv = new byte[IvLength];
                Buffer.BlockCopy(data, 0, iv, 0, IvLength);
                aes.Key = aesKey;
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, IvLength, cipherLength));
                }
            }
        }

        /// <summary>
        /// Derives the AES key and the HMAC key from the user name.
        /// </summary>
        private static void DeriveKeys(string key, out byte[] aesKey, out byte[] macKey)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(key ?? "", Salt, 10000))
            {
                // The 64 bytes are split in half: the first 32 form the AES-256 key and the last
                // 32 the HMAC key.
                byte[] bytes = kdf.GetBytes(64);
                aesKey = new byte[32];
                macKey = new byte[32];
                Buffer.BlockCopy(bytes, 0, aesKey, 0, 32);
                Buffer.BlockCopy(bytes, 32, macKey, 0, 32);
            }
        }
    }
}
