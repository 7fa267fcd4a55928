/*
 * Encrypts UTF-8 strings into uppercase hex text and decrypts such text back, using the native
 * cryptintf.dll. Both public methods first call Initialize, which runs the native library's init
 * once and remembers success in a static flag. Encrypt calls the native encryptor with a buffer
 * that doubles on each try, up to three tries, then turns the returned bytes into hex. Decrypt
 * turns the hex back into bytes and makes one native call, passing no algorithm or encoding.
 * Native failures are thrown as a plain Exception whose InnerException is an
 * EncryptionDecryptionException holding the error code and the native error text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Common.Utilities
{
    public static class Security
    {
        /// <summary>
        /// Marshalled inline as a fixed ANSI buffer of 129 chars, passed by ref, so the native side
        /// writes its error text into it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        struct ErrorInformation
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
            public string Error;
        };

        public enum Algorithm
        {
            DEFAULT = -2,
            NON = -1,
            ATG = 0,
            DES3_OLD = 1,
            SIMPLE_XOR = 2,
            TNG = 3,
            JOBSCRIPTS = 4,
            DOMAIN_AUTH = 5,
            BAOF = 6,
            DES3_NEW = 7,
            AES128 = 8,
            AES192 = 9,
            AES256 = 10,
            RSA_PKCS1_PADDING = 11
        }

        public enum EncodeBase
        {
            Base10 = 1,
            Base16 = 2,
            Base32 = 3,
            Base64 = 4
        }

        /// <summary>
        /// Native return codes: SUCCESS is 0 and every failure is negative.
        /// </summary>
        public enum ErrorCode
        {
            INVALID_METHOD = -13,
            NOT_INITIALIZED = -12,
            OUT_OF_MEMORY = -11,
            KEY_DENY_HARDCODEKEY = -10,
            KEY_INCOMPATIBLE = -9,
            NO_CHANGE = -8,
            INVALID_SIGNATURE = -7,
            INVALID_BUFFERSIZE = -6,
            EXT_LIB_LOAD_ERR = -5,
            NOT_COMPLAINT = -4,
            NOT_SUPPORTED = -3,
            INV_ARGUMENT = -2,
            FAIL = -1,
            SUCCESS = 0
        }

        /// <summary>
        /// Never thrown by itself; ThrowException attaches it as the InnerException of the
        /// Exception it throws.
        /// </summary>
        public class EncryptionDecryptionException : Exception
        {
            public Algorithm Algo { get; set; }

            public EncodeBase EncodeBase { get; set; }

            public ErrorCode Result { get; set; }

            public string ErrorMessage { get; set; }

            public EncryptionDecryptionException() { }
        }

        [DllImport(@"..\cryptintf.dll", EntryPoint = "CI_EncryptString")]
        extern static ErrorCode Encrypt(Algorithm algo, EncodeBase eb, byte[] input, uint inputLen, byte[] output, ref uint outputLen, ref ErrorInformation err);

        [DllImport(@"..\cryptintf.dll", EntryPoint = "CI_DecryptString")]
        extern static ErrorCode Decrypt(byte[] input, uint inputLen, byte[] output, ref uint outputLen, ref ErrorInformation err);

        [DllImport(@"..\cryptintf.dll", EntryPoint = "CI_InitLibrary")]
        extern static ErrorCode InitializeLibrary(ref ErrorInformation err);

        /// <summary>
        /// Number of native Encrypt calls allowed before Encrypt gives up.
        /// </summary>
        private const int MaxTryTimes = 3;
        /// <summary>
        /// Added to the input length to form the first size guess, which is doubled before the
        /// first call.
        /// </summary>
        private static uint encryptedHeaderLength = 64;
        private static Algorithm algo = Algorithm.DEFAULT;
        private static EncodeBase encodeBase = EncodeBase.Base64;
        /// <summary>
        /// Set only when the native init returns SUCCESS, so a failed init is attempted again on
        /// the next call.
        /// </summary>
        private static bool initialized;

        /// <summary>
        /// The outer message comes from msg and parameters; the inner exception records the current
        /// static algorithm, encoding, result code and native error text.
        /// </summary>
        private static void ThrowException(ErrorCode result, ErrorInformation information, string msg, params object[] parameters)
        {
            EncryptionDecryptionException ende = new EncryptionDecryptionException();
            ende.Algo = algo;
            ende.EncodeBase = encodeBase;
            ende.Result = result;
            ende.ErrorMessage = information.Error;
            throw new Exception(String.Format(msg, parameters), ende);
        }

        private static void ThrowException(string msg, params object[] parameters)
        {
            throw new Exception(String.Format(msg, parameters));
        }

        private static void Initialize()
        {
            if (initialized) return;
            ErrorInformation err = default(ErrorInformation);
            ErrorCode result = InitializeLibrary(ref err);
            if (result == ErrorCode.SUCCESS)
            {
                initialized = true;
                return;
            }
            ThrowException(result, err, "Initialize library failed");
        }

        /// <summary>
        /// Maps 0–9 to '0'–'9' and 10–15 to uppercase 'A'–'F'; for example 11 gives 'B'.
        /// </summary>
        private static char IntToHexChar(int hex)
        {
            if (hex < 0 || hex > 15)
            {
                ThrowException("Invalid hex number {0}, it should be between 0 and 15", hex);
            }
            if (hex < 10)
            {
                return (char)('0' + hex);
            }
            return (char)('A' + hex - 10);
        }

        /// <summary>
        /// Only digits and uppercase A–F are accepted, so a lowercase 'a' throws.
        /// </summary>
        private static int HexCharToInt(char ch)
        {
            if (ch >= '0' && ch <= '9') return ch - '0';
            if (ch < 'A' || ch > 'F')
            {
                ThrowException("Invalid hex char '{0}', it should be 1-10 or A-F", ch);
            }
            return ch - 'A' + 10;
        }

        /// <summary>
        /// Writes each byte as two hex chars, high nibble first, so 0x3C becomes "3C"; an empty
        /// array gives an empty string.
        /// </summary>
        private static string EncryptedBytesToString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 2 + 1);
            foreach (byte b in data)
            {
                sb.Append(IntToHexChar(b >> 4));
                sb.Append(IntToHexChar(b & 0x0f));
            }
            return sb.ToString();
        }

        private static byte[] StringToEncryptedBytes(string data)
        {
            // Null or empty text decodes to an empty array; odd-length text throws because every
            // byte needs two chars.
            if (String.IsNullOrEmpty(data)) return new byte[0];
            if ((data.Length & 1) != 0)
            {
                ThrowException("Invalid length of encrypted string: {0}", data.Length);
            }
            // The new array starts zeroed, so the += below works as a plain assignment.
            byte[] bytes = new byte[data.Length >> 1];
            int byteIndex = 0;
            int take = 0;
            foreach (char ch in data)
            {
                // For "3C": '3' stores 3<<4 = 0x30, then 'C' adds 12 to give 0x3C and moves to the
                // next byte.
                int bits = HexCharToInt(ch);
                if (take == 0)
                {
                    bytes[byteIndex] += (byte)(bits << 4);
                    ++take;
                }
                else
                {
                    bytes[byteIndex++] += (byte)bits;
                    take = 0;
                }
            }
            return bytes;
        }

        public static string Encrypt(string plain)
        {
            Initialize();
            byte[] input = Encoding.UTF8.GetBytes(plain);
            // For a 10-byte input the guess is 74, so the tries use buffers of 148, 296 and 592
            // bytes.
            uint outputLen = (uint)input.Length + encryptedHeaderLength;
            ErrorCode result = ErrorCode.FAIL;
            ErrorInformation err = default(ErrorInformation);
            int tryTimes = 0;
            byte[] tmp = null;
            while (result != ErrorCode.SUCCESS)
            {
                // Reached before a fourth call; the last result and native error text are
                // reported.
                if (++tryTimes > MaxTryTimes)
                {
                    ThrowException(result, err, "Encrypt failed");
                }
                outputLen *= 2;
                tmp = new byte[outputLen];
                // On return the native side sets outputLen to the length it wrote or needs.
                result = Encrypt(algo, encodeBase, input, (uint)input.Length, tmp, ref outputLen, ref err);
                // A reported size larger than the buffer is doubled on the next pass, because
                // outputLen now holds that size.
                if (outputLen > tmp.Length)
                {
                    // Force to retry.
                    result = ErrorCode.FAIL;
                }
            }
            // Trims the buffer to the length the native call reported.
            byte[] output = new byte[outputLen];
            Array.Copy(tmp, output, outputLen);
            return EncryptedBytesToString(output);
        }

        public static string Decrypt(string ciphertext)
        {
            Initialize();
            byte[] data = StringToEncryptedBytes(ciphertext);
            // The output buffer is as long as the decoded input, and the native call may shrink
            // outputLen.
            byte[] output = new byte[data.Length];
            uint outputLen = (uint)data.Length;
            ErrorInformation err = default(ErrorInformation);
            ErrorCode result = Decrypt(data, (uint)data.Length, output, ref outputLen, ref err);
            if (result != ErrorCode.SUCCESS)
            {
                ThrowException(result, err, "Decrypt failed");
            }
            // Only the first outputLen bytes are decoded as UTF-8.
            return Encoding.UTF8.GetString(output, 0, (int)outputLen);
        }
    }
}
