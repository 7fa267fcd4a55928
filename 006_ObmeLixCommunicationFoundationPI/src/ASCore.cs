/*
 * Queries a native library for whether one product id is installed on this machine, treating any
 * failure as not installed.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.CommunicationFoundation.PInvoke.ASCore
{
    public static class ASCore
    {
        public static readonly uint PRODUCTTYPE_DISASTER_REC_NT = 30;

        /// <summary>
        /// Cdecl and Ansi marshaling must match the native export.
        /// </summary>
        [DllImport("ASCORE.DLL", EntryPoint = "ASCPca_is_installed", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int ASCPca_is_installed(string computerName,
                                        UInt32 prodId,
                                        ref bool isInstalled);

        public static Boolean IsDRInstalled()
        {
            bool isInstalled = false;
            // Only a zero return code trusts the flag the native call wrote through ref; any other
            // code returns false.
            if (ASCPca_is_installed(System.Environment.MachineName, PRODUCTTYPE_DISASTER_REC_NT, ref isInstalled) == 0)
            {
                return isInstalled;
            }

            return false;
        }
    }
}
