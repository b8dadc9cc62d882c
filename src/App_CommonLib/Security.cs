/*
 * Encrypts and decrypts UTF-8 text with AES under a 32-byte key hashed from a passphrase. Encrypt
 * emits Base64 of a random IV followed by the ciphertext, and Decrypt splits that prefix off
 * again, so both sides must agree on the passphrase and this layout.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace App_CommonLib
{
    public static class Security
    {
        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                // SHA-256 always gives 32 bytes, so a passphrase of any length yields an AES-256
                // key.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            return aes;
        }

        public static string Encrypt(string text, string key)
        {
            using (Aes aes = CreateAes(key))
            using (MemoryStream output = new MemoryStream())
            {
                // Aes.Create has already picked a random IV; writing it first, unencrypted, lets
                // Decrypt recover it.
                output.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    crypto.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string Decrypt(string text, string key)
        {
            byte[] bytes = Convert.FromBase64String(text);
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.IV.Length];
                // The first 16 bytes, AES's block size, are the IV; the rest is the ciphertext
                // handed to TransformFinalBlock.
                Array.Copy(bytes, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(bytes, iv.Length, bytes.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
