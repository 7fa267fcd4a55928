/*
 * Wraps a native library reached through P/Invoke to turn strings into encrypted text and back.
 * Both public methods first call Initialize, which initializes the library once per process.
 * Encrypt sends the UTF-8 bytes of the text to the native encrypt entry point, retrying with
 * larger buffers, and renders the result as uppercase hex. Decrypt parses that hex back into
 * bytes, makes one native decrypt call and decodes the output as UTF-8. Native failures become an
 * Exception whose inner EncryptionDecryptionException carries the error code, algorithm, encoding
 * and the library's error text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Common.Utilities
{
    /// <summary>
    /// This class is imported from PellaRa algorithm library. It is a wrapper for invocation of cryptintf.dll
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// Marshalled as a fixed 129-character ANSI buffer inside the struct, which the native
        /// calls fill with an error message.
        /// </summary>
        [StructLayout ( LayoutKind.Sequential, CharSet = CharSet.Ansi )]
        private struct ErrorInformation
        {
            [MarshalAs ( UnmanagedType.ByValTStr, SizeConst = 129 )]
            public String Error;
        };

        /// <summary>
        /// Native status codes: zero is success, and every failure is negative.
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
        };

        public enum EncodeBase
        {
            Base10 = 1,
            Base16,
            Base32,
            Base64,
        };


        /// <summary>
        /// Upper bound on Encrypt attempts; each attempt doubles the output buffer.
        /// </summary>
        private const int MaxTryTimes = 3;

        /// <summary>
        /// Extra bytes added to the input length when sizing the first Encrypt buffer.
        /// </summary>
        static uint encryptedHeaderLength = 64;
        /// <summary>
        /// Passed to every native Encrypt call and copied into exceptions; the native Decrypt takes
        /// neither.
        /// </summary>
        static Algorithm algo = Algorithm.DEFAULT;
        static EncodeBase encodeBase = EncodeBase.Base64;



        #region interop declaration

        /// <summary>
        /// CI_EncryptString
        /// algo: use Algorithm.DEFAULT
        /// EncodeBase: use EncodeBase.Base64
        /// 
        /// use this api by P/Invoke way, mixed way has many unnecessary impact
        ///  in term of consistency.
        ///  
        /// </summary>
        [DllImport ( "..\\cryptintf.dll", EntryPoint = "CI_EncryptString", CallingConvention = CallingConvention.StdCall )]
        static extern
        ErrorCode Encrypt ( Algorithm algo, EncodeBase encodeBase, byte[] input, uint inputLen, byte[] output, ref uint outputLen, ref ErrorInformation err );




        /// <summary>
        /// use this api by P/Invoke way, mixed way has many unnecessary impact
        ///  in term of consistency.
        /// </summary>
        [DllImport ( "..\\cryptintf.dll", EntryPoint = "CI_DecryptString", CallingConvention = CallingConvention.StdCall )]
        static extern
            ErrorCode Decrypt ( byte[] input, uint inputLen, byte[] output, ref uint outputLen, ref ErrorInformation err );

        [DllImport ( "..\\cryptintf.dll", EntryPoint = "CI_InitLibrary", CallingConvention = CallingConvention.StdCall )]
        static extern
            ErrorCode InitializeLibrary ( ref ErrorInformation err );

        #endregion

        //wrap exception
        public class EncryptionDecryptionException : Exception
        {
            public Algorithm Algo { get; set; }

            public EncodeBase EncodeBase { get; set; }

            public ErrorCode Result { get; set; }

            public string ErrorMessage { get; set; }
        }

        /// <summary>
        /// Puts the native details into an EncryptionDecryptionException and throws it as the inner
        /// exception of a plain Exception with the formatted message, so callers must read
        /// InnerException to get the error code.
        /// </summary>
        private static void ThrowException ( ErrorCode result, ErrorInformation information, string msg, params object[] parameters )
        {
            EncryptionDecryptionException ex = new EncryptionDecryptionException ();
            ex.Algo = algo;
            ex.EncodeBase = encodeBase;
            ex.Result = result;
            ex.ErrorMessage = information.Error;
            throw new Exception ( String.Format ( msg, parameters ), ex );
        }

        private static void ThrowException ( string msg, params object[] parameters )
        {
            throw new Exception ( string.Format ( msg, parameters ) );
        }

        /// <summary>
        /// Set only after a successful native initialization, so after a failed attempt the next
        /// Encrypt or Decrypt tries again.
        /// </summary>
        static bool initialized = false;

        private static void Initialize ()
        {
            if ( initialized )
                return;

            ErrorInformation err = new ErrorInformation ();
            ErrorCode result = InitializeLibrary ( ref err );
            if ( result == ErrorCode.SUCCESS ) {
                initialized = true;
                return;
            }

            ThrowException ( result, err, "Initialize library failed" );
        }

        /// <summary>
        /// Maps 0-9 to '0'-'9' and 10-15 to uppercase 'A'-'F'; for example, 11 gives 'B'.
        /// </summary>
        private static char IntToHexChar ( int hex )
        {
            if ( hex < 0 || hex > 0xF )
                ThrowException ( "Invalid hex number {0}, it should be between 0 and 15", hex );

            if ( hex < 0xA )
                return (char)( '0' + hex );
            else
                return (char)( 'A' + hex - 0xA );
        }

        /// <summary>
        /// Accepts only digits and uppercase A-F, so lowercase hex input makes Decrypt throw.
        /// </summary>
        private static int HexCharToInt ( char ch )
        {
            if ( ch >= '0' && ch <= '9' )
                return ch - '0';
            else if ( ch >= 'A' && ch <= 'F' ) {
                return ch - 'A' + 10;
            }

            ThrowException ( "Invalid hex char '{0}', it should be 1-10 or A-F", ch );
            return 0;  // nerver get here, just make comipler happy
        }

        /// <summary>
        /// Writes two characters per byte, high nibble first: byte 0x3C becomes "3C".
        /// </summary>
        private static string EncryptedBytesToString ( byte[] data )
        {
            StringBuilder sb = new StringBuilder ( data.Length * 2 + 1 );
            foreach ( byte b in data ) {
                sb.Append ( IntToHexChar ( b >> 4 ) );
                sb.Append ( IntToHexChar ( b & 0xF ) );
            }

            return sb.ToString ();
        }

        /// <summary>
        /// Null or empty text yields an empty array, and an odd length throws. Each pair of
        /// characters fills one byte, the first as the high nibble: "3C" gives 3 &lt;&lt; 4 = 48,
        /// then 48 + 12 = 60. The += works because a new array starts zeroed.
        /// </summary>
        private static byte[] StringToEncryptedBytes ( string data )
        {
            if ( string.IsNullOrEmpty ( data ) )
                return new byte[0];

            if ( ( data.Length & 1 ) != 0 )
                ThrowException ( "Invalid length of encrypted string: {0}", data.Length );

            byte[] buffer = new byte[data.Length >> 1];
            int index = 0;
            int flag = 0;
            foreach ( char ch in data ) {
                int val = HexCharToInt ( ch );
                if ( flag == 0 ) {
                    buffer[index] += (byte)( val << 4 );
                    ++flag;
                }
                else {
                    buffer[index++] += (byte)( val );
                    flag = 0;
                }
            }

            return buffer;
        }


        /// <summary>
        /// Return encrypted string as hex text.
        /// use this way because it is service to service,
        /// if using mix way, it means mixed use managed and unmanaged interop layer, performance decrease 
        /// </summary>
        public static string Encrypt ( string plain )
        {
            Initialize ();

            byte[] plainBytes = System.Text.Encoding.UTF8.GetBytes ( plain );
            // The start size is the input length plus the header allowance, and the loop doubles
            // it before each call. A 3-byte input therefore gets 134 bytes, then 268, then 536, as
            // long as the native call leaves the length unchanged; since outputBufferLength is
            // passed by ref, the next attempt doubles whatever value the native call left there.
            UInt32 outputBufferLength = (UInt32)plainBytes.Length + encryptedHeaderLength;

            ErrorCode result = ErrorCode.FAIL;
            ErrorInformation err = new ErrorInformation ();
            int retryTime = 0;
            byte[] temp = null;
            while ( result != ErrorCode.SUCCESS ) {
                // The fourth pass throws with the last native result and error text.
                if ( ++retryTime > MaxTryTimes )
                    ThrowException ( result, err, "Encrypt failed" );

                outputBufferLength = 2 * outputBufferLength;
                temp = new byte[outputBufferLength];
                result = Encrypt ( algo, encodeBase, plainBytes, (uint)plainBytes.Length, temp, ref outputBufferLength, ref err );
                // A reported length beyond the buffer counts as failure, so the copy below never
                // reads past the end of temp.
                if ( outputBufferLength > temp.Length )
                    result = ErrorCode.FAIL;
            }

            // Keeps only the bytes the native call reported, then hex-encodes them.
            byte[] data = new byte[outputBufferLength];
            Array.Copy ( temp, data, outputBufferLength );

            return EncryptedBytesToString ( data );
        }

        public static string Decrypt ( string ciphertext )
        {
            Initialize ();

            byte[] encryptedBytes = StringToEncryptedBytes ( ciphertext );

            // The output buffer is the size of the ciphertext bytes and there is no retry, so
            // decryption must not produce more bytes than it consumed; an empty ciphertext still
            // reaches the native call with zero length.
            byte[] output = new byte[encryptedBytes.Length];
            uint outputBufferLength = (uint)encryptedBytes.Length;   // must be provided

            ErrorInformation err = new ErrorInformation ();
            ErrorCode result = Decrypt ( encryptedBytes, (uint)encryptedBytes.Length, output, ref outputBufferLength, ref err );
            if ( result != ErrorCode.SUCCESS )
                ThrowException ( result, err, "Decrypt failed" );

            // Decodes only the length the native call reported, dropping any unused buffer bytes.
            return Encoding.UTF8.GetString ( output, 0, (int)outputBufferLength );
        }
    }
}
