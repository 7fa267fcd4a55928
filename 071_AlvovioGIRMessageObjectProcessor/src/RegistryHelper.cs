/*
 * Tests whether a registry key exists in the 64-bit view by opening it with KEY_READ plus
 * KEY_WOW64_64KEY through Advapi32.
 */
using System;
using System.Runtime.InteropServices;

namespace Alvovio.GIR.MessageObjectProcessor
{
	public class RegistryHelper
	{
		[DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		static extern uint RegOpenKeyEx (
						UIntPtr hKey,
						string lpSubKey,
						uint ulOptions,
						int samDesired,
						out IntPtr phkResult);

		[DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern uint RegCloseKey (IntPtr hKey);

		public static bool IsWOW64KeyExist(UIntPtr rootKey, string keyPath)
		{
			const int KEY_READ = 0x20019;
			const int KEY_WOW64_64KEY = 0x0100;
			bool found = false;
			IntPtr phkResult = System.IntPtr.Zero;
			uint bytes = RegOpenKeyEx(rootKey, keyPath, 0, KEY_READ | KEY_WOW64_64KEY, out phkResult);
			// Any handle is closed before the status is checked, so the key is never left open.
			if (phkResult != System.IntPtr.Zero)
			{
				RegCloseKey(phkResult);
				phkResult = System.IntPtr.Zero;
			}
			// RegOpenKeyEx returns 0 on success; any other code, for example 2 for a missing key,
			// gives false.
			if (bytes == 0)
			{
				found = true;
			}
			return found;
		}
	}
}
