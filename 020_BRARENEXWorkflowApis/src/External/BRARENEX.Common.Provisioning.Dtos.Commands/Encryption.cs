/*
 * Decodes the key, IV and cipher text from base64, runs one AES decryption in the platform's
 * default mode with the padding the caller gives, and returns the result as UTF-8 text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// AES decryption of the secrets a provisioning pool keeps (key, IV and text in base64).
    /// </summary>
    public static class Encryption
    {
        public static string DecryptString(string key, string iv, string cipherText, PaddingMode padding)
        {
            // Null or empty cipher text comes back unchanged, before the key or IV is parsed.
            if (string.IsNullOrEmpty(cipherText))
                return cipherText;
            using (var aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(key);
                aes.IV = Convert.FromBase64String(iv);
                aes.Padding = padding;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var bytes = Convert.FromBase64String(cipherText);
                    var plain = decryptor.TransformFinalBlock(bytes, 0, bytes.Length);
                    // Trailing NUL characters are stripped, such as those PaddingMode.Zeros leaves
                    // at the end of the last block.
                    return Encoding.UTF8.GetString(plain).TrimEnd('\0');
                }
            }
        }
    }
}
