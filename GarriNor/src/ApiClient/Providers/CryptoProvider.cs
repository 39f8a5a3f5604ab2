/*
 * Encrypts and decrypts strings with AES under one key derived when the type loads. Encrypt writes
 * a fresh random IV ahead of the ciphertext and Base64-encodes both. Decrypt splits the first 16
 * bytes off as the IV and decrypts the rest, so each method depends on the other's layout.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GarriNor.ApiClient.Providers
{
    /// <summary>
    /// AES with a key shared with the portal; the random IV leads the Base64 text.
    /// </summary>
    public class CryptoProvider
    {
        /// <summary>
        /// PBKDF2 with 1000 iterations yields 32 bytes, so AES runs with a 256-bit key. The
        /// derivation runs once, and every instance shares the resulting array.
        /// </summary>
        private static readonly byte[] clave = new Rfc2898DeriveBytes("Zalridex.Desktop", Encoding.UTF8.GetBytes("GarriNor.Salt"), 1000).GetBytes(32);

        public string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = clave;
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    // The IV is written into the stream before the CryptoStream wraps it, so it
                    // stays in clear at the front of the output.
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] datos = Encoding.UTF8.GetBytes(plainText);
                        cs.Write(datos, 0, datos.Length);
                    }
                    // ToArray runs after disposing the CryptoStream has flushed the final padded
                    // block; reading the stream before that would drop that block.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public string Decrypt(string cipherText)
        {
            byte[] datos = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = clave;
                // 16 is the AES block and IV size. Input shorter than 16 bytes makes Array.Copy
                // throw, and a wrong key or altered text fails when the padding is removed.
                byte[] iv = new byte[16];
                Array.Copy(datos, iv, iv.Length);
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream(datos, iv.Length, datos.Length - iv.Length))
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
                    return sr.ReadToEnd();
            }
        }
    }
}
