/*
 * Asks the Windows GetVersionEx API for the running OS version and reports, through a ref flag,
 * whether it is above version 6.0. The private struct mirrors the native layout that GetVersionEx
 * fills, and its size field must be set before the call.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    class OperationSystemInfo
    {
        /// <summary>
        /// Field order and types must match the native structure, because it is passed by reference
        /// to native code. The string is marshalled inline as a fixed 128-character buffer.
        /// </summary>
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;

            public Int16 wServicePackMajor;
            public Int16 wServicePackMinor;
            public Int16 wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        [DllImport("Kernel32.dll")]
        private static extern UInt32 GetLastError();

        [DllImport("kernel32.dll")]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        /// <summary>
        /// Returns 0 when GetVersionEx succeeds and the GetLastError code otherwise. isLater is
        /// only ever set to true and never cleared, so the caller must start it as false to read a
        /// false result; on failure it keeps the caller's value.
        /// </summary>
        public static UInt32 IsOSWin7Or2008R2Later(ref bool isLater)
        {
            SPSO12Log.Verbose("OperationSystemInfo.IsOSWin7Or2008R2Later() Entered");

            UInt32 lastError = 0;

            OSVERSIONINFOEX osVI = new OSVERSIONINFOEX();

            // GetVersionEx reads this size to tell which structure layout it was given, so it must
            // be set before the call.
            osVI.dwOSVersionInfoSize = (int)Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            if (GetVersionEx(ref osVI) == false)
            {
                lastError = GetLastError();
                SPSO12Log.Debug("OperationSystemInfo.IsOSWin7Or2008R2Later() \"GetVersionEx()\" failed. Last Error Code: {0}", lastError);
            }
            else
            {
                // Worked cases: versions 6.1 and 10.0 set isLater, while 6.0 and 5.2 leave it
                // unchanged.
                if(osVI.dwMajorVersion > 6 || (osVI.dwMajorVersion == 6 && osVI.dwMinorVersion > 0))
                {
                    isLater = true;
                }
            }

            SPSO12Log.Verbose("OperationSystemInfo.IsOSWin7Or2008R2Later() Exited");
            return lastError;
        }
    }
}
