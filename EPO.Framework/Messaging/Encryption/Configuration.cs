using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EPO.Framework.Messaging.Encryption
{
    /// <summary>
    /// Encrypts and decrypts what goes over the network with one key (AES; each block of data
    /// carries its own IV in front).
    /// </summary>
    public class Encryptor
    {
        private readonly byte[] key;

        public Encryptor(byte[] key)
        {
            this.key = key;
        }

        public byte[] Key
        {
            get { return key; }
        }

        public byte[] Encrypt(byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (ICryptoTransform transform = aes.CreateEncryptor())
                {
                    byte[] cipher = transform.TransformFinalBlock(data, 0, data.Length);
                    byte[] result = new byte[aes.IV.Length + cipher.Length];
                    aes.IV.CopyTo(result, 0);
                    cipher.CopyTo(result, aes.IV.Length);
                    return result;
                }
            }
        }

        public byte[] Decrypt(byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform transform = aes.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                }
            }
        }
    }

    /// <summary>
    /// The network (encryption) keys of the message services: as text ("none" or hex), in key
    /// files and as this machine's default (the central setting "NetworkKey").
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// The key of no encryption.
        /// </summary>
        public static byte[] UnEncryptedKey
        {
            get { return new byte[0]; }
        }

        /// <summary>
        /// This machine's network key: the stored central setting (Base64 of a key file, or "none");
        /// no encryption when none is stored.
        /// </summary>
        public static byte[] DefaultEncryptionKey
        {
            get
            {
                string stored = EPOApp.ReadCentralSettings("NetworkKey");
                if (stored == null || stored == "none")
                {
                    return UnEncryptedKey;
                }
                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(stored)))
                {
                    return ReadKeyFromStream(ms, UnEncryptedKey);
                }
            }
        }

        public static bool IsUnEncryptedKey(byte[] key)
        {
            return key == null || key.Length == 0;
        }

        /// <summary>
        /// A key from its text: "none", or 16, 24 or 32 bytes in hex.
        /// </summary>
        public static byte[] StringToKey(string text)
        {
            text = text.Trim();
            if (string.Compare(text, "none", true, CultureInfo.InvariantCulture) == 0)
            {
                return UnEncryptedKey;
            }
            if (text.Length != 32 && text.Length != 48 && text.Length != 64)
            {
                throw new ApplicationException(string.Format("A key is 32, 48 or 64 hex digits or none, not '{0}'", text));
            }
            byte[] key = new byte[text.Length / 2];
            for (int i = 0; i < key.Length; i++)
            {
                key[i] = byte.Parse(text.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return key;
        }

        public static string KeyToString(byte[] key)
        {
            return IsUnEncryptedKey(key) ? "none" : BitConverter.ToString(key).Replace("-", "");
        }

        public static byte[] GenerateKeyFromPassphrase(string passphrase)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(passphrase));
            }
        }

        /// <summary>
        /// Writes a key file: the label (when given) as a "#" comment line, then the key's text.
        /// </summary>
        public static void WriteKeyToStream(Stream stream, string label, byte[] key)
        {
            using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                if (label != null)
                {
                    writer.WriteLine("# {0}", label);
                }
                writer.WriteLine(KeyToString(key));
            }
        }

        /// <summary>
        /// Reads a key file as written by <see cref="WriteKeyToStream"/>; defaultKey when it holds
        /// no key line.
        /// </summary>
        public static byte[] ReadKeyFromStream(Stream stream, byte[] defaultKey)
        {
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length > 0 && !line.StartsWith("#"))
                    {
                        return StringToKey(line);
                    }
                }
            }
            return defaultKey;
        }

        /// <summary>
        /// The encryptor for a key, null for no encryption; current is kept when it has that key.
        /// </summary>
        public static Encryptor GetEncryptor(byte[] key, Encryptor current)
        {
            if (IsUnEncryptedKey(key))
            {
                return null;
            }
            if (current != null && Convert.ToBase64String(current.Key) == Convert.ToBase64String(key))
            {
                return current;
            }
            return new Encryptor(key);
        }
    }
}
