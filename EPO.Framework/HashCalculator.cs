using System.Security.Cryptography;
using System.Text;

namespace EPO.Framework
{
    /// <summary>
    /// Hashes that stay the same across processes and runtimes (unlike string.GetHashCode), for
    /// values stored in the database.
    /// </summary>
    public static class HashCalculator
    {
        /// <summary>
        /// The first four bytes of the MD5 of the text's UTF-8 bytes.
        /// </summary>
        public static int TextToInt32(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                return hash[0] | hash[1] << 8 | hash[2] << 16 | hash[3] << 24;
            }
        }
    }
}
