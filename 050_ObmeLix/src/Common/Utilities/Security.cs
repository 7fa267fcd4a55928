/*
 * Wraps a native crypt library so strings can be encrypted to uppercase hex text and decrypted
 * back. Encrypt and Decrypt both call Initialize first, which loads the library once and keeps the
 * result in a static flag. Encrypt passes UTF-8 bytes with the static algorithm and encoding and
 * retries with bigger buffers, then hex-encodes the result. Decrypt reverses the hex and UTF-8
 * steps around the native decryptor.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Common.Utilities
{
	public static class Security
	{
		private static uint encryptedHeaderLength = 64;
		private static Algorithm algo = Algorithm.DEFAULT;
		private static EncodeBase encodeBase = EncodeBase.Base64;

		/// <summary>
		/// Numeric values go to the native call as they are; DEFAULT is -2, NON is -1, and the rest
		/// count up from 0.
		/// </summary>
		public enum Algorithm
		{
			DEFAULT = -2,
			NON,
			ATG,
			DES3_OLD,
			SIMPLE_XOR,
			TNG,
			JOBSCRIPTS,
			DOMAIN_AUTH,
			BAOF,
			DES3_NEW,
			AES128,
			AES192,
			AES256,
			RSA_PKCS1_PADDING
		}

		public enum EncodeBase
		{
			Base10 = 1,
			Base16,
			Base32,
			Base64
		}

		/// <summary>
		/// Native return codes run from -13 up to SUCCESS at 0; only SUCCESS counts as success
		/// here.
		/// </summary>
		public enum ErrorCode
		{
			INVALID_METHOD = -13,
			NOT_INITIALIZED,
			OUT_OF_MEMORY,
			KEY_DENY_HARDCODEKEY,
			KEY_INCOMPATIBLE,
			NO_CHANGE,
			INVALID_SIGNATURE,
			INVALID_BUFFERSIZE,
			EXT_LIB_LOAD_ERR,
			NOT_COMPLAINT,
			NOT_SUPPORTED,
			INV_ARGUMENT,
			FAIL, 
			SUCCESS
		}

		[DllImport("..\\cryptintf.dll", EntryPoint = "CI_EncryptString")]
		static extern ErrorCode Encrypt(Algorithm algo, EncodeBase eb, byte[] input, uint inputLen, byte[] output, ref uint outputLen, ref ErrorInformation err);

		[DllImport("..\\cryptintf.dll", EntryPoint = "CI_DecryptString")]
		static extern ErrorCode Decrypt(byte[] input, uint inputLen, byte[] output, ref uint outputLen, ref ErrorInformation err);

		[DllImport("..\\cryptintf.dll", EntryPoint = "CI_InitLibrary")]
		static extern ErrorCode InitializeLibrary(ref ErrorInformation err);

		/// <summary>
		/// Fixed 129-character inline buffer that the native calls fill with an error message.
		/// </summary>
		private struct ErrorInformation
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
			public string Error;
		}

		/// <summary>
		/// Never thrown directly: it travels as the InnerException of a plain Exception, so callers
		/// must look there for the algorithm, encoding, code and native message.
		/// </summary>
		public class EncryptionDecryptionException : Exception
		{
            public Algorithm Algo { get; set; }
            public EncodeBase EncodeBase { get; set; }
			public ErrorCode Result { get; set; }
			public String ErrorMessage { get; set; }
		}

		private static void ThrowException(ErrorCode result, ErrorInformation information, string msg, params object[] parameters)
		{
			EncryptionDecryptionException ex = new EncryptionDecryptionException();
            ex.Algo = algo;
            ex.EncodeBase = encodeBase;
			ex.Result = result;
			ex.ErrorMessage = information.Error;

			throw new Exception(string.Format(msg, parameters), ex);
		}

        private static void ThrowException(string msg, params object[] parameters)
        {
            throw new Exception(string.Format(msg, parameters));
        }


        private const int MaxTryTimes = 3;
		/// <summary>
		/// Set only after a successful native init; a failed init leaves it false, so the next call
		/// tries again.
		/// </summary>
		private static bool initialized = false;

		private static void Initialize()
		{
			if (initialized)
				return;

			ErrorInformation info = new ErrorInformation();
			ErrorCode ret = InitializeLibrary(ref info);
			if (ret == ErrorCode.SUCCESS)
			{
				initialized = true;
				return;
			}

			ThrowException(ret, info, "Initialize library failed");
		}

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

		private static int HexCharToInt(char ch)
		{
			if (ch >= '0' && ch <= '9')
				return ch - '0';

			if (ch >= 'A' && ch <= 'F')
				return ch - 'A' + 10;

			// Lowercase a-f is rejected here, so only uppercase hex, as produced by IntToHexChar,
			// round-trips.
			ThrowException("Invalid hex char '{0}', it should be 1-10 or A-F", ch);
			return -1;
		}

		private static string EncryptedBytesToString(byte[] data)
		{
			StringBuilder sb = new StringBuilder(data.Length * 2 + 1);
			foreach (byte ch in data)
			{
				sb.Append(IntToHexChar(ch >> 4));
				sb.Append(IntToHexChar(ch & 0xF));
			}

			return sb.ToString();
		}

		private static byte[] StringToEncryptedBytes(string data)
		{
			if (string.IsNullOrEmpty(data))
				return new byte[0];

			if ((data.Length & 1) != 0)
				ThrowException("Invalid length of encrypted string: {0}", data.Length); 

			byte[] result = new byte[data.Length >> 1];
			int index = 0;
			int flag = 0;

			foreach (char ch in data)
			{
				int n = HexCharToInt(ch);
				if (flag == 0)
				{
					// Relies on the fresh array being zero: the high nibble is stored first and
					// the low nibble is then added, e.g. "3F" gives 0x30 + 0xF = 0x3F.
					result[index] += (byte)(n << 4);
					flag++;
				}
				else
				{
					result[index++] += (byte)n;
					flag = 0;
				}
			}
			return result;
		}

		public static string Encrypt(string plain)
		{
			Initialize();

			byte[] by = Encoding.UTF8.GetBytes(plain);
			uint outLength = (uint)by.Length + encryptedHeaderLength;

			ErrorCode ret = ErrorCode.FAIL;
			ErrorInformation info = new ErrorInformation();

            //
            // Failed if try max times
            //
            int nTry = 0;

			// Starting with twice the plain length + encryptedHeaderLength, double the buffer on each try.
            byte[] buf = null;
            
            while(ret != ErrorCode.SUCCESS)
            {
                if (++nTry > MaxTryTimes)
                {
                    ThrowException(ret, info, "Encrypt failed");
                }

                // outLength may have been updated by the previous native call, so a reported size
                // grows the next buffer; for a 3-byte input the first buffer is (3 + 64) * 2 = 134
                // bytes.
                outLength *= 2;
                buf = new byte[outLength];
                ret = Encrypt(algo, encodeBase, by, (uint)by.Length, buf, ref outLength, ref info);
                // A reported length larger than the buffer means the output did not fit, so the
                // loop retries even if the native code said SUCCESS.
                if (outLength > buf.Length)
                    ret = ErrorCode.FAIL;
            }

            byte[] output = new byte[outLength];
            Array.Copy(buf, output, outLength);

            return EncryptedBytesToString(output);
		}

		public static string Decrypt(string ciphertext)
		{
			Initialize();

			byte[] by = StringToEncryptedBytes(ciphertext);
			// The output buffer is sized to the ciphertext bytes; the native call then reports the
			// real plaintext length in outLength, which bounds the UTF-8 decode.
			byte[] output = new byte[by.Length];
			uint outLength = (uint)by.Length;

			ErrorInformation info = new ErrorInformation();
			ErrorCode ret = Decrypt(by, (uint)by.Length, output, ref outLength, ref info);

			if (ret != ErrorCode.SUCCESS)
				ThrowException(ret, info, "Decrypt failed");

			return Encoding.UTF8.GetString(output, 0, (int)outLength);
		}

	}
}
