/*
 * Encrypts and decrypts strings through a native library and carries ciphertext as uppercase
 * hexadecimal text. Every public call first runs Initialize, which calls the library's init and
 * records success in a static flag; a failed init throws and is tried again on the next call.
 * Encrypt converts the text to UTF-8 bytes, retries the native call with a growing output buffer
 * and hex-encodes the bytes written. Decrypt hex-decodes, calls the native side and reads the
 * result back as UTF-8. Failures throw a plain Exception whose inner EncryptionDecryptionException
 * holds the algorithm, encoding, error code and native message.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Common.Utilities
{
    public static class Security
    {
        public enum EncodeBase
        {
            Base10 = 1,
            Base16 = 2,
            Base32 = 3,
            Base64 = 4
        }

        public enum Algorithm
        {
            DEFAULT = -2,
            NON = -1,
            ATG = 0,
            DES3_OLD = 1,            // 3DES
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
        /// A fixed inline buffer of 129 ANSI chars that the native side fills with error text.
        /// ByValTStr reserves room for the terminator, so at most 128 chars come back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct ErrorInformation
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
            public string Error;
        }

        [DllImport("..\\cryptintf.dll", EntryPoint = "CI_EncryptString")]
        private static extern ErrorCode Encrypt(
            Algorithm algo,
            EncodeBase encodeBase,
            byte[] input,
            uint inputLen,
            byte[] output,
            ref uint outputLen,
            ref ErrorInformation err);

        [DllImport("..\\cryptintf.dll", EntryPoint = "CI_DecryptString")]
        private static extern ErrorCode Decrypt(
            byte[] input,
            uint inputLen,
            byte[] output,
            ref uint outputLen,
            ref ErrorInformation err);

        [DllImport("..\\cryptintf.dll", EntryPoint = "CI_InitLibrary")]
        private static extern ErrorCode InitializeLibrary(ref ErrorInformation err);

        private const int MaxTryTimes = 3;
        /// <summary>
        /// Spare room added to the plain length before Encrypt first doubles it.
        /// </summary>
        private static uint encryptedHeaderLength = 64;
        private static Algorithm algo = Algorithm.DEFAULT;
        private static EncodeBase encodeBase = EncodeBase.Base64;

        public class EncryptionDecryptionException : Exception
        {
            public Algorithm Algo
            {
                get;
                set;
            }

            public EncodeBase EncodeBase
            {
                get;
                set;
            }

            public ErrorCode Result
            {
                get;
                set;
            }

            public string ErrorMessage
            {
                get;
                set;
            }
        }

        /// <summary>
        /// The detail object goes in as the inner exception, so a caller reading only Message sees
        /// just the formatted msg.
        /// </summary>
        private static void ThrowException(ErrorCode result,
                                           ErrorInformation information,
                                           string msg,
                                           params object[] parameters)
        {
            EncryptionDecryptionException exception = new EncryptionDecryptionException();
            exception.Algo = algo;
            exception.EncodeBase = encodeBase;
            exception.Result = result;
            exception.ErrorMessage = information.Error;

            throw new Exception(string.Format(msg, parameters), exception);
        }

        private static void ThrowException(string msg,
                                           params object[] parameters)
        {
            throw new Exception(string.Format(msg, parameters));
        }

        private static bool initialized;

        private static void Initialize()
        {
            if (initialized)
            {
                return;
            }

            ErrorInformation err = new ErrorInformation();
            ErrorCode result = InitializeLibrary(ref err);
            if (ErrorCode.SUCCESS == result)
            {
                initialized = true;
                return;
            }

            ThrowException(result, err, "Initialize library failed");
        }

        /// <summary>
        /// Accepts 0 to 15 and returns uppercase digits; for example, 11 gives 'A' + 1 = 'B'.
        /// Anything else throws.
        /// </summary>
        private static char IntToHexChar(int hex)
        {
            if (hex < 0 || hex > 0xF)
            {
                ThrowException("Invalid hex number {0}, it should be between 0 and 15", hex);
            }

            if (hex < 10)
            {
                return (char)('0' + hex);
            }
            else
            {
                return (char)('A' + hex - 10);
            }
        }

        /// <summary>
        /// Only digits and uppercase A to F are accepted; lowercase letters throw, so hex text must
        /// keep the case EncryptedBytesToString produces. The final return is never reached after
        /// the throw.
        /// </summary>
        private static int HexCharToInt(Char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                return ch - '0';
            }
            else if (ch >= 'A' && ch <= 'F')
            {
                return ch - 'A' + 10;
            }

            ThrowException("Invalid hex char '{0}', it should be 1-10 or A-F", ch);
            return 0;
        }

        /// <summary>
        /// Each byte becomes two chars, high nibble first, so 0x3C gives "3C". An empty array gives
        /// an empty string.
        /// </summary>
        private static string EncryptedBytesToString(byte[] data)
        {
            StringBuilder builder = new StringBuilder(data.Length * 2 + 1);
            foreach (byte one in data)
            {
                builder.Append(IntToHexChar(one >> 4));
                builder.Append(IntToHexChar(one & 0x0F));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Null or empty input gives an empty array, and an odd length throws before any char is
        /// read.
        /// </summary>
        private static byte[] StringToEncryptedBytes(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return new byte[0];
            }

            if ((data.Length & 1) != 0)
            {
                ThrowException("Invalid length of encrypted string: {0}", data.Length);
            }

            byte[] encryptedData = new byte[data.Length >> 1];

            int index = 0;
            int iHigh = 0;
            foreach (char one in data)
            {
                int iValue = HexCharToInt(one);
                // Relies on the new array starting at zero. For "3C" the first char adds 3 << 4 =
                // 0x30, the second adds 0xC to give 0x3C, and only then does index move on.
                if (0 == iHigh)
                {
                    encryptedData[index] += (byte)(iValue << 4);
                    iHigh += 1;
                }
                else
                {
                    encryptedData[index++] += (byte)(iValue);
                    iHigh = 0;
                }
            }

            return encryptedData;
        }

        /// <summary>
        /// For "abc" (3 UTF-8 bytes) the first buffer is (3 + 64) * 2 = 134 bytes. The native call
        /// writes the real length back into outputLength. A failure, or a reported length larger
        /// than the buffer, starts another pass that doubles that value. The fourth pass throws, so
        /// the native side runs at most three times. Only the reported length is copied out and
        /// hex-encoded.
        /// </summary>
        public static string Encrypt(string plain)
        {
            Initialize();

            byte[] d = Encoding.UTF8.GetBytes(plain);
            uint outputLength = (uint)d.Length + encryptedHeaderLength;
            ErrorCode result = ErrorCode.FAIL;
            ErrorInformation information = new ErrorInformation();

            int iTryCount = 0;
            byte[] output = null;
            while (ErrorCode.SUCCESS != result)
            {
                if (++iTryCount > MaxTryTimes)
                {
                    ThrowException(result, information, "Encrypt failed");
                }

                outputLength *= 2;
                output = new byte[outputLength];
                result = Encrypt(algo, encodeBase, d, (uint)d.Length, output, ref outputLength, ref information);

                if (outputLength > output.Length)
                {
                    result = ErrorCode.FAIL;
                }
            }

            byte[] outputFinal = new byte[outputLength];
            System.Array.Copy(output, outputFinal, outputLength);
            return EncryptedBytesToString(outputFinal);
        }

        /// <summary>
        /// The output buffer is as long as the ciphertext bytes, and that size goes in through
        /// decryptedLength. The native call replaces it with the plain length, which bounds the
        /// UTF-8 decode. Empty ciphertext still reaches the native call as zero-length arrays.
        /// </summary>
        public static string Decrypt(string ciphertext)
        {
            Initialize();

            byte[] encryptedBytes = StringToEncryptedBytes(ciphertext);
            byte[] decryptedBytes = new byte[encryptedBytes.Length];
            uint decryptedLength = (uint)encryptedBytes.Length;
            ErrorInformation err = new ErrorInformation();
            ErrorCode result = Decrypt(encryptedBytes, (uint)encryptedBytes.Length, decryptedBytes, ref decryptedLength, ref err);
            if (ErrorCode.SUCCESS != result)
            {
                ThrowException(result, err, "Decrypt failed");
            }

            return Encoding.UTF8.GetString(decryptedBytes, 0, (int)decryptedLength);
        }
    }
}
