/*
 * Declares the native entry points the installer calls. One logs on with credentials and returns a
 * token handle, one closes that handle, and two write version and build text into a buffer the
 * caller supplies.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    internal class WinAPI
    {
        /// <summary>
        /// Values match the Windows logon constants; the enums wrap the same numbers for typed use.
        /// </summary>
        public const int LOGON32_PROVIDER_DEFAULT = 0;
        public const int LOGON32_LOGON_NETWORK = 3;

        public enum LogonType { LOGON32_LOGON_NETWORK = WinAPI.LOGON32_LOGON_NETWORK }

        public enum LogonProvider { LOGON32_PROVIDER_DEFAULT = WinAPI.LOGON32_PROVIDER_DEFAULT }

        /// <summary>
        /// SetLastError lets callers read the failure code with Marshal.GetLastWin32Error after a
        /// false return. The returned token is released with CloseHandle.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, 
                                    string lpszDomain, 
                                    string lpszPassword, 
                                    int dwLogonType, 
                                    int dwLogonProvider, 
                                    out IntPtr phToken);
        [DllImport("kernel32")]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport("asvctl.dll")]
        public static extern uint AsvGetVersion(StringBuilder sb);

        [DllImport("asvctl.dll")]
        public static extern uint AsvGetBuildNumber(StringBuilder sb);
    }
}
