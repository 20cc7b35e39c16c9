/*
 * Encrypts every value with AES before it reaches PlayerPrefs. Ints are kept as their decimal
 * text, and all strings, including the base class's JSON, pass through the overridden GetString
 * and SetString. Each stored string is the Base64 of a 16-byte IV followed by the ciphertext,
 * under a key hashed once from a fixed text.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Root
{
    /// <summary>
    /// Keeps every value in PlayerPrefs as an AES-encrypted string, so the saved file doesn't show it.
    /// </summary>
    public class SecurePlayerPrefsModule : PlayerPrefsModule
    {
        private static readonly byte[] cipherKey = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Root.SecurePlayerPrefsModule"));

        public SecurePlayerPrefsModule(IJsonService jsonService) : base(jsonService)
        {
        }

        public override int GetInt(string key, int defaultValue)
        {
            string value = GetString(key);
            // int.Parse throws if the decrypted text is not a whole number.
            return value == null ? defaultValue : int.Parse(value);
        }

        public override void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        protected override string GetString(string key)
        {
            string value = base.GetString(key);
            if (value == null)
            {
                return null;
            }
            byte[] data = Convert.FromBase64String(value);
            using (Aes aes = Aes.Create())
            {
                // The first 16 bytes are the IV that SetString wrote. The rest is decrypted with
                // Aes's default CBC mode and PKCS7 padding.
                byte[] plain = aes.CreateDecryptor(cipherKey, data.Take(16).ToArray()).TransformFinalBlock(data, 16, data.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }

        protected override void SetString(string key, string value)
        {
            byte[] plain = Encoding.UTF8.GetBytes(value);
            using (Aes aes = Aes.Create())
            {
                aes.Key = cipherKey;
                // Aes.Create gives a new random IV on each call, so the same value encrypts
                // differently every time. That is why the IV is stored in front of the ciphertext
                // for GetString.
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                base.SetString(key, Convert.ToBase64String(aes.IV.Concat(cipher).ToArray()));
            }
        }
    }
}
