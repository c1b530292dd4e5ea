// Stand-in for the video SDK's Crypto class: AES encryption of a text with a key derived from the
// key text; a random IV is stored in front of the cipher text, and the whole is Base64.
using System;
using System.Security.Cryptography;
using System.Text;

namespace VideoOS.SDK
{
    public class Crypto
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("VideoOS.SDK.Crypto");

        public string Encrypt(string text, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        /// <summary>
        /// An empty text gives an empty text; text that was not made by Encrypt with this key throws.
        /// </summary>
        public string Decrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, Salt, 1000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }
    }
}
