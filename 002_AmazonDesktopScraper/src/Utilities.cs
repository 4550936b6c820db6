/*
 * Protects stored text with a passphrase and makes a machine identifier. Encrypt derives an AES
 * key and an HMAC-SHA256 key from the phrase and a random salt with PBKDF2. It writes salt, IV,
 * cipher text and a MAC over those three, all in base64. Decrypt splits that layout, checks the
 * MAC before decrypting, and gives an empty string on any mismatch or error. MakeInstallationID
 * hashes the machine name with processor and board values read through WMI.
 */
using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace AmazonDesktopScraper
{
    public static class Utilities
    {
        /// <summary>
        /// The storage encoding of the tokens saved to the settings: base64 of salt, IV, the AES
        /// cipher text and its HMAC, with keys made from the phrase.
        /// </summary>
        public static string Encrypt(string text, string phrase)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }

            using (Aes aes = Aes.Create())
            using (HMACSHA256 hmac = MakeKeys(phrase, salt, aes))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                // Layout: 16-byte salt, 16-byte IV, cipher text padded to whole 16-byte blocks,
                // then the 32-byte MAC. A 5-byte text gives 16+16+16+32 = 80 bytes, or 108 base64
                // characters.
                byte[] body = salt.Concat(aes.IV).Concat(encryptor.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
                return Convert.ToBase64String(body.Concat(hmac.ComputeHash(body)).ToArray());
            }
        }

        /// <summary>
        /// Gives back what Encrypt wrote under the same phrase, else an empty string.
        /// </summary>
        public static string Decrypt(string text, string phrase)
        {
            try
            {
                byte[] data = Convert.FromBase64String(text);
                // The last 32 bytes are the MAC. The rest is salt, IV and cipher text, and its
                // first 16 bytes are the salt used to derive the keys again.
                byte[] body = data.Take(data.Length - 32).ToArray();

                using (Aes aes = Aes.Create())
                using (HMACSHA256 hmac = MakeKeys(phrase, body.Take(16).ToArray(), aes))
                {
                    // A wrong phrase or changed data fails this check and returns empty before any
                    // decryption is tried.
                    if (!hmac.ComputeHash(body).SequenceEqual(data.Skip(body.Length)))
                    {
                        return string.Empty;
                    }
                    aes.IV = body.Skip(16).Take(16).ToArray();
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(body, 32, body.Length - 32));
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static HMACSHA256 MakeKeys(string phrase, byte[] salt, Aes aes)
        {
            // Both keys come from one PBKDF2 stream at 10000 iterations: the first 32 bytes are
            // the AES key, the next 32 the HMAC key. Encrypt and Decrypt agree only because both
            // come through here in this order.
            using (Rfc2898DeriveBytes keys = new Rfc2898DeriveBytes(phrase, salt, 10000))
            {
                aes.Key = keys.GetBytes(32);
                return new HMACSHA256(keys.GetBytes(32));
            }
        }

        /// <summary>
        /// Identifies this installation's machine: a hash of its name, processor and board.
        /// </summary>
        public static string MakeInstallationID()
        {
            StringBuilder machine = new StringBuilder(Environment.MachineName);
            foreach (string query in new[] { "SELECT ProcessorId FROM Win32_Processor", "SELECT SerialNumber FROM Win32_BaseBoard" })
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                {
                    foreach (ManagementBaseObject item in searcher.Get())
                    {
                        foreach (PropertyData property in item.Properties)
                        {
                            // Each property value of each returned WMI object is appended after a
                            // bar, in query order.
                            machine.Append('|').Append(property.Value);
                        }
                    }
                }
            }

            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(machine.ToString()))).Replace("-", string.Empty);
            }
        }
    }
}
