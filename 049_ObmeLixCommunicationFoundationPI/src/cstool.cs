/*
 * Wraps two native exports from cstool.dll, one that fills a caller-sized UTF-16 buffer with a
 * registry base string and one that reads an integer setting. The public static methods call them
 * directly: the string wrapper throws on a zero status, and the server-type check compares the
 * ServerType setting against two enum values.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ObmeLix.CommunicationFoundation.PInvoke.cstool {
    public class cstool
    {
        [DllImport("cstool.dll", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 CstGetRegBaseStringW(
            System.Text.StringBuilder    stringBuffer,
            Int32                        cchBuffer);

        [DllImport("cstool.dll", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern uint CstGetSettingIntW([MarshalAs(UnmanagedType.LPWStr)] string serverName,
                                                     [MarshalAs(UnmanagedType.LPWStr)] string section,
							                         [MarshalAs(UnmanagedType.LPWStr)] string subSection,
                                                     [MarshalAs(UnmanagedType.LPWStr)] string key,
                                               uint exposeDefaultValue
                                                    );

        public static string CstGetRegBaseString() {
	        System.Text.StringBuilder    key = new System.Text.StringBuilder();
	        int status = 0;

            // Capacity is set before the call and passed as the character count, so the native
            // side may write up to 1024 characters.
            key.Capacity = 1024;
            status = CstGetRegBaseStringW(key, key.Capacity);
            // A zero status counts as failure; the exception message is the last Win32 error code
            // as decimal text.
            if (status == 0) {
		        throw new System.ApplicationException(Marshal.GetLastWin32Error().ToString());
            }
            return key.ToString();
        }

        public static uint CstGetServerTypeSettingInt() {
            // Server name, section and subsection go to the native side as null pointers.
            return CstGetSettingIntW( null, null, null, "ServerType", 0);
        }

        public static bool asIsLocalStandaloneOrPrimary() {
	        UInt32 serverType = CstGetServerTypeSettingInt();    
            // The unsigned setting is compared with each enum value cast to int, so only those two
            // exact values give true.
            return (serverType == (int) CstENUM.ServerType.Standalone) || (serverType == (int)CstENUM.ServerType.Primary);
        }
    }
}
