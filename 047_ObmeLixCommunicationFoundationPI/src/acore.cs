/*
 * Calls one exported function from a native library under the Program Files folder, loading the
 * library on each call and freeing it afterwards. The struct is the buffer that function reads and
 * fills through a ref parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.CommunicationFoundation.PInvoke.ACore
{
	public static class ACore
	{
		[DllImport("kernel32.dll")]
		static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string path);
		[DllImport("kernel32.dll")]
		static extern IntPtr GetProcAddress(IntPtr lib, [MarshalAs(UnmanagedType.LPStr)] string funcName);
		[DllImport("kernel32.dll")]
		static extern bool FreeLibrary(IntPtr lib);

		delegate int AlertGetSMTPConfigInfo_d([MarshalAs(UnmanagedType.LPStr)] string serverName, ref SMTP_CONFIG_INFO info);

		/// <summary>
		/// Resolved once, when the class is first used.
		/// </summary>
		static readonly string path = System.IO.Path.Combine(Microsoft.VisualBasic.FileIO.SpecialDirectories.ProgramFiles, @"ALROREN\SharedComponents\Alert\acore.dll");

		public static int AlertGetSMTPConfigInfo([MarshalAs(UnmanagedType.LPStr)] string serverName, ref SMTP_CONFIG_INFO info)
		{
			var lib = LoadLibrary(path);
			// The export's address is wrapped in a delegate so the dynamically loaded function can
			// be called like a managed method.
			var invoker = (AlertGetSMTPConfigInfo_d)Marshal.GetDelegateForFunctionPointer(GetProcAddress(lib, "AlertGetSMTPConfigInfo"), typeof(AlertGetSMTPConfigInfo_d));
			var retVal = invoker(serverName, ref info);
			// The delegate is not cached, so every call loads the library again.
			FreeLibrary(lib);
			return retVal;
		}
	}
	/// <summary>
	/// Sequential ANSI layout gives four consecutive 256-byte character buffers, 1024 bytes in all.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct SMTP_CONFIG_INFO
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string Sender;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string Subject;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string Server;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string Reserved;

	}
}
